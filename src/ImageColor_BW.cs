/*
 * Turns the wrapped ImageColor's grey and bleed tests into code 1 or 2, or -1 when the image is
 * not grey.
 */
namespace Peldador.TransApplet80.ColorClassification80
{
    class ImageColor_BW
    {
        private ImageColor ic;

        public ImageColor_BW(ImageColor ic1)
        {
            ic = ic1;
        }
        // 1 Black & White, 2 Black & White Bleed, -1 neither
        internal int getColor(int iCode)
        {
            if (!ic.isGrey())
                return -1;
            if (ic.isBleed())
                return 2;
            return 1;
        }
    }
}
