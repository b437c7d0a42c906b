/*
 * Holds one image with its processed variants, path parts and colour signatures, plus two helpers
 * that split a path with System.IO.Path.
 */
using System;
using System.Drawing;
using System.IO;

namespace Peldador.TransApplet80.ImagePacket80
{
    public class ImagePacket
    {
        public Bitmap imageOriginal;
        public Bitmap imageProcessedColor1;
        public Bitmap imageProcessedColor2;

        public String absolutePath;
        public String path;
        public String name;

        public int[] signatureColor1;
        public int[] signatureColor2;

        public ImagePacket()
        {

        }
        public String getDirectory(String sInput)
        {
            return Path.GetDirectoryName(sInput);
        }
        /// <summary>
        /// The extension is kept: C:\img\x.png gives x.png, while getDirectory gives C:\img.
        /// </summary>
        public String getFileName(String sInput)
        {
            return Path.GetFileName(sInput);
        }
    }
}
