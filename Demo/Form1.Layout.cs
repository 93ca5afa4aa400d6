/*
 * Replaces the form's tool strip and status strip with a DotNetBar panel layout that fills the
 * form. It then sizes and places every child panel and control as integer percentages of that
 * panel's size, restyles colours, copies the language list, and rebuilds the ribbon buttons'
 * images, handlers and tooltips. Localized text comes from a resource manager created at the
 * start. The method also edits color tables on DotNetBar's global renderer, so those changes reach
 * every control that renderer draws. Each handler is removed before it is added, so running the
 * method again leaves one subscription per event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using DevComponents.DotNetBar;

namespace Demo
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        #region layout setting
        private void SetGallarexUILayout()
        {
            // Width of one ribbon button slot, set once the ribbon width is known and then used to
            // scale every button image.
            int i_width = 0; 
            // Every GetString call below reads from this manager, so it has to be created before
            // any text is assigned.
            LocRM = new System.Resources.ResourceManager("Demo.resource.Form1_Fixed", typeof(Form1).Assembly);

            // Form.Opacity runs from 0.0 to 1.0 and larger values are clamped, so 100 leaves the
            // form fully opaque.
            this.Opacity = 100;
            this.toolStrip1.Visible = false;
            this.statusStrip1.Visible = false;

            this.toolStripContainer1.Visible = false;
            this.toolStripContainer1.ContentPanel.Visible = false;
            #region set layout 
            // Points rootLayoutPanel at PanelCenter, so any code that reads that field works on
            // the central panel.
            rootLayoutPanel = PanelCenter;
            // Docking to Fill gives PanelStyle1 the form's client size, and every percentage below
            // is read from that size.
            this.Controls.Add(PanelStyle1);
            PanelStyle1.Dock = System.Windows.Forms.DockStyle.Fill;
            // PanelStyle1 stays hidden while its children are sized and restyled, and is shown
            // again only as the last step. Anything added after that step will lay out in view.
            // It is hidden only once docked, since a hidden control keeps its old size.
            PanelStyle1.Visible = false;
            // Equal gradient start and end colours give a flat fill. The same pattern is used for
            // every panel below.
            PanelStyle1.Style.BackColor = Color.FromArgb(239, 239, 239);
            PanelStyle1.Style.BackColor2 = Color.FromArgb(239, 239, 239);
            PanelStyle1.Text = "";

            PanelTop.Style.BackColor = Color.White;
            PanelTop.Style.BackColor2 = Color.White;
            PanelTop.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            PanelTop.Dock = System.Windows.Forms.DockStyle.Top;
            PanelTop.Text = "";
            // Integer arithmetic truncates; a panel 800 pixels tall gives 800 * 15 / 100 = 120 for
            // the top strip, and the same for the bottom strip.
            PanelTop.Height = PanelStyle1.Height * 15 / 100;

            PanelBottom.Style.BackColor = Color.White;
            PanelBottom.Style.BackColor2 = Color.White;
            PanelBottom.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            PanelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            PanelBottom.Text = "";
            PanelBottom.Height = PanelStyle1.Height * 15 / 100;

            PanelCenter.Style.BackColor = Color.FromArgb(239, 239, 239);
            PanelCenter.Style.BackColor2 = Color.FromArgb(239, 239, 239);
            // Removing before adding means repeated calls never stack a second Click handler, and
            // removing a handler that is not attached does nothing.
            PanelCenter.Click -= new System.EventHandler(this.toolStripContainer1_ContentPanel_Click);
            PanelCenter.Click += new System.EventHandler(this.toolStripContainer1_ContentPanel_Click);

            PanelTopLeft.Style.BackColor = Color.White;
            PanelTopLeft.Style.BackColor2 = Color.White;
            PanelTopLeft.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            PanelTopLeft.Dock = System.Windows.Forms.DockStyle.Left;
            PanelTopLeft.Text = "";
            // Each side panel takes 24% of the width; 1000 pixels wide gives 240 on the left and
            // 240 on the right.
            PanelTopLeft.Width = PanelStyle1.Width * 24 / 100;

            PanelTopRight.Style.BackColor = Color.White;
            PanelTopRight.Style.BackColor2 = Color.White;
            PanelTopRight.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            PanelTopRight.Dock = System.Windows.Forms.DockStyle.Right;
            PanelTopRight.Text = "";
            PanelTopRight.Width = PanelStyle1.Width * 24 / 100;

            PanelTopCenter.Style.BackColor = Color.White;
            PanelTopCenter.Style.BackColor2 = Color.White;
            // Setting the border to the background colour hides the border. The ribbon's border
            // colours below are copied from this value.
            PanelTopCenter.Style.BorderColor = this.PanelTopCenter.Style.BackColor;
            PanelTopCenter.Style.BorderColor2 = this.PanelTopCenter.Style.BackColor;
            PanelTopCenter.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;

            PanelBottomLeftX.Style.BackColor = Color.White;
            PanelBottomLeftX.Style.BackColor2 = Color.White;
            PanelBottomLeftX.Style.BorderColor = this.PanelBottomLeftX.Style.BackColor;
            PanelBottomLeftX.Style.BorderColor2 = this.PanelBottomLeftX.Style.BackColor;
            PanelBottomLeftX.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            PanelBottomLeftX.Width = PanelStyle1.Width * 18 / 100;

            // 60/90 is two thirds of the right panel's width (240 gives 160). Top and Left use
            // whole-panel percentages; 1000 wide gives Left 800.
            comboBoxExLanguage.Width = PanelTopRight.Width * 60 / 90;
            comboBoxExLanguage.Height = PanelStyle1.Height * 4 / 100;
            comboBoxExLanguage.Top = PanelStyle1.Height * 5 / 100;
            comboBoxExLanguage.Left = PanelStyle1.Width * 80 / 100;
            // Keeps the font family and style and asks GetFontEmSize for a size that fits the box
            // height less 2 pixels (800 tall gives 32 - 2 = 30).
            comboBoxExLanguage.Font = new System.Drawing.Font(new System.Drawing.FontFamily(comboBoxExLanguage.Font.Name), GetFontEmSize(comboBoxExLanguage.Font, (PanelStyle1.Height * 4 / 100 - 2), System.Drawing.RotateFlipType.RotateNoneFlipNone), comboBoxExLanguage.Font.Style);
            comboBoxExLanguage.ForeColor = Color.FromArgb(87, 85, 84);
            comboBoxExLanguage.BackColor = Color.White;
            DevComponents.DotNetBar.Rendering.LinearGradientColorTable GradientColorTable =
                new DevComponents.DotNetBar.Rendering.LinearGradientColorTable(
                    System.Drawing.Color.Blue, System.Drawing.Color.DarkGray);
            // The cast throws InvalidCastException unless the global renderer is an
            // Office2007Renderer. The edits below change shared combo box colours, not just this
            // combo box.
            DevComponents.DotNetBar.Rendering.Office2007ColorTable ct = ((DevComponents.DotNetBar.Rendering.Office2007Renderer)(DevComponents.DotNetBar.Rendering.GlobalManager.Renderer)).ColorTable;
            DevComponents.DotNetBar.Rendering.Office2007ComboBoxColorTable da = ct.ComboBox;
            da.DefaultStandalone.Border = Color.DarkGray;
            da.DefaultStandalone.Background = System.Drawing.Color.White;
            da.DefaultStandalone.ExpandText = System.Drawing.Color.Orange;
            // One gradient instance is assigned to five colour slots, so changing it later would
            // change them all.
            da.DefaultStandalone.ExpandBorderInner = GradientColorTable;
            da.DefaultStandalone.ExpandBorderOuter = GradientColorTable;
            da.Default.ExpandBackground = GradientColorTable;
            da.Default.ExpandBorderInner = GradientColorTable;
            da.Default.ExpandBorderOuter = GradientColorTable;
            da.Default.ExpandText = System.Drawing.Color.Azure;
            
            // Copies a snapshot of languageComboBox's items. Each item is cast to string by the
            // foreach, and later changes to the source list are not mirrored.
            comboBoxExLanguage.Items.Clear();
            foreach (string item in languageComboBox.Items)
            {
                comboBoxExLanguage.Items.Add(item);
            }
            // Mirrors the source selection; -1 leaves nothing selected.
            comboBoxExLanguage.SelectedIndex = languageComboBox.SelectedIndex ;

            // Logo is half the panel height and 60% of its width, centred. A 120-pixel panel gives
            // height 60 and Top (120 - 60) / 2 = 30.
            pictureGallarexLogo.Height = PanelTopRight.Height * 50 / 100;
            pictureGallarexLogo.Width = PanelTopRight.Width * 60 / 100;
            pictureGallarexLogo.Top = (PanelTopRight.Height - pictureGallarexLogo.Height) / 2;
            pictureGallarexLogo.Left = (PanelTopRight.Width - pictureGallarexLogo.Width) / 2;
            pictureGallarexLogo.BackColor = PanelTopRight.Style.BackColor;

            // Same centring inside the left panel, at 55% height and 75% width.
            pictureProgramName.Height = PanelTopLeft.Height * 55 / 100;
            pictureProgramName.Width = PanelTopLeft.Width * 75 / 100;
            pictureProgramName.Top = (PanelTopLeft.Height - pictureProgramName.Height) / 2;
            pictureProgramName.Left = (PanelTopLeft.Width - pictureProgramName.Width) / 2;
            pictureProgramName.BackColor = PanelTopLeft.Style.BackColor;

            // AutoSize is turned off first; otherwise the label would resize to fit its text and
            // ignore the bounds copied from pictureProgramName.
            labelExit.AutoSize = false;
            labelExit.Height = pictureProgramName.Height;
            labelExit.Width = pictureProgramName.Width;
            labelExit.TextAlign = ContentAlignment.MiddleCenter;
            labelExit.Top = pictureProgramName.Top;
            labelExit.Left = pictureProgramName.Left;
            labelExit.Text = LocRM.GetString("program.Exit");
            // Font is sized for 80% of the label height, so the text sits inside the picture's
            // bounds that the label now shares.
            labelExit.Font = new System.Drawing.Font(new System.Drawing.FontFamily(labelExit.Font.Name), GetFontEmSize(labelExit.Font, (labelExit.Height * 80 / 100), System.Drawing.RotateFlipType.RotateNoneFlipNone), labelExit.Font.Style);
            labelExit.Visible = true;
            labelExit.BackColor = PanelTopLeft.Style.BackColor;            

            // Every background and border colour of the ribbon is taken from PanelTopCenter, so
            // the bar blends into that panel.
            ribbonBarMenu.BackColor = PanelTopCenter.Style.BackColor;
            ribbonBarMenu.BackgroundStyle.BackColor = PanelTopCenter.Style.BackColor;
            ribbonBarMenu.BackgroundStyle.BackColor2 = PanelTopCenter.Style.BackColor;
            ribbonBarMenu.BackgroundStyle.Border = DevComponents.DotNetBar.eStyleBorderType.None;
            ribbonBarMenu.BackgroundStyle.BorderColor = PanelTopCenter.Style.BackColor;
            ribbonBarMenu.BackgroundStyle.BorderColor2 = PanelTopCenter.Style.BackColor;
            ribbonBarMenu.BackgroundStyle.BorderColorLight = PanelTopCenter.Style.BackColor;
            ribbonBarMenu.BackgroundStyle.BorderColorLight2 = PanelTopCenter.Style.BackColor;
            ribbonBarMenu.BackgroundMouseOverStyle.BackColor = PanelTopCenter.Style.BackColor;
            ribbonBarMenu.BackgroundMouseOverStyle.BackColor2 = PanelTopCenter.Style.BackColor;
            ribbonBarMenu.BackgroundMouseOverStyle.Border = DevComponents.DotNetBar.eStyleBorderType.None;
            // PanelTopCenter's BorderColor equals its background (set above), so these lines write
            // the same colour again.
            ribbonBarMenu.BackgroundMouseOverStyle.BorderColor = PanelTopCenter.Style.BorderColor;
            ribbonBarMenu.BackgroundStyle.BorderColor = PanelTopCenter.Style.BorderColor;
            ribbonBarMenu.BackgroundStyle.BorderColor2 = PanelTopCenter.Style.BorderColor;
            // Ribbon is 73% of the centre panel's width. Dock is cleared before Left and Height
            // are set so docking does not override them, and Left centres the bar.
            ribbonBarMenu.Width = PanelTopCenter.Width * 73 / 100;
            ribbonBarMenu.Dock = DockStyle.None;
            ribbonBarMenu.Left =  (PanelTopCenter.Width - ribbonBarMenu.Width) / 2;
            ribbonBarMenu.Height =  PanelTopCenter.Height;
            // Each item gets an equal share of the width; 730 pixels across 5 items gives 146.
            // With no items this divides by zero and throws.
            i_width = ribbonBarMenu.Width / ribbonBarMenu.Items.Count;            
            for (int i = 0; i < ribbonBarMenu.Items.Count; i++)
            {
                // Every item must be a ButtonItem, or the cast throws InvalidCastException.
                ButtonItem lItem = (ButtonItem)ribbonBarMenu.Items[i];
                lItem.ImageListSizeSelection = DevComponents.DotNetBar.eButtonImageListSelection.NotSet;
                // Only items that already have an image get a new image, handler and tooltip;
                // other items are left as they are.
                if (lItem.Image != null)
                {
                    // The old image is disposed before it is replaced, so its GDI resources are
                    // released rather than left for the garbage collector.
                    lItem.Image.Dispose();
                    System.Drawing.Bitmap lImage = null;
                        // The slot index picks the image, handler and tooltip. Index 4 and every
                        // later slot share the default text-insert setup.
                        switch (i)
                        {
                            case 0:
                                // The bitmap constructor scales the resource to exactly one slot
                                // wide and the full panel height, ignoring its aspect ratio; each
                                // resource read is a new bitmap, released once scaled.
                                using (System.Drawing.Image source = Properties.Resources.newFile) lImage = new System.Drawing.Bitmap(source, i_width, PanelTopCenter.Height);
                                lItem.Click -= new System.EventHandler(this.新增NToolStripButton_Click);
                                lItem.Click += new System.EventHandler(this.新增NToolStripButton_Click);
                                lItem.Tooltip = LocRM.GetString("新增NToolStripButton.Text");                                 
                                break;
                            case 1:
                                using (System.Drawing.Image source = Properties.Resources.openFile) lImage = new System.Drawing.Bitmap(source, i_width, PanelTopCenter.Height);
                                lItem.Click -= new System.EventHandler(this.OpenToolStripButton_Click);
                                lItem.Click += new System.EventHandler(this.OpenToolStripButton_Click);
                                lItem.Tooltip = LocRM.GetString("開啟OToolStripButton.Text");                                 
                                break;
                            case 2:
                                using (System.Drawing.Image source = Properties.Resources.saveFile) lImage = new System.Drawing.Bitmap(source, i_width, PanelTopCenter.Height);
                                lItem.Click -= new System.EventHandler(this.SaveToolStripButton_Click);
                                lItem.Click += new System.EventHandler(this.SaveToolStripButton_Click);
                                lItem.Tooltip = LocRM.GetString("儲存SToolStripButton.Text");                                 
                                break;
                            case 3:
                                using (System.Drawing.Image source = Properties.Resources.InsertPicture) lImage = new System.Drawing.Bitmap(source, i_width, PanelTopCenter.Height);
                                // The picture slot reacts to MouseUp, while the default slot wires
                                // both Click and MouseDown. Each is detached first, like the Click
                                // handlers.
                                lItem.MouseUp -= new MouseEventHandler(this.NewObject_MouseDown);
                                lItem.MouseUp += new MouseEventHandler(this.NewObject_MouseDown);
                                lItem.Tooltip = LocRM.GetString("toolStripButtonPicture.Text");
                                break;
                            default:
                                using (System.Drawing.Image source = Properties.Resources.InsertText) lImage = new System.Drawing.Bitmap(source, i_width, PanelTopCenter.Height);
                                lItem.Click -= new System.EventHandler(this.toolStripButtonWinText_Click);
                                lItem.Click += new System.EventHandler(this.toolStripButtonWinText_Click);
                                lItem.MouseDown -= new MouseEventHandler(this.NewObject_MouseDown);
                                lItem.MouseDown += new MouseEventHandler(this.NewObject_MouseDown);
                                lItem.Tooltip = LocRM.GetString("toolStripButtonWinText.Text");
                                    break;
                            }
                        // Every branch of the switch, default included, assigns lImage, so the
                        // item always gets a freshly scaled bitmap here.
                        lItem.Image = lImage;
                        lItem.ImagePaddingHorizontal = 0;
                }
                // Debug.WriteLine is compiled only into DEBUG builds, so this trace has no effect
                // in release builds.
                System.Diagnostics.Debug.WriteLine(lItem.PopupWidth.ToString());
            }

            // Print spans 55% to 87% of the bottom strip's width, and the setup button 20% to 52%.
            // Both are 54% of the strip's height and centred; a 120-pixel strip gives height 64
            // and Top 28.
            btnPrintX.Left = PanelBottom.Width * 55 / 100;
            btnPrintX.Width = PanelBottom.Width * 32 / 100;
            btnPrintX.Height = PanelBottom.Height * 54 / 100;
            btnPrintX.Top = (PanelBottom.Height - btnPrintX.Height)/2;
            btnPrintX.ForeColor = System.Drawing.Color.White;
            // Button text is sized for half the button height.
            btnPrintX.Font = new System.Drawing.Font(new System.Drawing.FontFamily(btnPrintX.Font.Name), GetFontEmSize(btnPrintX.Font, (btnPrintX.Height / 2), System.Drawing.RotateFlipType.RotateNoneFlipNone), btnPrintX.Font.Style);                       
            btnPrintX.Text = LocRM.GetString("Btn_Print.Text");                       
            btnPrintX.BackColor = System.Drawing.Color.White;
            // The icon is a square half the button height, so a 64-pixel button gets a 32 by 32
            // image.
            btnPrintX.ImageFixedSize = new Size(btnPrintX.Height / 2, btnPrintX.Height / 2);
            btnPrintX.Click -= new System.EventHandler(this.Btn_Print_Click);
            btnPrintX.Click += new System.EventHandler(this.Btn_Print_Click);



            btnPrinterSetupX.Left = PanelBottom.Width * 20 / 100;
            btnPrinterSetupX.Width = PanelBottom.Width * 32 / 100;
            btnPrinterSetupX.Height = PanelBottom.Height * 54 / 100;
            // Uses btnPrintX's height for centring and, further down, for the icon size; the two
            // heights match because both use the same formula.
            btnPrinterSetupX.Top = (PanelBottom.Height - btnPrintX.Height) / 2;
            btnPrinterSetupX.ForeColor = System.Drawing.Color.White;
            btnPrinterSetupX.Font = new System.Drawing.Font(new System.Drawing.FontFamily(btnPrinterSetupX.Font.Name), GetFontEmSize(btnPrinterSetupX.Font, (btnPrinterSetupX.Height / 2), System.Drawing.RotateFlipType.RotateNoneFlipNone), btnPrinterSetupX.Font.Style);            
            btnPrinterSetupX.Text = LocRM.GetString("Btn_PrintSetting.Text");                        
            btnPrinterSetupX.BackColor = System.Drawing.Color.White;
            btnPrinterSetupX.ImageFixedSize = new Size(btnPrintX.Height / 2, btnPrintX.Height / 2);
            btnPrinterSetupX.Click -= new System.EventHandler(this.Btn_PrintSetting_Click);
            btnPrinterSetupX.Click += new System.EventHandler(this.Btn_PrintSetting_Click);

            // The colour-table key is the enum member's name. Editing this shared table restyles
            // every button that uses the MagentaWithBackground colour scheme, not only the two
            // above.
            DevComponents.DotNetBar.Rendering.Office2007ColorTable colors = ((DevComponents.DotNetBar.Rendering.Office2007Renderer)(DevComponents.DotNetBar.Rendering.GlobalManager.Renderer)).ColorTable;
            DevComponents.DotNetBar.Rendering.Office2007ButtonItemColorTable colorTable =
                colors.ButtonItemColors[System.Enum.GetName(typeof(eButtonColor), eButtonColor.MagentaWithBackground)];
            colorTable.MouseOver.TopBackground = new DevComponents.DotNetBar.Rendering.LinearGradientColorTable(Color.Green);
            colorTable.MouseOver.BottomBackground = new DevComponents.DotNetBar.Rendering.LinearGradientColorTable(Color.Gold);
            colorTable.MouseOver.OuterBorder = new DevComponents.DotNetBar.Rendering.LinearGradientColorTable(Color.BlueViolet);
            colorTable.MouseOver.InnerBorder = new DevComponents.DotNetBar.Rendering.LinearGradientColorTable(Color.BurlyWood);
            colorTable.MouseOver.Text = Color.Red;

            // Equal start and end colours give a flat default fill; the labels below reuse the
            // same colour for their text.
            colorTable.Default.Background = new DevComponents.DotNetBar.Rendering.LinearGradientColorTable(
                            Color.FromArgb(230, 1, 44), Color.FromArgb(230, 1, 44));

            labelItem1.BackColor = PanelBottom.Style.BackColor;
            labelItem1.ForeColor = Color.FromArgb(230, 1, 44); 
            // Font sized for one seventh of the bottom strip height; 120 pixels gives 17.
            labelItem1.Font = new System.Drawing.Font(new System.Drawing.FontFamily(btnPrinterSetupX.Font.Name), GetFontEmSize(btnPrinterSetupX.Font, PanelBottom.Height / 7, System.Drawing.RotateFlipType.RotateNoneFlipNone ), btnPrinterSetupX.Font.Style);
            // The default printer caption is written only while the DPI status label is null or
            // empty; otherwise labelItem1 keeps its current text.
            if ((( this.DPIToolStripStatusLabel.Text == null)||( this.DPIToolStripStatusLabel.Text == "")))
                labelItem1.Text = LocRM.GetString("PrinterToolStripStatusLabel.Text");
            labelItem1.Left =  PanelBottom.Width * 2 / 100;
            // The three labels sit at 28%, 42% and 56% of the strip height. For 120 pixels that
            // gives Tops of 33, 50 and 67, about one 17-pixel line apart.
            labelItem1.Top = PanelBottom.Height * 28 / 100;

            labelItem2.BackColor = PanelBottom.Style.BackColor;
            labelItem2.ForeColor = Color.FromArgb(230, 1, 44);
            labelItem2.Font = new System.Drawing.Font(new System.Drawing.FontFamily(btnPrinterSetupX.Font.Name), GetFontEmSize(btnPrinterSetupX.Font, PanelBottom.Height / 7, System.Drawing.RotateFlipType.RotateNoneFlipNone ), btnPrinterSetupX.Font.Style);
            labelItem2.Text = LocRM.GetString("toolStripStatusLabel1.Text");
            labelItem2.Left = labelItem1.Left;
            labelItem2.Top = PanelBottom.Height * 42 / 100;

            labelItem3.BackColor = PanelBottom.Style.BackColor;
            labelItem3.ForeColor = Color.FromArgb(230, 1, 44);
            // labelItem3 gets a font and position here but no text, so it shows whatever text it
            // already has.
            labelItem3.Font = new System.Drawing.Font(new System.Drawing.FontFamily(btnPrinterSetupX.Font.Name), GetFontEmSize(btnPrinterSetupX.Font, PanelBottom.Height / 7, System.Drawing.RotateFlipType.RotateNoneFlipNone), btnPrinterSetupX.Font.Style);
            labelItem3.Left = labelItem1.Left;
            labelItem3.Top = PanelBottom.Height * 56 / 100;

            
            // The tooltip reuses the "program.Exit" string that labelExit shows over the same
            // spot.
            toolTip1.SetToolTip(this.pictureProgramName, LocRM.GetString("program.Exit"));
            // IndexOf returns -1 if fontStripMenuItem is not in this strip, and indexing with -1
            // throws, so that item must already be in the menu.
            int i_FontMenu_index = this.txtContextMenuStrip.Items.IndexOf(fontStripMenuItem);
            this.txtContextMenuStrip.Items[i_FontMenu_index].ToolTipText = LocRM.GetString("change.FontType");

            // The localized error messages are copied into gInfo at call time; they only change if
            // this method runs again.
            gInfo.comErrorMsg1 = LocRM.GetString("comErrorMsg1");
            gInfo.comErrorMsg2 = LocRM.GetString("comErrorMsg2");
            gInfo.comErrorMsg3 = LocRM.GetString("comErrorMsg3");
            gInfo.comErrorMsg4 = LocRM.GetString("comErrorMsg4");
            gInfo.comErrorMsg5 = LocRM.GetString("comErrorMsg5");
            gInfo.comErrorMsg6 = LocRM.GetString("comErrorMsg6");
            gInfo.comErrorMsg7 = LocRM.GetString("comErrorMsg7");
            gInfo.comErrorMsg8 = LocRM.GetString("comErrorMsg8");
            PanelStyle1.Visible = true;
            #endregion
        }
        #endregion
    }
}
