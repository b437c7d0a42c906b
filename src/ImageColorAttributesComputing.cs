/*
 * Holds three per-channel pixel arrays and a large set of colour statistics derived from them, and
 * exposes each statistic through a getter. setData stores the arrays and runs calculate only when
 * none of them is null. calculate first takes the deviation from grey from the black-and-white
 * helper, then runs the two-colour helper's steps in a fixed order, then builds a 64-slot colour
 * signature through an IsAcolor2 instance, and finally sets the grey-image flag. Both helpers are
 * given this instance when they are constructed. Getters only read stored fields, so they return
 * the initial values until something assigns them.
 */
using System;

namespace Peldador.TransApplet80.ColorClassification80
{
    internal class ImageColorAttributesComputing
    {
        /// <summary>
        /// Threshold for the grey-image flag in calculate: a colour deviation strictly below 15
        /// sets grayImage to 1, so 14 gives 1 and 15 gives 0. It is a long, so the int deviation is
        /// widened for the comparison.
        /// </summary>
        internal long BWCutOff = 15;

        internal int TwocolorCutOff = 25;

        internal int increment = 4;

        internal int WhatIsNongrayPixel = 6;

        internal int[] pixelsR;
        internal int[] pixelsG;
        internal int[] pixelsB;

        /// <summary>
        /// Reset to false at the start of every setData call and set to true only after all three
        /// arrays are accepted, so it stays false after a call that hits a null array.
        /// </summary>
        internal bool status = false;

        /// <summary>
        /// Helper created once in the constructor with this instance; calculate takes the
        /// whole-image colour deviation from it.
        /// </summary>
        private ImageColorAttributesComputingBW BandW;

        /// <summary>
        /// Helper created once in the constructor with this instance; calculate runs its seven
        /// steps in sequence, from fillGreyArray to twoColorPopulation.
        /// </summary>
        private ImageColorAttributesComputing2C TwoC;

        internal int avgDistanceFrom0_2;
        internal int avgDistanceFrom255_2;
        internal int avgDistanceFrom0_3;
        internal int avgDistanceFrom128_3;
        internal int avgDistanceFrom255_3;

        internal int avgDistanceFrom0_2_Nongray;
        internal int avgDistanceFrom255_2_Nongray;
        internal int avgDistanceFrom0_3_Nongray;
        internal int avgDistanceFrom128_3_Nongray;
        internal int avgDistanceFrom255_3_Nongray;

        /// <summary>
        /// -2 is what colorDeviationFromGray and getTemplateElement code 0 return until calculate
        /// stores the helper's result here.
        /// </summary>
        private int colorDeviation = -2;

        /// <summary>
        /// -2 until calculate runs; after that 1 when colorDeviation is below BWCutOff and 0
        /// otherwise.
        /// </summary>
        private int grayImage = -2;

        internal int avgDistanceFrom0_2_2ColorR;
        internal int avgDistanceFrom255_2_2ColorR;
        internal int avgDistanceFrom0_2_2ColorG;
        internal int avgDistanceFrom255_2_2ColorG;
        internal int avgDistanceFrom0_2_2ColorB;
        internal int avgDistanceFrom255_2_2ColorB;
        internal int avgDistanceFrom0_2_2Color;
        internal int avgDistanceFrom255_2_2Color;

        internal int redPopulation;
        internal int bluePopulation;
        internal int greenPopulation;
        internal int yellowPopulation;
        internal int lightBluePopulation;
        internal int lightRedPopulation;
        internal int lightGreenPopulation;
        internal int blackPopulation;
        internal int whitePopulation;
        internal int greyPopulation;
        internal int otherPopulation;

        internal int Population2;
        internal int Population2Grey;
        internal int Population2No2;

        /// <summary>
        /// Starts at -2, which getTemplateElement code 33 returns while nothing has assigned this
        /// field.
        /// </summary>
        internal int colorDeviation_Nongray = -2;


        internal int redNongreyDeviation;
        internal int greenNongreyDeviation;
        internal int blueNongreyDeviation;

        internal int rAvg;
        internal int gAvg;
        internal int bAvg;
        internal int rNonGreyAvg;
        internal int gNonGreyAvg;
        internal int bNonGreyAvg;

        internal int redNongreyNon2Deviation;
        internal int greenNongreyNon2Deviation;
        internal int blueNongreyNon2Deviation;

        internal int rNonGreyNon2Avg;
        internal int gNonGreyNon2Avg;
        internal int bNonGreyNon2Avg;

        internal ImageColorAttributesComputingLow icl = new ImageColorAttributesComputingLow();

        /// <summary>
        /// Returned directly by getTemplateElement codes 2430 and 2530, which have no getter. This
        /// class assigns neither field, so both stay 0 unless other code sets them.
        /// </summary>
        internal int p2430_color_hue_ids_to_mean;
        internal int p2530_color_sat_ids_to_mean;

        internal IsAcolor2 isc = new IsAcolor2();
        /// <summary>
        /// Starts as 64 zeros so that getTemplateElement codes 1000 to 1063 can index it before
        /// calculate runs. calculate replaces the reference with the array IsAcolor2 returns, and
        /// the getter hands out that same reference.
        /// </summary>
        internal int[] colorSignature64_in_1_10th_percent = new int[64];
        internal int colorSignature64_colorCount;
        internal int colorSignature64_sum;
        internal int colorSignature64_distance_to_mean;

        /// <summary>
        /// Both helpers are created here once and reused by every later calculate call; each
        /// receives this instance as its constructor argument.
        /// </summary>
        public ImageColorAttributesComputing()
        {
            this.BandW = new ImageColorAttributesComputingBW(this);
            this.TwoC = new ImageColorAttributesComputing2C(this);
        }

        /// <summary>
        /// Checks the arrays in the order R, G, B and returns false at the first null one. Arrays
        /// accepted before that point are already stored: a valid R with a null G replaces pixelsR
        /// but leaves every statistic from the previous run. Only when all three are non-null are
        /// status and the statistics updated, and then it returns true.
        /// </summary>
        internal bool setData(int[] pixelsR1, int[] pixelsG1, int[] pixelsB1)
        {
            this.status = false;
            if (pixelsR1 != null)
            {
                this.pixelsR = pixelsR1;
            }
            else
            {
                return false;
            }
            if (pixelsG1 != null)
            {
                this.pixelsG = pixelsG1;
            }
            else
            {
                return false;
            }
            if (pixelsB1 != null)
            {
                this.pixelsB = pixelsB1;
            }
            else
            {
                return false;
            }
            this.status = true;
            this.calculate();
            return true;
        }

        internal int isGrayImage()
        {
            return this.grayImage;
        }

        internal int colorDeviationFromGray()
        {
            return this.colorDeviation;
        }

        internal int getAvgDistanceFrom0_2()
        {
            return this.avgDistanceFrom0_2;
        }

        internal int getAvgDistanceFrom255_2()
        {
            return this.avgDistanceFrom255_2;
        }

        internal int getAvgDistanceFrom0_3()
        {
            return this.avgDistanceFrom0_3;
        }

        internal int getAvgDistanceFrom128_3()
        {
            return this.avgDistanceFrom128_3;
        }

        internal int getAvgDistanceFrom255_3()
        {
            return this.avgDistanceFrom255_3;
        }

        internal int colorDeviationFromGray_Nongray()
        {
            return this.colorDeviation_Nongray;
        }

        internal int getAvgDistanceFrom0_2_Nongray()
        {
            return this.avgDistanceFrom0_2_Nongray;
        }

        internal int getAvgDistanceFrom255_2_Nongray()
        {
            return this.avgDistanceFrom255_2_Nongray;
        }

        internal int getAvgDistanceFrom0_3_Nongray()
        {
            return this.avgDistanceFrom0_3_Nongray;
        }

        internal int getAvgDistanceFrom128_3_Nongray()
        {
            return this.avgDistanceFrom128_3_Nongray;
        }

        internal int getAvgDistanceFrom255_3_Nongray()
        {
            return this.avgDistanceFrom255_3_Nongray;
        }

        internal int getAvgDistanceFrom0_2Color()
        {
            return this.avgDistanceFrom0_2_2Color;
        }

        internal int getAvgDistanceFrom255_2Color()
        {
            return this.avgDistanceFrom255_2_2Color;
        }

        internal int getRedPopulation()
        {
            return this.redPopulation;
        }

        internal int getBluePopulation()
        {
            return this.bluePopulation;
        }

        internal int getGreenPopulation()
        {
            return this.greenPopulation;
        }

        internal int getYellowPopulation()
        {
            return this.yellowPopulation;
        }

        internal int getLightBluePopulation()
        {
            return this.lightBluePopulation;
        }

        internal int getLightGreenPopulation()
        {
            return this.lightGreenPopulation;
        }

        internal int getLightRedPopulation()
        {
            return this.lightRedPopulation;
        }

        internal int getGreyPopulation()
        {
            return this.greyPopulation;
        }

        internal int getOtherPopulation()
        {
            return this.otherPopulation;
        }

        /// <summary>
        /// True when every channel lies strictly within thresh of the integer mean. For
        /// (100,110,120) the mean is 110 and the largest gap is 10, so thresh 11 gives true and
        /// thresh 10 gives false. Unlike the isGrey in ImageColorAttributesComputingLow, it has no
        /// special cases for black, white or relative spread.
        /// </summary>
        internal bool isGrey(int r, int g, int b, int thresh)
        {
            int avg = (r + g + b) / 3;
            return Math.Abs(r - avg) < thresh
                && Math.Abs(g - avg) < thresh
                && Math.Abs(b - avg) < thresh;
        }

        internal int get2ColorPopulation()
        {
            return Population2;
        }

        internal int get2ColorGreyPopulation()
        {
            return Population2Grey;
        }

        internal int get2ColorNo2Population()
        {
            return Population2No2;
        }

        internal int redAvg()
        {
            return rAvg;
        }

        internal int greenAvg()
        {
            return gAvg;
        }

        internal int blueAvg()
        {
            return bAvg;
        }

        internal int redNonGreyAvg()
        {
            return rNonGreyAvg;
        }

        internal int greenNonGreyAvg()
        {
            return gNonGreyAvg;
        }

        internal int blueNonGreyAvg()
        {
            return bNonGreyAvg;
        }

        internal int getRedNongreyDeviation()
        {
            return redNongreyDeviation;
        }

        internal int getGreenNongreyDeviation()
        {
            return greenNongreyDeviation;
        }

        internal int getBlueNongreyDeviation()
        {
            return blueNongreyDeviation;
        }

        internal int redNonGreyNon2Avg()
        {
            return rNonGreyNon2Avg;
        }

        internal int greenNonGreyNon2Avg()
        {
            return gNonGreyNon2Avg;
        }

        internal int blueNonGreyNon2Avg()
        {
            return bNonGreyNon2Avg;
        }

        internal int getRedNongreyNon2Deviation()
        {
            return redNongreyNon2Deviation;
        }

        internal int getGreenNongreyNon2Deviation()
        {
            return greenNongreyNon2Deviation;
        }

        internal int getBlueNongreyNon2Deviation()
        {
            return blueNongreyNon2Deviation;
        }

        internal int[] getColorSignature64_in_1_10th_percent()
        {
            return colorSignature64_in_1_10th_percent;
        }

        internal int getColorSignature64_colorCount()
        {
            return colorSignature64_colorCount;
        }

        internal int getColorSignature64_sum()
        {
            return colorSignature64_sum;
        }

        internal int getColorSignature64_distance_to_mean()
        {
            return colorSignature64_distance_to_mean;
        }

        /// <summary>
        /// Runs every computation step for the current arrays and always returns true. The
        /// deviation comes first because the grey flag at the end depends on it. The three
        /// signature summaries read the array built just before them, so that array must be built
        /// first. The value 4 is passed unchanged to each summary call.
        /// </summary>
        internal bool calculate()
        {
            this.colorDeviation = this.BandW.colorDeviationFromGray1();
            this.TwoC.fillGreyArray();
            this.TwoC.colorDistance();
            this.TwoC.colorPopulation();
            this.TwoC.colorAverage();
            this.TwoC.fill2CArray();
            this.TwoC.twoColorAverage();
            this.TwoC.twoColorPopulation();

            this.colorSignature64_in_1_10th_percent = this.isc.getColorSignature64_in_1_10th_percent(pixelsR, pixelsG, pixelsB);
            this.colorSignature64_colorCount = this.isc.getCount(this.colorSignature64_in_1_10th_percent, 4);
            this.colorSignature64_sum = this.isc.getSum(this.colorSignature64_in_1_10th_percent, 4);
            this.colorSignature64_distance_to_mean = this.isc.getAvgDistance_to_mean(this.colorSignature64_in_1_10th_percent, 4);

            // The comparison is strict: a deviation equal to BWCutOff counts as not grey.
            if (this.colorDeviation < BWCutOff)
            {
                this.grayImage = 1;
            }
            else
            {
                this.grayImage = 0;
            }

            return true;
        }
    }
}
