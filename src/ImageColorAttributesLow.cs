/*
 * Gives callers a single integer lookup, by template code, over the statistics of one
 * ImageColorAttributesComputing instance, together with a table of the codes that lookup handles.
 * The constructor builds the computing instance and the code table. getTemplateElement maps each
 * code to one getter or stored field; a few codes are fixed constants and unknown codes answer -6.
 * The lookup only reads values, so data must be set and calculated on
 * imageColorAttributesComputing first, or the answers are the initial defaults.
 */
namespace Peldador.TransApplet80.ColorClassification80 {
    public class ImageColorAttributesLow
    {
        /// <summary>
        /// Size of the code table: 44 plain codes, two single codes and 66 signature codes make
        /// 112. Change it together with the constructor loops and the switch in getTemplateElement.
        /// </summary>
        protected int NUMBEROFELEMENTS = 112;

        /// <summary>
        /// Lists the codes that getTemplateElement handles with a case of its own, in table order.
        /// Slots 0 to 43 hold codes 0 to 43, slots 44 and 45 hold 2430 and 2530, and slots 46 to
        /// 111 hold 1000 to 1065, so slot 50 holds 1004.
        /// </summary>
        protected int[] theBioFilter;

        internal ColorClassification a;

        /// <summary>
        /// Created empty by the constructor. getTemplateElement reads only from this instance, so
        /// pixel data must reach it through setData before lookups return computed values.
        /// </summary>
        internal ImageColorAttributesComputing imageColorAttributesComputing;

        /// <summary>
        /// No pixel data is set here. Until setData runs, lookups return the initial values: -2 for
        /// codes 0 and 33, -1 for codes 1 and 34, and 0 for every other code, including all
        /// signature slots.
        /// </summary>
        public ImageColorAttributesLow(ColorClassification a1)
        {
            this.a = a1;
            this.imageColorAttributesComputing = new ImageColorAttributesComputing();
            this.theBioFilter = new int[this.NUMBEROFELEMENTS];
            int i;
            // Inclusive bound: 44 entries, each code equal to its slot.
            for (i = 0; i <= 43; i++)
            {
                this.theBioFilter[i] = i;
            }
            // These two codes lie outside both ranges; their values come from fields rather than
            // getters.
            this.theBioFilter[44] = 2430;
            this.theBioFilter[45] = 2530;
            // 66 entries: the 64 signature slots followed by the colour count (1064) and the sum
            // (1065).
            for (i = 0; i <= 65; i++)
            {
                this.theBioFilter[46 + i] = 1000 + i;
            }
        }

        /// <summary>
        /// Returns one statistic for a template code. Each case calls one getter or reads one
        /// field; nothing is computed here. Codes 1 and 34 always give -1 and code 26 always gives
        /// 0. Any code not in the switch gives -6, which sets an unknown code apart from the -2
        /// that the deviation codes return before calculation. Negative codes and codes from 44 to
        /// 999 fall through to that default.
        /// </summary>
        internal int getTemplateElement(int iCode)
        {
            // Every branch, including the default, overwrites this, so the initial 0 is never
            // returned as it stands.
            int retval = 0;
            switch (iCode)
            {
                // Whole-image deviation from grey; -2 if calculate has not run.
                case 0:
                    retval = this.imageColorAttributesComputing.colorDeviationFromGray();
                    break;
                // Fixed value, independent of the image.
                case 1:
                    retval = -1;
                    break;
                case 2:
                    retval = this.imageColorAttributesComputing.getAvgDistanceFrom0_2();
                    break;
                case 3:
                    retval = this.imageColorAttributesComputing.getAvgDistanceFrom255_2();
                    break;
                // Codes 4 and 5 are not in field order: code 4 reads the distance from 128 and
                // code 5 the distance from 0 of the _3 set.
                case 4:
                    retval = this.imageColorAttributesComputing.getAvgDistanceFrom128_3();
                    break;
                case 5:
                    retval = this.imageColorAttributesComputing.getAvgDistanceFrom0_3();
                    break;
                case 6:
                    retval = this.imageColorAttributesComputing.getAvgDistanceFrom255_3();
                    break;
                // Codes 7 and 8 read the combined two-colour distances, not the per-channel R, G
                // and B fields.
                case 7:
                    retval = this.imageColorAttributesComputing.getAvgDistanceFrom0_2Color();
                    break;
                case 8:
                    retval = this.imageColorAttributesComputing.getAvgDistanceFrom255_2Color();
                    break;
                // Codes 9 to 13 read the red, green, blue, grey and other populations in that
                // order. The black and white population fields have no code.
                case 9:
                    retval = this.imageColorAttributesComputing.getRedPopulation();
                    break;
                case 10:
                    retval = this.imageColorAttributesComputing.getGreenPopulation();
                    break;
                case 11:
                    retval = this.imageColorAttributesComputing.getBluePopulation();
                    break;
                case 12:
                    retval = this.imageColorAttributesComputing.getGreyPopulation();
                    break;
                case 13:
                    retval = this.imageColorAttributesComputing.getOtherPopulation();
                    break;
                // Codes 14 to 16 read rNonGreyAvg, gNonGreyAvg and bNonGreyAvg through their
                // getters.
                case 14:
                    retval = this.imageColorAttributesComputing.redNonGreyAvg();
                    break;
                case 15:
                    retval = this.imageColorAttributesComputing.greenNonGreyAvg();
                    break;
                case 16:
                    retval = this.imageColorAttributesComputing.blueNonGreyAvg();
                    break;
                // Codes 17 to 19 read Population2, Population2Grey and Population2No2.
                case 17:
                    retval = this.imageColorAttributesComputing.get2ColorPopulation();
                    break;
                case 18:
                    retval = this.imageColorAttributesComputing.get2ColorGreyPopulation();
                    break;
                case 19:
                    retval = this.imageColorAttributesComputing.get2ColorNo2Population();
                    break;
                // Codes 20 to 22 read the light red, light green and light blue populations.
                case 20:
                    retval = this.imageColorAttributesComputing.getLightRedPopulation();
                    break;
                case 21:
                    retval = this.imageColorAttributesComputing.getLightGreenPopulation();
                    break;
                case 22:
                    retval = this.imageColorAttributesComputing.getLightBluePopulation();
                    break;
                // Codes 23 to 25 read the per-channel nongrey deviations, in the order red, green,
                // blue.
                case 23:
                    retval = this.imageColorAttributesComputing.getRedNongreyDeviation();
                    break;
                case 24:
                    retval = this.imageColorAttributesComputing.getGreenNongreyDeviation();
                    break;
                case 25:
                    retval = this.imageColorAttributesComputing.getBlueNongreyDeviation();
                    break;
                // Fixed 0, regardless of the image.
                case 26:
                    retval = 0;
                    break;
                // Codes 27 to 32 repeat the average-then-deviation pattern of codes 14 to 16 and
                // 23 to 25 for the Non2 fields.
                case 27:
                    retval = this.imageColorAttributesComputing.redNonGreyNon2Avg();
                    break;
                case 28:
                    retval = this.imageColorAttributesComputing.greenNonGreyNon2Avg();
                    break;
                case 29:
                    retval = this.imageColorAttributesComputing.blueNonGreyNon2Avg();
                    break;
                case 30:
                    retval = this.imageColorAttributesComputing.getRedNongreyNon2Deviation();
                    break;
                case 31:
                    retval = this.imageColorAttributesComputing.getGreenNongreyNon2Deviation();
                    break;
                case 32:
                    retval = this.imageColorAttributesComputing.getBlueNongreyNon2Deviation();
                    break;
                // Codes 33 to 39 mirror codes 0 to 6 for the _Nongray fields. This includes the
                // fixed -1 at code 34, like code 1, and the swapped order at codes 37 and 38, like
                // codes 4 and 5.
                case 33:
                    retval = this.imageColorAttributesComputing.colorDeviationFromGray_Nongray();
                    break;
                case 34:
                    retval = -1;
                    break;
                case 35:
                    retval = this.imageColorAttributesComputing.getAvgDistanceFrom0_2_Nongray();
                    break;
                case 36:
                    retval = this.imageColorAttributesComputing.getAvgDistanceFrom255_2_Nongray();
                    break;
                case 37:
                    retval = this.imageColorAttributesComputing.getAvgDistanceFrom128_3_Nongray();
                    break;
                case 38:
                    retval = this.imageColorAttributesComputing.getAvgDistanceFrom0_3_Nongray();
                    break;
                case 39:
                    retval = this.imageColorAttributesComputing.getAvgDistanceFrom255_3_Nongray();
                    break;
                // Code 40 reads the yellow population, and codes 41 to 43 read the channel
                // averages over all pixels.
                case 40:
                    retval = this.imageColorAttributesComputing.getYellowPopulation();
                    break;
                case 41:
                    retval = this.imageColorAttributesComputing.redAvg();
                    break;
                case 42:
                    retval = this.imageColorAttributesComputing.greenAvg();
                    break;
                case 43:
                    retval = this.imageColorAttributesComputing.blueAvg();
                    break;
                // Codes 1000 to 1063 index the signature array by code minus 1000, so 1005 reads
                // slot 5. Each case fetches the current array reference again. If IsAcolor2
                // returned an array with fewer than 64 entries, the higher codes would throw
                // IndexOutOfRangeException.
                case 1000:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[0];
                    break;
                case 1001:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[1];
                    break;
                case 1002:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[2];
                    break;
                case 1003:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[3];
                    break;
                case 1004:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[4];
                    break;
                case 1005:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[5];
                    break;
                case 1006:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[6];
                    break;
                case 1007:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[7];
                    break;
                case 1008:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[8];
                    break;
                case 1009:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[9];
                    break;
                case 1010:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[10];
                    break;
                case 1011:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[11];
                    break;
                case 1012:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[12];
                    break;
                case 1013:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[13];
                    break;
                case 1014:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[14];
                    break;
                case 1015:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[15];
                    break;
                case 1016:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[16];
                    break;
                case 1017:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[17];
                    break;
                case 1018:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[18];
                    break;
                case 1019:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[19];
                    break;
                case 1020:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[20];
                    break;
                case 1021:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[21];
                    break;
                case 1022:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[22];
                    break;
                case 1023:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[23];
                    break;
                case 1024:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[24];
                    break;
                case 1025:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[25];
                    break;
                case 1026:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[26];
                    break;
                case 1027:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[27];
                    break;
                case 1028:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[28];
                    break;
                case 1029:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[29];
                    break;
                case 1030:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[30];
                    break;
                case 1031:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[31];
                    break;
                case 1032:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[32];
                    break;
                case 1033:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[33];
                    break;
                case 1034:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[34];
                    break;
                case 1035:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[35];
                    break;
                case 1036:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[36];
                    break;
                case 1037:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[37];
                    break;
                case 1038:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[38];
                    break;
                case 1039:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[39];
                    break;
                case 1040:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[40];
                    break;
                case 1041:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[41];
                    break;
                case 1042:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[42];
                    break;
                case 1043:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[43];
                    break;
                case 1044:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[44];
                    break;
                case 1045:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[45];
                    break;
                case 1046:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[46];
                    break;
                case 1047:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[47];
                    break;
                case 1048:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[48];
                    break;
                case 1049:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[49];
                    break;
                case 1050:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[50];
                    break;
                case 1051:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[51];
                    break;
                case 1052:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[52];
                    break;
                case 1053:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[53];
                    break;
                case 1054:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[54];
                    break;
                case 1055:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[55];
                    break;
                case 1056:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[56];
                    break;
                case 1057:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[57];
                    break;
                case 1058:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[58];
                    break;
                case 1059:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[59];
                    break;
                case 1060:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[60];
                    break;
                case 1061:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[61];
                    break;
                case 1062:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[62];
                    break;
                case 1063:
                    retval = this.imageColorAttributesComputing.getColorSignature64_in_1_10th_percent()[63];
                    break;
                // The count and the sum are the values calculate derived from the same signature
                // array, both with the argument 4.
                case 1064:
                    retval = this.imageColorAttributesComputing.getColorSignature64_colorCount();
                    break;
                case 1065:
                    retval = this.imageColorAttributesComputing.getColorSignature64_sum();
                    break;
                // Codes 2430 and 2530 read the fields directly because neither has a getter; they
                // occupy table slots 44 and 45.
                case 2430:
                    retval = this.imageColorAttributesComputing.p2430_color_hue_ids_to_mean;
                    break;
                case 2530:
                    retval = this.imageColorAttributesComputing.p2530_color_sat_ids_to_mean;
                    break;
                // Any code that is not in the table.
                default:
                    retval = -6;
                    break;
            }
            // Single exit: exactly one case or the default has assigned retval.
            return retval;
        }
    }
}
