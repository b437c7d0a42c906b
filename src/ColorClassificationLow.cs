/*
 * Holds the processing phases that ColorClassification calls in sequence; each one logs any
 * exception and returns false. The global path runs phaseII (preprocess imageOriginal into a
 * 24-bit imageProcessedColor1), then phaseIII (split it into R, G and B arrays through rd70), then
 * phaseIV (turn those arrays into signatureColor1 through imgca). The tile path runs phaseIISquare
 * (crop a percent tile and its mirror from imageProcessedColor1), then phaseIIISquare (channel
 * arrays for both), then phaseIVSquare or phaseIVSquare2. The tile path needs imageProcessedColor1
 * already built by phaseII.
 */
using System;
using Peldador.TransApplet80.Helper80;

namespace Peldador.TransApplet80.ColorClassification80
{
    public class ColorClassificationLow : ColorClassificationData
    {
        public ColorClassificationLow()
        {

        }
        /// <summary>
        /// Sets stick shift and border cut to 4 on imgpp on every call, so earlier calls cannot
        /// change the outcome; the result is then converted to 24 bits.
        /// </summary>
        private bool imagePreprocessing()
        {
            try
            {
                imgpp.setStickShift(4);
                imgpp.setBorderCut(4);
                imgpk.imageProcessedColor1 = imgpp.getPreProcessingImageColor(imgpk.imageOriginal);
                imgpk.imageProcessedColor1 = imgpp.get24BitsImageColor(imgpk.imageProcessedColor1);

            }
            catch (Exception ex)
            {
                appendText(ex.ToString() + "\n");
                return false;
            }
            return true;
        }
        private bool imageProcessing()
        {
            return true;
        }
        protected bool phaseII()
        {
            bool b;
            b = imagePreprocessing();
            if (!b)
                return false;

            //has to be removed for global computing
            b = imageProcessing();
            if (!b)
                return false;
            return true;
        }
        protected bool phaseIII()
        {
            
            try
            {
                // rd70 holds the image set last, so the three arrays read after setImage all come
                // from imageProcessedColor1.
                imgpk.imageProcessedColor1 = imgpp.get24BitsImageColor(imgpk.imageProcessedColor1);
                
                rd70.setImage(imgpk.imageProcessedColor1);
                pixelsR1 = rd70.getArrayR();
                pixelsG1 = rd70.getArrayG();
                pixelsB1 = rd70.getArrayB();
            }
            catch (Exception ex)
            {
                appendText(ex.ToString() + "\n");
                return false;
            }
            
            return true;
        }

        protected bool phaseIV()
        {
            
            try
            {

                // The template is computed from the channel arrays handed over just before, so
                // setData must precede getTemplate.
                imgca.setData(pixelsR1, pixelsG1, pixelsB1);
                imgpk.signatureColor1 = imgca.getTemplate();
            }
            catch (Exception ex)
            {
                appendText(ex.ToString() + "\n");
                return false;
            }
            
            return true;
        }
        private bool imagePreprocessingSquare(int x, int y, int w, int h)
        {
            try
            {
                // The main tile sits at (x, y). The second tile is mirrored through the centre
                // using 99 - x - w and 99 - y - h; for example, x 10 and w 10 give 79.
                imgpk.imageProcessedColor2 = imgpp.getROIImagePercent(imgpk.imageProcessedColor1, x, y, w, h);
                bTmp = imgpp.getROIImagePercent(imgpk.imageProcessedColor1, 99-x-w, 99-y-h , w, h);

            }
            catch (Exception ex)
            {
                appendText(ex.ToString() + "\n");
                return false;
            }
            return true;
        }
        protected bool phaseIISquare(int x, int y, int w, int h)
        {
            bool b;
            b = imagePreprocessingSquare(x, y, w, h);
            if (!b)
                return false;
            return true;
        }
        protected bool phaseIIISquare()
        {

            try
            {
                rd70.setImage(imgpk.imageProcessedColor2);
                pixelsR2 = rd70.getArrayR();
                pixelsG2 = rd70.getArrayG();
                pixelsB2 = rd70.getArrayB();

                // The mirror tile's channels overwrite pixelsR1, pixelsG1 and pixelsB1, so the
                // global arrays from phaseIII no longer hold after any tile has been processed.
                rd70.setImage(bTmp);
                pixelsR1 = rd70.getArrayR();
                pixelsG1 = rd70.getArrayG();
                pixelsB1 = rd70.getArrayB();
            }
            catch (Exception ex)
            {
                appendText(ex.ToString() + "\n");
                return false;
            }

            return true;
        }

        protected bool phaseIVSquare()
        {

            try
            {

                // Scores the main tile alone, ignoring the mirror arrays.
                imgca.setData(pixelsR2, pixelsG2, pixelsB2);
                imgpk.signatureColor2 = imgca.getTemplate();
            }
            catch (Exception ex)
            {
                appendText(ex.ToString() + "\n");
                return false;
            }

            return true;
        }
        protected bool phaseIVSquare2()
        {

            try
            {

                // Scores tile and mirror as one pixel set by joining each channel's arrays, tile
                // pixels first.
                imgca.setData(mergeArray(pixelsR2, pixelsR1), mergeArray(pixelsG2, pixelsG1), mergeArray(pixelsB2, pixelsB1));
                imgpk.signatureColor2 = imgca.getTemplate();
            }
            catch (Exception ex)
            {
                appendText(ex.ToString() + "\n");
                return false;
            }

            return true;
        }
        /// <summary>
        /// Returns a new array holding all of a followed by all of b; neither input is changed.
        /// </summary>
        private int[] mergeArray(int[] a, int[] b)
        {
            int len = a.Length + b.Length;
            int[] r = new int[len];

            int i = 0;
            int j = 0;

            for (i = 0; i < a.Length; i++)
                r[i] = a[i];

            for (j = 0; j < b.Length; j++)
                r[a.Length + j] = b[j];

            return r;            
        }
    }
}
