// Stand-in for the Opencoding in-game debug console: only whether it is shown.
namespace Opencoding.Console
{
    public static class DebugConsole
    {
        public static bool IsVisible;
    }
}
