/*
 * Unpacks a bitmap into three int arrays, one per channel, in row-major order, which callers fetch
 * after setImage. The getters return the arrays themselves, null before the first setImage, and
 * each setImage replaces them.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Peldador.TransApplet80.ReductionFilter80
{
    public class ReductionFilter80
    {
        private int[] arrayR;
        private int[] arrayG;
        private int[] arrayB;

        public ReductionFilter80()
        {

        }
        // reads the pixels of a 24-bit image, row by row
        public void setImage(Bitmap bInput)
        {
            int w = bInput.Width;
            int h = bInput.Height;
            // Locking as 24-bit gives three bytes per pixel, ordered B, G, R, whatever the source
            // format.
            BitmapData data = bInput.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            byte[] bytes = new byte[data.Stride * h];
            Marshal.Copy(data.Scan0, bytes, 0, bytes.Length);
            bInput.UnlockBits(data);

            arrayR = new int[w * h];
            arrayG = new int[w * h];
            arrayB = new int[w * h];
            for (int y = 0; y < h; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    // Rows are padded to the stride, so the source offset uses it while the output
                    // index uses the width; width 5 has 15 data bytes and a stride of 16.
                    int k = y * data.Stride + x * 3;
                    arrayB[y * w + x] = bytes[k];
                    arrayG[y * w + x] = bytes[k + 1];
                    arrayR[y * w + x] = bytes[k + 2];
                }
            }
        }
        public int[] getArrayR()
        {
            return arrayR;
        }
        public int[] getArrayG()
        {
            return arrayG;
        }
        public int[] getArrayB()
        {
            return arrayB;
        }
    }
}
