/*
 * setData passes the three channel arrays to imageColorAttributesComputing, and getTemplate then
 * builds one value per theBioFilter entry through getTemplateElement, so setData has to come
 * first.
 */
using System;

namespace Peldador.TransApplet80.ColorClassification80
{
    internal class ImageColorAttributes : ImageColorAttributesLow
    {
        public ImageColorAttributes(ColorClassification a1)
            : base(a1)
        {
  
        }

        public void setData(int[] pixelsR, int[] pixelsG, int[] pixelsB)
        {
            imageColorAttributesComputing.setData(pixelsR, pixelsG, pixelsB);
        }
        /// <summary>
        /// The result is as long as theBioFilter. If an element throws, the error is logged, the
        /// loop stops, and the remaining entries stay 0.
        /// </summary>
        public int[] getTemplate()
        {
            int size = theBioFilter.Length;
            int[] template = new int[size];

            try
            {
                for (int i = 0; i < size; i++)
                {
                    template[i] = getTemplateElement(theBioFilter[i]);
                }
            }
            catch (Exception ex)
            {
                a.appendText(ex.ToString() + "\n");
            }
            return template;
        }
        
    }
}
