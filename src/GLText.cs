using System;
using System.Drawing;
using System.Drawing.Imaging;
using OpenTK.Graphics.OpenGL;

namespace CheckDiskXPEmbedded
{
    /// <summary>
    /// One line of text drawn into a bitmap of its measured size and uploaded as a 2D texture on
    /// the GL context that is current when it is built.
    /// </summary>
    class GLText
    {
        int texture;
        public readonly int Width;
        public readonly int Height;

        public GLText(String text, Font font, Brush brush)
        {
            using (Bitmap probe = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(probe))
            {
                Size size = Size.Ceiling(g.MeasureString(text, font));
                Width = size.Width;
                Height = size.Height;
            }

            using (Bitmap bitmap = new Bitmap(Width, Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                    g.DrawString(text, font, brush, 0, 0);
                }
                BitmapData data = bitmap.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                texture = GL.GenTexture();
                GL.BindTexture(TextureTarget.Texture2D, texture);
                GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMinFilter, (int)TextureMinFilter.Linear);
                GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMagFilter, (int)TextureMagFilter.Linear);
                GL.TexImage2D(TextureTarget.Texture2D, 0, PixelInternalFormat.Rgba, Width, Height, 0, OpenTK.Graphics.OpenGL.PixelFormat.Bgra, PixelType.UnsignedByte, data.Scan0);
                bitmap.UnlockBits(data);
            }
        }

        /// <summary>
        /// Draws source, in the bitmap's pixels, onto destination in a projection whose origin is at
        /// the bottom left. The bitmap's top row is the texture's first row, so it goes to the top
        /// of destination and the text stays upright.
        /// </summary>
        public void Draw(RectangleF source, RectangleF destination)
        {
            float left = source.Left / Width;
            float right = source.Right / Width;
            float top = source.Top / Height;
            float bottom = source.Bottom / Height;

            GL.BindTexture(TextureTarget.Texture2D, texture);
            GL.Begin(PrimitiveType.Quads);
            GL.TexCoord2(left, bottom);
            GL.Vertex2(destination.Left, destination.Top);
            GL.TexCoord2(right, bottom);
            GL.Vertex2(destination.Right, destination.Top);
            GL.TexCoord2(right, top);
            GL.Vertex2(destination.Right, destination.Bottom);
            GL.TexCoord2(left, top);
            GL.Vertex2(destination.Left, destination.Bottom);
            GL.End();
        }
    }
}
