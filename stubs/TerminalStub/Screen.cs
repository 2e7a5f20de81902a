// Stand-in for a thin-client terminal's screen: draws what the terminal shows, for screenshots and VNC.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace TerminalStub
{
    internal static class Screen
    {
        /// <summary>
        /// libgdiplus does not draw text on two threads at once: the terminals of one process
        /// draw one after another.
        /// </summary>
        private static readonly object Drawing = new object();

        /// <summary>
        /// Draws the lines on the terminal's desktop colour, or on black while it sleeps. Without
        /// a usable font (a machine with none) only the desktop is drawn.
        /// </summary>
        public static void Draw(Bitmap bitmap, string[] lines, bool sleeping)
        {
            lock (Drawing)
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(sleeping ? Color.Black : Color.FromArgb(0, 64, 128));
                int lineHeight = Math.Max(10, bitmap.Height / 40);
                using (Brush bar = new SolidBrush(Color.FromArgb(0, 40, 80)))
                {
                    g.FillRectangle(bar, 0, bitmap.Height - lineHeight * 2, bitmap.Width, lineHeight * 2);
                }
                Font font;
                try
                {
                    font = new Font(FontFamily.GenericSansSerif, lineHeight, GraphicsUnit.Pixel);
                }
                catch (ArgumentException)
                {
                    return;
                }
                using (font)
                {
                    float y = lineHeight * 2;
                    foreach (string line in lines)
                    {
                        g.DrawString(line, font, sleeping ? Brushes.DimGray : Brushes.White, lineHeight * 2, y);
                        y += lineHeight * 1.5f;
                    }
                }
            }
        }

        public static byte[] Png(int width, int height, string[] lines, bool sleeping)
        {
            using (Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb))
            using (MemoryStream png = new MemoryStream())
            {
                Draw(bitmap, lines, sleeping);
                bitmap.Save(png, ImageFormat.Png);
                return png.ToArray();
            }
        }
    }
}
