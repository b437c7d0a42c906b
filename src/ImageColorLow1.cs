namespace Peldador.TransApplet80.ColorClassification80
{
    class ImageColorLow1
    {
        // one count per class code 0 to 8
        internal int[] colorArray = new int[9];
    }
}
