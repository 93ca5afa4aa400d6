/*
 * Writes the label editor's layout out as a print-job XML file, and holds the XML helpers that
 * read it back. The save handler deep-clones the template document tempDoc and strips its text and
 * image shapes, keeping one clone of each as a pattern. It then walks every row panel in
 * multiLineList and every control on each row's drawPanel. For each text box or picture it appends
 * a filled-in copy of the matching pattern, positioned in printer dots. Finally it writes label
 * length, print settings and port settings, and saves the file. A Ribbon element is appended under
 * qlabel, and a Ribbon child under each shape, so the load code can rebuild the on-screen layout.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using QLabelSDK;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Diagnostics.Eventing.Reader;
using System.Windows.Forms;
using System.Xml;
using Orientation = QLabelSDK.Orientation;

namespace Demo
{
    partial class Form1
    {
        #region 儲存格式 "PrintJob/Label/qlabel/GraphicShape"

        /// <summary>
        /// Builds a fresh job from tempDoc instead of editing it. tempDoc keeps its shapes, and
        /// repeated saves each start from the same template.
        /// </summary>
        private void SaveToolStripButton_Click(object sender, EventArgs e)
        {

            ExitCreateObjectMode();

            // Deep clone, so removing and appending shapes below never touches tempDoc itself.
            XmlDocument newDoc = (XmlDocument)tempDoc.CloneNode(true);
            XmlNode oldNode = null;//WinText 
            XmlNode oldNode2 = null;//Picture
            // The node list is taken before any removal, so the loop below can remove children
            // from labelNode while it walks this list.
            XmlNodeList allNode = newDoc.SelectNodes("PrintJob/Label/qlabel/GraphicShape");
            XmlNode labelNode = newDoc.SelectSingleNode("PrintJob/Label/qlabel");
            XmlNode setUpNode = newDoc.SelectSingleNode("PrintJob/Setup");
            float tempOffset = 10; //補償情況
            float totalLength = 10;
            // The dialog runs after the nodes are found, but nothing is written before it.
            // Cancelling leaves the app state and files untouched.
            ezpxSaveFileDialog.InitialDirectory = ezpxFilePath;
            if (ezpxSaveFileDialog.ShowDialog() != DialogResult.OK)
                return;


            // Any shape whose XML mentions WindowText or Image is dropped, and the first one of
            // each kind is kept as the pattern for every new text or picture node. The template
            // should hold at least one of each kind a row can contain, since the loop clones
            // oldNode or oldNode2 without checking for null.
            foreach (XmlNode itemNode in allNode) //移除所有不變
            {
                // The match is a substring test on the whole serialized node, not on the element
                // name, so any occurrence of the word inside the shape counts.
                if (itemNode.OuterXml.Contains("WindowText"))
                {
                    if (oldNode == null)
                        oldNode = itemNode.CloneNode(true);
                    labelNode.RemoveChild(itemNode);
                }
                if (itemNode.OuterXml.Contains("Image"))
                {
                    if (oldNode2 == null)
                        oldNode2 = itemNode.CloneNode(true);
                    labelNode.RemoveChild(itemNode);
                }
            }
            GetTemplatePrintMaxLength();
            // Layout attributes go in first, so the Ribbon element comes before the shape nodes
            // appended below under the same qlabel node.
            SaveRibbonLayout(newDoc, labelNode);
            // tempOffset is not reset per row. It keeps the last value the switch set, and each
            // drawPanel sets it again from the Y offset, so each row starts at the template's Y
            // offset.
            for (int k = 0; k < multiLineList.Count; k++)
            {
                Panel tempP = multiLineList[k];
                // The row's first CheckBox decides whether its shapes print. A row with no
                // CheckBox prints by default.
                string strBool = "true";
                foreach (var control in tempP.Controls)
                {
                    if (control is CheckBox)
                    {
                        if (((CheckBox)control).Checked)
                            strBool = "true";
                        else
                            strBool = "false";
                        break;
                    }
                }
                // Rows are written in reverse order. With three rows, k = 0 gives printIndex 2 and
                // k = 2 gives printIndex 0, and GetGolabelLayoutX places the row from this index.
                int printIndex = multiLineList.Count - k - 1; // 輸出的列數相反
                foreach (Control item in tempP.Controls)
                {
                    if (item.Name.Contains("drawPanel"))
                    {
                        int lineOffset;
                        // Each DPI case pairs a whole-number factor for the Y offset with a
                        // dots-per-unit factor for the printable edge. For example, at 600 dpi
                        // with YOffset 2 and printEdge 1, tempOffset becomes 48 and lineOffset
                        // (int)23.6 = 23. Any DPI other than 600 or 300 uses the 8-dot factors.
                        switch (PrintFm.printDPI)
                        {
                            case 600:
                                tempOffset = (PrintFm.printTemplateYOffset * 24); //補償情況
                                lineOffset = (int)((this.printEdge * 23.6f));
                                break;
                            case 300:
                                tempOffset = (PrintFm.printTemplateYOffset * 12); //補償情況
                                lineOffset = (int)((this.printEdge * 11.8f));
                                break;
                            default:
                                tempOffset = (PrintFm.printTemplateYOffset * 8); //補償情況
                                lineOffset = (int)((this.printEdge * 8.0f));
                                break;
                        }

                        Panel containPB = (Panel)item;
                        // The drawPanel's Tag holds the gap added after each text shape. The
                        // unboxing cast needs the Tag to be a boxed float.
                        float hSpace = (float)containPB.Tag;
                        for (int i = 0; i < containPB.Controls.Count; i++)
                        {
                            Control targetControl = containPB.Controls[i];
                            if (targetControl is WintextTextBox)
                            {
                                WintextTextBox targetWintext = (WintextTextBox)targetControl;
                                // Each text shape starts as a full copy of the kept WindowText
                                // pattern, so every child element and attribute the helpers below
                                // write to already exists.
                                XmlNode newNode = oldNode.CloneNode(true);
                                WriteNodeAttribute(newNode, "IsPrint", strBool);


                                // A hidden throwaway text box is used only to measure the text at
                                // print size. The control on screen keeps its own font and size.
                                WintextTextBox tempWintext = new WintextTextBox(targetWintext.Text);
                                tempWintext.Multiline = true;
                                tempWintext.Width = 1;
                                tempWintext.AutoSize = false;
                                tempWintext.Visible = true;
                                tempWintext.rotation = 0;
                                tempWintext.Tag = targetWintext.Tag;

                                float drawFontSize;
                                float printMediaWidth;//可列印寬度(pixels)
                                // The Graphics is used only for the screen DpiY in the font and
                                // scaling math below. It is disposed once the position has been
                                // written.
                                Graphics g = this.button1.CreateGraphics();
                                // printMediaWidth is the printable width in dots: media width
                                // minus both edges, times dots per unit. Example at 600 dpi, media
                                // 48 and edge 2: (48 - 4) * 23.6 = 1038.4 dots. drawFontSize then
                                // converts that to screen pixels: 1038.4 / 600 * 96 = 166.144 on a
                                // 96-dpi screen.
                                switch (PrintFm.printDPI)
                                {
                                    case 600:
                                        printMediaWidth = (PrintFm.printMediaWidth - this.printEdge * 2f) * 23.6f;
                                        drawFontSize = printMediaWidth / 600 * g.DpiY;
                                        break;
                                    case 300:
                                        printMediaWidth = (PrintFm.printMediaWidth - this.printEdge * 2f) * 11.8f;
                                        drawFontSize = printMediaWidth / 300 * g.DpiY;
                                        break;
                                    default:
                                        printMediaWidth = (PrintFm.printMediaWidth - this.printEdge * 2f) * 8;
                                        drawFontSize = printMediaWidth / 203 * g.DpiY;
                                        break;
                                }
                                // The shape named W1 keeps its own font size. Every other text
                                // gets a size from GetFontEmSize, which is fitted to the printable
                                // width and the shape's rotation.
                                if (targetWintext.ObjectName == "W1")
                                {
                                    tempWintext.Font = new Font(targetWintext.Font.Name, targetWintext.Font.Size, targetWintext.Font.Style);
                                }
                                else
                                {
                                    tempWintext.Font = new Font(new FontFamily(targetWintext.Font.Name), GetFontEmSize(targetWintext.Font, drawFontSize, ((MouseTag)targetWintext.Tag).rotate), targetWintext.Font.Style);
                                }
                                tempP.Controls.Add(tempWintext);
                                // SelfDrawText fills the print size fields while the box sits in
                                // the row panel. The switch that follows turns them from screen
                                // pixels into printer dots by multiplying by the printer DPI and
                                // dividing by the screen DpiY cast to int. Example: 100 pixels at
                                // 96 screen dpi and 300 printer dpi gives 100 * 300 / 96.
                                tempWintext.SelfDrawText();

                                //列印寬、高照GDI 計算
                                switch (PrintFm.printDPI)
                                {
                                    case 600:
                                        tempWintext.printWidth = tempWintext.printWidth * 600 / (int)g.DpiY;
                                        tempWintext.printHeight = tempWintext.printHeight * 600 / (int)g.DpiY;
                                        tempWintext.printGDI_Width = tempWintext.printGDI_Width * 600 / (int)g.DpiY;
                                        tempWintext.printGDI_Height = tempWintext.printGDI_Height * 600 / (int)g.DpiY;
                                        break;
                                    case 300:
                                        tempWintext.printWidth = tempWintext.printWidth * 300 / (int)g.DpiY;
                                        tempWintext.printHeight = tempWintext.printHeight * 300 / (int)g.DpiY;
                                        tempWintext.printGDI_Width = tempWintext.printGDI_Width * 300 / (int)g.DpiY;
                                        tempWintext.printGDI_Height = tempWintext.printGDI_Height * 300 / (int)g.DpiY;
                                        break;
                                    default:
                                        tempWintext.printWidth = tempWintext.printWidth * 203 / (int)g.DpiY;
                                        tempWintext.printHeight = tempWintext.printHeight * 203 / (int)g.DpiY;
                                        tempWintext.printGDI_Width = tempWintext.printGDI_Width * 203 / (int)g.DpiY;
                                        tempWintext.printGDI_Height = tempWintext.printGDI_Height * 203 / (int)g.DpiY;
                                        break;
                                }


                                // The measuring box is taken back out of the panel before anything
                                // is written, so the row on screen ends with the same controls it
                                // started with.
                                tempWintext.Visible = false;
                                tempP.Controls.Remove(tempWintext);

                                // Horizontal screen text is written rotated 90, so it runs along
                                // the label. Its printed width is the measured GDI height, and it
                                // is centred across the printable width by adding half of the
                                // space that is left over.
                                if (((MouseTag)targetWintext.Tag).rotate == RotateFlipType.RotateNoneFlipNone) //橫式
                                {
                                    wintext_SetXY(newNode,
                                        GetGolabelLayoutX(printIndex) + lineOffset + (printMediaWidth - tempWintext.printGDI_Height) / 2, //偏移置中
                                        tempOffset,
                                        tempWintext.printGDI_Height,
                                        tempWintext.printWidth,
                                        ObjectRotation.R_90
                                        );
                                    // Both orientations step down the label by the measured GDI
                                    // width plus the panel's gap. The next shape on the row starts
                                    // just past this one.
                                    tempOffset += tempWintext.printGDI_Width + hSpace;
                                }
                                else //直式
                                {
                                    wintext_SetXY(newNode,
                                        GetGolabelLayoutX(printIndex) + lineOffset + (printMediaWidth - tempWintext.printGDI_Height) / 2, //偏移置中
                                        tempOffset,
                                        tempWintext.printHeight,
                                        tempWintext.printWidth,
                                        ObjectRotation.R_V_0
                                        );
                                    tempOffset += tempWintext.printGDI_Width + hSpace;
                                }
                                g.Dispose();
                                wintext_setFont(newNode, tempWintext.Font);
                                if (targetWintext.ObjectName == "W1")
                                    WriteNodeValue(newNode, "Name", "W1");
                                
                                WriteNodeValue(newNode, "DispData", tempWintext.Text);
                                WriteNodeValue(newNode, "Data", tempWintext.Text);
                                WriteNodeValue(newNode, "Selected", "false");
                                SaveInRibbonLayout(newDoc, item, targetWintext, newNode, tempP);
                                labelNode.AppendChild(newNode);
                                tempWintext.Dispose();
                            }
                            else
                            if (targetControl is PictureBox)
                            {
                                // Pictures are cloned from the kept Image pattern and use the
                                // whole printable width.
                                XmlNode newNode = oldNode2.CloneNode(true);
                                PictureBox targetPB = (PictureBox)targetControl;
                                WriteNodeAttribute(newNode, "IsPrint", strBool);
                                // tempR is the on-screen width divided by the height. Multiplying
                                // the printable width by it gives the printed length. Example: a
                                // 200x100 box gives tempR 2, so a 1038-dot width gives a 2076-dot
                                // height.
                                float tempR = (float)targetPB.Width / targetPB.Height;
                                int drawRectWidth;
                                switch (PrintFm.printDPI)
                                {
                                    case 600:
                                        drawRectWidth = (int)((PrintFm.printMediaWidth - this.printEdge * 2f) * 23.6f);
                                        break;
                                    case 300:
                                        drawRectWidth = (int)((PrintFm.printMediaWidth - this.printEdge * 2f) * 11.8f);
                                        break;
                                    default:
                                        drawRectWidth = (int)((PrintFm.printMediaWidth - this.printEdge * 2f) * 8);
                                        break;
                                }
                                int drawRectHeight = (int)(drawRectWidth * tempR);

                                // Both branches write the node with R_0. Only the Angle value
                                // differs: 90 for an unrotated picture on screen, 0 otherwise.
                                if (((MouseTag)targetPB.Tag).rotate == RotateFlipType.RotateNoneFlipNone)
                                {
                                    picture_SetXY(newNode, GetGolabelLayoutX(printIndex) + lineOffset, tempOffset, drawRectWidth, drawRectHeight, ObjectRotation.R_0);
                                    WriteNodeValue(newNode, "Angle", "90");
                                }
                                else
                                {
                                    picture_SetXY(newNode, GetGolabelLayoutX(printIndex) + lineOffset, tempOffset, drawRectWidth, drawRectHeight, ObjectRotation.R_0);
                                    WriteNodeValue(newNode, "Angle", "0");
                                }
                                // Pictures advance the running offset by their height only. No
                                // panel gap is added, unlike text.
                                tempOffset += drawRectHeight;
                                WriteNodeValue(newNode, "FileName", targetPB.ImageLocation);
                                WriteNodeValue(newNode, "Identifier", targetPB.ImageLocation);
                                WriteNodeValue(newNode, "Data", targetPB.ImageLocation);
                                // LoadToDevice is written as false here; the note on this line
                                // says rotation is applied later from the settings.
                                WriteNodeValue(newNode, "LoadToDevice", "false");// 後面用選擇才能依設定作旋轉
                                WriteNodeValue(newNode, "Binverse", "false");
                                WriteNodeValue(newNode, "Selected", "false");
                                // Maps the editor's dither choice to the job file's names. Any
                                // value that is not listed falls back to Default.
                                switch (((MouseTag)targetPB.Tag).dithering)
                                {
                                    case DitherType.FloydSteinberg:
                                        WriteNodeValue(newNode, "DitherType", "Diffusion");
                                        break;
                                    case DitherType.Ordered:
                                        WriteNodeValue(newNode, "DitherType", "Dispersed");
                                        break;
                                    case DitherType.Threshold:
                                        WriteNodeValue(newNode, "DitherType", "Clustered");
                                        break;
                                    case DitherType.Default:
                                    default:
                                        WriteNodeValue(newNode, "DitherType", "Default");
                                        break;
                                }
                                SaveInRibbonLayout(newDoc, item, targetPB, newNode, tempP);
                                labelNode.AppendChild(newNode);
                            }
                        }

                    }
                }
                // totalLength keeps the longest row's end offset, in dots, starting from 10. The
                // label length therefore covers the longest row.
                if (totalLength < tempOffset)
                    totalLength = tempOffset; //獲取模塊化每列最大輸出長度
            }
            // Converts dots back to the template unit, rounding up, with the same 24/12/8 factors
            // as the Y offset. Example at 600 dpi: 1000 dots gives (1000 + 23) / 24 = 42.6,
            // truncated to 42, which is 1000/24 rounded up.
            switch (PrintFm.printDPI)
            {
                case 600:
                    WriteNodeAttribute(setUpNode, "LabelLength", ((int)((totalLength + 23) / 24)).ToString());
                    break;
                case 300:
                    WriteNodeAttribute(setUpNode, "LabelLength", ((int)((totalLength + 11) / 12)).ToString());
                    break;
                default:
                    WriteNodeAttribute(setUpNode, "LabelLength", ((int)((totalLength + 7) / 8)).ToString());
                    break;
            }
            WriteNodeAttribute(setUpNode, "LabelWidth", PrintFm.printTemplateWidth.ToString());
            // 寫入列印設定檔
            newDoc.SelectSingleNode("PrintJob/Setup/Dpi").FirstChild.Value = PrintFm.printDPI.ToString();
            // Each of these Setup attributes must already exist in the template, since
            // WriteNodeAttribute only sets values and never creates attributes.
            WriteNodeAttribute(setUpNode, "Darkness", PrintFm.printDark.ToString());
            WriteNodeAttribute(setUpNode, "Stop", PrintFm.printTearPosition.ToString());
            WriteNodeAttribute(setUpNode, "Speed", PrintFm.printSpeed.ToString());
            WriteNodeAttribute(setUpNode, "PrintMode", PrintFm.printMode.ToString());
            WriteNodeAttribute(setUpNode, "Number", PrintFm.printPrintNumber.ToString());
            WriteNodeAttribute(setUpNode, "LabelsPerCut", PrintFm.printCut.ToString());
            // 寫入列印通道設定檔
            XmlNode PrintPort = newDoc.SelectSingleNode("PrintJob");
            // Only the fields of the active port are written. The other port fields keep whatever
            // values the template had.
            switch (PrintFm.activePort)
            {
                case WORKPORTS.P_SERIAL:
                    WriteNodeValue(PrintPort, "COMName", com_name);
                    WriteNodeValue(PrintPort, "BaudRate", com_baudrate.ToString());
                    WriteNodeValue(PrintPort, "CommunicationType", "COM");
                    break;
                case WORKPORTS.P_LPT:
                    WriteNodeValue(PrintPort, "CommunicationType", "LPT1");
                    break;
                case WORKPORTS.P_LAN:
                    WriteNodeValue(PrintPort, "CommunicationType", "Network");
                    // The LAN address is stored as the number IP2Long returns, not as dotted text.
                    WriteNodeValue(PrintPort, "NetworkIPAddress", IP2Long(PrintFm.lanAddress).ToString());
                    WriteNodeValue(PrintPort, "NetworkPort", PrintFm.lanPort);
                    break;
                default:
                    WriteNodeValue(PrintPort, "CommunicationType", "USB");
                    break;
            }

            // The active path is set once the save has worked.
            newDoc.Save(ezpxSaveFileDialog.FileName);//儲存文件
            // The active path changes only after Save returns, so a save that throws leaves the
            // previous file active.
            activeFilePath = ezpxSaveFileDialog.FileName;//改變使用中的檔名
            // The folder is remembered in the app settings file only when it changed. The next
            // save dialog then opens there.
            if (Path.GetDirectoryName(ezpxSaveFileDialog.FileName) != ezpxFilePath)
            {
                XmlNode rootNode = appDoc.SelectSingleNode("Application/RibbonApp");
                ezpxFilePath = Path.GetDirectoryName(ezpxSaveFileDialog.FileName);
                WriteNodeAttribute(rootNode, "EZPX", ezpxFilePath);//改變目前開啟的檔名
                appDoc.Save(appIniFilePath);//儲存文件
            }
        }




        /// <summary>
        /// 寫入Ribbon Layout Node
        /// </summary>
        private void SaveRibbonLayout(XmlDocument currentDoc, XmlNode labelNode)
        {
            // Records the row count and the offset, DPI, spacing and media-width values.
            // LoadRibbonLayout reads them back by the same attribute names.
            XmlElement ribbonNode = currentDoc.CreateElement("Ribbon");
            // Here DrawPanel holds the number of rows. The per-shape Ribbon nodes reuse the same
            // attribute name for a panel name.
            ribbonNode.SetAttribute("DrawPanel", multiLineList.Count.ToString());
            ribbonNode.SetAttribute("XOffset", PrintFm.printTemplateXOffset.ToString());
            ribbonNode.SetAttribute("YOffset", PrintFm.printTemplateYOffset.ToString());
            ribbonNode.SetAttribute("DPI", PrintFm.printDPI.ToString());
            ribbonNode.SetAttribute("HSpace", PrintFm.printHSpace.ToString());
            ribbonNode.SetAttribute("MediaWidth", PrintFm.printMediaWidth.ToString());
            labelNode.AppendChild(ribbonNode);
        }
        /// <summary>
        /// 寫入Ribbon小節點
        /// </summary>
        private static void SaveInRibbonLayout(XmlDocument currentDoc, Control ctrlLevel1, Control ctrl, XmlNode addNode, Panel layoutP)
        {
            #region 新增Ribbon小節點
            // Stores the shape's on-screen geometry and its row flag as a Ribbon child of the
            // shape's own node. The editor can then place the control again without reversing the
            // printer-dot math.
            XmlElement ribbonNode = currentDoc.CreateElement("Ribbon");
            ribbonNode.SetAttribute("DrawPanel", ctrlLevel1.Name);
            ribbonNode.SetAttribute("Left", ctrl.Left.ToString());
            ribbonNode.SetAttribute("Top", ctrl.Top.ToString());
            ribbonNode.SetAttribute("Width", ctrl.Width.ToString());
            ribbonNode.SetAttribute("Height", ctrl.Height.ToString());
            // Finds the row's CheckBox whose Tag equals LINEROTATE. The cast below needs every row
            // to hold one, or control is null.
            Control control = layoutP.Controls.Cast<Control>().FirstOrDefault(x => x is CheckBox && (string)((CheckBox)x).Tag == LINEROTATE);
            ribbonNode.SetAttribute("LineRotate180", ((CheckBox)control).Checked.ToString().ToLower());
            // Font attributes are written for text shapes only. LoadWintextFont expects all six,
            // and Boolean.Parse accepts the True/False text that bool.ToString produces.
            if (ctrl is WintextTextBox)
            {
                WintextTextBox wt = (WintextTextBox)ctrl;
                ribbonNode.SetAttribute("FontName", wt.Font.Name);
                ribbonNode.SetAttribute("FontSize", wt.Font.Size.ToString());
                ribbonNode.SetAttribute("FontBold", wt.Font.Bold.ToString());
                ribbonNode.SetAttribute("FontItalic", wt.Font.Italic.ToString());
                ribbonNode.SetAttribute("FontUnderline", wt.Font.Underline.ToString());
                ribbonNode.SetAttribute("FontStrikeout", wt.Font.Strikeout.ToString());
            }

            addNode.AppendChild(ribbonNode);
            #endregion
        }
        /// <summary>
        /// 設定XmlArray對應的Node
        /// </summary>
        private static void WriteNodeValue(XmlNode parentNode, string nodeString, string value)
        {
            // The path is an XPath relative to parentNode, such as BoundRect/Location/X. A missing
            // element is skipped silently, so a template without that element just loses the
            // value.
            XmlNode xmlNode = parentNode.SelectSingleNode(nodeString);
            // An element that has a text child gets that child's value replaced. An empty element
            // gets a new text node from the same document, because a node from another document
            // could not be appended.
            if (xmlNode != null)
                if (xmlNode.FirstChild != null)
                    xmlNode.FirstChild.Value = value;
                else
                {
                    XmlDocument xmlDocument = xmlNode.OwnerDocument;
                    XmlNode textNode = xmlDocument.CreateTextNode(value);
                    xmlNode.AppendChild(textNode);
                }
        }
        /// <summary>
        /// 讀取XmlArray對應的Node
        /// </summary>
        private static string ReadNodeValue(XmlNode parentNode, string nodeString)
        {
            XmlNode xmlNode = parentNode.SelectSingleNode(nodeString);
            // Returns the first child's value, or null for an empty element. The element itself
            // must exist, as xmlNode is used without a null check.
            if (xmlNode.FirstChild != null)
                return xmlNode.FirstChild.Value;
            else
                return null;
        }
        /// <summary>
        /// 設定XmlArray對應的Attribute
        /// </summary>
        private static void WriteNodeAttribute(XmlNode parentNode, string attributeString, string value)
        {
            // Only sets an attribute that is already present. A missing attribute leaves the
            // indexer null, so the template must carry every attribute written here.
            parentNode.Attributes[attributeString].Value = value;
        }
        /// <summary>
        /// 讀取XmlArray對應的Attribute
        /// </summary>
        private static string ReadNodeAttribute(XmlNode parentNode, string attributeString)
        {
            // A missing attribute gives null here instead of an error. Callers that parse the
            // result need the attribute to be present.
            XmlAttribute tempAttribute = parentNode.Attributes[attributeString];

            return tempAttribute == null ? null : tempAttribute.Value;
        }
        /// <summary>
        /// 設定WINTEXT 的NODE
        /// </summary>
        private static void wintext_setFont(XmlNode addNode, Font font)
        {
            // Builds the FontCmd string as name, rounded size, then optional style letters in the
            // order I, B, D, S. Example: Arial 11.6 bold italic gives "Arial,12,IB" followed by
            // "\n\r".
            string FontCmd = "";
            string style = "";
            FontCmd += font.Name + ",";
            // Adding 0.5 before the int cast rounds half up for positive sizes: 11.5 gives 12,
            // 11.4 gives 11.
            FontCmd += ((int)(font.Size + 0.5f)).ToString();
            if (font.Italic)
                style += "I";
            if (font.Bold)
                style += "B";
            if (font.Underline)
                style += "D";
            if (font.Strikeout)
                style += "S";
            // The comma before the style is added only when there is a style, so a regular font
            // gives "Arial,12".
            if (style.Length != 0)
                FontCmd += "," + style;
            // The terminator is written as LF then CR, in that order.
            FontCmd += "\n\r";
            WriteNodeAttribute(addNode, "FontCmd", FontCmd);
        }
        /// <summary>
        /// 設定XmlArray對應的Node XY位置
        /// </summary>
        private static void picture_SetXY(XmlNode addNode, float originX, float originY, float width, float height, ObjectRotation rotation)
        {
            //1. Attribute = X, AlignPointX, Y, AlignPointY
            WriteNodeAttribute(addNode, "X", originX.ToString());
            // Pictures always anchor at the origin corner, whatever the rotation. Only
            // RotationFlip changes with it.
            WriteNodeAttribute(addNode, "AlignPointX", originX.ToString());
            WriteNodeAttribute(addNode, "Y", originY.ToString());
            WriteNodeAttribute(addNode, "AlignPointY", originY.ToString());
            //2.Node = BoundRect location 多
            WriteNodeValue(addNode, "BoundRect/Location/X", originX.ToString());
            WriteNodeValue(addNode, "BoundRect/X", originX.ToString());
            WriteNodeValue(addNode, "BoundRect/Location/Y", originY.ToString());
            WriteNodeValue(addNode, "BoundRect/Y", originY.ToString());
            // 保留
            switch (rotation)
            {
                // Each rotation value maps to a fixed RotationFlip name. R_0 and any unlisted
                // value give RotateNoneFlipNone.
                case ObjectRotation.R_270:
                    WriteNodeValue(addNode, "RotationFlip", "Rotate180FlipNone");
                    break;
                case ObjectRotation.R_180:
                    WriteNodeValue(addNode, "RotationFlip", "Rotate180FlipX");
                    break;
                case ObjectRotation.R_90:
                    WriteNodeValue(addNode, "RotationFlip", "RotateNoneFlipX");
                    break;
                case ObjectRotation.R_0:
                default:
                    WriteNodeValue(addNode, "RotationFlip", "RotateNoneFlipNone");
                    break;
            }
            //3.Node = BoundRect 大小
            WriteNodeValue(addNode, "BoundRectWidth", width.ToString());
            WriteNodeValue(addNode, "BoundRect/Width", width.ToString());
            WriteNodeValue(addNode, "BoundRect/Size/Width", width.ToString());
            WriteNodeValue(addNode, "BoundRectHeight", height.ToString());
            WriteNodeValue(addNode, "BoundRect/Height", height.ToString());
            WriteNodeValue(addNode, "BoundRect/Size/Height", height.ToString());
        }
        /// <summary>
        /// 設定XmlArray對應的Node XY位置
        /// </summary>
        private static void wintext_SetXY(XmlNode addNode, float originX, float originY, float width, float height, ObjectRotation rotation)
        {
            // The anchor point written to X/Y depends on the rotation. The 0 cases use the origin.
            // The 90 cases add width to X. The 180 cases add width and height. The 270 cases add
            // height to Y. Example for R_90 with originX 100 and width 50: X = 150, Y = originY.
            // The BoundRect nodes below always keep the unshifted origin.
            switch (rotation)
            {
                case ObjectRotation.R_V_270:
                    //1. Attribute = X, AlignPointX, Y, AlignPointY
                    WriteNodeAttribute(addNode, "Direction", "Angle270_Vertical");
                    WriteNodeAttribute(addNode, "X", originX.ToString());
                    WriteNodeAttribute(addNode, "AlignPointX", originX.ToString());
                    WriteNodeAttribute(addNode, "Y", (originY + height).ToString());
                    WriteNodeAttribute(addNode, "AlignPointY", (originY + height).ToString());
                    break;
                case ObjectRotation.R_V_180:
                    //1. Attribute = X, AlignPointX, Y, AlignPointY
                    WriteNodeAttribute(addNode, "Direction", "Angle180_Vertical");
                    WriteNodeAttribute(addNode, "X", (originX + width).ToString());
                    WriteNodeAttribute(addNode, "AlignPointX", (originX + width).ToString());
                    WriteNodeAttribute(addNode, "Y", (originY + height).ToString());
                    WriteNodeAttribute(addNode, "AlignPointY", (originY + height).ToString());
                    break;
                case ObjectRotation.R_V_90:
                    //1. Attribute = X, AlignPointX, Y, AlignPointY
                    WriteNodeAttribute(addNode, "Direction", "Angle90_Vertical");
                    WriteNodeAttribute(addNode, "X", (originX + width).ToString());
                    WriteNodeAttribute(addNode, "AlignPointX", (originX + width).ToString());
                    WriteNodeAttribute(addNode, "Y", originY.ToString());
                    WriteNodeAttribute(addNode, "AlignPointY", originY.ToString());
                    break;
                case ObjectRotation.R_V_0:
                    //1. Attribute = X, AlignPointX, Y, AlignPointY
                    WriteNodeAttribute(addNode, "Direction", "Angle0_Vertical");
                    WriteNodeAttribute(addNode, "X", originX.ToString());
                    WriteNodeAttribute(addNode, "AlignPointX", originX.ToString());
                    WriteNodeAttribute(addNode, "Y", originY.ToString());
                    WriteNodeAttribute(addNode, "AlignPointY", originY.ToString());
                    break;
                case ObjectRotation.R_270:
                    //1. Attribute = X, AlignPointX, Y, AlignPointY
                    WriteNodeAttribute(addNode, "Direction", "Angle270");
                    WriteNodeAttribute(addNode, "X", originX.ToString());
                    WriteNodeAttribute(addNode, "AlignPointX", originX.ToString());
                    WriteNodeAttribute(addNode, "Y", (originY + height).ToString());
                    WriteNodeAttribute(addNode, "AlignPointY", (originY + height).ToString());
                    break;
                case ObjectRotation.R_180:
                    //1. Attribute = X, AlignPointX, Y, AlignPointY
                    WriteNodeAttribute(addNode, "Direction", "Angle180");
                    WriteNodeAttribute(addNode, "X", (originX + width).ToString());
                    WriteNodeAttribute(addNode, "AlignPointX", (originX + width).ToString());
                    WriteNodeAttribute(addNode, "Y", (originY + height).ToString());
                    WriteNodeAttribute(addNode, "AlignPointY", (originY + height).ToString());
                    break;
                case ObjectRotation.R_90:
                    //1. Attribute = X, AlignPointX, Y, AlignPointY
                    WriteNodeAttribute(addNode, "Direction", "Angle90");
                    WriteNodeAttribute(addNode, "X", (originX + width).ToString());
                    WriteNodeAttribute(addNode, "AlignPointX", (originX + width).ToString());
                    WriteNodeAttribute(addNode, "Y", originY.ToString());
                    WriteNodeAttribute(addNode, "AlignPointY", originY.ToString());
                    break;
                case ObjectRotation.R_0:
                default:
                    //1. Attribute = X, AlignPointX, Y, AlignPointY
                    WriteNodeAttribute(addNode, "Direction", "Angle0");
                    WriteNodeAttribute(addNode, "X", originX.ToString());
                    WriteNodeAttribute(addNode, "AlignPointX", originX.ToString());
                    WriteNodeAttribute(addNode, "Y", originY.ToString());
                    WriteNodeAttribute(addNode, "AlignPointY", originY.ToString());
                    break;
            }
            //2.Node = BoundRect 大小
            WriteNodeValue(addNode, "BoundRectWidth", width.ToString());
            // The width and height are written to all three size element forms the template may
            // carry. WriteNodeValue skips any that are absent.
            WriteNodeValue(addNode, "BoundRect/Width", width.ToString());
            WriteNodeValue(addNode, "BoundRect/Size/Width", width.ToString());
            WriteNodeValue(addNode, "BoundRectHeight", height.ToString());
            WriteNodeValue(addNode, "BoundRect/Height", height.ToString());
            WriteNodeValue(addNode, "BoundRect/Size/Height", height.ToString());
            //3.Node = BoundRect location 多
            WriteNodeValue(addNode, "BoundRect/Location/X", originX.ToString());
            WriteNodeValue(addNode, "BoundRect/X", originX.ToString());
            WriteNodeValue(addNode, "BoundRect/Location/Y", originY.ToString());
            WriteNodeValue(addNode, "BoundRect/Y", originY.ToString());
        }
        /// <summary>
        /// 設定QLabel的位置
        /// </summary>
        private static void windowText_SetXY(WindowText wt, float originX, float originY, float width, float height, ObjectRotation rotation)
        {
            // Sets the same anchors as wintext_SetXY, but on a WindowText object instead of an XML
            // node. BoundRect is always built from the unshifted origin.
            switch (rotation)
            {
                case ObjectRotation.R_V_270:
                    wt.Direction = Orientation.Angle270_Vertical;
                    wt.X = originX;
                    wt.Y = originY + height;
                    wt.BoundRect = new RectangleF(originX, originY, width, height);
                    break;
                case ObjectRotation.R_V_180:
                    wt.Direction = Orientation.Angle180_Vertical;
                    wt.X = originX + width;
                    wt.Y = originY + height;
                    wt.BoundRect = new RectangleF(originX, originY, width, height);
                    break;
                case ObjectRotation.R_V_90:
                    wt.Direction = Orientation.Angle90_Vertical;
                    wt.X = originX + width;
                    wt.Y = originY;
                    wt.BoundRect = new RectangleF(originX, originY, width, height);
                    break;
                case ObjectRotation.R_V_0:
                    wt.Direction = Orientation.Angle0_Vertical;
                    wt.X = originX;
                    wt.Y = originY;
                    wt.BoundRect = new RectangleF(originX, originY, width, height);
                    break;
                case ObjectRotation.R_270:
                    wt.Direction = Orientation.Angle270;
                    wt.X = originX;
                    wt.Y = originY + height;
                    wt.BoundRect = new RectangleF(originX, originY, width, height);
                    break;
                case ObjectRotation.R_180:
                    wt.Direction = Orientation.Angle180;
                    wt.X = originX + width;
                    wt.Y = originY + height;
                    wt.BoundRect = new RectangleF(originX, originY, width, height);
                    break;
                case ObjectRotation.R_90:
                    wt.Direction = Orientation.Angle90;
                    wt.X = originX + width;
                    wt.Y = originY;
                    wt.BoundRect = new RectangleF(originX, originY, width, height);
                    break;
                case ObjectRotation.R_0:
                default:
                    wt.Direction = Orientation.Angle0;
                    // In this method the R_0 case and the default anchor at originX + width and
                    // originY + height.
                    wt.X = originX + width;
                    wt.Y = originY + height;
                    wt.BoundRect = new RectangleF(originX, originY, width, height);
                    break;
            }
        }
        /// <summary>
        /// 載入Ribbon Layout Node
        /// </summary>
        private void LoadRibbonLayout(XmlNode labelNode)
        {
            // Reads the layout attributes written by SaveRibbonLayout. The parse calls throw if
            // any attribute is missing or not numeric.
            int drawPanelNumber = int.Parse(ReadNodeAttribute(labelNode, "DrawPanel"));
            PrintFm.printTemplateXOffset = float.Parse(ReadNodeAttribute(labelNode, "XOffset"));
            PrintFm.printTemplateYOffset = float.Parse(ReadNodeAttribute(labelNode, "YOffset"));
            // DPI is taken from the file only while the DPI status label is empty. A DPI already
            // shown there is kept.
            if (this.DPIToolStripStatusLabel.Text == null || this.DPIToolStripStatusLabel.Text == "")
                PrintFm.printDPI = int.Parse(ReadNodeAttribute(labelNode, "DPI"));
            PrintFm.printHSpace = int.Parse(ReadNodeAttribute(labelNode, "HSpace"));
            PrintFm.printMediaWidth = int.Parse(ReadNodeAttribute(labelNode, "MediaWidth"));
            // Runs only after every PrintFm value above is set, so ModifyLayout sees the loaded
            // row count, offsets and widths.
            ModifyLayout();
        }
        /// <summary>
        /// 讀取Font的Node
        /// </summary>
        private Font LoadWintextFont(XmlNode ribbonNode)
        {
            // Rebuilds the editor font from the attributes SaveInRibbonLayout wrote, combining the
            // four flags into one FontStyle that starts from Regular.
            string nodeFontName = ReadNodeAttribute(ribbonNode, "FontName");
            float nodeFontSize = float.Parse(ReadNodeAttribute(ribbonNode, "FontSize"));
            Boolean nodeFontBold = Boolean.Parse(ReadNodeAttribute(ribbonNode, "FontBold"));
            Boolean nodeFontItalic = Boolean.Parse(ReadNodeAttribute(ribbonNode, "FontItalic"));
            Boolean nodeFontUnderline = Boolean.Parse(ReadNodeAttribute(ribbonNode, "FontUnderline"));
            Boolean nodeFontStrikeout = Boolean.Parse(ReadNodeAttribute(ribbonNode, "FontStrikeout"));
            FontStyle nodeFontStyle = FontStyle.Regular;
            if (nodeFontBold) nodeFontStyle |= FontStyle.Bold;
            if (nodeFontItalic) nodeFontStyle |= FontStyle.Italic;
            if (nodeFontUnderline) nodeFontStyle |= FontStyle.Underline;
            if (nodeFontStrikeout) nodeFontStyle |= FontStyle.Strikeout;
            return new Font(nodeFontName, nodeFontSize, nodeFontStyle);
        }
        #endregion
        #region 啟動原型
        /// <summary>
        /// Turns on the toolbar and ribbon commands for adding text and pictures, choosing rows,
        /// saving and printing.
        /// </summary>
        private void EnableFormUI()
        {
            this.toolStripButtonPicture.Enabled = true;
            this.toolStripButtonWinText.Enabled = true;
            this.toolStripLineComboBox.Enabled = true;
            this.Btn_PrintSetting.Enabled = true;
            this.Btn_Print.Enabled = true;
            this.儲存SToolStripButton.Enabled = true;
            this.buttonItemSaveFile.Enabled = true;
            this.buttonItemAddPicture.Enabled = true;
            this.buttonItemAddText.Enabled = true;
            this.btnPrintX.Enabled = true;
            this.btnPrinterSetupX.Enabled = true;
        }
        #endregion
    }
}
