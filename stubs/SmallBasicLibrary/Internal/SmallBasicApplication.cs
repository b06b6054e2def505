// Stand-in for the Small Basic library: sets up and ends a program's run, and runs its event handlers.
using System.Threading.Tasks;

namespace Microsoft.SmallBasic.Library.Internal
{
    public static class SmallBasicApplication
    {
        private static readonly object gate = new object();
        private static Task last = Task.FromResult(0);

        /// <summary>Opens a new graphics window with no event handlers wired yet.</summary>
        public static void BeginProgram()
        {
            Controls.ClearHandlers();
            GraphicsWindow.Open();
        }

        public static void EndProgram()
        {
            GraphicsWindow.Close();
        }

        /// <summary>
        /// Runs an event's handlers one after another, off the window's thread, so that a delay in a
        /// handler does not freeze the window.
        /// </summary>
        internal static Task Raise(SmallBasicCallback handlers)
        {
            lock (gate)
            {
                if (handlers != null)
                {
                    last = last.ContinueWith(done => handlers(), TaskScheduler.Default);
                }
                return last;
            }
        }
    }
}
