/*
 * Measures how far pixels stray from neutral grey, reading the channel arrays of the shared
 * ImageColorAttributesComputing object; the parameterless overload covers every pixel, the other
 * leaves out pixels its mask marks true.
 */
using System;

namespace Peldador.TransApplet80.ColorClassification80
{
    internal class ImageColorAttributesComputingBW
    {
        private ImageColorAttributesComputing a;

        public ImageColorAttributesComputingBW(ImageColorAttributesComputing a1)
        {
            this.a = a1;
        }

        internal int colorDeviationFromGray1()
        {
            return colorDeviationFromGray1(null);
        }

        /// <summary>
        /// the mean deviation from grey, (|r-m| + |g-m| + |b-m|) / 3 with m = (r+g+b)/3,
        /// of the pixels that skip does not mark
        /// </summary>
        internal int colorDeviationFromGray1(bool[] skip)
        {
            long sum = 0;
            long count = 0;
            for (int i = 0; i < a.pixelsR.Length; i++)
            {
                if (skip != null && skip[i])
                {
                    continue;
                }
                int r = a.pixelsR[i];
                int g = a.pixelsG[i];
                int b = a.pixelsB[i];
                // Pixel (30, 60, 90) has m = 60 and adds 30 + 0 + 30 = 60; a pure grey pixel adds
                // 0.
                int m = (r + g + b) / 3;
                sum += Math.Abs(r - m) + Math.Abs(g - m) + Math.Abs(b - m);
                count++;
            }
            // Dividing by three times the count gives the mean per channel, 20 for the pixel
            // above; with no counted pixels the result is 0.
            return (int)(sum / (3 * Math.Max(count, 1)));
        }
    }
}
