/*
 * Classifies a single RGB pixel into coarse colour names using integer rules. isGrey is the base
 * test: black, white and near-neutral pixels count as grey. Every colour test except isBlack and
 * isWhite returns false for grey pixels before it compares channels. The strong colours need the
 * leading channel or channels above twice the others, while the light variants only need them to
 * be larger.
 */
using System;
using System.Drawing;

namespace Peldador.TransApplet80.ColorClassification80
{
    internal class ImageColorAttributesComputingLow
    {
        /// <summary>
        /// Shared absolute margin: black means every channel is below 20, white means every channel
        /// is above 235, and grey needs each channel within 20 of the mean.
        /// </summary>
        private int cutOff = 20;

        /// <summary>
        /// Percent limit on the spread between the largest and smallest channel, taken relative to
        /// the mean in isGrey.
        /// </summary>
        private int cutOff_relative = 20;

        public ImageColorAttributesComputingLow()
        {
        }

        /// <summary>
        /// test if it is either red or blue or green
        /// </summary>
        internal bool isFixedColor(int r, int g, int b)
        {
            return isRed(r, g, b) || isGreen(r, g, b) || isBlue(r, g, b);
        }

        internal bool isRed(int r, int g, int b)
        {
            if (isGrey(r, g, b))
            {
                return false;
            }
            // The comparison is strict, so (200,100,50) is not red because 200 is not greater than
            // 2 × 100, while (201,100,50) is red.
            return r > 2 * g && r > 2 * b;
        }

        internal bool isLightRed(int r, int g, int b)
        {
            if (isGrey(r, g, b))
            {
                return false;
            }
            return r > g && r > b;
        }

        internal bool isGreen(int r, int g, int b)
        {
            if (isGrey(r, g, b))
            {
                return false;
            }
            return g > 2 * r && g > 2 * b;
        }

        internal bool isLightGreen(int r, int g, int b)
        {
            if (isGrey(r, g, b))
            {
                return false;
            }
            return g > r && g > b;
        }

        internal bool isBlue(int r, int g, int b)
        {
            if (isGrey(r, g, b))
            {
                return false;
            }
            return b > 2 * r && b > 2 * g;
        }

        internal bool isLightBlue(int r, int g, int b)
        {
            if (isGrey(r, g, b))
            {
                return false;
            }

            // n1 also requires b > r and b > g, so for non-negative channels the result is the
            // same as n2 alone.
            bool n1 = b > 2.0f * r && b > g && g > r;
            bool n2 = b > r && b > g;
            if (n1)
            {
                return true;
            }
            return n2;
        }

        internal bool isYellow(int r, int g, int b)
        {
            if (isGrey(r, g, b))
            {
                return false;
            }

            // The comparison is done in float. (200,200,90) is yellow because 200 > 180 for both
            // red and green.
            return (r > 2.0f * b) && (g > 2.0f * b);
        }

        internal bool isLightYellow(int r, int g, int b)
        {
            if (isGrey(r, g, b))
            {
                return false;
            }

            return (r > b) && (g > b);
        }

        internal bool isBlack(int r, int g, int b)
        {
            return r < this.cutOff && g < this.cutOff && b < this.cutOff;
        }

        /// <summary>
        /// Returns true at the first hit, checked in the order zero mean, white, black. The
        /// zero-mean check must come first because the relative test divides by the mean. Otherwise
        /// both the absolute and the relative test must pass. For (100,110,120) every gap is at
        /// most 10 and the spread is 20 × 100 / 110 = 18 percent, so the pixel is grey. For
        /// (50,60,70) the gaps are the same, but the spread is 2000 / 60 = 33 percent, so it is
        /// not.
        /// </summary>
        internal bool isGrey(int r, int g, int b)
        {
            int avg = (r + g + b) / 3;
            if (avg == 0)
            {
                return true;
            }
            if (isWhite(r, g, b))
            {
                return true;
            }
            if (isBlack(r, g, b))
            {
                return true;
            }
            bool diffIsLittle = Math.Abs(r - avg) < this.cutOff
                && Math.Abs(g - avg) < this.cutOff
                && Math.Abs(b - avg) < this.cutOff;
            bool relativeDiffIsLittle = false;
            int max = Math.Max(r, Math.Max(g, b));
            int min = Math.Min(r, Math.Min(g, b));
            int rdiff = (max - min) * 100 / avg;
            if (rdiff < cutOff_relative)
            {
                relativeDiffIsLittle = true;
            }
            return diffIsLittle && relativeDiffIsLittle;
        }

        internal bool isWhite(int r, int g, int b)
       {
           return r > Byte.MaxValue - this.cutOff
               && g > Byte.MaxValue - this.cutOff
               && b > Byte.MaxValue - this.cutOff;
       }

        /// <summary>
        /// Matches against a fixed System.Drawing colour: every channel must lie within cutOff of
        /// the target, here (255,0,0), after the grey test has failed.
        /// </summary>
        private bool isRed_old(int r, int g, int b)
        {
            Color tgt = Color.Red;
            if (isGrey(r, g, b))
            {
                return false;
            }
            return Math.Abs(r - tgt.R) < this.cutOff
                && Math.Abs(g - tgt.G) < this.cutOff
                && Math.Abs(b - tgt.B) < this.cutOff;
        }

        private bool isBlue_old(int r, int g, int b)
        {
            Color tgt = Color.Blue;
            if (isGrey(r, g, b))
            {
                return false;
            }
            return Math.Abs(r - tgt.R) < this.cutOff
                && Math.Abs(g - tgt.G) < this.cutOff
                && Math.Abs(b - tgt.B) < this.cutOff;
        }

        private bool isGreen_old(int r, int g, int b)
        {
            Color tgt = Color.Green;
            if (isGrey(r, g, b))
            {
                return false;
            }
            return Math.Abs(r - tgt.R) < this.cutOff
                && Math.Abs(g - tgt.G) < this.cutOff
                && Math.Abs(b - tgt.B) < this.cutOff;
        }

        /// <summary>
        /// Same scheme against Color.Violet, whose channels are (238,130,238).
        /// </summary>
        private bool isViolet(int r, int g, int b)
        {
            Color tgt = Color.Violet;
            if (isGrey(r, g, b))
            {
                return false;
            }
            return Math.Abs(r - tgt.R) < this.cutOff
                && Math.Abs(g - tgt.G) < this.cutOff
                && Math.Abs(b - tgt.B) < this.cutOff;
        }
    }
}
