// Stand-in for the Small Basic library: buttons in the graphics window.
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.SmallBasic.Library.Internal;

namespace Microsoft.SmallBasic.Library
{
    public static class Controls
    {
        private static int count;

        public static event SmallBasicCallback ButtonClicked;

        /// <summary>Adds a button, its caption in the font size and brush colour, and returns its name.</summary>
        public static Primitive AddButton(Primitive caption, Primitive left, Primitive top)
        {
            string name = "Button" + Interlocked.Increment(ref count);
            GraphicsWindow.OnWindow(() =>
            {
                Button button = new Button
                {
                    Text = caption.ToString(),
                    Location = new Point((int)left.Number, (int)top.Number),
                    Font = new Font(FontFamily.GenericSansSerif, GraphicsWindow.Font, GraphicsUnit.Pixel),
                    ForeColor = GraphicsWindow.Brush,
                    BackColor = SystemColors.Control,
                    AutoSize = true,
                };
                button.Click += (sender, e) => Click();
                GraphicsWindow.Window.Buttons[name] = button;
                GraphicsWindow.Window.Controls.Add(button);
            });
            return name;
        }

        public static void SetSize(Primitive control, Primitive width, Primitive height)
        {
            GraphicsWindow.OnWindow(() =>
            {
                Button button = GraphicsWindow.Window.Buttons[control.ToString()];
                button.AutoSize = false;
                button.Size = new Size((int)width.Number, (int)height.Number);
            });
        }

        public static void Remove(Primitive control)
        {
            GraphicsWindow.OnWindow(() =>
            {
                Button button = GraphicsWindow.Window.Buttons[control.ToString()];
                GraphicsWindow.Window.Buttons.Remove(control.ToString());
                GraphicsWindow.Window.Controls.Remove(button);
                button.Dispose();
            });
        }

        /// <summary>A button was clicked.</summary>
        internal static Task Click()
        {
            // This raises the event without noting which button was clicked. Small Basic's
            // Controls.LastClickedButton, which handlers read to tell buttons apart, has no
            // counterpart in this stub.
            return SmallBasicApplication.Raise(ButtonClicked);
        }

        internal static void ClearHandlers()
        {
            ButtonClicked = null;
        }
    }
}
