/*
 * Builds and runs the form's editing area for label printing. It applies localized text to the
 * controls and shows a clock. It reads a folder path from a file and handles the print-settings
 * dialog. It turns the chosen line count into one drawing row per line, plus a shared column of
 * radio buttons that pick which line to print. It creates text and picture objects, lays them out
 * across a row and uses Ctrl-based key and mouse handling to paste text and move objects. Much of
 * this shares form state: the lists of rows, check boxes, radios and new objects, MULTI_LINE_HIGH,
 * and printAgain, which is reset to 0 after any change that affects printing. The order matters:
 * ModifyLayout refills the line chooser, whose selection handler calls ChangeDrawLineUI, and that
 * method sets the row height that later object creation reads.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Collections.Generic;
using QLabelSDK;
using System.Reflection;
using System.Resources;
using DevComponents.DotNetBar;
using System.Net.Sockets;
using System.Text;
using DevComponents.DotNetBar.Controls;
using System.Reflection.Emit;
using SocketSDK;

namespace Demo
{
    public partial class Form1 : Form
    {
        #region Local

        private void SwitchLanguage()
        {
            // LocRM is kept as a field because ChangeDrawLineUI reads it again for the tooltips of
            // controls it creates later. ResourceManager.GetString picks the string for the
            // current UI culture, with the usual fallback to the neutral resources.
            LocRM = new System.Resources.ResourceManager("Demo.resource.Form1_Fixed", System.Reflection.Assembly.GetExecutingAssembly()); //Create resource by the name and assembly
            新增NToolStripButton.Text = LocRM.GetString("新增NToolStripButton.Text");
            開啟OToolStripButton.Text = LocRM.GetString("開啟OToolStripButton.Text");
            儲存SToolStripButton.Text = LocRM.GetString("儲存SToolStripButton.Text");
            //可以取得.net內部產生的版號
            Assembly assembly = Assembly.GetEntryAssembly();
            // The version comes from the entry assembly, so it is the running executable's version
            // even if this code sits in another assembly.
            AssemblyName assemblyName = assembly.GetName();
            Version version = assemblyName.Version;
            this.Text = string.Format("GoRibbon {0}", version);

            //如果畫面上沒有顯示版號，則以工具箱的logo圖示滑鼠可以顯示
            toolTip1.SetToolTip(pictureGallarexLogo, version.ToString());
            // The program-name picture's tooltip uses the exit string, not a name string.
            toolTip1.SetToolTip(pictureProgramName, LocRM.GetString("program.Exit"));
            Btn_PrintSetting.Text = LocRM.GetString("Btn_PrintSetting.Text");
            Btn_Print.Text = LocRM.GetString("Btn_Print.Text");
            toolStripButtonPicture.ToolTipText = LocRM.GetString("toolStripButtonPicture.Text");
            toolStripButtonWinText.ToolTipText = LocRM.GetString("toolStripButtonWinText.Text");
            copyStripMenuItem.Text = LocRM.GetString("copyStripMenuItem.Text");
            deleteObjectStripMenuItem.Text = LocRM.GetString("deleteObjectStripMenuItem.Text");
            deleteToolStripMenuItem.Text = LocRM.GetString("deleteToolStripMenuItem.Text");
            ditherTypetoolStripComboBox.ToolTipText = LocRM.GetString("ditherTypetoolStripComboBox.ToolTipText");
            ezpxOpenFileDialog.Title = LocRM.GetString("ezpxOpenFileDialog.Title");
            ezpxSaveFileDialog.Title = LocRM.GetString("ezpxSaveFileDialog.Title");
            nextStripMenuItem.Text = LocRM.GetString("nextStripMenuItem.Text");
            picCopyToolStripMenuItem.Text = LocRM.GetString("picCopyToolStripMenuItem.Text");
            picOpenFileDialog.Title = LocRM.GetString("picOpenFileDialog.Title");
            picPathToolStripMenuItem.Text = LocRM.GetString("picPathToolStripMenuItem.Text");
            prevObjectStripMenuItem.Text = LocRM.GetString("prevObjectStripMenuItem.Text");
            // The printer placeholder text is written only while the DPI status label is still
            // empty; once a DPI has been shown, labelItem1 keeps its current text.
            if (DPIToolStripStatusLabel.Text == null || DPIToolStripStatusLabel.Text == "")
                labelItem1.Text = LocRM.GetString("PrinterToolStripStatusLabel.Text");

            rotateToolStripComboBox.ToolTipText = LocRM.GetString("rotateToolStripComboBox.ToolTipText");
            rotateToolStripComboBox2.ToolTipText = LocRM.GetString("rotateToolStripComboBox2.ToolTipText");
            labelItem2.Text = LocRM.GetString("toolStripStatusLabel1.Text");

            // These check boxes are the per-line print switches created by ChangeDrawLineUI; they
            // get their tooltip again here in the new language.
            foreach (CheckBox obj in printActiveCheckBoxList)
            {
                toolTip1.SetToolTip(obj, LocRM.GetString("chk.ToolTip"));
            }
            //第0個預設值
            if (copyRadioButtonList.Count > 0)
            {
                // Index 0 is the "all lines" radio (Tag -1), so it is the only one that gets
                // visible text; the per-line radios keep their index as Text and get only a
                // tooltip.
                copyRadioButtonList[0].Text = LocRM.GetString("copyRadio.Text");
                for (int i = 1; i < copyRadioButtonList.Count; i++)
                {
                    toolTip1.SetToolTip(copyRadioButtonList[i], LocRM.GetString("copyRadio.ToolTip"));
                }
            }

            // The same gray is used as the radio button ForeColor in ChangeDrawLineUI, which keeps
            // menus and radios matching.
            picContextMenuStrip.ForeColor = System.Drawing.Color.FromArgb(87, 85, 84);
            txtContextMenuStrip.ForeColor = picContextMenuStrip.ForeColor;

            //更新combobox語系選項
            object[] languageItems = {
                  LocRM.GetString("languageComboBox.Items"),
                  LocRM.GetString("languageComboBox.Items1"),
                  LocRM.GetString("languageComboBox.Items2"),
                  LocRM.GetString("languageComboBox.Items3"),
                  LocRM.GetString("languageComboBox.Items4"),
                  LocRM.GetString("languageComboBox.Items5"),
                  LocRM.GetString("languageComboBox.Items6"),
                  LocRM.GetString("languageComboBox.Items7"),
                  LocRM.GetString("languageComboBox.Items8"),
                  LocRM.GetString("languageComboBox.Items9"),
                  };
            // The index is saved before Clear because clearing resets SelectedIndex to -1.
            // Restoring it keeps the chosen language, which works because the new list again has
            // ten entries; a saved -1 simply leaves nothing selected.
            int bakIndex = comboBoxExLanguage.SelectedIndex;
            comboBoxExLanguage.Items.Clear();
            comboBoxExLanguage.Items.AddRange(languageItems);
            comboBoxExLanguage.SelectedIndex = bakIndex;

            //更新文字抖色選項語系
            ditherTypetoolStripComboBox.Items.Clear();
            // Unlike the language box, no selection is restored for the dither list after its
            // items are replaced.
            ditherTypetoolStripComboBox.Items.AddRange(new object[] {
            LocRM.GetString("ditherTypetoolStripComboBox.Items"),
            LocRM.GetString("ditherTypetoolStripComboBox.Items1"),
            LocRM.GetString("ditherTypetoolStripComboBox.Items2"),
            LocRM.GetString("ditherTypetoolStripComboBox.Items3")});

            toolTip1.SetToolTip(pictureBox_Manual, LocRM.GetString("pictureBox_Manual.Tooltip"));

        }

        #endregion

        #region Private Method

        private void _Timer_Tick(object sender, EventArgs e)
        {
            // HH gives a 24-hour clock, for example 14:05:09.
            Time.Text = DateTime.Now.ToString("HH:mm:ss");
        }

        private void GoLabelPath()
        {
            GoLabelFolder = "";
            // Environment.SpecialFolder.Personal is the user's Documents folder.
            MyDocumentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            // FileMode.Open throws if the file does not exist. GoLabelFolder was set to "" first,
            // so it stays empty when the read fails. The whole file, including any trailing
            // newline, becomes the folder path.
            FileStream aFile = new FileStream(MyDocumentsPath + @"\DemoRibbon\path.ini", FileMode.Open);
            StreamReader sr = new StreamReader(aFile);
            GoLabelFolder = sr.ReadToEnd();
            aFile.Flush();
            sr.Close();
            aFile.Close();
            aFile.Dispose();
        }

        private void Btn_PrintSetting_Click(object sender, EventArgs e) //open the printSetting page
        {
            // The form is disabled while the settings dialog is open and enabled again before its
            // answer is handled: the line chooser rebuilds the lines only on an enabled form.
            this.Enabled = false;
            {
                // ShowDialog blocks until the settings dialog closes.
                DialogResult answer = PrintFm.ShowDialog();
                this.Enabled = true;
                if (answer == DialogResult.OK)
                {

                    Cursor bak = Cursor;
                    Cursor = Cursors.WaitCursor;
                    // Printer DPI is detected again only when the dialog reports changed data, or
                    // on the very first run, because detection is slow enough to need the wait
                    // cursor.
                    if (PrintFm.changeData || firstLoad)
                    {
                        DetectDPIOfPrinter();
                        firstLoad = false;
                    }

                    AddSetting = PrintFm.Add;

                    // RefreshShowPrintLength runs after AddSetting is copied from the dialog, so
                    // the new value is already in place when the length is shown.
                    RefreshShowPrintLength();
                    // ModifyLayout refills the line chooser. Its selection change then rebuilds
                    // the drawing rows through ChangeDrawLineUI, which only happens because the
                    // form was enabled again above.
                    if (PrintFm.layoutChange)
                        ModifyLayout();
                    //強制下一波打印重新含標籤檔
                    printAgain = 0;
                    Cursor = bak;
                }
                else
                {
                    // Even when the dialog is cancelled, the first run still performs the full
                    // setup, so the DPI and line layout are set once before any printing.
                    if (firstLoad)
                    {
                        Cursor bak = Cursor;
                        Cursor = Cursors.WaitCursor;
                        DetectDPIOfPrinter();
                        firstLoad = false;

                        AddSetting = PrintFm.Add;

                        RefreshShowPrintLength();
                        if (PrintFm.layoutChange)
                            ModifyLayout();
                        //強制下一波打印重新含標籤檔
                        printAgain = 0;
                        Cursor = bak;
                    }
                }

            }
            // The form is enabled again on every path out of the dialog.
            this.Enabled = true;
        }

        /// <summary>
        /// 根據 模版寬度+偏移(左右留白)/列印紙寬度+間距 價算這筆模版可以佈幾欄
        /// </summary>
        private void ModifyLayout()
        {
            // Worked example: template width 100, X offset 4, media width 30 and gap 2 give 96 /
            // 32 = 3 lines. The cast truncates, so 3.9 would also give 3.
            int nOneLinePrintLength = (int)((PrintFm.printTemplateWidth - PrintFm.printTemplateXOffset) / (PrintFm.printMediaWidth + PrintFm.printHSpace));

            // The cap of 4 matches the four per-line radio buttons that ChangeDrawLineUI builds.
            if (nOneLinePrintLength > 4)
                nOneLinePrintLength = 4;

            toolStripLineComboBox.Items.Clear();
            // The list holds "1" up to the computed count. A count of 0 adds nothing and sets
            // SelectedIndex to -1, which toolStripLineComboBox_SelectedIndexChanged ignores.
            for (int i = 1; i < nOneLinePrintLength + 1; i++)
            {
                toolStripLineComboBox.Items.Add(i.ToString());
            }

            // Selecting the largest count fires toolStripLineComboBox_SelectedIndexChanged.
            // Because Clear already reset the index to -1, that change event fires every time.
            toolStripLineComboBox.SelectedIndex = nOneLinePrintLength - 1;
        }

        private void BackWork()
        {
            // This only builds the worker and wires its events; starting it with RunWorkerAsync is
            // up to the callers. WorkerReportsProgress must be true, or ReportProgress in
            // Bw_DoWork throws.
            bw = new BackgroundWorker();
            bw.WorkerSupportsCancellation = true;
            bw.WorkerReportsProgress = true;
            bw.DoWork += new DoWorkEventHandler(Bw_DoWork);
            bw.ProgressChanged += new ProgressChangedEventHandler(Bw_ProgressChanged);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Bw_RunWorkerCompleted);
        }

        private void Bw_DoWork(object sender, DoWorkEventArgs e)
        {
            // The loop runs from 0 up to and including CmdLine.Length; a length of 3 reports 0, 1,
            // 2 and 3. A pending cancellation stops only the reports, not the loop or the sleep
            // that follows.
            for (int i = 0; !(i > CmdLine.Length); i++)
            {
                if (!bw.CancellationPending)
                {
                    bw.ReportProgress(i);
                }
            }
            // Completion, and with it the re-enabling of Btn_Print, comes about three seconds
            // after the reports end.
            Thread.Sleep(3000);
        }

        private void Bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        private void Bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Cancellation is checked first and then an error; Btn_Print is enabled again only on
            // a clean finish.
            if (e.Cancelled)
            {
                System.Windows.Forms.MessageBox.Show("Cancel");
            }
            else if (e.Error != null)
            {
                System.Windows.Forms.MessageBox.Show(e.Error.Message);
            }
            else
            {
                Btn_Print.Enabled = true;
            }
        }

        private void Cbo_LabelFile_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void Cbo_Pic1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void Cbo_Pic2_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void Cbo_Pic3_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void Cbo_Pic4_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Modify xml node value to modify label printing property
        /// </summary>  
        /// <param name="attribute"></param>
        /// <param name="newValue"></param>
        private void ModifyLabelFormat(string attribute, string newValue)
        {
            // xmldoc must already hold a PrintJob/Setup element that has the named attribute. If
            // either is missing, SelectSingleNode or the attribute indexer yields null and the
            // assignment throws a NullReferenceException.
            XmlNode root = xmldoc.SelectSingleNode("PrintJob/Setup");
            root.Attributes[attribute].Value = newValue;
        }

        private void ChangeLabelDPI(int dpi)
        {
            XmlNode root = xmldoc.SelectSingleNode("PrintJob/Setup/Dpi");
            // FirstChild is the Dpi element's text node, so its value is replaced in place; an
            // empty Dpi element has no child and this line throws.
            root.FirstChild.Value = dpi.ToString();
        }

        private void ChangeLabelWidth(int newWidth)
        {
            // The width is written as a plain integer string into the Setup element's LabelWidth
            // attribute.
            ModifyLabelFormat("LabelWidth", newWidth.ToString());
        }

        #endregion

        #region
        private void DisposeControl(Control ctrl)
        {
            // The loop counts down because disposing a child removes it from its parent's Controls
            // collection; going from the end keeps index i - 1 valid as the collection shrinks.
            for (int i = ctrl.Controls.Count; i > 0; i--)
            {
                Control ctrlFrom = ctrl.Controls[i - 1];
                if (ctrlFrom is PictureBox)
                {
                    // Only pictures that have an ImageLocation get their image disposed. Images
                    // assigned directly, such as the one CreatePictureBoxToDrawPanel shares with
                    // its source control, are left alone.
                    if (((PictureBox)ctrlFrom).ImageLocation != null)
                    {
                        ((PictureBox)ctrlFrom).Image.Dispose();
                    }
                }

                // Children are cleared depth-first, so each nested container is emptied before it
                // is disposed itself.
                if (ctrlFrom.Controls.Count > 0)
                {
                    DisposeControl(ctrlFrom);
                    ctrlFrom.Dispose();
                }
                else
                {
                    ctrlFrom.Dispose();
                }

            }
        }

        private void ChangeDrawLineUI(System.Int32 lines)
        {
            // Each old row is taken out of rootLayoutPanel and then disposed together with all of
            // its children, so rebuilding does not stack new rows on old ones.
            foreach (Panel p in multiLineList)
            {
                rootLayoutPanel.Controls.Remove(p);


                DisposeControl(p);
                p.Dispose();
            }
            // Objects still waiting to be placed are discarded as well, because their sizes depend
            // on the row height recomputed below.
            foreach (Control newObject in newObjectList)
            {
                DisposeControl(newObject);
                newObject.Dispose();
            }
            newObjectList.Clear();

            multiLineList.Clear();
            printActiveCheckBoxList.Clear();
            // The row height is 11% of PanelStyle1's height. Multiplying before dividing keeps
            // integer precision: a height of 500 gives 55.
            MULTI_LINE_HIGH = PanelStyle1.Height * 11 / 100;
            for (int totallines = 0; totallines < lines; totallines++) //how many print groups
            {
                //總的畫布用來容納每一行的繪圖片
                Panel p = new Panel();
                p.Size = new Size((rootLayoutPanel.Size.Width * 95 / 100), MULTI_LINE_HIGH);
                p.Left = comboBoxExLanguage.Left + comboBoxExLanguage.Width - rootLayoutPanel.Size.Width * 90 / 100;
                // Rows stack downward by the row height plus a gap of 4% of the root height. With
                // a row height of 55 and a root height of 600, the gap is 24, so row 2 sits 158
                // pixels below row 0.
                p.Top = comboBoxExLanguage.Top + comboBoxExLanguage.Height * 171 / 100 + totallines * (MULTI_LINE_HIGH + rootLayoutPanel.Size.Height * 4 / 100);
                // Since multiLineList was cleared above, Count equals the loop index here, which
                // gives the names multiPanel0, multiPanel1 and so on.
                p.Name = "multiPanel" + multiLineList.Count;
                p.Enabled = true;
                p.Visible = true;

                //加入選取印與不印的checkbox
                CheckBox chk = new CheckBox();
                toolTip1.SetToolTip(chk, LocRM.GetString("chk.ToolTip"));
                chk.Left = (rootLayoutPanel.Size.Width * 11 / 1000);
                // The 20-pixel check box is centered vertically; with a row height of 55 its top
                // is (55 - 20) / 2 = 17.
                chk.Top = (p.Height - 20) / 2;
                chk.Checked = true;
                chk.Size = new System.Drawing.Size(20, 20);

                //多行的總畫布先將chk附上去以方便知道選哪行
                chk.CheckedChanged += new System.EventHandler(Chk_CheckedChanged);
                p.Controls.Add(chk);
                printActiveCheckBoxList.Add(chk);

                //這是單行的畫布，上面可以放很多個新物件，用來DrAW
                Panel drawPanel = new Panel();
                drawPanel.BackColor = Color.White;
                drawPanel.Height = MULTI_LINE_HIGH;
                // The drawing area starts 10 pixels right of the check box and ends at 90% of the
                // root width.
                drawPanel.Left = chk.Left + chk.Size.Width + 10;
                drawPanel.Size = new Size(rootLayoutPanel.Size.Width * 90 / 100 - drawPanel.Left, MULTI_LINE_HIGH);
                drawPanel.Top = 0;
                // listenAllKey finds the drawing areas by the "drawPanel" prefix in this name, so
                // the prefix must stay.
                drawPanel.Name = "drawPanel" + multiLineList.Count;
                // The Tag holds a float horizontal offset that starts at 0.
                drawPanel.Tag = 0f; //article offset
                // A click on empty drawing space moves focus to btnPrintX, away from any text box,
                // so key handling finds no focused text.
                drawPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(DrawPanel_MouseDown);
                p.Controls.Add(drawPanel);

                rootLayoutPanel.Controls.Add(p);
                multiLineList.Add(p);

                CheckBox rotatechk = new CheckBox();
                rotatechk.AutoSize = true;
                rotatechk.Appearance = Appearance.Button;
                rotatechk.Image = global::Demo.Properties.Resources.Icons_Qlabel_rotate_180o;
                rotatechk.Location = new Point(drawPanel.Right + 5, drawPanel.Top + (drawPanel.Height - rotatechk.Height) / 2);
                // The LINEROTATE tag tells this toggle apart from the print check box, although
                // both share Chk_CheckedChanged.
                rotatechk.Tag = LINEROTATE;
                rotatechk.CheckedChanged += new System.EventHandler(Chk_CheckedChanged);
                rotatechk.FlatStyle = FlatStyle.Flat;
                rotatechk.FlatAppearance.CheckedBackColor = Color.FromArgb(157, 206, 255);
                p.Controls.Add(rotatechk);


                printActiveCheckBoxList.Add(chk);
            }


            // The radio column is built only once and kept across rebuilds; later calls only move
            // it among rootLayoutPanel's children and show or hide its buttons.
            if (radioPanel == null)
            {
                copyRadioButtonList.Clear();
                radioPanel = new Panel();//create new a fixed size for fixed outside panel
                radioPanel.Size = new Size(280, rootLayoutPanel.Size.Height * 91 / 100);
                radioPanel.Left = (rootLayoutPanel.Size.Width * 3 / 100);
                radioPanel.Top = comboBoxExLanguage.Top;
                radioPanel.BackColor = Color.Transparent;

                RadioButton allRadioButton = new RadioButton();
                allRadioButton.Left = 5;
                allRadioButton.Top = 5;
                allRadioButton.Font = comboBoxExLanguage.Font;
                allRadioButton.ForeColor = Color.FromArgb(87, 85, 84); //paint color in interface
                allRadioButton.AutoSize = true; //自动变为选项的大小
                allRadioButton.Text = LocRM.GetString("copyRadio.Text");
                allRadioButton.AutoSize = true;
                allRadioButton.CheckedChanged += new System.EventHandler(CopyRadio_CheckedChanged);
                // A Tag of -1 means all lines. CopyRadio_CheckedChanged copies the Tag into
                // alonePrintIndex.
                allRadioButton.Tag = -1;
                radioPanel.Controls.Add(allRadioButton);
                copyRadioButtonList.Add(allRadioButton);

                // Exactly four line radios are always built, matching the cap of four lines in
                // ModifyLayout.
                for (int totallines = 0; totallines < 4; totallines++) //how many print groups
                {

                    RadioButton radio = new RadioButton();
                    toolTip1.SetToolTip(radio, LocRM.GetString("copyRadio.ToolTip"));

                    radio.Left = (5);
                    // The top repeats the row formula, minus radioPanel.Top to make it relative to
                    // the radio panel, plus centering, so radio n lines up with row n. It uses the
                    // row height at the moment of creation and is not recomputed on later
                    // rebuilds.
                    radio.Top = comboBoxExLanguage.Top + comboBoxExLanguage.Height * 171 / 100 + totallines * (MULTI_LINE_HIGH + rootLayoutPanel.Size.Height * 4 / 100) - radioPanel.Top + (MULTI_LINE_HIGH - 20) / 2;
                    // Text and Tag both hold the zero-based line index.
                    radio.Text = totallines.ToString();

                    radio.Size = new System.Drawing.Size(20, 20);
                    radio.CheckedChanged += new System.EventHandler(CopyRadio_CheckedChanged);
                    radio.Tag = totallines;
                    radioPanel.Controls.Add(radio);
                    copyRadioButtonList.Add(radio);

                }
                rootLayoutPanel.Controls.Add(radioPanel);
            }
            else
            {
                rootLayoutPanel.Controls.SetChildIndex(radioPanel, 100);
            }


            // Offset by one because Controls[0] is the "all" radio. For example, with two lines
            // radios 0 and 1 are shown and radios 2 and 3 are hidden and disabled.
            for (int ind = 0; ind < 4; ind++)
            {
                if (ind < lines)
                {
                    radioPanel.Controls[ind + 1].Enabled = true;
                    radioPanel.Controls[ind + 1].Visible = true;
                }
                else
                {
                    radioPanel.Controls[ind + 1].Enabled = false;
                    radioPanel.Controls[ind + 1].Visible = false;
                }
            }

            ((RadioButton)radioPanel.Controls[0]).Checked = true;
        }

        private void DrawPanel_MouseDown(object sender, MouseEventArgs e)
        {
            btnPrintX.Focus();
        }

        private void Chk_CheckedChanged(object sender, EventArgs e)
        {
            printAgain = 0;
        }

        private void CopyRadio_CheckedChanged(object sender, EventArgs e)
        {
            // The Tag is -1 for all lines or a line index. The handler runs for every radio whose
            // Checked value flips, both the one losing the check and the one gaining it.
            alonePrintIndex = (int)((RadioButton)sender).Tag;
            RefreshShowPrintLength();
            //強制下一波打印重新含標籤檔
            printAgain = 0;
        }

        private void toolStripLineComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changes are ignored while the combo is disabled. Its Text is one of the "1" to "4"
            // items that ModifyLayout adds, so Int32.Parse succeeds.
            if (toolStripLineComboBox.Enabled)
            {
                if (toolStripLineComboBox.SelectedIndex != -1)
                    ChangeDrawLineUI(Int32.Parse(toolStripLineComboBox.Text));
            }

        }

        private void NewObject_MouseDown(object sender, MouseEventArgs e)
        {
            // Control.MousePosition is in screen coordinates and is used directly as the new
            // object's position.
            oldOrigin = Control.MousePosition;
            // While a placement is already active, the pending object is taken out of the panel
            // and the list first, so at most one pending object exists at a time.
            if (CreateNewObjectActive)
            {
                if (newObject == null)
                    return;
                rootLayoutPanel.Controls.Remove(newObject);
                newObjectList.Remove(newObject);
            }

            // No new object is created once the list holds more than 30.
            if (newObjectList.Count > 30)
                return;//never can draw

            // Only ribbon ButtonItem senders create objects, and the button's name decides between
            // text and picture.
            if (sender.GetType().Equals(typeof(ButtonItem)))
            {
                if (((ButtonItem)sender).Name.Equals("buttonItemAddText"))
                {
                    CreateNewObjectActive = true;
                    TextBox text = new TextBox();
                    text.Left = oldOrigin.X;
                    text.Top = oldOrigin.Y;
                    text.Name = "labelObject" + newObjectList.Count;
                    text.Text = "witext";
                    text.AutoSize = false;
                    text.Height = MULTI_LINE_HIGH;
                    text.Tag = null;
                    newObjectList.Add(text);

                    newObject = text;

                    rootLayoutPanel.Controls.Add(text);
                }
                else if (((ButtonItem)sender).Name.Equals("buttonItemAddPicture"))
                {
                    CreateNewObjectActive = true;

                    PictureBox playOnly = new PictureBox();
                    playOnly.Left = oldOrigin.X;
                    playOnly.Top = oldOrigin.Y;
                    playOnly.Name = "labelObject" + newObjectList.Count;
                    // new Bitmap makes a copy of the resource image, so disposing this picture
                    // later leaves the shared resource untouched.
                    playOnly.Image = new Bitmap(global::Demo.Properties.Resources.InsertPicture);
                    playOnly.Tag = null;
                    playOnly.Height = MULTI_LINE_HIGH;
                    playOnly.Width = MULTI_LINE_HIGH;
                    playOnly.SizeMode = PictureBoxSizeMode.StretchImage;

                    newObjectList.Add(playOnly);

                    newObject = playOnly;

                    rootLayoutPanel.Controls.Add(playOnly);
                }
            }
        }

        //因wintext會不規則變長，所以調整整個畫布的物件長寬
        private void AdjustDrawPanelObjectWidth(Panel p)
        {
            // Worked example: a 400-pixel row holding pictures of 100 and 60 and two text boxes
            // gives each text box (400 - 160) / 2 = 120. The second loop then places the controls
            // side by side in collection order, from left 0.
            int oneMaxWidth = 50;
            //看此刻有多少picbox還有文字方塊，計算看一個文字方塊可以分配多少空間
            int sumPicWidth = 0;
            int txtCounter = 0;
            int left = 0;
            foreach (Control c in p.Controls)
            {
                if (c is PictureBox)
                    sumPicWidth += c.Width;
                else if (c is WintextTextBox)
                    txtCounter++;
            }
            // With no text boxes the computed width is never applied, because only WintextTextBox
            // widths are changed.
            if (txtCounter == 0)
                oneMaxWidth = p.Width;
            else
                oneMaxWidth = (p.Width - sumPicWidth) / txtCounter;

            foreach (Control c in p.Controls)
            {
                if (c is WintextTextBox)
                    c.Width = oneMaxWidth;
                c.Left = left;
                left += c.Width;
            }
            // After the layout changes, key listeners are attached again across the main
            // containers so that newly added controls also report Ctrl and V.
            RefreshShowPrintLength();
            AssignListenKeyEvent(toolStripContainer1);
            AssignListenKeyEvent(PanelStyle1);
            AssignListenKeyEvent(PanelCenter);
        }

        private void AssignListenKeyEvent(Control ctrl)
        {
            if (ctrl == null)
                return;
            // Removing before adding keeps exactly one subscription per control, even when this
            // runs again for controls that were already wired.
            ctrl.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.listenAllKey);
            ctrl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listenAllKey);

            ctrl.KeyUp -= new KeyEventHandler(this.listenAllKeyUp);
            ctrl.KeyUp += new KeyEventHandler(this.listenAllKeyUp);
            // Recursion reaches every nested control, including text boxes inside the drawing
            // rows.
            foreach (Control c in ctrl.Controls)
            {
                AssignListenKeyEvent(c);
            }
        }

        /// <summary>
        /// Makes a shallow copy by reflection: it creates an instance through the parameterless
        /// constructor and copies every public writable property value. Reference-type values end
        /// up shared between the original and the copy.
        /// </summary>
        private object CloneObject(object o)
        {
            Type t = o.GetType();
            PropertyInfo[] pi = t.GetProperties();

            // InvokeMember with CreateInstance and no arguments calls the default constructor; a
            // type without one throws MissingMethodException.
            Object p = t.InvokeMember("", System.Reflection.BindingFlags.CreateInstance, null, o, null);
            foreach (PropertyInfo info in pi)
            {
                if (info.CanWrite)
                {
                    info.SetValue(p, info.GetValue(o, null), null);
                }
            }

            return p;
        }

        private WintextTextBox CreateWinTextToDrawPanel(Panel activePanel)
        {
            // The name comes from the row's current control count; for example, a row that already
            // holds two controls gives "wintext2".
            WintextTextBox wintextForObject = new WintextTextBox("wintext" + activePanel.Controls.Count);

            // With no pending object, or one whose Tag is empty, the text box gets default size
            // and font. Otherwise it copies the settings of the WintextTextBox stored in the
            // pending object's Tag.
            if (newObject == null || newObject.Tag == null)
            {
                wintextForObject.AutoSize = false;
                wintextForObject.Height = MULTI_LINE_HIGH;

                // GetFontEmSize picks a font size that fits the row height for the given rotation,
                // either from createTextInitFont or from the box's own font.
                if (createTextInitFont != null)
                    wintextForObject.Font = new Font(new System.Drawing.FontFamily(createTextInitFont.Name), GetFontEmSize(createTextInitFont, MULTI_LINE_HIGH, ((MouseTag)wintextForObject.Tag).rotate), createTextInitFont.Style);
                else
                    wintextForObject.Font = new Font(new System.Drawing.FontFamily(wintextForObject.Font.Name), GetFontEmSize(wintextForObject.Font, MULTI_LINE_HIGH, ((MouseTag)wintextForObject.Tag).rotate), wintextForObject.Font.Style);

                wintextForObject.Left = 0;
                wintextForObject.Top = 0;
                wintextForObject.Width = MULTI_LINE_HIGH;
                wintextForObject.AutoSize = false;
                wintextForObject.Height = MULTI_LINE_HIGH;
                // Built-in shortcuts are turned off, so pasting is done by hand in listenAllKey
                // instead.
                wintextForObject.ShortcutsEnabled = false;
                MouseTag tag = new MouseTag();
                tag.rotate = RotateFlipType.RotateNoneFlipNone;
                wintextForObject.Tag = tag;
            }
            else
            {
                // newObject must be a TextBox whose Tag holds a WintextTextBox with a MouseTag;
                // its text, font, rotation, pressed edge and start point are copied.
                WintextTextBox from = (WintextTextBox)((TextBox)newObject).Tag;
                wintextForObject.AutoSize = false;
                wintextForObject.Height = MULTI_LINE_HIGH;
                wintextForObject.Font = new Font(new System.Drawing.FontFamily(from.Font.Name), GetFontEmSize(from.Font, MULTI_LINE_HIGH, ((MouseTag)from.Tag).rotate), from.Font.Style);
                wintextForObject.Left = 0;
                wintextForObject.Top = 0;
                wintextForObject.Width = MULTI_LINE_HIGH;
                wintextForObject.AutoSize = false;
                wintextForObject.Height = MULTI_LINE_HIGH;
                wintextForObject.ShortcutsEnabled = false;
                wintextForObject.Text = from.Text;
                MouseTag tag = new MouseTag();
                tag.rotate = ((MouseTag)(from.Tag)).rotate;
                tag.pressEdge = ((MouseTag)(from.Tag)).pressEdge;
                tag.startP = ((MouseTag)(from.Tag)).startP;
                wintextForObject.Tag = tag;
            }
            // Every text box shares txtContextMenuStrip, and the handlers below tie it into paste,
            // resize and move handling.
            wintextForObject.ContextMenuStrip = txtContextMenuStrip;


            wintextForObject.TextChanged += new System.EventHandler(this.wintext_TextChanged);
            wintextForObject.Click += new System.EventHandler(this.wintext_Click);
            wintextForObject.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtMouseDown);
            wintextForObject.MouseUp += new System.Windows.Forms.MouseEventHandler(this.txtMouseUp);
            wintextForObject.MouseMove += new System.Windows.Forms.MouseEventHandler(this.txtMouseMove);
            wintextForObject.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listenAllKey);


            return wintextForObject;
        }


        private void listenAllKey(object sender, KeyEventArgs e)
        {
            // formControlKey follows the Ctrl state from both key down and key up, and the mouse
            // handlers read it to decide whether dragging is allowed.
            formControlKey = e.Control;

            // Every row is scanned, but only the focused WintextTextBox inside a drawing area is
            // acted on.
            for (System.Int32 i = 0; i < multiLineList.Count; i++)
            {
                Panel linePanel = multiLineList[i];
                foreach (Control drawPanel in linePanel.Controls)
                {
                    if (drawPanel.Name.Contains("drawPanel"))
                    {
                        foreach (Control c in drawPanel.Controls)
                        {
                            if (c is WintextTextBox)
                            {
                                WintextTextBox tmp = (WintextTextBox)c;
                                if (tmp.Focused)
                                {
                                    // A manual paste replaces the selection. For example, with
                                    // text "abcd", a selection start of 1, a selection length of 2
                                    // and "XY" on the clipboard, F1 is "a", F2 is "d", the result
                                    // is "aXYd" and the caret goes to position 3.
                                    if (formControlKey && e.KeyCode == Keys.V)
                                    {
                                        //從剪貼簿讀取字串  
                                        string strPaste = System.Windows.Forms.Clipboard.GetText();
                                        if (string.IsNullOrEmpty(strPaste))   //沒有剪貼簿資料  
                                        {
                                            // An empty clipboard just skips this control and moves
                                            // on to the next one.
                                            continue;
                                        }
                                        //文字方塊接下來要插入字串的開始位置  
                                        int PasteBeginIndex = tmp.SelectionStart;
                                        //文字方塊已選取的字串長度  
                                        int slctCount = tmp.SelectionLength;
                                        //文字方塊已選取的字串前半部  
                                        string F1 = tmp.Text.Substring(0, PasteBeginIndex);
                                        //文字方塊已選取的字串後半部  
                                        string F2 = tmp.Text.Substring(PasteBeginIndex + slctCount);
                                        //原始文字合併剪貼簿的字串  
                                        tmp.Text = F1 + strPaste + F2;
                                        //將游標移到已插入的字串後方  
                                        tmp.SelectionStart = (F1 + strPaste).Length;
                                    }
                                    else if (formControlKey)
                                    {
                                        // Holding Ctrl shows the move cursor, and any other key
                                        // restores the default cursor.
                                        tmp.Cursor = Cursors.SizeAll;
                                    }
                                    else
                                    {
                                        tmp.Cursor = Cursors.Default;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        // Releasing V pastes nothing more: Ctrl+V pastes on the key's press alone.
        private void listenAllKeyUp(object sender, KeyEventArgs e)
        {
            // Key-ups other than V are passed on, so releasing Ctrl arrives with e.Control false
            // and clears formControlKey and the move cursor.
            if (e.KeyCode != Keys.V)
                listenAllKey(sender, e);
        }

        private void txtMouseMove(object sender, MouseEventArgs e)
        {
            // A 5-pixel band at each side counts as a resize edge; in a box 80 pixels wide, that
            // means X below 5 or above 75.
            int paddingoffset = 5;
            if (((WintextTextBox)sender).Tag == null) return;
            MouseTag tag = (MouseTag)((WintextTextBox)sender).Tag;

            // Mouse moves are ignored while a new object is being placed.
            if (CreateNewObjectActive)
                return;

            if (formControlKey)
            {
                if (e.X < paddingoffset || e.X > ((WintextTextBox)sender).Width - paddingoffset)
                {
                    // The resize cursor is shown only while no drag is in progress, so the cursor
                    // does not change in the middle of a move.
                    if (!canMoveObject)
                        ((WintextTextBox)sender).Cursor = Cursors.SizeWE;
                }
                else
                {
                    ((WintextTextBox)sender).Cursor = Cursors.SizeAll;
                }

                if (canMoveObject)
                {
                    // PicMove does the actual move or resize using the edge and start point stored
                    // in the tag.
                    PicMove(e, tag, paddingoffset, ((WintextTextBox)sender));
                }
            }
            else
            {
                ((WintextTextBox)sender).Cursor = Cursors.Default;
            }
        }

        private void txtMouseUp(object sender, MouseEventArgs e)
        {
            if (((WintextTextBox)sender).Tag == null) return;
            MouseTag tag = (MouseTag)((WintextTextBox)sender).Tag;

            if (CreateNewObjectActive)
                return;

            MouseButtons mb = e.Button;
            // Only a left-button release ends a drag.
            if (mb != MouseButtons.Left)
            {
                return;
            }


            // Clearing the pressed edge and canMoveObject ends the drag, so later mouse moves only
            // change the cursor.
            tag.pressEdge = ObjectEdges.None;
            canMoveObject = false;
        }

        private void picPaint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
        }

        private void PicTransformRotate(object sender)
        {
            System.Windows.Forms.PictureBox tmp = (PictureBox)sender;
            // Only pictures backed by an existing file are reloaded. Reloading from disk starts
            // from the unrotated image, so rotations do not pile up; all other pictures return
            // unchanged.
            if (tmp.ImageLocation != null && System.IO.File.Exists(tmp.ImageLocation))
            {
                tmp.Image.Dispose();
                tmp.Load(tmp.ImageLocation);
            }
            else
                return;



            //找回重設縮放前的圖型大小
            float resizeRatio = 0;
            if (((MouseTag)tmp.Tag).rotate == RotateFlipType.Rotate270FlipNone)
            {
                // For a 270-degree rotation the bitmap's width becomes its displayed height, so
                // the box width comes from the image height scaled by the same factor. For
                // example, a 400x200 image in a box 100 high gives resizeRatio 4 and width 50.
                resizeRatio = (float)tmp.Image.Width / tmp.Height;
                tmp.Width = (int)(tmp.Image.Height / resizeRatio);

                tmp.Image.RotateFlip(RotateFlipType.Rotate270FlipNone);
            }
            else
            {

                // Otherwise the aspect ratio is kept at the current height. For example, a 400x200
                // image in a box 50 high gives resizeRatio 4 and width 100.
                resizeRatio = (float)tmp.Image.Height / tmp.Height;
                tmp.Width = (int)(tmp.Image.Width / resizeRatio);

                // RotateNoneFlipNone leaves the reloaded image as it is, so only the width
                // changes.
                tmp.Image.RotateFlip(RotateFlipType.RotateNoneFlipNone);

            }
            tmp.Refresh();
            // Parent must be the drawing Panel; the row is laid out again because this picture's
            // width changed.
            AdjustDrawPanelObjectWidth((Panel)tmp.Parent);
        }

        private PictureBox CreatePictureBoxToDrawPanel(Panel activePanel, Control ctrl)
        {
            PictureBox pictureBoxForObject = new PictureBox();

            // Without a Tag, the picture did not come from a file: it gets a fresh tag with no
            // rotation and Diffusion dithering.
            if (ctrl.Tag == null) //is not from file
            {
                // The starting Left is only provisional; AdjustDrawPanelObjectWidth lays out the
                // row again afterward.
                pictureBoxForObject.Left = MULTI_LINE_HIGH;
                pictureBoxForObject.Top = 0;
                pictureBoxForObject.Name = "picture" + activePanel.Controls.Count;
                pictureBoxForObject.Height = ctrl.Height;
                pictureBoxForObject.Width = ctrl.Width;
                // The Image object is shared with the source control, not copied.
                pictureBoxForObject.Image = ((PictureBox)ctrl).Image;
                pictureBoxForObject.ContextMenuStrip = picContextMenuStrip;
                pictureBoxForObject.SizeMode = PictureBoxSizeMode.StretchImage;
                MouseTag tag = new MouseTag();
                tag.rotate = RotateFlipType.RotateNoneFlipNone;
                tag.dithering = DitherType.Diffusion;
                pictureBoxForObject.Tag = tag;
            }
            else//from file search
            {
                pictureBoxForObject.Left = MULTI_LINE_HIGH;
                pictureBoxForObject.Top = 0;
                pictureBoxForObject.Name = "picture" + activePanel.Controls.Count;
                pictureBoxForObject.Height = ctrl.Height;
                pictureBoxForObject.Width = ctrl.Width;
                pictureBoxForObject.Image = ((PictureBox)ctrl).Image;
                // From a file, ctrl.Tag holds the source PictureBox, whose ImageLocation and
                // MouseTag settings are copied; the ImageLocation lets PicTransformRotate reload
                // it later.
                pictureBoxForObject.ImageLocation = ((PictureBox)ctrl.Tag).ImageLocation;
                pictureBoxForObject.ContextMenuStrip = picContextMenuStrip;
                pictureBoxForObject.SizeMode = PictureBoxSizeMode.StretchImage;
                MouseTag tag = new MouseTag();
                tag.rotate = ((MouseTag)((PictureBox)ctrl.Tag).Tag).rotate;
                tag.dithering = ((MouseTag)((PictureBox)ctrl.Tag).Tag).dithering;
                tag.pressEdge = ((MouseTag)((PictureBox)ctrl.Tag).Tag).pressEdge;
                tag.startP = ((MouseTag)((PictureBox)ctrl.Tag).Tag).startP;

                
                pictureBoxForObject.Tag = tag;
            }

            // These handlers give the new picture the same move, resize and paint handling as
            // other placed pictures.
            pictureBoxForObject.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picMouseMove);
            pictureBoxForObject.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picMouseDown);
            pictureBoxForObject.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picMouseUp);
            pictureBoxForObject.Paint += new PaintEventHandler(this.picPaint);
            return pictureBoxForObject;
        }
        #endregion
    }
}
