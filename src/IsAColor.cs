/*
 * Tests whether an RGB triple lies close to a named System.Drawing color: each method takes that
 * color's components and requires every channel to differ by less than cutOff. Every test except
 * AliceBlue, AntiqueWhite, Azure, Beige, Black1 and DarkGray first rejects triples that isGrey
 * accepts. As a result, near-black, near-white and low-spread pixels never match those tests. The
 * six exceptions are colors whose own values isGrey accepts, so a grey check would reject the very
 * color being tested.
 */
using System;
using System.Drawing;
namespace Peldador.TransApplet80.ColorClassification80
{
    public class IsAColor
    {
        /// <summary>
        /// Match tolerance, exclusive, per channel. It also sets the margin for isWhite and isBlack
        /// and for isGrey's distance-from-mean test.
        /// </summary>
        private int cutOff = 20;
        /// <summary>
        /// Largest max-minus-min spread, as a percent of the channel mean, that isGrey still treats
        /// as grey.
        /// </summary>
        private int cutOff_relative = 20;
        public IsAColor()
        {
        }

        /// <summary>
        /// AliceBlue itself passes isWhite, so this test has no grey check.
        /// </summary>
        internal bool isAliceBlue(int r, int g, int b)
        {
           Color theColor = Color.AliceBlue;
           return Math.Abs(r - theColor.R) < cutOff &&
               Math.Abs(g - theColor.G) < cutOff &&
               Math.Abs(b - theColor.B) < cutOff;
        }
        /// <summary>
        /// AntiqueWhite (250, 235, 215) counts as grey: its mean is 233 and its spread of 35 is 15%
        /// of that, so a grey check would reject it.
        /// </summary>
        internal bool isAntiqueWhite(int r, int g, int b)
        {
            Color theColor = Color.AntiqueWhite;
            return Math.Abs(r - theColor.R) < cutOff &&
                Math.Abs(g - theColor.G) < cutOff &&
                Math.Abs(b - theColor.B) < cutOff;
        }
        /// <summary>
        /// Example: (10, 250, 245) is not grey, since red lies 158 from the mean of 168, and every
        /// channel is within 20 of Aqua (0, 255, 255), so it matches.
        /// </summary>
        internal bool isAqua(int r, int g, int b)
        {
            Color theColor = Color.Aqua;
            if (isGrey(r, g, b))
                return false;
            return Math.Abs(r - theColor.R) < cutOff &&
                Math.Abs(g - theColor.G) < cutOff &&
                Math.Abs(b - theColor.B) < cutOff;
        }
        internal bool isAquamarine(int r, int g, int b)
        {
            Color theColor = Color.Aquamarine;
            if (isGrey(r, g, b))
                return false;
            return Math.Abs(r - theColor.R) < cutOff &&
                Math.Abs(g - theColor.G) < cutOff &&
                Math.Abs(b - theColor.B) < cutOff;
        }
        internal bool isAzure(int r, int g, int b)
        {
            Color theColor = Color.Azure;
            return Math.Abs(r - theColor.R) < cutOff &&
                Math.Abs(g - theColor.G) < cutOff &&
                Math.Abs(b - theColor.B) < cutOff;
        }
        internal bool isBeige(int r, int g, int b)
        {
            Color theColor = Color.Beige;
            return Math.Abs(r - theColor.R) < cutOff &&
                Math.Abs(g - theColor.G) < cutOff &&
                Math.Abs(b - theColor.B) < cutOff;
        }
        internal bool isBisque(int r, int g, int b)
        {
            Color theColor = Color.Bisque;
            if (isGrey(r, g, b))
                return false;
            return Math.Abs(r - theColor.R) < cutOff &&
                Math.Abs(g - theColor.G) < cutOff &&
                Math.Abs(b - theColor.B) < cutOff;
        }
        /// <summary>
        /// Same bounds as isBlack, written as a distance from (0, 0, 0): every channel below 20.
        /// </summary>
        internal bool isBlack1(int r, int g, int b)
        {
            Color theColor = Color.Black;
            return Math.Abs(r - theColor.R) < cutOff &&
                Math.Abs(g - theColor.G) < cutOff &&
                Math.Abs(b - theColor.B) < cutOff;
        }
        internal bool isBlanchedAlmond(int r, int g, int b)
        {
            Color theColor = Color.BlanchedAlmond;
            if (isGrey(r, g, b))
                return false;
            return Math.Abs(r - theColor.R) < cutOff &&
                Math.Abs(g - theColor.G) < cutOff &&
                Math.Abs(b - theColor.B) < cutOff;
        }
        internal bool isBlue(int r, int g, int b)
        {
            Color theColor = Color.Blue;
            if (isGrey(r, g, b))
                return false;
            return Math.Abs(r - theColor.R) < cutOff &&
                Math.Abs(g - theColor.G) < cutOff &&
                Math.Abs(b - theColor.B) < cutOff;
        }
        internal bool isBlueViolet(int r, int g, int b)
        {
            Color theColor = Color.BlueViolet;
            if (isGrey(r, g, b))
                return false;
            return Math.Abs(r - theColor.R) < cutOff &&
                Math.Abs(g - theColor.G) < cutOff &&
                Math.Abs(b - theColor.B) < cutOff;
        }
        internal bool isBrown(int r, int g, int b)
        {
            Color theColor = Color.Brown;
            if (isGrey(r, g, b))
                return false;
            return Math.Abs(r - theColor.R) < cutOff &&
                Math.Abs(g - theColor.G) < cutOff &&
                Math.Abs(b - theColor.B) < cutOff;
        }
        internal bool isBurlyWood(int r, int g, int b)
        {
            Color theColor = Color.BurlyWood;
            if (isGrey(r, g, b))
                return false;
            return Math.Abs(r - theColor.R) < cutOff &&
                Math.Abs(g - theColor.G) < cutOff &&
                Math.Abs(b - theColor.B) < cutOff;
        }
        internal bool isCadetBlue(int r, int g, int b)
        {
            Color theColor = Color.CadetBlue;
            if (isGrey(r, g, b))
                return false;
            return Math.Abs(r - theColor.R) < cutOff &&
                Math.Abs(g - theColor.G) < cutOff &&
                Math.Abs(b - theColor.B) < cutOff;
        }
        internal bool isChartreuse(int r, int g, int b)
        {
            Color theColor = Color.Chartreuse;
            if (isGrey(r, g, b))
                return false;
            return Math.Abs(r - theColor.R) < cutOff &&
                Math.Abs(g - theColor.G) < cutOff &&
                Math.Abs(b - theColor.B) < cutOff;
        }
        internal bool isChocolate(int r, int g, int b)
        {
            Color theColor = Color.Chocolate;
            if (isGrey(r, g, b))
                return false;
            return Math.Abs(r - theColor.R) < cutOff &&
                Math.Abs(g - theColor.G) < cutOff &&
                Math.Abs(b - theColor.B) < cutOff;
        }
        internal bool isCoral(int r, int g, int b)
        {
            Color theColor = Color.Coral;
            if (isGrey(r, g, b))
                return false;
            return Math.Abs(r - theColor.R) < cutOff &&
                Math.Abs(g - theColor.G) < cutOff &&
                Math.Abs(b - theColor.B) < cutOff;
        }
        internal bool isCornflowerBlue(int r, int g, int b)
        {
            Color theColor = Color.CornflowerBlue;
            if (isGrey(r, g, b))
                return false;
            return Math.Abs(r - theColor.R) < cutOff &&
                Math.Abs(g - theColor.G) < cutOff &&
                Math.Abs(b - theColor.B) < cutOff;
        }
        internal bool isCornsilk(int r, int g, int b)
        {
            Color theColor = Color.Cornsilk;
            if (isGrey(r, g, b))
                return false;
            return Math.Abs(r - theColor.R) < cutOff &&
                Math.Abs(g - theColor.G) < cutOff &&
                Math.Abs(b - theColor.B) < cutOff;
        }
        internal bool isCrimson(int r, int g, int b)
        {
            Color theColor = Color.Crimson;
            if (isGrey(r, g, b))
                return false;
            return Math.Abs(r - theColor.R) < cutOff &&
                Math.Abs(g - theColor.G) < cutOff &&
                Math.Abs(b - theColor.B) < cutOff;
        }
        internal bool isCyan(int r, int g, int b)
        {
            Color theColor = Color.Cyan;
            if (isGrey(r, g, b))
                return false;
            return Math.Abs(r - theColor.R) < cutOff &&
                Math.Abs(g - theColor.G) < cutOff &&
                Math.Abs(b - theColor.B) < cutOff;
        }
        internal bool isDarkBlue(int r, int g, int b)
        {
            Color theColor = Color.DarkBlue;
            if (isGrey(r, g, b))
                return false;
            return Math.Abs(r - theColor.R) < cutOff &&
                Math.Abs(g - theColor.G) < cutOff &&
                Math.Abs(b - theColor.B) < cutOff;
        }
        internal bool isDarkCyan(int r, int g, int b)
        {
            Color theColor = Color.DarkCyan;
            if (isGrey(r, g, b))
                return false;
            return Math.Abs(r - theColor.R) < cutOff &&
                Math.Abs(g - theColor.G) < cutOff &&
                Math.Abs(b - theColor.B) < cutOff;
        }
        internal bool isDarkGoldenrod(int r, int g, int b)
        {
            Color theColor = Color.DarkGoldenrod;
            if (isGrey(r, g, b))
                return false;
            return Math.Abs(r - theColor.R) < cutOff &&
                Math.Abs(g - theColor.G) < cutOff &&
                Math.Abs(b - theColor.B) < cutOff;
        }
        /// <summary>
        /// DarkGray is (169, 169, 169), which isGrey accepts, so the grey check is left out.
        /// </summary>
        internal bool isDarkGray(int r, int g, int b)
        {
            Color theColor = Color.DarkGray;
            return Math.Abs(r - theColor.R) < cutOff &&
                Math.Abs(g - theColor.G) < cutOff &&
                Math.Abs(b - theColor.B) < cutOff;
        }
        internal bool isDarkGreen(int r, int g, int b)
        {
            Color theColor = Color.DarkGreen;
            if (isGrey(r, g, b))
                return false;
            return Math.Abs(r - theColor.R) < cutOff &&
                Math.Abs(g - theColor.G) < cutOff &&
                Math.Abs(b - theColor.B) < cutOff;
        }
        internal bool isDarkKhaki(int r, int g, int b)
        {
            Color theColor = Color.DarkKhaki;
            if (isGrey(r, g, b))
                return false;
            return Math.Abs(r - theColor.R) < cutOff &&
                Math.Abs(g - theColor.G) < cutOff &&
                Math.Abs(b - theColor.B) < cutOff;
        }
        internal bool isDarkMagenta(int r, int g, int b)
        {
            Color theColor = Color.DarkMagenta;
            if (isGrey(r, g, b))
                return false;
            return Math.Abs(r - theColor.R) < cutOff &&
                Math.Abs(g - theColor.G) < cutOff &&
                Math.Abs(b - theColor.B) < cutOff;
        }

        /// <summary>
        /// Example: (240, 10, 15) is not grey (mean 88) and lies within 20 of (255, 0, 0) on each
        /// channel, so it matches; (240, 30, 15) fails on green.
        /// </summary>
        internal bool isRed(int r, int g, int b)
        {
            Color theColor = Color.Red;
            if (isGrey(r, g, b))
                return false;
            return Math.Abs(r - theColor.R) < cutOff &&
                Math.Abs(g - theColor.G) < cutOff &&
                Math.Abs(b - theColor.B) < cutOff;
        }
        /// <summary>
        /// Grey means near white, near black, or channels that all lie within 20 of their integer
        /// mean with a max-minus-min spread under 20% of that mean. Example: (120, 130, 140) has
        /// mean 130, deviations of 10 and a spread of 20, which is 15%, so it is grey; (100, 130,
        /// 160) deviates by 30 and is not.
        /// </summary>
        internal bool isGrey(int r, int g, int b)
        {
            int t = (r + g + b) / 3;
            // Returning here also keeps the percent calculation below from dividing by zero.
            if (t == 0)
                return true;

            if (isWhite(r, g, b))
                return true;

            if (isBlack(r, g, b))
                return true;

            bool b1 = Math.Abs(r - t) < cutOff &&
                Math.Abs(g - t) < cutOff &&
                Math.Abs(b - t) < cutOff;

            bool b2 = false;
            int max = Math.Max(r, Math.Max(g, b));
            int min = Math.Min(r, Math.Min(g, b));

            // Integer division truncates: a spread of 25 over a mean of 130 gives 19, which is
            // still under 20.
            int percent = ((max - min) * 100 / t);
            if (percent < cutOff_relative)
                b2 = true;
            return b1 && b2;
        }
        internal bool isWhite(int r, int g, int b)
        {
            // Every channel above 235, that is, 255 minus cutOff.
            return r > 255 - cutOff &&
                g > 255 - cutOff &&
                b > 255 - cutOff;
        }
        internal bool isBlack(int r, int g, int b)
        {
            // Every channel below cutOff, which is 20.
            return r < cutOff &&
                g < cutOff &&
                b < cutOff;
        }

    }
}
