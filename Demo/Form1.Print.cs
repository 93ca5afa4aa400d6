/*
 * Builds a label print job from the designer's panels and sends it to a label printer over serial,
 * parallel, network or USB. LayoutToPrint clears the previous job, copies the print settings, then
 * walks each multi-line panel's drawPanels. It turns each text box into QLabelSDK.WindowText
 * objects and each picture box into QLabelSDK.Image objects, stacking them down the label by
 * advancing a running y position in printer dots. Btn_Print_Click lays the job out on its first
 * click, picks the connection and prints; for network jobs it then sends the SDK's buffer over a
 * socket on a worker thread while the UI thread pumps messages until commandEnd is set.
 * DetectDPIOfPrinter asks the printer for its print-head type to set the DPI and reads its
 * firmware text, and IP2Long/LongToIP convert between dotted addresses and the numeric form the
 * job stores.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Threading;
using QLabelSDK;
using System.Resources;

namespace Demo
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Fills gInfo.m_Printjob from scratch: the object lists are emptied, the setup is copied
        /// from PrintFm, and label objects are added in panel order with positions in dots, so the
        /// job reflects only the current design.
        /// </summary>
        private void LayoutToPrint()
        {
            // ylocation is the running y position in dots and is reset at each drawPanel from the
            // template y offset; MaxReachY keeps the largest position left after a panel and
            // becomes the label length; lineOffset is the side edge in dots.
            float ylocation = 10;
            float MaxReachY = 10;
            int lineOffset = 0;

            GetTemplatePrintMaxLength();
            //clear qlabel graphic
            for (int graphic_index = gInfo.m_Printjob.Label.qlabel.Count; graphic_index > 0; graphic_index--)
            {
                // Walks the old objects from the end and disposes the bitmap of every Image among
                // them, so their GDI resources are released before the lists below drop the
                // objects.
                QLabelSDK.GraphicShape graphic = (QLabelSDK.GraphicShape)gInfo.m_Printjob.Label.qlabel[graphic_index - 1];
                if (graphic is QLabelSDK.Image)
                {
                    QLabelSDK.Image qimage = (QLabelSDK.Image)graphic;
                    Bitmap bitmap = qimage.GetBitmap();
                    if (bitmap != null)
                        bitmap.Dispose();
                }
            }
            // Both the qlabel list and the label itself are cleared, so each layout starts with no
            // objects from an earlier one.
            gInfo.m_Printjob.Label.qlabel.Clear();
            gInfo.m_Printjob.Label.Clear();

            // Copy is always 1 here; the count of labels comes from printPrintNumber instead.
            gInfo.m_Printjob.Setup.Dpi = PrintFm.printDPI;
            gInfo.m_Printjob.Setup.Copy = 1;
            gInfo.m_Printjob.Setup.Number = PrintFm.printPrintNumber;
            gInfo.m_Printjob.Setup.LabelsPerCut = PrintFm.printCut;
            gInfo.m_Printjob.Setup.Speed = PrintFm.printSpeed;
            gInfo.m_Printjob.Setup.Stop = PrintFm.printTearPosition;
            gInfo.m_Printjob.Setup.PrintMode = PrintFm.printMode;
            gInfo.m_Printjob.Setup.Darkness = PrintFm.printDark;
           
            // One pass per multi-line panel; with alonePrintIndex set, the pass count is still
            // multiLineList.Count.
            for (int i = 0; i < multiLineList.Count; i++)
            {
                Panel multiLine;
                // When alonePrintIndex is not -1, every pass lays out that same panel, with its own
                // rotate and printable checkboxes.
                if (alonePrintIndex == -1)
                {
                    multiLine = multiLineList[i];
                }
                else
                {
                    multiLine = multiLineList[alonePrintIndex];
                }
                bool lineRotate = false;
                bool printable = true;
                // The first panel gets the highest index: with 3 panels, i = 0 gives 2 and i = 2
                // gives 0.
                int curLabelIndex = multiLineList.Count - i - 1;
                // A checkbox whose Tag equals LINEROTATE sets lineRotate; any other checkbox sets
                // printable, so with several such checkboxes the last one wins. The (string) cast
                // throws if a Tag holds a non-string.
                foreach (Control lcheck in multiLine.Controls)
                {
                    if (lcheck is CheckBox)
                    {
                        CheckBox c = (CheckBox)lcheck;
                        if ((string)c.Tag == LINEROTATE)
                            lineRotate = c.Checked;
                        else
                            printable = c.Checked;
                    }
                }
                //print each line in selected mline
                foreach (Control drawPanel in multiLine.Controls)
                {
                    //only the panel which inclue drawPanel written in design mode will print in label or print this object to label
                    if (drawPanel.Name.Contains("drawPanel"))
                    {
                        // Converts millimetres to dots at about 8, 11.8 or 23.6 dots per mm; y
                        // offsets use 24 and 12 instead. For example, a 2 mm y offset at 300 DPI
                        // gives 24 dots, and a 2 mm edge gives (int)23.6 = 23 dots. Any DPI other
                        // than 600 or 300 takes the 203 DPI factor.
                        switch(PrintFm.printDPI)
                        {
                            case 600:
                                ylocation = PrintFm.printTemplateYOffset * 24;
                                lineOffset = (int)(printEdge * 23.6f);
                                break;
                            case 300:
                                ylocation = PrintFm.printTemplateYOffset * 12;
                                lineOffset = (int)(printEdge * 11.8f);
                                break;
                            default:
                                ylocation = PrintFm.printTemplateYOffset * 8;
                                lineOffset = (int)(printEdge * 8);
                                break;
                        }
                        // Only children whose names contain "drawPanel" reach here, and each must
                        // be a Panel or the cast throws.
                        Panel linePanel = (Panel)drawPanel;
                        // In normal mode the gap between objects comes from the Tag, which must
                        // hold a boxed float or the unboxing throws; printing a lone panel uses no
                        // gap.
                        float PanelObjectSpace;
                        if (alonePrintIndex == -1)
                            PanelObjectSpace = (float)linePanel.Tag;
                        else
                            PanelObjectSpace = 0;

                        // Unprintable panels still reset ylocation above, so they add no objects
                        // but can lower the value MaxReachY sees.
                        if (printable)
                        {
                            for (int j = 0; j < linePanel.Controls.Count; j++)
                            {
                                // With lineRotate the objects are taken in reverse order, so a
                                // panel turned 180 degrees is stacked bottom object first.
                                Control lineObject = lineRotate ? linePanel.Controls[linePanel.Controls.Count - j - 1] : linePanel.Controls[j];
                                if (lineObject is WintextTextBox)
                                {
                                    WintextTextBox wTB = (WintextTextBox)lineObject;
                                    // Unrotated text becomes one WindowText for the whole string,
                                    // printed with vertical rotation so it runs along the label's
                                    // length.
                                    if (((MouseTag)wTB.Tag).rotate == RotateFlipType.RotateNoneFlipNone)
                                    {
                                        // rundraw is a hidden measuring copy: width 1 with
                                        // Multiline and no AutoSize, given the source's Tag so
                                        // SelfDrawText sees the same rotation settings.
                                        WintextTextBox rundraw = new WintextTextBox(wTB.Text);
                                        rundraw.Multiline = true;
                                        rundraw.Width = 1;
                                        rundraw.AutoSize = false;
                                        rundraw.Visible = true;
                                        rundraw.rotation = 0;
                                        rundraw.Tag = wTB.Tag;
                                        float drawFontSize;
                                        float PhyWidth;
                                        Graphics buffergr = this.button1.CreateGraphics();
                                        // PhyWidth is the printable width in dots, that is media
                                        // width minus both edges. drawFontSize is the same width in
                                        // screen pixels. For example, 50 mm media with a 2 mm edge
                                        // at 300 DPI gives 46 * 11.8 = 542.8 dots, and 542.8 / 300
                                        // * 96 = 173.7 px on a 96 DPI screen.
                                        switch (PrintFm.printDPI)
                                        {
                                            case 600:
                                                PhyWidth = (PrintFm.printMediaWidth - printEdge * 2) * 23.6f;
                                                drawFontSize = PhyWidth / 600 * buffergr.DpiY;
                                                break;
                                            case 300:
                                                PhyWidth = (PrintFm.printMediaWidth - printEdge * 2) * 11.8f;
                                                drawFontSize = PhyWidth / 300 * buffergr.DpiY;
                                                break;
                                            default:
                                                PhyWidth = (PrintFm.printMediaWidth - printEdge * 2) * 8;
                                                drawFontSize = PhyWidth / 203 * buffergr.DpiY;
                                                break;
                                        }
                                        // An object named "W1" keeps its designed font size. All
                                        // others are sized by GetFontEmSize to fit drawFontSize.
                                        if (wTB.ObjectName == "W1")
                                            rundraw.Font = new Font(wTB.Font.Name, wTB.Font.Size, wTB.Font.Style);
                                        else
                                            rundraw.Font = new Font(new FontFamily(wTB.Font.Name), GetFontEmSize(wTB.Font, drawFontSize, ((MouseTag)wTB.Tag).rotate), wTB.Font.Style);
                                        // The copy is hosted by the panel only while SelfDrawText
                                        // measures it and is removed right after.
                                        multiLine.Controls.Add(rundraw);
                                        rundraw.SelfDrawText();
                                        // SelfDrawText leaves sizes in screen pixels; multiplying
                                        // by printer DPI over screen DPI gives dots. For example,
                                        // 32 px on a 96 DPI screen becomes 32 * 300 / 96 = 100
                                        // dots at 300 DPI. The screen DPI is cast to int before
                                        // dividing.
                                        switch (PrintFm.printDPI)
                                        {
                                            case 600:
                                                rundraw.printWidth = rundraw.printWidth * 600 / (int)buffergr.DpiY;
                                                rundraw.printHeight = rundraw.printHeight * 600 / (int)buffergr.DpiY;
                                                rundraw.printGDI_Width = rundraw.printGDI_Width * 600 / (int)buffergr.DpiY;
                                                rundraw.printGDI_Height = rundraw.printGDI_Height * 600 / (int)buffergr.DpiY;
                                                break;
                                            case 300:
                                                rundraw.printWidth = rundraw.printWidth * 300 / (int)buffergr.DpiY;
                                                rundraw.printHeight = rundraw.printHeight * 300 / (int)buffergr.DpiY;
                                                rundraw.printGDI_Width = rundraw.printGDI_Width * 300 / (int)buffergr.DpiY;
                                                rundraw.printGDI_Height = rundraw.printGDI_Height * 300 / (int)buffergr.DpiY;
                                                break;
                                            default:
                                                rundraw.printWidth = rundraw.printWidth * 203 / (int)buffergr.DpiY;
                                                rundraw.printHeight = rundraw.printHeight * 203 / (int)buffergr.DpiY;
                                                rundraw.printGDI_Width = rundraw.printGDI_Width * 203 / (int)buffergr.DpiY;
                                                rundraw.printGDI_Height = rundraw.printGDI_Height * 203 / (int)buffergr.DpiY;
                                                break;
                                        }
                                        rundraw.Visible = false;
                                        multiLine.Controls.Remove(rundraw);
                                        // The whole string is sent as a single object with
                                        // rundraw's fitted font.
                                        QLabelSDK.WindowText t = new QLabelSDK.WindowText();
                                        t.Font = new Font(new FontFamily(rundraw.Font.Name), rundraw.Font.Size, rundraw.Font.Style);
                                        t.FontHeight = 1000;
                                        t.FontWidth = 1000;
                                        t.Data = rundraw.Text;
                                        //printWidth printHeight size is font pixcel size
                                        //printGDI_Width printGDI_Height is font actual size 
                                        if (((MouseTag)wTB.Tag).rotate == RotateFlipType.RotateNoneFlipNone) //vertical all line xoffset
                                        {
                                            // The x position centres the text across the printable
                                            // width: with PhyWidth 542.8 and a measured height of
                                            // 100 dots, it sits (542.8 - 100) / 2 = 221.4 dots
                                            // past the edge. The measured width is the height
                                            // along the label, plus the panel gap.
                                            windowText_SetXY(t, GetGolabelLayoutX(curLabelIndex) + lineOffset + (PhyWidth - rundraw.printGDI_Height) / 2.0f, ylocation, rundraw.printGDI_Height, rundraw.printGDI_Width + PanelObjectSpace, lineRotate ? ObjectRotation.R_V_180 : ObjectRotation.R_V_0);
                                            // The next object starts below this one, after the
                                            // panel gap.
                                            ylocation += rundraw.printGDI_Width + PanelObjectSpace;
                                        }
                                        else //horizontal each line yoffset
                                        {
                                            windowText_SetXY(t, GetGolabelLayoutX(curLabelIndex) + lineOffset + (PhyWidth - rundraw.printGDI_Height) / 2.0f, ylocation, rundraw.printHeight, rundraw.printWidth, ObjectRotation.R_V_0);
                                            ylocation += rundraw.printGDI_Width + PanelObjectSpace;
                                        }
                                        // The Graphics, font and measuring box are disposed once
                                        // the object is queued; the WindowText keeps its own Font
                                        // copy.
                                        buffergr.Dispose();
                                        gInfo.m_Printjob.Label.qlabel.Add(t);
                                        rundraw.Font.Dispose();
                                        rundraw.Dispose();
                                    }
                                    else
                                    {
                                        // Rotated text is laid out one character at a time, each
                                        // as its own WindowText turned 90 or 270 degrees, so the
                                        // characters stack down the label.
                                        WintextTextBox rundraw = new WintextTextBox(wTB.Text);
                                        rundraw.Multiline = true;
                                        rundraw.Width = 1;
                                        rundraw.AutoSize = false;
                                        rundraw.Visible = true;
                                        rundraw.rotation = 0;
                                        rundraw.Tag = wTB.Tag;
                                        float drawFontSize;
                                        float PhyWidth;
                                        Graphics buffergr = this.button1.CreateGraphics();
                                        switch (PrintFm.printDPI)
                                        {
                                            case 600:
                                                PhyWidth = (PrintFm.printMediaWidth - printEdge * 2) * 23.6f;
                                                drawFontSize = PhyWidth / 600 * buffergr.DpiY;
                                                break;
                                            case 300:
                                                PhyWidth = (PrintFm.printMediaWidth - printEdge * 2) * 11.8f;
                                                drawFontSize = PhyWidth / 300 * buffergr.DpiY;

                                                break;
                                            default:
                                                PhyWidth = (PrintFm.printMediaWidth - printEdge * 2) * 8;
                                                drawFontSize = PhyWidth / 203 * buffergr.DpiY;
                                                break;
                                        }
                                        if (wTB.ObjectName == "W1")
                                            rundraw.Font = new Font(wTB.Font.Name, wTB.Font.Size, wTB.Font.Style);
                                        else
                                            rundraw.Font = new Font(new FontFamily(wTB.Font.Name), GetFontEmSize(wTB.Font, drawFontSize, ((MouseTag)wTB.Tag).rotate), wTB.Font.Style);
                                        multiLine.Controls.Add(rundraw);
                                        // The measuring box stays hosted by the panel for the
                                        // whole string and is measured again for each character.
                                        for (int k = 0; k < wTB.Text.Length; k++)
                                        {
                                            // With lineRotate the characters are taken from last
                                            // to first, so a text of "AB" yields "B" then "A".
                                            rundraw.Text = wTB.Text.Substring(lineRotate ? wTB.Text.Length - k - 1 : k, 1);
                                            rundraw.SelfDrawText();
                                            switch (PrintFm.printDPI)
                                            {
                                                case 600:
                                                    rundraw.printWidth = rundraw.printWidth * 600 / (int)buffergr.DpiY;
                                                    rundraw.printHeight = rundraw.printHeight * 600 / (int)buffergr.DpiY;
                                                    rundraw.printGDI_Width = rundraw.printGDI_Width * 600 / (int)buffergr.DpiY;
                                                    rundraw.printGDI_Height = rundraw.printGDI_Height * 600 / (int)buffergr.DpiY;
                                                    break;
                                                case 300:
                                                    rundraw.printWidth = rundraw.printWidth * 300 / (int)buffergr.DpiY;
                                                    rundraw.printHeight = rundraw.printHeight * 300 / (int)buffergr.DpiY;
                                                    rundraw.printGDI_Width = rundraw.printGDI_Width * 300 / (int)buffergr.DpiY;
                                                    rundraw.printGDI_Height = rundraw.printGDI_Height * 300 / (int)buffergr.DpiY;
                                                    break;
                                                default:
                                                    rundraw.printWidth = rundraw.printWidth * 203 / (int)buffergr.DpiY;
                                                    rundraw.printHeight = rundraw.printHeight * 203 / (int)buffergr.DpiY;
                                                    rundraw.printGDI_Width = rundraw.printGDI_Width * 203 / (int)buffergr.DpiY;
                                                    rundraw.printGDI_Height = rundraw.printGDI_Height * 203 / (int)buffergr.DpiY;
                                                    break;
                                            }
                                            rundraw.Visible = false;

                                            QLabelSDK.WindowText t = new QLabelSDK.WindowText();
                                            t.Font = new Font(new FontFamily(rundraw.Font.Name), rundraw.Font.Size, rundraw.Font.Style);
                                            t.FontHeight = 1000;
                                            t.FontWidth = 1000;
                                            // In the call below, a 180-degree panel shifts x left
                                            // by the gap between the character's pixel height and
                                            // its actual height, so turned glyphs line up with
                                            // unturned ones.
                                            t.Data = rundraw.Text;
                                            //printWidth printHeight size is font physical size
                                            //printGDI_Width printGDI_Height is font actual size 
                                            windowText_SetXY(t,
                                                lineRotate ? GetGolabelLayoutX(curLabelIndex) + lineOffset + (PhyWidth - rundraw.printGDI_Height) / 2.0f - (rundraw.printHeight - rundraw.printGDI_Height) : GetGolabelLayoutX(curLabelIndex) + lineOffset + (PhyWidth - rundraw.printGDI_Height) / 2.0f,
                                                ylocation, rundraw.printHeight, rundraw.printWidth, lineRotate ? ObjectRotation.R_V_270 : ObjectRotation.R_V_90);
                                            // Each character moves ylocation down by its own
                                            // actual width, with no gap between characters.
                                            ylocation += rundraw.printGDI_Width;
                                            // Debug.WriteLine only runs in builds that define
                                            // DEBUG.
                                            System.Diagnostics.Debug.WriteLine((string)t.Data + " ==> " + rundraw.printGDI_Width.ToString() + " : " + ylocation.ToString());

                                            gInfo.m_Printjob.Label.qlabel.Add(t);
                                        }
                                        // The panel gap is added once after the whole string, not
                                        // after each character.
                                        multiLine.Controls.Remove(rundraw);
                                        ylocation += PanelObjectSpace;
                                        buffergr.Dispose();
                                        rundraw.Font.Dispose();
                                        rundraw.Dispose();
                                    }

                                }
                                else if (lineObject is PictureBox)
                                {
                                    PictureBox pic = (PictureBox)lineObject;
                                    // ratio is the picture box's width over height; a box with
                                    // zero height gives an infinite or undefined ratio.
                                    float ratio = (float)pic.Width / pic.Height;
                                    int imageWidth;
                                    int imageHeight;
                                    // A picture box with no file path adds nothing and does not
                                    // move ylocation.
                                    if (pic.ImageLocation == null)
                                        continue;
                                    QLabelSDK.Image qimage = new QLabelSDK.Image();
                                    // The side across the label is set to the full printable width
                                    // in dots and the other side follows from ratio. For example,
                                    // with 542 dots and a 200 x 100 box (ratio 2), an unrotated
                                    // image becomes 542 x 1084 dots.
                                    if (((MouseTag)pic.Tag).rotate == RotateFlipType.RotateNoneFlipNone)
                                    {
                                        //we don't keep image aspect ratio
                                        switch (PrintFm.printDPI)
                                        {
                                            case 600:
                                                imageWidth = (int)((PrintFm.printMediaWidth - printEdge * 2) * 23.6f);
                                                break;
                                            case 300:
                                                imageWidth = (int)((PrintFm.printMediaWidth - printEdge * 2) * 11.8f);
                                                break;
                                            default:

                                                imageWidth = (int)((PrintFm.printMediaWidth - printEdge * 2)*8);
                                                break;
                                        }
                                        imageHeight = (int)(imageWidth * ratio);
                                    }
                                    else
                                    {
                                        switch (PrintFm.printDPI)
                                        {
                                            case 600:
                                                imageHeight = (int)((PrintFm.printMediaWidth - printEdge * 2) * 23.6f);
                                                break;
                                            case 300:
                                                imageHeight = (int)((PrintFm.printMediaWidth - printEdge * 2) * 11.8f);
                                                break;
                                            default:

                                                imageHeight = (int)((PrintFm.printMediaWidth - printEdge * 2) * 8);
                                                break;
                                        }
                                        imageWidth = (int)(imageHeight * ratio);
                                    }
                                    if (((MouseTag)pic.Tag).rotate == RotateFlipType.RotateNoneFlipNone)
                                    {
                                        // This first placement passes a rotation chosen from
                                        // lineRotate; the placement after Draw below uses R_0 in
                                        // both cases.
                                        printImage_SetXY(qimage, GetGolabelLayoutX(curLabelIndex) + lineOffset, ylocation,
                                             imageWidth
                                            , imageHeight
                                            , lineRotate ? ObjectRotation.R_180 : ObjectRotation.R_0);
                                    }
                                    else
                                    {
                                        printImage_SetXY(qimage, GetGolabelLayoutX(curLabelIndex) + lineOffset, ylocation,
                                             imageHeight
                                            , imageWidth
                                            , lineRotate ? ObjectRotation.R_V_180 : ObjectRotation.R_0);
                                    }
                                    // Dithering comes from the picture's own tag, and the image is
                                    // drawn from its file path rather than loaded to the device.
                                    qimage.DitherType = ((MouseTag)pic.Tag).dithering;
                                    qimage.Binverse = false;
                                    qimage.LoadToDevice = false;
                                    qimage.Locked = true;
                                    qimage.FileName = pic.ImageLocation;
                                    // Angle, not the rotation argument, follows the picture's
                                    // rotation here: 90 for an unrotated picture, 0 otherwise.
                                    if (((MouseTag)pic.Tag).rotate == RotateFlipType.RotateNoneFlipNone)
                                        qimage.Angle = 90;
                                    else
                                        qimage.Angle = 0;
                                    // Draw runs against a throwaway 10 x 10 bitmap; the bitmap is
                                    // disposed only after the image has been queued.
                                    Bitmap bitmap = new Bitmap(10, 10);
                                    Graphics g = Graphics.FromImage(bitmap);
                                    qimage.Draw(g);
                                    g.Dispose();
                                    // The image is placed again at the same point, and ylocation
                                    // moves down by the side that runs along the label.
                                    if (((MouseTag)pic.Tag).rotate == RotateFlipType.RotateNoneFlipNone)
                                    {
                                        printImage_SetXY(qimage, GetGolabelLayoutX(curLabelIndex) + lineOffset, ylocation, imageWidth
                                            , imageHeight, ObjectRotation.R_0);
                                        ylocation += imageHeight;
                                    }
                                    else
                                    {
                                        printImage_SetXY(qimage, GetGolabelLayoutX(curLabelIndex) + lineOffset, ylocation, imageHeight
                                            , imageWidth, ObjectRotation.R_0);
                                        ylocation += imageWidth;
                                    }
                                    gInfo.m_Printjob.Label.qlabel.Add(qimage);
                                    bitmap.Dispose();
                                }
                            }
                        }
                    }
                }
                // Compared once per multi-line panel, so it sees the ylocation left by that
                // panel's last drawPanel.
                if (MaxReachY < ylocation)
                    MaxReachY = ylocation;             
            }
            gInfo.m_Printjob.Setup.GapLength = 0;
            // The label width is the template width converted from millimetres to dots with the
            // same per-DPI factors.
            float pWidth = 0;
            switch (PrintFm.printDPI)
            {
                case 600:
                    gInfo.m_Printjob.Setup.LabelLength = (int)((MaxReachY + 23) / 24);
                    pWidth = PrintFm.printTemplateWidth * 23.6F;

                    break;
                case 300:
                    gInfo.m_Printjob.Setup.LabelLength = (int)((MaxReachY + 11) / 12);
                    pWidth = PrintFm.printTemplateWidth * 11.8F;
                    break;
                default:
                    gInfo.m_Printjob.Setup.LabelLength = (int)((MaxReachY + 7) / 8);
                    pWidth = PrintFm.printTemplateWidth * 8;
                    break;
            }
            // All lengths are given in dots, with no gap, black mark, position or feed length.
            gInfo.m_Printjob.Setup.UnitType = Unit.UNIT_DOT;
            gInfo.m_Printjob.Setup.BlackMark = 0;
            gInfo.m_Printjob.Setup.GapLength = 0;
            gInfo.m_Printjob.Setup.Position = 0;
            gInfo.m_Printjob.Setup.FeedLength = 0;
            // The label length is the lowest reach in dots, truncated: a MaxReachY of 600.7 gives
            // 600.
            gInfo.m_Printjob.Setup.LabelLength = (int)MaxReachY;
            gInfo.m_Printjob.Setup.LabelWidth = (int)pWidth;
        }
        /// <summary>
        /// Each dotted part, taken modulo 256, is weighted by 256 to the power of three minus its
        /// index. Parts 1, 2, 3 and 4 give 16777216 + 131072 + 768 + 4 = 16909060. A null or empty
        /// string returns 0.
        /// </summary>
        public static long IP2Long(string ip)
        {
            string[] items;
            double result = 0;
            try
            {
                if (!string.IsNullOrEmpty(ip))
                {
                    items = ip.Split(new char[] { '.' });
                    // Parts are read from last to first, so when one fails to parse the parts
                    // after it are already summed. Fewer than four parts leave the low bytes zero,
                    // and a fifth part gets a fractional weight.
                    for (int i = items.Length - 1; i >= 0; i--)
                    {
                        result += ((int.Parse(items[i]) % 256) * Math.Pow(256, (3 - i)));
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is shown in a message box and the partial sum is still returned, not
                // an exception.
                MessageBox.Show("Error Occur in IP2Long(). ErrMsg = " + ex.ToString());
            }
            return (long)result;
        }

        public string LongToIP(long longIP)
        {
            string ip = string.Empty;
            for (int i = 0; i < 4; i++)
            {
                int temp = (int)(longIP / Math.Pow(256, (3 - i)));
                // The remainder is taken only when the part is non-zero, which avoids a modulo by
                // zero; when the part is zero, longIP is already below that weight.
                if (temp > 0)
                    longIP = longIP % (long)(temp * Math.Pow(256, (3 - i)));
                if (i == 0)
                    ip = temp.ToString();
                else
                    ip = ip + "." + temp.ToString();
            }
            return ip;
        }

        /// <summary>
        /// Runs only while the DPI status label is empty, so once a DPI has been shown later calls
        /// do nothing. Every exception, parse errors included, is swallowed by the empty catch.
        /// </summary>
        public void DetectDPIOfPrinter()
        {
            try
            {
                if (DPIToolStripStatusLabel.Text == "" || DPIToolStripStatusLabel.Text == null)
                {
                    // The same connection choice as printing, except that a LAN port that is not a
                    // number throws here and ends the method silently.
                    switch (PrintFm.activePort)
                    {
                        case WORKPORTS.P_SERIAL:
                            gInfo.SetConnectType(CommunicationType.COMMUNICATION_RS232);
                            gInfo.m_Printjob.COMName = com_name;
                            gInfo.m_Printjob.BaudRate = com_baudrate;
                            break;
                        case WORKPORTS.P_LPT:
                            gInfo.SetConnectType(CommunicationType.COMMUNICATION_PARALLEL);
                            break;
                        case WORKPORTS.P_LAN:
                            gInfo.SetConnectType(CommunicationType.COMMUNICATION_NETWORK);
                            gInfo.m_Printjob.NetworkIPAddress = IP2Long(PrintFm.lanAddress);
                            gInfo.m_Printjob.NetworkPort = System.Convert.ToInt32(String.IsNullOrWhiteSpace(PrintFm.lanPort) ? "0" : PrintFm.lanPort);
                            break;
                        default:
                            gInfo.SetConnectType(CommunicationType.COMMUNICATION_USB);
                            break;
                    }
                    // ReplyKeyWord is set before each SendCommand to the text the expected reply
                    // contains.
                    gInfo.ReplyKeyWord = "EEPROM[24]";
                    string txt = gInfo.SendCommand("~~INTERNALCOMMANDM5,24" + Environment.NewLine);
                    string data = "";
                    int value;
                    // Substring(11) drops the length of "EEPROM[24]=", so the reply must start
                    // with that key; the last two characters of the reply are then cut before
                    // int.Parse.
                    if (txt != null && txt.Contains("EEPROM[24]="))
                    {
                        data = txt.Substring(11);
                        data = data.Substring(0, data.Length - 2);
                        value = int.Parse(data);
                        // Each print-head type maps to 300, 203 or 600 DPI; any value not listed
                        // falls back to 203.
                        switch (value)
                        {
                            case (int)TPHWidth.TPH_8INCH_300:
                                PrintFm.printDPI = 300;
                                break;
                            case (int)TPHWidth.TPH_8INCH_200:
                                PrintFm.printDPI = 203;
                                break;
                            case (int)TPHWidth.TPH_4INCH_600:
                                PrintFm.printDPI = 600;
                                break;
                            case (int)TPHWidth.TPH_4INCH_300:
                                PrintFm.printDPI = 300;
                                break;
                            case (int)TPHWidth.TPH_4INCH_200_104:
                                PrintFm.printDPI = 203;
                                break;
                            case (int)TPHWidth.TPH_4INCH_200:
                                PrintFm.printDPI = 203;
                                break;
                            case (int)TPHWidth.TPH_2INCH_300:
                                PrintFm.printDPI = 300;
                                break;
                            default:
                                PrintFm.printDPI = 203;
                                break;
                        }
                        // The port label is set only after a DPI was read.
                        DPIToolStripStatusLabel.Text = PrintFm.printDPI.ToString() + "DPI";
                        switch (PrintFm.activePort)
                        {
                            case WORKPORTS.P_SERIAL:
                                PortToolStripStatusLabel.Text = "COM";
                                break;
                            case WORKPORTS.P_LPT:
                                PortToolStripStatusLabel.Text = "LPT";
                                break;
                            case WORKPORTS.P_LAN:
                                PortToolStripStatusLabel.Text = "LAN";
                                break;
                            default:
                                PortToolStripStatusLabel.Text = "USB";
                                break;
                        }
                    }
                    else
                    {
                        // On no reply or an unexpected one, a message from the resources is shown
                        // and the DPI label stays empty, so the next call queries again.
                        labelItem1.Text = LocRM.GetString("PrinterToolStripStatusLabel.Text");
                        return;
                    }
                    // The firmware query runs only after the DPI query succeeded.
                    gInfo.ReplyKeyWord = "F/W";
                    string txt2 = gInfo.SendCommand("~B" + Environment.NewLine);
                    if (txt2 != null && txt2.Contains("F/W : "))
                    {
                        // Splits the reply on carriage return and line feed characters and shows
                        // the rest of the first line holding "F/W : ".
                        labelItem1.Text = txt2.Split(Environment.NewLine.ToCharArray()).First(x => x.Contains("F/W : ")).Substring("F/W : ".Length);
                    }
                }
            }
            catch
            {
            }
        }
 
        /// <summary>
        /// Prints the current design. The wait cursor is restored after the print and, for network
        /// jobs, after the socket send has finished.
        /// </summary>
        private void Btn_Print_Click(object sender, EventArgs e)
        {
            Cursor tmp = Cursor;
            Cursor = Cursors.WaitCursor;
            //send to printer
            if (printAgain == 0)
                LayoutToPrint();
            // LayoutToPrint runs only while printAgain is 0, so later clicks resend the job built
            // earlier until printAgain is reset.
            printAgain++;
            switch (PrintFm.activePort)
            {
                case WORKPORTS.P_SERIAL:
                    // The serial port is detected before com_name and com_baudrate are copied into
                    // the job.
                    DetectSerialPort();
                    gInfo.SetConnectType(CommunicationType.COMMUNICATION_RS232);
                    gInfo.m_Printjob.COMName = com_name;
                    gInfo.m_Printjob.BaudRate = com_baudrate;
                    break;
                case WORKPORTS.P_LPT:
                    gInfo.SetConnectType(CommunicationType.COMMUNICATION_PARALLEL);
                    break;
                case WORKPORTS.P_LAN:
                    gInfo.SetConnectType(CommunicationType.COMMUNICATION_NETWORK);
                    gInfo.m_Printjob.NetworkIPAddress = IP2Long(PrintFm.lanAddress);
                    // A port that is empty or not a number becomes 0, which no printer answers.
                    int lanPortNo;
                    int.TryParse(PrintFm.lanPort, out lanPortNo);
                    gInfo.m_Printjob.NetworkPort = lanPortNo;
                    break;
                default:
                    gInfo.SetConnectType(CommunicationType.COMMUNICATION_USB);
                    break;
            }
            // Network jobs only finish here: OnPrint_Network_Print returns at once for other
            // connection types.
            gInfo.m_Printjob.Print();
            //因為Port9100模式，print要等一下才知道有沒有被正常印出
            OnPrint_Network_Print();
            Cursor = tmp;
            ActiveControl = null;
        }

        /// <summary>
        /// Starts the program at GoLabelFilePath with the given arguments, no window and redirected
        /// input and output, and returns without waiting; the process is kept in _Process.
        /// </summary>
        private void RunCmd(string Command)
        {
            _Process = new Process();
            _Process.StartInfo.FileName = GoLabelFilePath;
            // Redirecting standard input and output requires UseShellExecute to be false.
            _Process.StartInfo.UseShellExecute = false;
            _Process.StartInfo.RedirectStandardInput = true;
            _Process.StartInfo.RedirectStandardOutput = true;
            _Process.StartInfo.CreateNoWindow = true;
            _Process.StartInfo.Arguments = Command;
            _Process.Start();
        }
        /// <summary>
        /// Only for network printing. Runs the socket send on a worker thread and pumps UI messages
        /// until it signals commandEnd.
        /// </summary>
        void OnPrint_Network_Print()
        {
            try
            {
                // Only a network job goes on to the socket send.
                if (gInfo.m_Printjob == null)
                    return;
                if (gInfo.m_Printjob.CommunicationType != CommunicationType.COMMUNICATION_NETWORK)
                    return;
                // Reset comes before the thread starts, so a signal left by an earlier send cannot
                // end this wait at once.
                commandEnd.Reset();
                SocketSDK.SocketSDK.NetworkIP = LongToIP(gInfo.m_Printjob.NetworkIPAddress);
                SocketSDK.SocketSDK.PortNo = gInfo.m_Printjob.NetworkPort;
                // The worker copies the UI culture so the strings it uses match the form's
                // language.
                Thread thrd = new Thread(PrinterCommandHandshakeThread);
                thrd.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                thrd.Start();
                // The UI thread waits in 100 ms steps and pumps messages between them. This is
                // needed because the worker uses Invoke to show its error, which would never run
                // if this thread blocked. Clicks can also be processed during the wait.
                while (true)
                {
                    if (commandEnd.WaitOne(100, true))
                    {
                        //代表執行緒已結束執行
                        break;
                    }
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(1);
                }
            }
            catch (Exception except)
            {
                MessageBox.Show(this, except.ToString(), "Error");
            }
        }
        /// <summary>
        /// Sends the SDK's print buffer to the socket. It always signals commandEnd at the end,
        /// whether it succeeds or fails, so the waiting loop can exit.
        /// </summary>
        void PrinterCommandHandshakeThread()
        {
            // txret stays false if the port does not open, which is reported as a print failure.
            bool txret = false;
            if (SocketSDK.SocketSDK.OpenPort())
            {
                // For EZ printers the buffer is preceded by one short command and followed by
                // another, and the closing command is sent only when the buffer went out; the
                // result of the opening send is not checked.
                if (QLabelSDK.PrintJob.printerLanguage == PrinterLanguage.EZ)
                {
                    byte[] egset = { 0x1B, (byte)'G', 0x0D, 0x0A };
                    SocketSDK.SocketSDK.SendStringToPrinter(egset);
                    txret = SocketSDK.SocketSDK.SendStringToPrinter(QLabelSDK.PrintJob.TempPrintBuf);
                    if (txret)
                    {
                        byte[] eset = { 0x1B, (byte)'B', 0x0D, 0x0A };
                        SocketSDK.SocketSDK.SendStringToPrinter(eset);
                    }
                }
                else
                {
                    txret = SocketSDK.SocketSDK.SendStringToPrinter(QLabelSDK.PrintJob.TempPrintBuf);
                }
                // The port is closed after the send whether or not it succeeded.
                SocketSDK.SocketSDK.ClosePort();
            }
            // bPrinterEnable records whether the last network send succeeded.
            if (txret)
            {
                bPrinterEnable = true;
            }
            else
            {
                string sErr = "Fail To Print";
                // The message is shown on the form's own thread, which pumps messages meanwhile.
                Invoke((MethodInvoker)delegate { MessageBox.Show(this, sErr, this.Text, MessageBoxButtons.OK); });
                bPrinterEnable = false;
            }
            // The last step, so the UI thread's loop ends only after the port is closed and any
            // error message is dismissed.
            commandEnd.Set();
        }
    }
}
