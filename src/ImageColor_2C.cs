/*
 * Chooses between the 2-Color and 2-Color Bleed codes from the wrapped ImageColor, using its
 * two-colour tests and a slice of its shared array.
 */
namespace Peldador.TransApplet80.ColorClassification80
{
    class ImageColor_2C
    {
        private ImageColor ic;

        public ImageColor_2C(ImageColor ic1)
        {
            ic = ic1;
        }
        // 3 2-Color, 4 2-Color Bleed, -1 neither
        internal int getColor(int iCode)
        {
            if (!ic.is2Color() || ic.isNot2Color())
                return -1;
            if (isBleed(30))
                return 4;
            return 3;
        }
        internal bool isBleed(int cutOff)
        {
            // Checks the seven entries at offsets 2 to 8 from startIndex. Any one at or above
            // cutOff, which getColor passes as 30, counts as bleed.
            for (int i = 2; i <= 8; i++)
            {
                if (ic.theArray[ic.startIndex + i] >= cutOff)
                    return true;
            }
            return false;
        }
    }
}
