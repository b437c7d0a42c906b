/*
 * Loads an image, cuts rectangles from it as 24-bit copies, and preprocesses a copy by trimming a
 * border and coarsening every channel value. borderCut and stickShift start at 0, which leaves the
 * copy's pixels unchanged until the setters raise them. Loading and cutting catch exceptions,
 * report them through the MessageWindow and return null.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Peldador.TransApplet80.Helper80;

namespace Peldador.TransApplet80.ImagePreProcessing80
{
    public class ImagePreProcessing80
    {
        private MessageWindow msg;

        // percent of the width and height cut off each side
        private int borderCut = 0;

        // channel values rounded to multiples of 2^stickShift
        private int stickShift = 0;

        public ImagePreProcessing80(RichTextBox dis)
        {
            msg = new MessageWindow(dis);
        }
        public void setBorderCut(int n)
        {
            borderCut = n;
        }
        public void setStickShift(int n)
        {
            stickShift = n;
        }
        public Bitmap getPlainImage(String sInput)
        {
            try
            {
                // Copying into a new Bitmap lets the file-backed image be disposed, so the
                // returned bitmap does not keep the file open.
                using (Image b = Image.FromFile(sInput))
                {
                    return new Bitmap(b);
                }
            }
            catch (Exception ex)
            {
                msg.appendText("Cannot read the image " + sInput + "\n" + ex.ToString() + "\n");
                return null;
            }
        }
        public Bitmap get24BitsImageColor(Bitmap bInput)
        {
            return getROIImagePixel(bInput, 0, 0, bInput.Width, bInput.Height);
        }
        // the rectangle in pixels, clipped to the image, as a 24-bit image
        public Bitmap getROIImagePixel(Bitmap bInput, int x, int y, int w, int h)
        {
            try
            {
                // Intersect clips the request to the image: (90, 0, 50, 50) on a 100×100 image
                // becomes (90, 0, 10, 50).
                Rectangle r = Rectangle.Intersect(new Rectangle(x, y, w, h), new Rectangle(0, 0, bInput.Width, bInput.Height));
                return bInput.Clone(r, PixelFormat.Format24bppRgb);
            }
            catch (Exception ex)
            {
                msg.appendText("Cannot cut the region " + x + " " + y + " " + w + " " + h + "\n" + ex.ToString() + "\n");
                return null;
            }
        }
        // the rectangle in percent of the width and height, clipped to the image, at least one pixel
        public Bitmap getROIImagePercent(Bitmap bInput, int x, int y, int w, int h)
        {
            // The start is clamped into the image and the end kept at least one past it, so width
            // or height 0 still gives one pixel. On 200×100 with 10, 20, 50, 100 the rectangle is
            // x 20 to 120 and y 20 to 100.
            int x0 = Math.Min(Math.Max(x * bInput.Width / 100, 0), bInput.Width - 1);
            int y0 = Math.Min(Math.Max(y * bInput.Height / 100, 0), bInput.Height - 1);
            int x1 = Math.Min(Math.Max((x + w) * bInput.Width / 100, x0 + 1), bInput.Width);
            int y1 = Math.Min(Math.Max((y + h) * bInput.Height / 100, y0 + 1), bInput.Height);
            return getROIImagePixel(bInput, x0, y0, x1 - x0, y1 - y0);
        }
        // border cut, then every channel value rounded to the nearest multiple of 2^stickShift
        public Bitmap getPreProcessingImageColor(Bitmap bInput)
        {
            // borderCut 10 on 200×100 removes 20 columns and 10 rows from each side, leaving
            // 160×80.
            int dx = bInput.Width * borderCut / 100;
            int dy = bInput.Height * borderCut / 100;
            Bitmap b = getROIImagePixel(bInput, dx, dy, bInput.Width - 2 * dx, bInput.Height - 2 * dy);

            // The clone is 24-bit, so the bytes hold B, G, R per pixel plus row padding; rounding
            // the padding too leaves pixels unaffected.
            BitmapData data = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            byte[] bytes = new byte[data.Stride * b.Height];
            Marshal.Copy(data.Scan0, bytes, 0, bytes.Length);
            // half is 2^(stickShift-1) for rounding to nearest, 0 when stickShift is 0. With
            // stickShift 4, 200 becomes 208 and 250 becomes 256, capped at 255.
            int half = (1 << stickShift) >> 1;
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = (byte)Math.Min(((bytes[i] + half) >> stickShift) << stickShift, 255);
            }
            // The rounded bytes must be copied back before UnlockBits for the bitmap to keep them.
            Marshal.Copy(bytes, 0, data.Scan0, bytes.Length);
            b.UnlockBits(data);
            return b;
        }
    }
}
