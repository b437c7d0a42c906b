/*
 * Turns a signature array into a color code. getColor copies entries at fixed offsets from
 * startIndex into fields, then asks ImageColor_BW and then ImageColor_2C for a code, taking the
 * first result that is not -1. If neither answers, it returns 6 when c2c.isBleed(30) holds and 5
 * otherwise. Both helpers are built with this instance, and theInternalCode records which branch
 * answered so that toString can show it.
 */
using System;

namespace Peldador.TransApplet80.ColorClassification80
{
    class ImageColor: ImageColorLow1
    {
        /// <summary>
        /// The signature being scored and the offset its entries start at; every read is relative
        /// to startIndex.
        /// </summary>
        internal int[] theArray;
        internal int startIndex;
        internal int deviation_from_gray_all_element;
        internal int deviation_from_gray_nongray_element;

        internal int red;
        internal int green;
        internal int blue;
        internal int yellow;
        internal int grey;
        internal int othercolor;
        //
        internal int lightred;
        internal int lightgreen;
        internal int lightblue;
        //
        internal int twoColor;
        internal int twoColor_gray;
        internal int twoColor_other;


        /// <summary>
        /// Branch tag set by getColor. The hundreds digit is 1, 2 or 3 for the BW helper, the 2C
        /// helper or the fallback; the tens digit is iCode; the units digit is the returned code.
        /// Example: the fallback with iCode 2 returning 6 gives 326.
        /// </summary>
        private int theInternalCode;

        private ImageColor_BW cbw;
        private ImageColor_2C c2c;
        public ImageColor()
            : base()
        {
            cbw = new ImageColor_BW(this);
            c2c = new ImageColor_2C(this);
        }
        private void setData(int[] inputArray, int start)
        {
            this.theArray = inputArray;
            this.startIndex = start;
        }
        private void step9_10_11_12_13()
        {
            // Adds 3 to colorArray entries 3 and 4 when is2Color holds, and 3 to entry 2 when the
            // offset-12 entry exceeds 80, the same test isGrey makes.
            if (is2Color())
            {
                colorArray[3] += 3; 
                colorArray[4] += 3;
            }
            if (theArray[startIndex + 12] > 80) // greylevel 
                colorArray[2] += 3; // BW
        }
        /// <summary>
        /// Entry 0 is never considered. Ties keep the lower index, because only a strictly larger
        /// value moves the location.
        /// </summary>
        private int getMax()
        {
            int max = colorArray[1];
            int location = 1;
            for (int i = 2, len = colorArray.Length; i < len; i++)
            {
                if (max < colorArray[i])
                {
                    max = colorArray[i];
                    location = i;
                }
            }
            return location;
        }
        /// <summary>
        /// Zeroes colorArray so nothing carries over from a previous scoring.
        /// </summary>
        protected void init()
        {
            for (int i = 0; i < colorArray.Length; i++)
                colorArray[i] = 0;
        }
        /// <summary>
        /// Reads offsets up to 40, so the array must hold at least start + 41 entries or the read
        /// throws. iCode is used only in theInternalCode and in the helper calls.
        /// </summary>
        internal int getColor(int[] inputArray, int start, int iCode)
        {
            setData(inputArray, start);
            init(); 
            deviation_from_gray_all_element = theArray[startIndex];
            deviation_from_gray_nongray_element = theArray[startIndex + 33];
            //
            red = theArray[startIndex + 9];
            green = theArray[startIndex + 10];
            blue = theArray[startIndex + 11];
            //
            othercolor = theArray[startIndex + 13];
            //
            twoColor = theArray[startIndex + 17];
            twoColor_gray = theArray[startIndex + 18];
            twoColor_other = theArray[startIndex + 19];
            //
            lightred = theArray[startIndex + 20];
            lightgreen = theArray[startIndex + 21];
            lightblue = theArray[startIndex + 22];
            //
            yellow = theArray[startIndex + 40];
            //
            grey = theArray[startIndex + 12];
            //
            theInternalCode = 100 + iCode * 10;
            // The BW helper has first say; any result above -1 ends the search.
            int t1 = cbw.getColor(iCode);
            if (t1 > -1)
            {
                theInternalCode += t1;
                return t1;
            }

            theInternalCode = 200 + iCode * 10;
            int t2 = c2c.getColor(iCode);
            if (t2 > -1)
            {
                theInternalCode += t2;
                return t2;
            }
            theInternalCode = 300 + iCode * 10;

            // Neither helper answered, so the bleed test with threshold 30 chooses between 6 and
            // 5.
            if (c2c.isBleed(30))
            {
                theInternalCode += 6;
                return 6;
            }
            
            theInternalCode += 5;
            return 5;
        }

        public string toString()
        {
            string s = "\n";
            s += theInternalCode + "\n";
            for (int i = 0, len = colorArray.Length; i < len; i++)
                s += colorArray[i] + "\t";
            return s;
        }
        public int[] getColorArray()
        {
            return colorArray;
        }

        /// <summary>
        /// Counts how many of the seven hue fields exceed 1, so values of 0 or 1 count as absent.
        /// </summary>
        private int rgbCount()
        {
            int rgbCount = 0;
            int minValue = 1; // no zero value in RGB 
            // if everthing is zero, then it should be a black and white computing
            if (red > minValue)
                rgbCount++;
            if (green > minValue)
                rgbCount++;
            if (blue > minValue)
                rgbCount++;
            //
            if (yellow > minValue)
                rgbCount++;
            //
            if (lightred > minValue)
                rgbCount++;
            if (lightgreen > minValue)
                rgbCount++;
            if (lightblue > minValue)
                rgbCount++;
            return rgbCount;
        }
        internal bool isGrey()
        {
            return theArray[startIndex + 12] > 80;
        }
        /// <summary>
        /// True only when exactly one hue field exceeds 1 and either the seven hue fields sum above
        /// 11, or that sum plus the offset-12 entry reaches 90. Example: red 8, the other hues 0
        /// and offset 12 at 85 fail the first test, but 8 + 85 = 93 passes the second.
        /// </summary>
        internal bool is2Color()
        {
            int cutOff = 11;
            if (rgbCount() == 1)
            {
                int sum = red + green + blue + lightblue + yellow +
                    lightred + lightgreen;
                if (sum > cutOff)
                    return true;
                else
                    if ((red + green + blue + lightblue +
                        yellow + theArray[startIndex + 12] +
                        lightred + lightgreen) >= (cutOff + 1 + 78))
                    return true;
            }

            return false;
            
        }
        // we do not use it at all
        private bool is2Color1()
        {
            // two colors means one color value is equal or smalle than 1
            // how to find it out?
            // we need to find out the max on the right side
            // the minimum one is approximately zero
            int cutOff = 34;
            // by the stats
            int iMax = theArray[startIndex + 23];
            int iMin = theArray[startIndex + 24];
            int iNon = theArray[startIndex + 25];

            // True when the smallest of offsets 23 to 25 is under 34 and their integer average is
            // under 39.
            int min = Math.Min(iMax, Math.Min(iMin, iNon));
         
            int average = (iMax + iMin + iNon) / 3;
            if (min < cutOff && average < (5 + cutOff))
                return true;
            
            return false;
        }
        private bool is2Color2()
        {
            return false;

        }
        internal bool isNot2Color()
        {
            int cutOff = 75;
            // True when any entry at offsets 3 to 6 reaches 75, or when offsets 7 and 8 together
            // exceed 102.
            bool b1 = theArray[startIndex + 3] >= cutOff ||
                theArray[startIndex + 4] >= cutOff ||
                theArray[startIndex + 5] >= cutOff ||
                theArray[startIndex + 6] >= cutOff;
            if (b1)
                return true;
            int gray = theArray[startIndex + 7] + theArray[startIndex + 8];
            if (gray > 102)
                   return true;
            return false;
        }
        private bool is5Color()
        {
            int cutOff = 80;

            // True when offset 0 or any of offsets 2 to 8 reaches 80; offset 1 is not checked.
            return theArray[startIndex + 0] >= cutOff ||
                theArray[startIndex + 2] >= cutOff ||
                theArray[startIndex + 3] >= cutOff ||
                theArray[startIndex + 4] >= cutOff ||
                theArray[startIndex + 5] >= cutOff ||
                theArray[startIndex + 6] >= cutOff ||
                theArray[startIndex + 7] >= cutOff ||
                theArray[startIndex + 8] >= cutOff;
        }

        // 5-colorB includes this one 
        internal bool isBleed()
        {
            // True when any entry at offsets 2 to 8 reaches 30.
            return theArray[startIndex + 2] >= 30 ||
                theArray[startIndex + 3] >= 30 ||
                theArray[startIndex + 4] >= 30 ||
                theArray[startIndex + 5] >= 30 ||
                theArray[startIndex + 6] >= 30 ||
                theArray[startIndex + 7] >= 30 ||
                theArray[startIndex + 8] >= 30;
        }
        // 4-colorB
        private bool is4CBleed()
        {
            int cutOff = 40;
            // Same offsets as isBleed, with a threshold of 40.
            return theArray[startIndex + 2] >= cutOff ||
                theArray[startIndex + 3] >= cutOff ||
                theArray[startIndex + 4] >= cutOff ||
                theArray[startIndex + 5] >= cutOff ||
                theArray[startIndex + 6] >= cutOff ||
                theArray[startIndex + 7] >= cutOff ||
                theArray[startIndex + 8] >= cutOff;
        }
    }
}
