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
                Assert.NotEqual("", Trial.Window());
            }
        }

        [Fact]
        public void OkButtonEndsTheProgram()
        {
            using (Trial trial = new Trial())
            {
                trial.StartUpdater();
                // A click that comes before the window is ready is lost: click until the program ends.
                Assert.True(Trial.Wait(() =>
                {
                    using (Running click = new Running("xdotool", "search --name ^Updates$ mousemove --window %1 368 139 click 1", trial.Install))
                        click.Exited(5000);
                    return trial.Updater.Exited(1000);
                }, 30));
            }
        }
    }
}
