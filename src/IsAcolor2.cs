/*
 * Sorts RGB colors into a 4×4×4 grid of 64 cells, in which each channel is cut into four 64-wide
 * levels. The isXYZ predicates test whether a color falls inside a box around one cell's center.
 * The three digits of each predicate's name pick the red, green and blue levels from I0–I3.
 * getColor computes a cell index directly as red*16+green*4+blue using the same levels, so a
 * predicate name and an index describe the same cell. getColorSignature64_in_1_10th_percent builds
 * a per-mille histogram over those 64 cells, and the getSum/getCount/getAvg/getAvgDistance_to_mean
 * helpers compute statistics over the entries of an int array that lie strictly above a threshold.
 * The only instance state is cutOff, which no shown method writes, so calls can be made in any
 * order.
 */
using System;
using System.Drawing;

namespace Peldador.TransApplet80.ColorClassification80
{
    public class IsAcolor2
    {
        /// <summary>
        /// Midpoints of the four channel ranges 0–63, 64–127, 128–191 and 192–255, so level k has
        /// center 64k+32; integer division by 64 in getColor yields the same level k for a value in
        /// that range.
        /// </summary>
        const int I0 = 32;
        const int I1 = 96;
        const int I2 = 160;
        const int I3 = 224;

        /// <summary>
        /// Half-width of the acceptance box: a channel passes when its distance to the center is at
        /// most 32, inclusive. Level 0 therefore accepts 0..64 and level 1 accepts 64..128, so the
        /// shared endpoints 64, 128 and 192 satisfy two neighbouring predicates, while getColor
        /// puts each of them in the upper level only.
        /// </summary>
        int cutOff=32;

        public IsAcolor2()
        {
        }

        /// <summary>
        /// Tests the cell with red, green and blue all at level 0, centered on (32,32,32), which
        /// getColor numbers 0; in every isXYZ method the digits X, Y and Z are the red, green and
        /// blue levels, and the matching index is X*16+Y*4+Z.
        /// </summary>
        internal bool is000(int r, int g, int b)
        {
            // The three-argument FromArgb sets alpha to 255; only R, G and B are read back, as
            // bytes, so each comparison below is a plain integer difference against a center.
            Color c= Color.FromArgb(I0,I0,I0);
	        // Channels are checked red, green, blue and the method returns false at the first one
	        // out of range, so all three must pass. Example: (60, 10, 64) gives distances 28, 22
	        // and 32, none above 32, so it returns true.
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        /// <summary>
        /// Same box test with blue at level 1, centered on (32,32,96); getColor index 1.
        /// </summary>
        internal bool is001(int r, int g, int b)
        {
            Color c= Color.FromArgb(I0,I0,I1);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is002(int r, int g, int b)
        {
            Color c= Color.FromArgb(I0,I0,I2);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is003(int r, int g, int b)
        {
            Color c= Color.FromArgb(I0,I0,I3);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        /// <summary>
        /// Green moves to level 1 here, centered on (32,96,32); getColor index 4, since the green
        /// digit is weighted by 4.
        /// </summary>
        internal bool is010(int r, int g, int b)
        {
            Color c= Color.FromArgb(I0,I1,I0);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is011(int r, int g, int b)
        {
            Color c= Color.FromArgb(I0,I1,I1);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is012(int r, int g, int b)
        {
            Color c= Color.FromArgb(I0,I1,I2);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is013(int r, int g, int b)
        {
            Color c= Color.FromArgb(I0,I1,I3);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is020(int r, int g, int b)
        {
            Color c= Color.FromArgb(I0,I2,I0);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is021(int r, int g, int b)
        {
            Color c= Color.FromArgb(I0,I2,I1);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is022(int r, int g, int b)
        {
            Color c= Color.FromArgb(I0,I2,I2);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is023(int r, int g, int b)
        {
            Color c= Color.FromArgb(I0,I2,I3);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is030(int r, int g, int b)
        {
            Color c= Color.FromArgb(I0,I3,I0);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is031(int r, int g, int b)
        {
            Color c= Color.FromArgb(I0,I3,I1);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is032(int r, int g, int b)
        {
            Color c= Color.FromArgb(I0,I3,I2);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is033(int r, int g, int b)
        {
            Color c= Color.FromArgb(I0,I3,I3);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        /// <summary>
        /// First cell with red at level 1, centered on (96,32,32); getColor index 16, since the red
        /// digit is weighted by 16.
        /// </summary>
        internal bool is100(int r, int g, int b)
        {
            Color c= Color.FromArgb(I1,I0,I0);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is101(int r, int g, int b)
        {
            Color c= Color.FromArgb(I1,I0,I1);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is102(int r, int g, int b)
        {
            Color c= Color.FromArgb(I1,I0,I2);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is103(int r, int g, int b)
        {
            Color c= Color.FromArgb(I1,I0,I3);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is110(int r, int g, int b)
        {
            Color c= Color.FromArgb(I1,I1,I0);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        /// <summary>
        /// The middle-gray cell at level 1 on every channel, centered on (96,96,96); getColor index
        /// 21 = 16+4+1.
        /// </summary>
        internal bool is111(int r, int g, int b)
        {
            Color c= Color.FromArgb(I1,I1,I1);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is112(int r, int g, int b)
        {
            Color c= Color.FromArgb(I1,I1,I2);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is113(int r, int g, int b)
        {
            Color c= Color.FromArgb(I1,I1,I3);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is120(int r, int g, int b)
        {
            Color c= Color.FromArgb(I1,I2,I0);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is121(int r, int g, int b)
        {
            Color c= Color.FromArgb(I1,I2,I1);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is122(int r, int g, int b)
        {
            Color c= Color.FromArgb(I1,I2,I2);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is123(int r, int g, int b)
        {
            Color c= Color.FromArgb(I1,I2,I3);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is130(int r, int g, int b)
        {
            Color c= Color.FromArgb(I1,I3,I0);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is131(int r, int g, int b)
        {
            Color c= Color.FromArgb(I1,I3,I1);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is132(int r, int g, int b)
        {
            Color c= Color.FromArgb(I1,I3,I2);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is133(int r, int g, int b)
        {
            Color c= Color.FromArgb(I1,I3,I3);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        /// <summary>
        /// Red at level 2, centered on (160,32,32); getColor index 32.
        /// </summary>
        internal bool is200(int r, int g, int b)
        {
            Color c= Color.FromArgb(I2,I0,I0);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is201(int r, int g, int b)
        {
            Color c= Color.FromArgb(I2,I0,I1);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is202(int r, int g, int b)
        {
            Color c= Color.FromArgb(I2,I0,I2);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is203(int r, int g, int b)
        {
            Color c= Color.FromArgb(I2,I0,I3);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is210(int r, int g, int b)
        {
            Color c= Color.FromArgb(I2,I1,I0);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is211(int r, int g, int b)
        {
            Color c= Color.FromArgb(I2,I1,I1);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is212(int r, int g, int b)
        {
            Color c= Color.FromArgb(I2,I1,I2);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is213(int r, int g, int b)
        {
            Color c= Color.FromArgb(I2,I1,I3);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is220(int r, int g, int b)
        {
            Color c= Color.FromArgb(I2,I2,I0);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is221(int r, int g, int b)
        {
            Color c= Color.FromArgb(I2,I2,I1);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        /// <summary>
        /// Level 2 on every channel, centered on (160,160,160); getColor index 42 = 32+8+2.
        /// </summary>
        internal bool is222(int r, int g, int b)
        {
            Color c= Color.FromArgb(I2,I2,I2);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is223(int r, int g, int b)
        {
            Color c= Color.FromArgb(I2,I2,I3);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is230(int r, int g, int b)
        {
            Color c= Color.FromArgb(I2,I3,I0);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is231(int r, int g, int b)
        {
            Color c= Color.FromArgb(I2,I3,I1);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is232(int r, int g, int b)
        {
            Color c= Color.FromArgb(I2,I3,I2);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is233(int r, int g, int b)
        {
            Color c= Color.FromArgb(I2,I3,I3);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        /// <summary>
        /// Red at level 3, centered on (224,32,32); getColor index 48.
        /// </summary>
        internal bool is300(int r, int g, int b)
        {
            Color c= Color.FromArgb(I3,I0,I0);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is301(int r, int g, int b)
        {
            Color c= Color.FromArgb(I3,I0,I1);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is302(int r, int g, int b)
        {
            Color c= Color.FromArgb(I3,I0,I2);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is303(int r, int g, int b)
        {
            Color c= Color.FromArgb(I3,I0,I3);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        /// <summary>
        /// Centered on (224,96,32); getColor maps (200,100,30) to index 52 = 48+4+0, and that color
        /// also passes this box, with distances 24, 4 and 2.
        /// </summary>
        internal bool is310(int r, int g, int b)
        {
            Color c= Color.FromArgb(I3,I1,I0);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is311(int r, int g, int b)
        {
            Color c= Color.FromArgb(I3,I1,I1);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is312(int r, int g, int b)
        {
            Color c= Color.FromArgb(I3,I1,I2);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is313(int r, int g, int b)
        {
            Color c= Color.FromArgb(I3,I1,I3);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is320(int r, int g, int b)
        {
            Color c= Color.FromArgb(I3,I2,I0);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is321(int r, int g, int b)
        {
            Color c= Color.FromArgb(I3,I2,I1);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is322(int r, int g, int b)
        {
            Color c= Color.FromArgb(I3,I2,I2);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is323(int r, int g, int b)
        {
            Color c= Color.FromArgb(I3,I2,I3);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is330(int r, int g, int b)
        {
            Color c= Color.FromArgb(I3,I3,I0);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is331(int r, int g, int b)
        {
            Color c= Color.FromArgb(I3,I3,I1);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        internal bool is332(int r, int g, int b)
        {
            Color c= Color.FromArgb(I3,I3,I2);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        /// <summary>
        /// Top cell, centered on (224,224,224), getColor index 63. Its box spans 192..256, so every
        /// channel value from 192 to 255 passes, and because the inputs are int, 256 passes too.
        /// </summary>
        internal bool is333(int r, int g, int b)
        {
            Color c= Color.FromArgb(I3,I3,I3);
	        if(Math.Abs(r - c.R) > cutOff) return false;
	        if(Math.Abs(g - c.G) > cutOff) return false;
	        if(Math.Abs(b - c.B) > cutOff) return false;
	        return true;
        }

        /// <summary>
        /// Maps a color straight to its cell index by dividing each channel by 64, which gives
        /// levels 0..3 for inputs 0..255 and an index in 0..63. Example: (200,100,30) gives levels
        /// 3, 1 and 0, so the index is 48+4+0 = 52. Inputs are not clamped: 256 or more gives a
        /// level of 4 or higher, and since C# integer division truncates toward zero, -1 gives
        /// level 0 while -64 gives level -1.
        /// </summary>
        internal int getColor(int r,int g,int b)
        {
            int range = 64;
            int red0 = r/range;
            int green0= g/range;
            int blue0=b/range;

            // The weights 16 and 4 make the three levels base-4 digits, so distinct in-range level
            // triples never share an index.
            return red0*16+green0*4+blue0;
        }

        /// <summary>
        /// Builds a 64-bin histogram of the pixels described by three parallel channel arrays,
        /// using the same binning as getColor. Each bin is returned as its share of the pixel count
        /// in tenths of a percent, so a bin holding every pixel reads 1000. A null array throws
        /// when its Length is read.
        /// </summary>
        internal int[] getColorSignature64_in_1_10th_percent(int[] r,int[] g,int[] b)
        {
            // Only the first l positions are binned, where l is the length of the shortest array,
            // so extra entries in longer arrays are ignored; l is also the divisor used when
            // normalizing.
            int l = Math.Min(r.Length, Math.Min(g.Length, b.Length));
            int range = 64;
            int red0=0;
            int green0= 0;
            int blue0 = 0;
            int index=0;


            // The result array; its length of 64 also sets the upper clamp bound below.
            int[] _colorSignature = new int[64];
		    // Raw counts are held as long and later overwritten in place with the per-mille
		    // values.
		    long[] _colorCount = new long[64];

		    for(int i = 0;i < _colorCount.Length;i++)
			    _colorCount[i] = 0;

            for(int i=0;i<l;i++)
		    {
                red0 = r[i]/range;
                green0= g[i]/range;
                blue0=b[i]/range;

                // Same base-4 index as getColor, with red weighted by 16, green by 4 and blue by
                // 1.
                index = red0*16+green0*4+blue0;



	            // Clamps the combined index into 0..63 so that out-of-range channel values cannot
	            // index past the arrays. Example: r=300 gives red level 4 and an index of at least
	            // 64, which lands in bin 63.
	            if(index < 0) 
		            index = 0;
	            else if(index > _colorSignature.Length - 1)
		            index = _colorSignature.Length - 1;

	            _colorCount[index]++;
	        }
	        for(int i = 0;i < _colorCount.Length;i++)
	        {
		        // Converts each count to per mille of l. Math.Round by default rounds ties to
		        // even: 1 of 2000 pixels gives 0.5 and becomes 0, while 3 of 2000 gives 1.5 and
		        // becomes 2. Because each bin is rounded on its own, the 64 values need not sum to
		        // 1000; three pixels in three different bins give 333 each, 999 in total.
		        _colorCount[i] = (long) Math.Round(_colorCount[i] *1000f / l); 
	        }

            for (int i = 0; i < _colorCount.Length; i++)
	        {
		        // Narrowing to int loses nothing here, since no count can exceed l and so each
		        // value is at most 1000.
		        _colorSignature[i] = (int) _colorCount[i];
	        }
	        return _colorSignature;
        }

        /// <summary>
        /// Adds only the entries strictly greater than threshold; an entry equal to the threshold
        /// is left out. With a threshold of 0, zero entries are skipped, while -1 still adds them,
        /// though they contribute nothing to the sum. An empty array gives 0.
        /// </summary>
        internal int getSum(int[] array,int threshold)
        {
            int i;
            int sum = 0;
            for (i = 0; i < array.Length; i++)
            {
                if (array[i] > threshold)
                    sum +=  array[i];
            }
            return sum;
        }

        /// <summary>
        /// Counts exactly the entries that getSum adds, using the same strict comparison, so the
        /// two agree when getAvg divides one by the other. With a threshold of -1, zero entries are
        /// counted here even though they add nothing to getSum.
        /// </summary>
        internal int getCount(int[] array, int threshold)
        {
            int i;
            int count = 0;
            for (i = 0; i < array.Length; i++)
            {
                if (array[i] > threshold)
                    count ++;
            }
            return count;
        }

        /// <summary>
        /// Integer mean of the entries above threshold, and the division truncates. Example:
        /// {5,10,20} with threshold 5 gives sum 30 over count 2, a mean of 15; {1,2} with threshold
        /// 0 gives 3/2 = 1.
        /// </summary>
        internal int getAvg(int[] array, int threshold)
        {
            int count = getCount(array,threshold);
            // When no entry exceeds the threshold, including for an empty array, the method
            // returns 0 instead of dividing by zero.
            if (count == 0)
                return 0;
            return getSum(array, threshold) / count;
        }

        /// <summary>
        /// Mean absolute deviation of the entries above threshold from their integer mean, itself
        /// truncated to an int. Example: {10,20,40} with threshold 0 has mean 70/3 = 23, distances
        /// 13, 3 and 17 summing to 33, and a result of 33/3 = 11.
        /// </summary>
        internal int getAvgDistance_to_mean(int[] array, int threshold)
        {

            int i;
            long sum = 0;
            long count = 0;

            // The mean comes from getAvg with the same threshold, so the same entries define both
            // the mean and the distances, and getAvg's truncation carries into each distance.
            int mean = getAvg(array,threshold);

            for (i = 0; i < array.Length; i++)
            {
                if (array[i] > threshold)
                {
                    sum += (Math.Abs(mean - array[i]));
                    count++;
                }

            }
           // count is zero only when no entry exceeds the threshold, and the method returns 0
           // then.
           if (count <= 0)
                return 0;
           // Each cast applies to its own operand before the division, so this is integer division
           // and truncates toward zero.
           return (int) sum/ (int) count;
        }
    }
}
