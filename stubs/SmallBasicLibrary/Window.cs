// Stand-in for the Small Basic library: the Windows Forms window behind GraphicsWindow.
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace Microsoft.SmallBasic.Library
{
    internal sealed class Window : Form
    {
        /// <summary>What is drawn and the shapes, in the order they were made.</summary>
        internal readonly List<Drawing> Drawings = new List<Drawing>();
        internal readonly Dictionary<string, Button> Buttons = new Dictionary<string, Button>();
        internal readonly ManualResetEvent Ended = new ManualResetEvent(false);
        /// <summary>Set when the program has wired its handlers and waits for the window to close.</summary>
        internal readonly ManualResetEvent Paused = new ManualResetEvent(false);

        internal Window()
        {
            DoubleBuffered = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            GraphicsWindow.Render(e.Graphics);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            GraphicsWindow.MovePointer(e.X, e.Y);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            GraphicsWindow.PressPointer(e.X, e.Y);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            Ended.Set();
            base.OnFormClosed(e);
        }
    }
}
