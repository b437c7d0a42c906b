/*
 * Computes colour statistics for one image from the pixel channel arrays of the shared
 * ImageColorAttributesComputing object and writes each result back into its fields. fillGreyArray
 * must run first, because it captures the channels and builds the grey mask whose length every
 * later loop uses. colorPopulation must come before fill2CArray, which picks the most populated
 * colour class, and twoColorAverage and twoColorPopulation need both. Distances to fixed levels,
 * channel averages and mean deviations are taken over all pixels, over non-grey pixels, and inside
 * or outside the grey-plus-dominant set.
 */
using System;

namespace Peldador.TransApplet80.ColorClassification80
{
    internal class ImageColorAttributesComputing2C
    {
        /// <summary>
        /// Shared source of the pixel arrays and the low-level colour tests, and the target of
        /// every result.
        /// </summary>
        private ImageColorAttributesComputing a;

        private ImageColorAttributesComputingBW BandW;

        /// <summary>
        /// R, G and B in slots 0, 1 and 2, as the distance and average loops index them.
        /// </summary>
        private int[][] channels;

        /// <summary>
        /// True where the low-level test calls the pixel grey; its length is the pixel count behind
        /// every loop and every percentage.
        /// </summary>
        private bool[] grey;

        // 0 grey, 1 red, 2 green, 3 blue, 4 yellow, 5 light red, 6 light green, 7 light blue, 8 other
        private int[] colorClass;

        /// <summary>
        /// Pixel counts for class codes 0 to 8, filled by colorPopulation.
        /// </summary>
        private int[] population;

        // the class of red to light blue with the largest population
        private int dominant;

        // grey or the dominant colour
        private bool[] twoColor;

        public ImageColorAttributesComputing2C(ImageColorAttributesComputing a1)
        {
            this.a = a1;
            // The black-and-white helper reads the same shared object and supplies the non-grey
            // colour deviation.
            this.BandW = new ImageColorAttributesComputingBW(a1);
        }

        /// <summary>
        /// Assumes pixelsR, pixelsG and pixelsB have equal length, since only the length of pixelsR
        /// sizes the mask.
        /// </summary>
        internal void fillGreyArray()
        {
            this.channels = new int[][] { a.pixelsR, a.pixelsG, a.pixelsB };
            this.grey = new bool[a.pixelsR.Length];
            for (int i = 0; i < grey.Length; i++)
            {
                grey[i] = a.icl.isGrey(a.pixelsR[i], a.pixelsG[i], a.pixelsB[i]);
            }
        }

        internal void colorDistance()
        {
            // The first pass uses no mask; the second passes grey with skipWhen true, so grey
            // pixels are dropped. All three channels are pooled, so d[5] is three times the pixel
            // count and each average is per channel value.
            long[] d = distance(null, true, 0, 2);
            a.avgDistanceFrom0_2 = average(d[0], d[5]);
            a.avgDistanceFrom255_2 = average(d[1], d[5]);
            a.avgDistanceFrom0_3 = average(d[2], d[5]);
            a.avgDistanceFrom128_3 = average(d[3], d[5]);
            a.avgDistanceFrom255_3 = average(d[4], d[5]);

            d = distance(grey, true, 0, 2);
            a.avgDistanceFrom0_2_Nongray = average(d[0], d[5]);
            a.avgDistanceFrom255_2_Nongray = average(d[1], d[5]);
            a.avgDistanceFrom0_3_Nongray = average(d[2], d[5]);
            a.avgDistanceFrom128_3_Nongray = average(d[3], d[5]);
            a.avgDistanceFrom255_3_Nongray = average(d[4], d[5]);

            // The helper skips entries that are true, so passing grey leaves only non-grey pixels.
            a.colorDeviation_Nongray = BandW.colorDeviationFromGray1(grey);
        }

        internal void colorPopulation()
        {
            ImageColorAttributesComputingLow icl = a.icl;
            this.colorClass = new int[grey.Length];
            this.population = new int[9];
            int black = 0;
            int white = 0;
            for (int i = 0; i < grey.Length; i++)
            {
                int r = a.pixelsR[i];
                int g = a.pixelsG[i];
                int b = a.pixelsB[i];
                // Each pixel takes the first test that matches, in the order grey, red, green,
                // blue, yellow, light red, light green, light blue, so it counts once under the
                // earliest; 8 collects the rest.
                int c = 8;
                if (grey[i])
                {
                    c = 0;
                }
                else if (icl.isRed(r, g, b))
                {
                    c = 1;
                }
                else if (icl.isGreen(r, g, b))
                {
                    c = 2;
                }
                else if (icl.isBlue(r, g, b))
                {
                    c = 3;
                }
                else if (icl.isYellow(r, g, b))
                {
                    c = 4;
                }
                else if (icl.isLightRed(r, g, b))
                {
                    c = 5;
                }
                else if (icl.isLightGreen(r, g, b))
                {
                    c = 6;
                }
                else if (icl.isLightBlue(r, g, b))
                {
                    c = 7;
                }
                colorClass[i] = c;
                population[c]++;
                // Black and white are counted apart from the classes and can overlap any of them.
                if (icl.isBlack(r, g, b))
                {
                    black++;
                }
                if (icl.isWhite(r, g, b))
                {
                    white++;
                }
            }
            // Percentages are truncated separately, so they can sum to less than 100; three pixels
            // in three classes give 33 each, 99 in all.
            a.greyPopulation = percent(population[0]);
            a.redPopulation = percent(population[1]);
            a.greenPopulation = percent(population[2]);
            a.bluePopulation = percent(population[3]);
            a.yellowPopulation = percent(population[4]);
            a.lightRedPopulation = percent(population[5]);
            a.lightGreenPopulation = percent(population[6]);
            a.lightBluePopulation = percent(population[7]);
            a.otherPopulation = percent(population[8]);
            a.blackPopulation = percent(black);
            a.whitePopulation = percent(white);
        }

        internal void colorAverage()
        {
            int[] all = channelAverage(null);
            a.rAvg = all[0];
            a.gAvg = all[1];
            a.bAvg = all[2];

            // Pixels marked grey are skipped; with no non-grey pixels the count is 0 and every
            // NonGrey field becomes 0.
            int[] nonGrey = channelAverage(grey);
            a.rNonGreyAvg = nonGrey[0];
            a.gNonGreyAvg = nonGrey[1];
            a.bNonGreyAvg = nonGrey[2];
            a.redNongreyDeviation = nonGrey[3];
            a.greenNongreyDeviation = nonGrey[4];
            a.blueNongreyDeviation = nonGrey[5];
        }

        internal void fill2CArray()
        {
            // Red is the starting choice and only a strictly larger count replaces it, so ties go
            // to the lower code and red wins when classes 1 to 7 are all empty; counts 5, 9, 9 for
            // red, green, blue pick green.
            this.dominant = 1;
            for (int c = 2; c <= 7; c++)
            {
                if (population[c] > population[dominant])
                {
                    dominant = c;
                }
            }
            // Needs colorClass from colorPopulation; the set is grey pixels plus those of the
            // dominant class.
            this.twoColor = new bool[grey.Length];
            for (int i = 0; i < grey.Length; i++)
            {
                twoColor[i] = colorClass[i] == 0 || colorClass[i] == dominant;
            }
        }

        internal void twoColorAverage()
        {
            // skipWhen false keeps only pixels inside the two-colour set, one channel per call, so
            // d[5] is the size of that set.
            long[] r = distance(twoColor, false, 0, 0);
            long[] g = distance(twoColor, false, 1, 1);
            long[] b = distance(twoColor, false, 2, 2);
            a.avgDistanceFrom0_2_2ColorR = average(r[0], r[5]);
            a.avgDistanceFrom255_2_2ColorR = average(r[1], r[5]);
            a.avgDistanceFrom0_2_2ColorG = average(g[0], g[5]);
            a.avgDistanceFrom255_2_2ColorG = average(g[1], g[5]);
            a.avgDistanceFrom0_2_2ColorB = average(b[0], b[5]);
            a.avgDistanceFrom255_2_2ColorB = average(b[1], b[5]);
            // Integer mean of the three channel averages; 10, 20 and 31 give 20.
            a.avgDistanceFrom0_2_2Color = (a.avgDistanceFrom0_2_2ColorR + a.avgDistanceFrom0_2_2ColorG + a.avgDistanceFrom0_2_2ColorB) / 3;
            a.avgDistanceFrom255_2_2Color = (a.avgDistanceFrom255_2_2ColorR + a.avgDistanceFrom255_2_2ColorG + a.avgDistanceFrom255_2_2ColorB) / 3;

            // channelAverage skips true entries, so these Non2 values describe the pixels outside
            // the two-colour set.
            int[] non2 = channelAverage(twoColor);
            a.rNonGreyNon2Avg = non2[0];
            a.gNonGreyNon2Avg = non2[1];
            a.bNonGreyNon2Avg = non2[2];
            a.redNongreyNon2Deviation = non2[3];
            a.greenNongreyNon2Deviation = non2[4];
            a.blueNongreyNon2Deviation = non2[5];
        }

        internal void twoColorPopulation()
        {
            // Needs population and dominant. The last two values are truncated separately: with 3
            // pixels, 2 grey or dominant and 1 other, they give 66 and 33.
            a.Population2 = percent(population[dominant]);
            a.Population2Grey = percent(population[0] + population[dominant]);
            a.Population2No2 = percent(grey.Length - population[0] - population[dominant]);
        }

        /// <summary>
        /// the sums of the distances of the values of channels first to last to the levels {0, 255}
        /// (elements 0, 1) and {0, 128, 255} (elements 2, 3, 4), over the pixels where skip is not skipWhen;
        /// element 5 is the number of values
        /// </summary>
        private long[] distance(bool[] skip, bool skipWhen, int first, int last)
        {
            long[] d = new long[6];
            // Every channel from first to last is scanned over all pixels, so d[5] counts values,
            // not pixels.
            for (int c = first; c <= last; c++)
            {
                for (int i = 0; i < grey.Length; i++)
                {
                    // A pixel is left out when its mask entry equals skipWhen; a null mask keeps
                    // all.
                    if (skip != null && skip[i] == skipWhen)
                    {
                        continue;
                    }
                    int v = channels[c][i];
                    // Value 100 adds 100 to d[0] and, lying in 64 to 191, 28 to d[3]; value 128
                    // counts as upper, adding 127 to d[1] and 0 to d[3].
                    if (v < 128)
                    {
                        d[0] += v;
                    }
                    else
                    {
                        d[1] += 255 - v;
                    }
                    if (v < 64)
                    {
                        d[2] += v;
                    }
                    else if (v < 192)
                    {
                        d[3] += Math.Abs(v - 128);
                    }
                    else
                    {
                        d[4] += 255 - v;
                    }
                    d[5]++;
                }
            }
            return d;
        }

        /// <summary>
        /// the average of each channel (elements 0, 1, 2) over the pixels that skip does not mark,
        /// then the mean deviation from it (elements 3, 4, 5)
        /// </summary>
        private int[] channelAverage(bool[] skip)
        {
            long[] sum = new long[6];
            int[] avg = new int[6];
            long count = 0;
            for (int i = 0; i < grey.Length; i++)
            {
                // A null mask includes every pixel; true entries are excluded here and in the
                // deviation pass.
                if (skip != null && skip[i])
                {
                    continue;
                }
                for (int c = 0; c < 3; c++)
                {
                    sum[c] += channels[c][i];
                }
                count++;
            }
            for (int c = 0; c < 3; c++)
            {
                // Averages are truncated before the deviation pass, so deviations are measured
                // from the integer average.
                avg[c] = average(sum[c], count);
            }
            // A second pass is needed because deviations need the finished averages; values 1 and
            // 2 give average 1, deviations 0 and 1, mean 0.
            for (int i = 0; i < grey.Length; i++)
            {
                if (skip != null && skip[i])
                {
                    continue;
                }
                for (int c = 0; c < 3; c++)
                {
                    sum[3 + c] += Math.Abs(channels[c][i] - avg[c]);
                }
            }
            for (int c = 3; c < 6; c++)
            {
                avg[c] = average(sum[c], count);
            }
            return avg;
        }

        private int average(long sum, long count)
        {
            // A count of 0 is raised to 1, so an empty selection yields 0 rather than a division
            // by zero.
            return (int)(sum / Math.Max(count, 1));
        }

        // whole percent of all pixels
        private int percent(long count)
        {
            // Truncates: 3 of 7 pixels gives 300 / 7 = 42.
            return (int)(count * 100 / Math.Max(grey.Length, 1));
        }
    }
}
