/*
 * Wraps a RichTextBox so callers can append text to it through a plain object.
 */
using System;
using System.Windows.Forms;

namespace Peldador.TransApplet80.Helper80
{
    public class MessageWindow
    {
        private RichTextBox dis;

        public MessageWindow(RichTextBox dis1)
        {
            dis = dis1;
        }
        public void appendText(String s)
        {
            dis.AppendText(s);
        }
    }
}
