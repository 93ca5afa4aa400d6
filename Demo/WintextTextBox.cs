using System;
using System.Drawing;
using System.Windows.Forms;

namespace Demo
{
    /// <summary>A text object of a line, which measures its own text for printing.</summary>
    public class WintextTextBox : TextBox
    {
        public string ObjectName;
        public int rotation;
        public int printWidth;
        public int printHeight;
        public int printGDI_Width;
        public int printGDI_Height;

        public WintextTextBox(string text)
        {
            Text = text;
            Tag = new MouseTag();
            // Mono gives every TextBox a menu of its own, which would hide the program's ContextMenuStrip.
            ContextMenu = null;
        }

        /// <summary>
        /// Measures the text in its font: printWidth and printHeight as drawn, printGDI_Width and
        /// printGDI_Height as GDI renders it.
        /// </summary>
        public void SelfDrawText()
        {
            using (Graphics g = CreateGraphics())
            {
                SizeF drawn = g.MeasureString(Text, Font);
                printWidth = (int)Math.Ceiling(drawn.Width);
                printHeight = (int)Math.Ceiling(drawn.Height);
            }
            Size gdi = TextRenderer.MeasureText(Text, Font);
            printGDI_Width = gdi.Width;
            printGDI_Height = gdi.Height;
        }
    }
}
