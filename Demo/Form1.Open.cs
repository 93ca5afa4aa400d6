#define DEBUG
using System;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Collections.Generic;
using QLabel = QLabelSDK.QLabel;
using QLabelSDK;
using System.Diagnostics;
using System.Resources;
using System.Security.Cryptography;
using DevComponents.DotNetBar;
using System.Text;
using System.Linq;
using System.ComponentModel;
using System.Threading;
using System.Globalization;
using System.IO.Ports;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Win32;



namespace Demo
{
    public partial class Form1 : Form
    {

        #region Open ezpx file.
        private void OpenToolStripButton_Click(object sender, EventArgs e)
        {
            Cursor m_Cursor = Cursor;
            ExitCreateObjectMode();
            Boolean _fileWasOpened = false;

            if (sender.GetType().Equals(typeof(string)) && e == null)
            {
                ezpxOpenFileDialog.FileName = sender as string;
                _fileWasOpened = true;
            }
            else
            {
                ezpxOpenFileDialog.InitialDirectory = ezpxFilePath;
                _fileWasOpened = (ezpxOpenFileDialog.ShowDialog() == DialogResult.OK);
            }

            if (_fileWasOpened)
            {
                printAgain = 0;
                if (Path.GetDirectoryName(ezpxOpenFileDialog.FileName) != ezpxFilePath)
                {
                    XmlNode appRoot = appDoc.SelectSingleNode("Application/RibbonApp");
                    ezpxFilePath = Path.GetDirectoryName(ezpxOpenFileDialog.FileName);
                    WriteNodeAttribute(appRoot, "EZPX", ezpxFilePath);
                    appDoc.Save(appIniFilePath);
                }



                XmlDocument doc = new XmlDocument();
                try
                {
                    doc.Load(ezpxOpenFileDialog.FileName);
                }
                catch (XmlException)
                {
                    System.Windows.Forms.MessageBox.Show(LocRM.GetString("FileFormatError"), LocRM.GetString("Error"));
                    return;
                }
                XmlNode printjob = doc.SelectSingleNode(@"PrintJob");
                XmlNode label = doc.SelectSingleNode(@"PrintJob/Label/qlabel");
                XmlNode setup = doc.SelectSingleNode(@"PrintJob/Setup");


                //Do not planning "old version version" compatibility.
                try
                {
                    // Load print setup.


                    string comType = ReadNodeValue(printjob, "CommunicationType");
                    if (comType.Contains("Network"))
                    {
                        PrintFm.activePort = WORKPORTS.P_LAN;
                    }
                    else if (comType.Contains("LPT1"))
                    {
                        PrintFm.activePort = WORKPORTS.P_LPT;
                    }
                    else if (comType.Contains("COM"))
                    {
                        PrintFm.activePort = WORKPORTS.P_SERIAL;
                    }
                    else
                    {
                        PrintFm.activePort = WORKPORTS.P_USB;
                    }


                    //Load Printer Information.
                    PrintFm.lanAddress = LongToIP(Int64.Parse(ReadNodeValue(printjob, "NetworkIPAddress")));
                    PrintFm.lanPort = ReadNodeValue(printjob, "NetworkPort");

                    com_name = ReadNodeValue(printjob, "COMName");
                    com_baudrate = int.Parse(ReadNodeValue(printjob, "BaudRate"));




                    //Load Multi-trigger Information,
                    XmlNode ribbonSettingNode = label.SelectSingleNode("Ribbon");

                    if (ribbonSettingNode == null)
                    {
                        //No multi-trigger information.
                        System.Windows.Forms.MessageBox.Show(LocRM.GetString("FileFormatError"), LocRM.GetString("Error"));
                        return;
                    }
                    //load form.Update the updatable controls.

                    Cursor = Cursors.WaitCursor;

                    EnableFormUI();



                    if (DPIToolStripStatusLabel.Text == null || DPIToolStripStatusLabel.Text == "")
                        PrintFm.printDPI = int.Parse(doc.SelectSingleNode(@"PrintJob/Setup/Dpi").FirstChild.Value);


                    PrintFm.printDark = int.Parse(ReadNodeAttribute(setup, "Darkness"));
                    PrintFm.printTearPosition = int.Parse(ReadNodeAttribute(setup, "Stop"));
                    PrintFm.printSpeed = int.Parse(ReadNodeAttribute(setup, "Speed"));

                    PrintFm.printMode = int.Parse(ReadNodeAttribute(setup, "PrintMode"));

                    PrintFm.printPrintNumber = int.Parse(ReadNodeAttribute(setup, "Number"));
                    PrintFm.printCut = int.Parse(ReadNodeAttribute(setup, "LabelsPerCut"));
                    PrintFm.printTemplateWidth = int.Parse(ReadNodeAttribute(setup, "LabelWidth"));



                    //Process draing object.
                    LoadRibbonLayout(ribbonSettingNode);


                    foreach (XmlNode node in label.SelectNodes("GraphicShape"))
                    {
                        XmlNode graphicRibbonSettingNode = node.SelectSingleNode("Ribbon");
                        if (graphicRibbonSettingNode == null)
                        {
                            //old version, not multi file.
                            continue;
                        }
                        // latest version.
                        else
                        {
                            int _multiLineTag = int.Parse(ReadNodeAttribute(graphicRibbonSettingNode, "DrawPanel").Substring(9));
                            Panel _currentDrawPanel = multiLineList[_multiLineTag].Controls[1] as Panel;
                            CheckBox _checkBoxPrintOn = multiLineList[_multiLineTag].Controls[0] as CheckBox ;


                            if (ReadNodeAttribute(node, "IsPrint").Contains("false"))  
                                _checkBoxPrintOn.Checked = false;
                            //rotate check box
                            CheckBox _rotateCB = multiLineList[_multiLineTag].Controls.Cast<Control>().FirstOrDefault(x => x is CheckBox && (string)((CheckBox)x).Tag == LINEROTATE) as CheckBox;

                            string _rotateFlag = ReadNodeAttribute(graphicRibbonSettingNode, "LineRotate180");
                            _rotateCB.Checked = (_rotateFlag!=null && Boolean.Parse(_rotateFlag)==true);


                            //wintext
                            if (ReadNodeAttribute(node, "xsi:type").Contains("WindowText"))
                            {
                                WintextTextBox wte = CreateWinTextToDrawPanel(_currentDrawPanel);

                                wte.Left = int.Parse(ReadNodeAttribute(graphicRibbonSettingNode, "Left"));
                                wte.Top = int.Parse(ReadNodeAttribute(graphicRibbonSettingNode, "Top"));

                                if (node.SelectSingleNode("Data").FirstChild != null)
                                {
                                    //generate a object.
                                    wte.Text = node.SelectSingleNode("Data").FirstChild.Value;
                                }

                                if (ReadNodeAttribute(node, "Direction").Contains("Angle0_Vertical"))
                                {
                                    ((MouseTag)wte.Tag).rotate = RotateFlipType.Rotate270FlipNone;
                                }
                                else
                                {
                                    //default = normal.
                                }

                                wte.Font = LoadWintextFont(graphicRibbonSettingNode);

                                string _WintextName = "";
                                if (node.SelectSingleNode("Name").FirstChild != null)
                                    _WintextName = node.SelectSingleNode("Name").FirstChild.Value;
                                //if wintext name is "W1", then it is extend version => not need modify font height.
                                if (_WintextName == "W1")
                                    wte.ObjectName = "W1";
                                else
                                    wte.Font = new Font(
                                    new FontFamily(wte.Font.Name),
                                    GetFontEmSize(wte.Font, MULTI_LINE_HIGH, ((MouseTag)wte.Tag).rotate),
                                    wte.Font.Style
                                    );


                                //not really need to load font style.
                                _currentDrawPanel.Controls.Add(wte);

                            }
                            else if (ReadNodeAttribute(node, "xsi:type").Contains("Image"))
                            {
                                String _filePath = null;
                                PictureBox pie = CreatePictureBoxToDrawPanel(_currentDrawPanel, new PictureBox());
                                pie.Left = int.Parse(ReadNodeAttribute(graphicRibbonSettingNode, "Left"));
                                pie.Top = int.Parse(ReadNodeAttribute(graphicRibbonSettingNode, "Top"));

                                if (node.SelectSingleNode("FileName").FirstChild != null)
                                {
                                    _filePath = node.SelectSingleNode("FileName").FirstChild.Value;

                                    if (_filePath != null)
                                    {
                                        if (pie.ImageLocation != null)
                                            pie.Image.Dispose();
                                        try
                                        {
                                            if (File.Exists(_filePath))
                                                pie.Load(_filePath);
                                            else
                                            {
                                                pie.Image = (Bitmap)buttonItemAddPicture.Image.Clone();
                                            }
                                        }
                                        catch
                                        {
                                            //Do nothng.
                                        }
                                    }
                                    else
                                    {
                                        pie.Image = (Bitmap)buttonItemAddPicture.Image.Clone();
                                    }
                                }
                                else
                                {
                                    pie.Image = (Bitmap)buttonItemAddPicture.Image.Clone();
                                }

                                pie.Width = int.Parse(ReadNodeAttribute(graphicRibbonSettingNode, "Width"));
                                pie.Height = int.Parse(ReadNodeAttribute(graphicRibbonSettingNode, "Height"));
                                if (pie.Height != 0)
                                {
                                    //format 2 issue, preview error.
                                    pie.Width = pie.Width * _currentDrawPanel.Height / pie.Height;
                                    pie.Height = pie.Height * _currentDrawPanel.Height / pie.Height;

                                }

                                switch (ReadNodeValue(node, "DitherType"))
                                {
                                    case "Diffusion":
                                        ((MouseTag)pie.Tag).dithering = DitherType.DIFFUSION;
                                        break;
                                    case "Dispersed":
                                        ((MouseTag)pie.Tag).dithering = DitherType.DISPERSED;
                                        break;
                                    case "Clustered":
                                        ((MouseTag)pie.Tag).dithering = DitherType.CLUSTERED;
                                        break;
                                    default:
                                        ((MouseTag)pie.Tag).dithering = DitherType.NONE;
                                        break;
                                }


                                XmlNode AngleType = node.SelectSingleNode("Angle");
                                try
                                {

                                    if (AngleType.FirstChild.Value == "90")
                                    {
                                        ((MouseTag)pie.Tag).rotate = RotateFlipType.RotateNoneFlipNone;
                                        pie.Image.RotateFlip(RotateFlipType.RotateNoneFlipNone);
                                    }
                                    else
                                    {
                                        ((MouseTag)pie.Tag).rotate = RotateFlipType.Rotate270FlipNone;
                                        pie.Image.RotateFlip(RotateFlipType.Rotate270FlipNone);
                                    }

                                }
                                catch
                                {
                                }

                                pie.Refresh();

                                _currentDrawPanel.Controls.Add(pie);
                            }

                        }
                    }

                    foreach (Panel _singlePreviewArea in multiLineList)
                    {
                        AdjustDrawPanelObjectWidth(_singlePreviewArea.Controls[1] as Panel);
                    }

                    DetectDPIOfPrinter();
                    Cursor = m_Cursor;

                }
                catch
                {
                    Debug.WriteLine("open error!");
                    Cursor = m_Cursor;
                    System.Windows.Forms.MessageBox.Show(LocRM.GetString("FileFormatError"), LocRM.GetString("Error"));
                }
            }
        }

        #endregion
        #region Click Text event,
        private void wintext_TextChanged(object sender, EventArgs e)
        {
            RefreshShowPrintLength();
            printAgain = 0;
        }


        private void RefreshShowPrintLength()
        {
            float _maxLength = GetTemplatePrintMaxLength();
            string _displayText;
            switch (PrintFm.printDPI)
            {
                case 600:
                    _displayText = (_maxLength / 23.6f).ToString("0.0") + "mm";
                    break;
                case 300:
                    _displayText = (_maxLength / 11.8f).ToString("0.0") + "mm";
                    break;
                default:
                    _displayText = (_maxLength / 8f).ToString("0.0") + "mm";
                    break;
            }
            labelItem3.Text = _displayText;
        }
        #endregion


        //No use. Only for draffing test.
        private void Chk_Format1_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void rotateToolStripComboBox_TextChanged(object sender, EventArgs e)
        {

        }

        private void rotateToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox _cmb = (ToolStripComboBox)sender;
            ContextMenuStrip _cm = (ContextMenuStrip)_cmb.Owner;

            if (_cm.SourceControl != null)
            {
                PictureBox pie = (PictureBox)_cm.SourceControl;
                if (pie.Tag != null)
                {
                    printAgain = 0;
                    if (_cmb.SelectedIndex == 0)
                        ((MouseTag)pie.Tag).rotate = RotateFlipType.RotateNoneFlipNone;
                    else
                        ((MouseTag)pie.Tag).rotate = RotateFlipType.Rotate270FlipNone;
                    PicTransformRotate(pie);

                }
            }
        }

        private void pictureBox2_Paint(object sender, PaintEventArgs e)
        {

        }

        private void ditherTypetoolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox _cmb = (ToolStripComboBox)sender;
            ContextMenuStrip _cm = (ContextMenuStrip)_cmb.Owner;

            if (_cm.SourceControl != null)
            {
                PictureBox pie = (PictureBox)_cm.SourceControl;
                if (pie.Tag != null)
                {
                    printAgain = 0;
                    switch (_cmb.SelectedIndex)
                    {
                        case 3:
                            ((MouseTag)pie.Tag).dithering = DitherType.DIFFUSION;
                            break;
                        case 2:
                            ((MouseTag)pie.Tag).dithering = DitherType.DISPERSED;
                            break;
                        case 1:
                            ((MouseTag)pie.Tag).dithering = DitherType.CLUSTERED;
                            break;
                        default:
                            ((MouseTag)pie.Tag).dithering = DitherType.NONE;
                            break;
                    }
                    PicTransformRotate(pie);
                }
            }
        }

        private void ezpxSaveFileDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        #region "New" button, clear existed object.
        private void 新增NToolStripButton_Click(object sender, EventArgs e)
        {
            toolStripLineComboBox.Items.Clear();
            printAgain = 0;
            ExitCreateObjectMode();
            EnableFormUI();



            Btn_PrintSetting.PerformClick();
            btnPrinterSetupX.PerformClick();
            ModifyLayout();
        }
        #endregion




        private void cutStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void copyStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            ContextMenuStrip menu = (ContextMenuStrip)item.Owner;
            if (menu.SourceControl != null)
            {
                WintextTextBox textControl = (WintextTextBox)menu.SourceControl;
                oldOrigin = MousePosition;
                if (CreateNewObjectActive)
                {
                    if (newObject == null) return;
                    rootLayoutPanel.Controls.Remove(newObject);
                    newObjectList.Remove(newObject);
                }
                CreateNewObjectActive = true;
                TextBox tb = new TextBox();

                tb.Left = oldOrigin.X;
                tb.Top = oldOrigin.Y;

                tb.Name = "labelObject" + newObjectList.Count.ToString();
                tb.Text = textControl.Text;
                tb.AutoSize = false;
                tb.Height = MULTI_LINE_HIGH;

                tb.Tag = textControl;

                newObjectList.Add(tb);


                newObject = tb;

                rootLayoutPanel.Controls.Add(tb);
            }
        }


        private void pasteStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            ContextMenuStrip menu = (ContextMenuStrip)item.Owner;
            if (menu.SourceControl != null)
            {
                WintextTextBox textControl = (WintextTextBox)menu.SourceControl;

            }
        }

        private void rotateToolStripComboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox _cmb = (ToolStripComboBox)sender;
            ContextMenuStrip _cm = (ContextMenuStrip)_cmb.Owner;

            if (_cm.SourceControl != null)
            {
                WintextTextBox wTB = (WintextTextBox)_cm.SourceControl;
                if (wTB.Tag != null)
                {
                    printAgain = 0;
                    if (_cmb.SelectedIndex == 0)
                        ((MouseTag)wTB.Tag).rotate = RotateFlipType.RotateNoneFlipNone;
                    else
                        ((MouseTag)wTB.Tag).rotate = RotateFlipType.Rotate270FlipNone;
                }
            }
        }
        /// <summary>
        /// When DPI, Port is changed, need to check again.
        /// </summary>
        private void DetectSerialPort()
        {
            //search all of port
            string[] ports = SerialPort.GetPortNames();
            string test;
            int[] _tryBaudrate = new int[] {9600,
                19200,
               38400,
                57600,
                 115200
               };

            if (PrintFm.activePort == WORKPORTS.P_SERIAL)
            {
                if (!serialPortDetectOk)
                {
                    //when first change from other port to serial.
                    foreach (string _comName in ports)
                    {
                        gInfo.SetConnectType(CommunicationType.RS232);
                        gInfo.m_Printjob.COMName = _comName;
                        foreach (int _baudrate in _tryBaudrate)
                        {
                            gInfo.m_Printjob.BaudRate = _baudrate;
                            test = gInfo.SendCommand("~B" + Environment.NewLine);

                            //find com port and baudrate
                            if (test != null && test.Contains("BOOT"))
                            {
                                com_name = _comName;
                                com_baudrate = _baudrate;
                                serialPortDetectOk = true;
                                return;
                            }
                        }
                    }
                }
                else
                {
                    //already has correct com port setting.
                    gInfo.SetConnectType(CommunicationType.RS232);
                    gInfo.m_Printjob.COMName = com_name;
                    gInfo.m_Printjob.BaudRate = com_baudrate;
                    test = gInfo.SendCommand("~B" + Environment.NewLine);

                    //Not match current COM port and Baudrate. try again.
                    if (test == null || !test.Contains("BOOT"))
                    {
                        serialPortDetectOk = false;
                        DetectSerialPort();
                    }
                }


            }
        }


        private void Chk_Format2_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void toolStripLineComboBox_MouseDown(object sender, MouseEventArgs e)
        {

        }

        private void toolStripLineComboBox_Click(object sender, EventArgs e)
        {
            ExitCreateObjectMode();
        }

#if DEBUG

        private void toolStripContainer1_ContentPanel_Click(object sender, EventArgs e)
        {
            btnPrintX.Focus();
        }
#endif
        private void Chk_Format3_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void picCopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            ContextMenuStrip menu = (ContextMenuStrip)item.Owner;
            if (menu.SourceControl is PictureBox)
            {
                PictureBox pictureControl = (PictureBox)menu.SourceControl;
                oldOrigin = MousePosition;
                if (CreateNewObjectActive)
                {
                    if (newObject == null) return;
                    rootLayoutPanel.Controls.Remove(newObject);
                    newObjectList.Remove(newObject);
                }
                CreateNewObjectActive = true;
                PictureBox tb = new PictureBox();
                tb.Left = oldOrigin.X;
                tb.Top = oldOrigin.Y;
                tb.Name = "labelObject" + newObjectList.Count.ToString();

                //deep clone
                tb.Image = (Bitmap)pictureControl.Image.Clone();
                tb.Height = pictureControl.Height;
                tb.Width = pictureControl.Width;

                tb.SizeMode = PictureBoxSizeMode.StretchImage;

                tb.Tag = pictureControl;

                newObjectList.Add(tb);


                newObject = tb;

                rootLayoutPanel.Controls.Add(tb);
            }
        }

        private void Chk_Format4_CheckedChanged(object sender, EventArgs e)
        {

        }


        #region Toolstrip-specified-button-main function.

        private void toolStripButtonWinText_Click(object sender, EventArgs e)
        {

        }
        #endregion

        #region Toolstrip-specified-combo-language-combobox


        /// <summary>
        ///when Language is changed, all of wintext in previewArea will be changed
        ///
        /// and message during printing will not change, because it is only for printing.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void languageComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            //change language.
            switch (languageComboBox.Text)
            {
                case ("繁體中文"):
                    Language = "zh-TW";
                    break;

                case "立陶宛":
                    Language = "lt-LT";
                    break;
                case "French":
                    Language = "fr-FR";
                    break;

                case "Italia":
                    Language = "it-IT";
                    break;
                case "Spanish":
                    Language = "es-ES";
                    break;

                case "German":
                    Language = "de-DE";
                    break;
                case "Russian":
                    Language = "ru-RU";
                    break;
                case "Japanese":
                    Language = "ja-JP";
                    break;

                case "Hrvatski jezik":
                    Language = "hr-HR";
                    break;

                case "English":
                default:
                    Language = "en-US";

                    break;
            }

            try
            {
                XmlNode appRoot = appDoc.SelectSingleNode("Application/RibbonApp");
                WriteNodeAttribute(appRoot, "LANGUAGE", languageComboBox.SelectedIndex.ToString());
                appDoc.Save(appIniFilePath);
            }
            catch
            {
            }
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(Language);
            SetGallarexUILayout();
            SwitchLanguage();
            this.Refresh();
        }


        #endregion



        private void pictureGallarexLogo_DoubleClick(object sender, EventArgs e)
        {
        }





        private void buttonItemSaveFile_Click(object sender, EventArgs e)
        {

        }



        private void ribbonBarMenu_ItemClick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// When language is changed by the combo box in front.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxExLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            languageComboBox.SelectedIndex = comboBoxExLanguage.SelectedIndex;
        }

        private void pictureProgramName_Paint(object sender, PaintEventArgs e)
        {

        }

        private void pictureProgramName_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Close();
        }

        private void PanelTopLeft_MouseEnter(object sender, EventArgs e)
        {

        }

        private void PanelTopLeft_MouseLeave(object sender, EventArgs e)
        {

        }

        private void labelExit_MouseEnter(object sender, EventArgs e)
        {
            labelExit.Cursor = Cursors.Hand;
        }

        private void labelExit_MouseLeave(object sender, EventArgs e)
        {
            labelExit.Cursor = Cursors.No;
        }


        private void pictureBox_Manual_Click(object sender, EventArgs e)
        {
            string path = Thread.CurrentThread.CurrentUICulture.Name == "zh-TW" ? "./manual/GoRibbon User Manual (TC).pdf" : "./manual/GoRibbon User Manual (EN).pdf";
            try
            {
                System.Diagnostics.Process.Start(Path.GetFullPath(path));
            }
            catch (FileNotFoundException)
            {
            }
            // A missing manual, or one that no program opens, fails as Win32Exception.
            catch (Win32Exception)
            {
            }
        }

        private static void printImage_SetXY(QLabelSDK.Image img, float originX, float originY, float width, float height, ObjectRotation rotation)
        {
            img.X = originX;
            img.Y = originY;
            img.AlignPointX = originX;
            img.AlignPointY = originY;
            img.BoundRect = new RectangleF(originX, originY, width, height);
            switch (rotation)
            {
                case ObjectRotation.R_270:
                    img.RotationFlip = RotateFlipType.Rotate90FlipNone;
                    break;
                case ObjectRotation.R_180:
                    img.RotationFlip = RotateFlipType.Rotate180FlipX;
                    break;
                case ObjectRotation.R_90:
                    img.RotationFlip = RotateFlipType.RotateNoneFlipX;
                    break;
                case ObjectRotation.R_0:
                default:
                    img.RotationFlip = RotateFlipType.RotateNoneFlipNone;
                    break;
            }
        }
    }


}
