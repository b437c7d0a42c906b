/*
 * Classifies a bitmap or image file into a numbered color category that getCurrentColorString and
 * getCurrentLongColorString turn into labels (-1 error, 0 unclassified, 1 to 8 the color kinds).
 * Each public getColor overload fills the shared imgpk packet, optionally cropping a pixel region
 * and converting it to 24 bits, then calls the private getColor. That method runs the phases in
 * order: phaseI_A, then phaseII into imageProcessedColor1, phaseIII into channel arrays, and
 * phaseIV into signatureColor1, which is scored as a whole. A global score of 4 or less is then
 * rechecked tile by tile with the square scan, and the higher score wins. Every stage reads and
 * writes fields on this instance, so it only ever holds the state of the last image classified.
 */
using System;
using System.Text;
using Peldador.TransApplet80.Helper80;
using Peldador.TransApplet80.ImagePacket80;
using Peldador.TransApplet80.ImagePreProcessing80;
using Peldador.TransApplet80.ReductionFilter80;


using System.Drawing;
using System.Windows.Forms;

namespace Peldador.TransApplet80.ColorClassification80
{
    using ImagePreProcessing80 = Peldador.TransApplet80.ImagePreProcessing80.ImagePreProcessing80;
    using ReductionFilter80 = Peldador.TransApplet80.ReductionFilter80.ReductionFilter80;

    public class ColorClassification : ColorClassificationLow
    {
        /// <summary>
        /// Builds the helpers all phases share, with messages going to the given box. init_imgpp
        /// keeps its settings apart from imgpp: phaseI_A sets a stick shift of 5 on it, while
        /// phaseII sets 4 and a border cut on imgpp.
        /// </summary>
        public ColorClassification(RichTextBox dis)
        {
            msg = new MessageWindow(dis);
            imgca = new ImageColorAttributes(this);
            imgpp = new ImagePreProcessing80(dis);
            init_imgpp = new ImagePreProcessing80(dis);
            rd70 = new ReductionFilter80();
        }
        /// <summary>
        /// Same setup without a visible output; messages go to a RichTextBox created here and not
        /// attached to any form.
        /// </summary>
        public ColorClassification()
        {
            RichTextBox rt = new RichTextBox();
            msg = new MessageWindow(rt);
            imgca = new ImageColorAttributes(this);
            imgpp = new ImagePreProcessing80(rt);
            init_imgpp = new ImagePreProcessing80(rt);
            rd70 = new ReductionFilter80();
        }
        /// <summary>
        /// Uses the bitmap as it is, with "NA" in the path fields because no file is involved. A
        /// failure while filling the packet is logged, and classification still runs on whatever
        /// imgpk holds.
        /// </summary>
        public int getColor(Bitmap bInput)
        {

            try
            {
                imgpk.imageOriginal = bInput;
                imgpk.absolutePath = "NA";
                imgpk.path = "NA";
                imgpk.name = "NA";
            }
            catch (Exception ex)
            {
                appendText(ex.ToString() + "\n");
            }
            return getColor();
        }
        /// <summary>
        /// Loads the file through imgpp.getPlainImage and records its full path, directory and file
        /// name in the packet. Any exception while loading sets currentColor to -1 and returns -1
        /// without running the phases.
        /// </summary>
        public int getColor(String sInput)
        {
            try
            {
                imgpk.imageOriginal = imgpp.getPlainImage(sInput);
                imgpk.absolutePath = sInput;
                imgpk.path = imgpk.getDirectory(sInput);
                imgpk.name = imgpk.getFileName(sInput);
            }
            catch (Exception ex)
            {
                appendText(ex.ToString() + "\n");
                currentColor = -1;
                return -1;
            }
            return getColor();
        }
        /// <summary>
        /// Region is given in pixels (x, y, width, height); it is cropped from the bitmap and
        /// converted to 24-bit color before classifying. A failed crop or conversion sets
        /// currentColor to -1 and returns -1.
        /// </summary>
        public int getColor(Bitmap bInput, int x, int y, int w, int h)
        {

            try
            {
                imgpk.imageOriginal = imgpp.getROIImagePixel(bInput, x, y, w, h);
                imgpk.imageOriginal = imgpp.get24BitsImageColor(imgpk.imageOriginal);
                imgpk.absolutePath = "NA";
                imgpk.path = "NA";
                imgpk.name = "NA";
            }
            catch (Exception ex)
            {
                appendText(ex.ToString() + "\n");
                currentColor = -1;
                return -1;
            }
            return getColor();
        }
        /// <summary>
        /// Reads the file first, then crops and converts exactly as the bitmap region overload
        /// does; the path fields are still set to "NA" here, not to the file path.
        /// </summary>
        public int getColor(String sInput, int x, int y, int w, int h)
        {

            try
            {
                imgpk.imageOriginal = imgpp.getPlainImage(sInput);
                imgpk.imageOriginal = imgpp.getROIImagePixel(imgpk.imageOriginal, x, y, w, h);
                imgpk.imageOriginal = imgpp.get24BitsImageColor(imgpk.imageOriginal);
                imgpk.absolutePath = "NA";
                imgpk.path = "NA";
                imgpk.name = "NA";
            }
            catch (Exception ex)
            {
                appendText(ex.ToString() + "\n");
                currentColor = -1;
                return -1;
            }
            return getColor();
        }
        public String toString()
        {
            return ic.toString();
        }

        /// <summary>
        /// First stage: replaces imageOriginal with its preprocessed form, so every later phase
        /// works on that result rather than on the loaded image. Returns false after logging any
        /// exception.
        /// </summary>
        private bool phaseI_A()
        {
            try
            {
                init_imgpp.setStickShift(5);
                imgpk.imageOriginal = init_imgpp.getPreProcessingImageColor(imgpk.imageOriginal);
            }
            catch (Exception ex)
            {
                appendText(ex.ToString() + "\n");
                return false;
            }
            return true;
        }
        // nine types
        /* Phase I: Image pre-processing
    Phase II: Image pre-processing
    Phase III: Image processing
    Add step: two square

         */
        private int getColor()
        {
            // Reset first, so a run that stops early leaves -1 as the result.
            currentColor = -1;
            try
            {
                // Each phase consumes fields the previous one filled (imageOriginal,
                // imageProcessedColor1, the pixel arrays, signatureColor1); the first failure ends
                // the run with -1.
                bool b = phaseI_A();
                if (!b)
                    return -1;

                b = phaseII();
                if (!b)
                    return -1;
                b = phaseIII();
                if (!b)
                    return -1;
                b = phaseIV();
                if (!b)
                    return -1;

                // Global score of the whole image from signatureColor1, scored with code 1.
                int tmp = getColor(imgpk.signatureColor1, 1);

                int tmp1 = tmp;
                // Scores of 4 or below get a second look from the square scan, called with type 1
                // and type 2; scores of 5 to 8 are kept unchanged. A scan failure returns -1,
                // which the Math.Max calls then drop in favor of the global score. Example: global
                // 3 and scans of 2 and 6 give tmp1 6, so currentColor is 6 while
                // currentGlobalColor stays 3.
                if (tmp <= 4)
                {
                    int score1 = getColorSquare_1_11_06(tmp, 1);
                    int score2 = getColorSquare_1_11_06(tmp, 2);
                    tmp1 = Math.Max(score1, score2);
                }
                currentColor = Math.Max(tmp, tmp1);
                currentGlobalColor = tmp;

            }
            catch (Exception ex)
            {
                appendText(ex.ToString() + "\n");
                return -1;
            }
            return currentColor;
        }
        /// <summary>
        /// Tab-separated values ending in a newline, used for the canPrint trace; a null array
        /// gives an empty string.
        /// </summary>
        private string printArray(int[] array)
        {
            StringBuilder sb = new StringBuilder();
            if (array == null)
                return "";
            for (int i = 0; i < array.Length; i++)
                sb.Append("" + array[i] + "\t");
            sb.Append("\n");
            return sb.ToString();
        }

        /// <summary>
        /// Scans a square grid of tiles placed in percent coordinates of imageProcessedColor1 and
        /// returns the highest tile score. The best score starts at originalscore, so the result
        /// never falls below it unless a phase fails and -1 is returned.
        /// </summary>
        private int getColorSquare_1_11_06(int originalscore, int iType)
        {
            bool b;
            int maxColor = originalscore;
            try
            {
                int startx1 = 10;
                int w1 = 10;
                int h1 = 10;

                // The larger of width/150 and height/210 picks the tile layout for images under
                // 1500 by 2100. Integer division gives 0 when the image is under 150 wide and
                // under 210 high, and the scan is then skipped.
                int size = imgpk.imageOriginal.Width / 150;
                int size1 = imgpk.imageOriginal.Height / 210;
                size1 = Math.Max(size, size1);
                //tuning for square_1
                if (imgpk.imageOriginal.Width < 1500 ||
                    imgpk.imageOriginal.Height < 2100)
                {
                    if (size1 == 0)
                        return originalscore;
                    if (size1 == 1) // 150 x 210
                    {
                        return originalscore;
                    }
                    // Layouts: a factor of 2 gives one 50% tile starting at 25%. A factor of 3 or
                    // more gives tiles of 100/size1 percent with the same margin; for example, 4
                    // gives 25% tiles from 25%.
                    if (size1 == 2)
                    {
                        startx1 = 25;
                        w1 = 50;
                        h1 = 50;
                    }
                    else
                    {
                        startx1 = 100 / size1;
                        w1 = startx1;
                        h1 = startx1;
                    }
                }
                else // original values are working
                {
                    // Large images use a 10% margin and 10% tiles, so (100 - 20) / 10 = 8 tiles
                    // per side, or 64 tiles.
                    startx1 = 10;
                    w1 = 10;
                    h1 = 10;
                }
                // size1 is reused here as the tile count per side: what is left after two margins,
                // divided by the tile width. For factor 4 this is (100 - 50) / 25 = 2.
                size1 = (100 - startx1 - startx1) / w1;
                for (int i = 0; i < size1; i++)
                {
                    for (int j = 0; j < size1; j++)
                    {
                        int x = startx1 + i * w1;
                        int y = startx1 + j * h1;
                        // Each tile is cropped, split into channels and turned into
                        // signatureColor2; a failure in any step abandons the whole scan with -1.
                        b = phaseIISquare(x, y, w1, h1);
                        if (!b)
                            return -1;
                        b = phaseIIISquare();
                        if (!b)
                            return -1;
                        b = phaseIVSquare();
                        if (!b)
                            return -1;
                        int tmp = getColor(imgpk.signatureColor2, 2);
                        if (canPrint)
                        {
                            appendText("i, j = " + i + " " + j + "\n" +
                                printArray(imgpk.signatureColor2) +
                                tmp + "\n");
                        }
                        // Keeps the best tile score. When the global score was 3 or 4, the first
                        // tile scoring above 4 ends the scan at once with that score.
                        if (maxColor < tmp)
                        {
                            maxColor = tmp;
                            if (originalscore == 3 || originalscore == 4)
                            {
                                if (maxColor > 4)
                                    return maxColor;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is logged, and the best score found so far is returned.
                appendText(ex.ToString() + "\n\n\n");
            }
            return maxColor;
        }
        /// <summary>
        /// Same tile scan as getColorSquare_1_11_06, but the margin and tile size come from the
        /// caller. A zero width or height returns -1 before w is used as a divisor. Example: start
        /// 10 and w 20 give (100 - 20) / 20 = 4 tiles per side, at 10, 30, 50 and 70 percent.
        /// </summary>
        private int getColorSquare1(int originalscore, int start, int w, int h)
        {
            if (w == 0)
                return -1;
            if (h == 0)
                return -1;

            bool b;
            int maxColor = originalscore;

            int h_and_w_number = (100 - start - start) / w;

            for (int i = 0; i < h_and_w_number; i++)
            {
                for (int j = 0; j < h_and_w_number; j++)
                {
                    int x = start + i * w;
                    int y = start + j * h;
                    b = phaseIISquare(x, y, w, h);
                    if (!b)
                        return -1;
                    b = phaseIIISquare();
                    if (!b)
                        return -1;
                    b = phaseIVSquare();
                    if (!b)
                        return -1;
                    int tmp = getColor(imgpk.signatureColor2, 2);
                    if (canPrint)
                    {
                        appendText("i, j = " + i + " " + j + "\n" +
                            printArray(imgpk.signatureColor2) +
                            tmp + "\n");
                    }
                    if (maxColor < tmp)
                    {
                        maxColor = tmp;
                        if (originalscore == 3 || originalscore == 4)
                        {
                            if (maxColor > 4)
                                return maxColor;
                        }
                    }
                }
            }
            return maxColor;
        }
        /// <summary>
        /// Scans a fixed 5 by 5 grid of 10% tiles at 0, 20, 40, 60 and 80 percent. Each tile is
        /// scored together with its mirror tile through phaseIVSquare2. The best score starts at 0,
        /// and there is no early exit.
        /// </summary>
        private int getColorSquare2(int originalscore)
        {
            bool b;
            int maxColor = 0;

            int start = 0;

            int h_and_w_number = 5;

            for (int i = 0; i < h_and_w_number; i++)
            {
                for (int j = 0; j < h_and_w_number; j++)
                {
                    int x = start + i * 20;
                    int y = start + j * 20;
                    int w1 = 10;
                    int h1 = 10;
                    b = phaseIISquare(x, y, w1, h1);
                    if (!b)
                        return -1;
                    b = phaseIIISquare();
                    if (!b)
                        return -1;
                    b = phaseIVSquare2();
                    if (!b)
                        return -1;

                    // get color score
                    int tmp = getColor(imgpk.signatureColor2, 2);
                    if (maxColor < tmp)
                        maxColor = tmp;
                }
            }
            return maxColor;
        }
        /// <summary>
        /// Returns -1 for a null signature or when colorIndex lies past its end. Otherwise it
        /// scores the signature from offset colorIndex with code iCode: 1 for the global signature,
        /// 2 for tiles.
        /// </summary>
        internal int getColor(int[] theArray, int iCode)
        {
            if (theArray == null)
                return -1;
            if (colorIndex >= theArray.Length)
                return -1;
            return ic.getColor(theArray, colorIndex, iCode);

        }

        /// <summary>
        /// Odd codes from 1 are the plain categories and the next even code is the Bleed variant of
        /// each; anything outside -1 to 8 gives "Unknown".
        /// </summary>
        public string getCurrentColorString()
        {
            switch (currentColor)
            {
                case -1:
                    return "Error";
                case 0:
                    return "Unclassified";
                case 1:
                    return "BW";
                case 2:
                    return "BWB";
                case 3:
                    return "2C";
                case 4:
                    return "2CB";
                case 5:
                    return "4C";
                case 6:
                    return "4CB";
                case 7:
                    return "5C";
                case 8:
                    return "5CB";
            }
            return "Unknown";
        }

        /// <summary>
        /// Same codes as getCurrentColorString, with the labels spelled out.
        /// </summary>
        public string getCurrentLongColorString()
        {
            switch (currentColor)
            {
                case -1:
                    return "Error";
                case 0:
                    return "Unclassified";
                case 1:
                    return "Black & White";
                case 2:
                    return "Black & White Bleed";
                case 3:
                    return "2-Color";
                case 4:
                    return "2-Color Bleed";
                case 5:
                    return "4-Color";
                case 6:
                    return "4-Color Bleed";
                case 7:
                    return "5-Color";
                case 8:
                    return "5-Color Bleed";
            }
            return "Unknown";
        }
    }
}
