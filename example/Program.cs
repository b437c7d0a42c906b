/*
 * Runs a ColorClassification on one image, optionally limited to a rectangle, then prints the
 * returned number, the two current colour strings, the object's text form and the text collected
 * in the RichTextBox it was given.
 */
using System;
using System.Windows.Forms;
using Peldador.TransApplet80.ColorClassification80;

namespace ColorClassificationExample
{
    class Program
    {
        // ColorClassificationExample.exe IMAGE [X Y W H]
        static void Main(string[] args)
        {
            // Only one argument or five are accepted; any other count prints the usage line and
            // exits.
            if (args.Length != 1 && args.Length != 5)
            {
                Console.WriteLine("usage: ColorClassificationExample.exe IMAGE [X Y W H]");
                return;
            }
            RichTextBox richTextBox = new RichTextBox();
            ColorClassification cc = new ColorClassification(richTextBox);
            int color;
            if (args.Length == 5)
                color = cc.getColor(args[0], int.Parse(args[1]), int.Parse(args[2]), int.Parse(args[3]), int.Parse(args[4]));
            else
                color = cc.getColor(args[0]);
            Console.WriteLine(color + " " + cc.getCurrentColorString() + " " + cc.getCurrentLongColorString());
            Console.WriteLine(cc.toString());
            Console.WriteLine(richTextBox.Text);
        }
    }
}
