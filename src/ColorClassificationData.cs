/*
 * Holds the state of a colour classification that classes in the same assembly read and write
 * directly: helpers for messages, preprocessing and pixel extraction, the current image packet and
 * colour results, and two sets of per-channel pixel arrays.
 */
using System;
using System.Drawing;
using Peldador.TransApplet80.Helper80;
using Peldador.TransApplet80.ImagePacket80;

namespace Peldador.TransApplet80.ColorClassification80
{
    using ImagePreProcessing80 = Peldador.TransApplet80.ImagePreProcessing80.ImagePreProcessing80;
    using ReductionFilter80 = Peldador.TransApplet80.ReductionFilter80.ReductionFilter80;

    public class ColorClassificationData
    {
        internal MessageWindow msg;
        internal ImageColorAttributes imgca;
        internal ImagePreProcessing80 imgpp;
        internal ImagePreProcessing80 init_imgpp;
        internal ReductionFilter80 rd70;

        internal ImagePacket imgpk = new ImagePacket();
        internal ImageColor ic = new ImageColor();

        /// <summary>
        /// Both colour results start at -1 until something assigns them.
        /// </summary>
        internal int currentColor = -1;
        internal int currentGlobalColor = -1;
        // where ImageColor starts reading the template
        internal int colorIndex = 0;
        internal bool canPrint = false;

        internal int[] pixelsR1;
        internal int[] pixelsG1;
        internal int[] pixelsB1;
        internal int[] pixelsR2;
        internal int[] pixelsG2;
        internal int[] pixelsB2;

        internal Bitmap bTmp;

        /// <summary>
        /// Forwards to msg, which starts null and must be assigned before the first call.
        /// </summary>
        internal void appendText(String s)
        {
            msg.appendText(s);
        }
    }
}
