// Stand-in for the Small Basic library: the graphics window, drawn on Windows Forms.
using System;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.SmallBasic.Library.Internal;

namespace Microsoft.SmallBasic.Library
{
    public static class GraphicsWindow
    {
        internal static Window Window;
        internal static Color Brush = Color.Black;
        internal static float Font = 12;
        private static Color background = Color.White;
        private static Color pen = Color.Black;
        private static float penWidth = 2;
        private static Size size;
        private static int mouseX;
        private static int mouseY;
        private static Task moving = Task.FromResult(0);

        public static event SmallBasicCallback MouseMove;

        public static event SmallBasicCallback MouseDown;

        /// <summary>
        /// This and the other style and size properties are write-only in this stub. In Small Basic
        /// they can be read as well.
        /// </summary>
        public static Primitive BackgroundColor
        {
            set
            {
                // Color.FromName knows only colour names. A hex value such as "#FF0000", which
                // Small Basic accepts for any colour property, gives no usable colour here.
                background = Color.FromName(value.ToString());
                Invalidate();
            }
        }

        public static Primitive PenColor
        {
            set { pen = Color.FromName(value.ToString()); }
        }

        public static Primitive BrushColor
        {
            set { Brush = Color.FromName(value.ToString()); }
        }

        public static Primitive PenWidth
        {
            set { penWidth = value.Number; }
        }

        public static Primitive FontSize
        {
            set { Font = value.Number; }
        }

        public static Primitive Width
        {
            set
            {
                size.Width = (int)value.Number;
                OnWindow(() => Window.ClientSize = size);
            }
        }

        public static Primitive Height
        {
            set
            {
                size.Height = (int)value.Number;
                OnWindow(() => Window.ClientSize = size);
            }
        }

        /// <summary>The pointer's position in the drawing area.</summary>
        public static Primitive MouseX
        {
            get { return mouseX; }
        }

        public static Primitive MouseY
        {
            get { return mouseY; }
        }

        public static void DrawLine(Primitive x1, Primitive y1, Primitive x2, Primitive y2)
        {
            Add(new Drawing("Line", pen, penWidth, x1.Number, y1.Number, x2.Number, y2.Number));
        }

        public static void DrawEllipse(Primitive x, Primitive y, Primitive width, Primitive height)
        {
            Add(new Drawing("Ellipse", pen, penWidth, x.Number, y.Number, width.Number, height.Number));
        }

        public static void FillRectangle(Primitive x, Primitive y, Primitive width, Primitive height)
        {
            Add(new Drawing("Fill", Brush, 0, x.Number, y.Number, width.Number, height.Number));
        }

        /// <summary>Draws the text wrapped to the width, at the font size.</summary>
        public static void DrawBoundText(Primitive x, Primitive y, Primitive width, Primitive text)
        {
            Add(new Drawing("Text", Brush, Font, x.Number, y.Number, width.Number, 10000, text.ToString()));
        }

        internal static void Add(Drawing drawing)
        {
            lock (Window.Drawings)
            {
                Window.Drawings.Add(drawing);
            }
            Invalidate();
        }

        internal static void Invalidate()
        {
            OnWindow(Window.Invalidate);
        }

        internal static void Render(Graphics graphics)
        {
            graphics.Clear(background);
            lock (Window.Drawings)
            {
                foreach (Drawing drawing in Window.Drawings)
                {
                    drawing.Render(graphics);
                }
            }
        }

        /// <summary>What the drawing area shows, buttons left out.</summary>
        internal static Bitmap Snapshot()
        {
            Bitmap bitmap = new Bitmap(Window.ClientSize.Width, Window.ClientSize.Height);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                Render(graphics);
            }
            return bitmap;
        }

        /// <summary>
        /// The pointer moved. A move that comes while the handlers of the last one still run is
        /// dropped.
        /// </summary>
        internal static Task MovePointer(int x, int y)
        {
            mouseX = x;
            mouseY = y;
            if (moving.IsCompleted)
            {
                moving = SmallBasicApplication.Raise(MouseMove);
            }
            return moving;
        }

        internal static Task PressPointer(int x, int y)
        {
            mouseX = x;
            mouseY = y;
            return SmallBasicApplication.Raise(MouseDown);
        }

        /// <summary>Runs the action on the window's thread, unless the window is closed.</summary>
        internal static void OnWindow(Action action)
        {
            if (!Window.Ended.WaitOne(0))
            {
                Window.Invoke(action);
            }
        }

        /// <summary>Opens a new window, on a thread of its own, with no event handlers.</summary>
        internal static void Open()
        {
            MouseMove = null;
            MouseDown = null;
            Window opened = null;
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                opened = new Window();
                // Reading the handle creates it, so that Invoke works before the window shows.
                IntPtr handle = opened.Handle;
                ready.Set();
                Application.Run(opened);
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
            Window = opened;
        }

        internal static void Close()
        {
            OnWindow(Window.Close);
        }
    }
}
