// Stand-in for the TaskbarHide library, a Windows shell helper that hides and shows
// the taskbar and the desktop. There is no Windows shell under Mono, so Show() does nothing.
namespace TaskbarHide
{
    public static class Taskbar
    {
        public static void Show()
        {
        }
    }

    public static class DeskTop
    {
        public static void Show()
        {
        }
    }
}
