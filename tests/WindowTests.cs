using Xunit;

namespace UP2015.Tests
{
    public class WindowTests
    {
        [Fact]
        public void StartOpensTheWindowAndKeepsIt()
        {
            using (Trial trial = new Trial())
            {
                trial.StartUpdater();
                Assert.False(trial.Updater.Exited(5000), trial.Updater.Log);
                // Window returns the ids found, empty when no window is titled Updates.
                Assert.NotEqual("", Trial.Window());
            }
        }

        [Fact]
        public void OkButtonEndsTheProgram()
        {
            using (Trial trial = new Trial())
            {
                trial.StartUpdater();
                Assert.True(trial.ClickOk());
            }
        }
    }
}
