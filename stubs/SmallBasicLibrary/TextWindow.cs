// Stand-in for the Small Basic library: the text window, of which the program only waits on the end.
namespace Microsoft.SmallBasic.Library
{
    public static class TextWindow
    {
        /// <summary>Keeps the program alive until the graphics window is closed.</summary>
        public static void PauseIfVisible()
        {
            GraphicsWindow.Window.Paused.Set();
            GraphicsWindow.Window.Ended.WaitOne();
        }
    }
}
