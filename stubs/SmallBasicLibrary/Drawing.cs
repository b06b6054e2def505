// Stand-in for the Small Basic library: one thing drawn in the graphics window, or one shape.
using System.Drawing;

namespace Microsoft.SmallBasic.Library
{
    internal sealed class Drawing
    {
        internal readonly string Kind;
        internal readonly Color Color;
        internal readonly float Size;
        internal readonly float X;
        internal readonly float Y;
        internal readonly float Width;
        internal readonly float Height;
        internal readonly string Text;
        internal string Name;
        internal int Opacity = 100;

        /// <param name="kind">Line (from X, Y to Width, Height), Ellipse, Fill or Text.</param>
        /// <param name="size">The pen's width, or the font's size for a text.</param>
        internal Drawing(string kind, Color color, float size, float x, float y, float width, float height, string text = null)
        {
            Kind = kind;
            Color = color;
            Size = size;
            X = x;
            Y = y;
            Width = width;
            Height = height;
            Text = text;
        }

        internal void Render(Graphics graphics)
        {
            Color color = Color.FromArgb(Opacity * 255 / 100, Color);
            using (Pen pen = new Pen(color, Size))
            using (Brush brush = new SolidBrush(color))
            {
                switch (Kind)
                {
                    case "Line":
                        graphics.DrawLine(pen, X, Y, Width, Height);
                        break;
                    case "Ellipse":
                        graphics.DrawEllipse(pen, X, Y, Width, Height);
                        break;
                    case "Fill":
                        graphics.FillRectangle(brush, X, Y, Width, Height);
                        break;
                    case "Text":
                        using (Font font = new Font(FontFamily.GenericSansSerif, Size, GraphicsUnit.Pixel))
                        {
                            graphics.DrawString(Text, font, brush, new RectangleF(X, Y, Width, Height));
                        }
                        break;
                }
            }
        }
    }
}
