// Stand-in for the Small Basic library: shapes, kept in the window with what is drawn.
using System.Threading;

namespace Microsoft.SmallBasic.Library
{
    public static class Shapes
    {
        private static int count;

        /// <summary>Adds a rectangle at (0, 0), filled with the brush colour, and returns its name.</summary>
        public static Primitive AddRectangle(Primitive width, Primitive height)
        {
            Drawing rectangle = new Drawing("Fill", GraphicsWindow.Brush, 0, 0, 0, width.Number, height.Number);
            rectangle.Name = "Rectangle" + Interlocked.Increment(ref count);
            GraphicsWindow.Add(rectangle);
            return rectangle.Name;
        }

        /// <summary>Sets a shape's opacity: 0 invisible to 100 opaque.</summary>
        public static void SetOpacity(Primitive shapeName, Primitive level)
        {
            lock (GraphicsWindow.Window.Drawings)
            {
                foreach (Drawing drawing in GraphicsWindow.Window.Drawings)
                {
                    if (drawing.Name == shapeName.ToString())
                    {
                        drawing.Opacity = (int)level.Number;
                    }
                }
            }
            GraphicsWindow.Invalidate();
        }
    }
}
