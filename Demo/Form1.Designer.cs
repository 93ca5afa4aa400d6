namespace Demo
{
    partial class Form1
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該release Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// InitializeComponent 方法 - 修改此方法的內容，讓編輯器支援設計工具。
        /// 並須修改此方法以符合您的基礎設計的需求。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.PanelStyle1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.PanelCenter = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.comboBoxExLanguage = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.PanelBottom = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.pictureBox_Manual = new System.Windows.Forms.PictureBox();
            this.PanelBottomLeftX = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelItem3 = new System.Windows.Forms.Label();
            this.labelItem2 = new System.Windows.Forms.Label();
            this.labelItem1 = new System.Windows.Forms.Label();
            this.btnPrintX = new DevComponents.DotNetBar.ButtonX();
            this.btnPrinterSetupX = new DevComponents.DotNetBar.ButtonX();
            this.PanelTop = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.PanelTopCenter = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.ribbonBarMenu = new DevComponents.DotNetBar.RibbonBar();
            this.buttonItemNewFile = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemOpenFile = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemSaveFile = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemAddPicture = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemAddText = new DevComponents.DotNetBar.ButtonItem();
            this.PanelTopRight = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.pictureGallarexLogo = new System.Windows.Forms.PictureBox();
            this.PanelTopLeft = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelExit = new System.Windows.Forms.Label();
            this.pictureProgramName = new System.Windows.Forms.PictureBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.PrinterToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.DPIToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.PortToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.button1 = new System.Windows.Forms.Button();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.Btn_PrintSetting = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.Lbl_Data = new System.Windows.Forms.Label();
            this.Lbl_Time = new System.Windows.Forms.Label();
            this.Btn_Print = new System.Windows.Forms.Button();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.新增NToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.開啟OToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.儲存SToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.剪下UToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.複製CToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.貼上PToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.說明LToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripLineComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripButtonPicture = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonWinText = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.languageComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.picContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.picPathToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.picCopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rotateToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.ditherTypetoolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.txtContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.nextStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.prevObjectStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteObjectStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.fontStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rotateToolStripComboBox2 = new System.Windows.Forms.ToolStripComboBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.picOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.txtfontDialog = new System.Windows.Forms.FontDialog();
            this.ezpxOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.ezpxSaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.PanelStyle1.SuspendLayout();
            this.PanelCenter.SuspendLayout();
            this.PanelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Manual)).BeginInit();
            this.PanelBottomLeftX.SuspendLayout();
            this.PanelTop.SuspendLayout();
            this.PanelTopCenter.SuspendLayout();
            this.PanelTopRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureGallarexLogo)).BeginInit();
            this.PanelTopLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureProgramName)).BeginInit();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.picContextMenuStrip.SuspendLayout();
            this.txtContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.PanelStyle1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.statusStrip1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.button1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.pictureBox);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.Btn_PrintSetting);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.pictureBox1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.Lbl_Data);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.Lbl_Time);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.Btn_Print);
            resources.ApplyResources(this.toolStripContainer1.ContentPanel, "toolStripContainer1.ContentPanel");
            this.toolStripContainer1.ContentPanel.Click += new System.EventHandler(this.toolStripContainer1_ContentPanel_Click);
            resources.ApplyResources(this.toolStripContainer1, "toolStripContainer1");
            // 
            // toolStripContainer1.LeftToolStripPanel
            // 
            resources.ApplyResources(this.toolStripContainer1.LeftToolStripPanel, "toolStripContainer1.LeftToolStripPanel");
            this.toolStripContainer1.Name = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            // 
            // PanelStyle1
            // 
            this.PanelStyle1.CanvasColor = System.Drawing.SystemColors.Control;
            this.PanelStyle1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.PanelStyle1.Controls.Add(this.PanelCenter);
            this.PanelStyle1.Controls.Add(this.PanelBottom);
            this.PanelStyle1.Controls.Add(this.PanelTop);
            resources.ApplyResources(this.PanelStyle1, "PanelStyle1");
            this.PanelStyle1.Name = "PanelStyle1";
            // 
            // 
            // 
            this.PanelStyle1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.PanelStyle1.Style.BackColorGradientAngle = 90;
            this.PanelStyle1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.PanelStyle1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.PanelStyle1.Style.BorderBottomWidth = 1;
            this.PanelStyle1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.PanelStyle1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.PanelStyle1.Style.BorderLeftWidth = 1;
            this.PanelStyle1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.PanelStyle1.Style.BorderRightWidth = 1;
            this.PanelStyle1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.PanelStyle1.Style.BorderTopWidth = 1;
            this.PanelStyle1.Style.Class = "";
            this.PanelStyle1.Style.CornerDiameter = 4;
            this.PanelStyle1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.PanelStyle1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.PanelStyle1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.PanelStyle1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.PanelStyle1.StyleMouseDown.Class = "";
            this.PanelStyle1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.PanelStyle1.StyleMouseOver.Class = "";
            this.PanelStyle1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // PanelCenter
            // 
            this.PanelCenter.CanvasColor = System.Drawing.SystemColors.Control;
            this.PanelCenter.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.PanelCenter.Controls.Add(this.comboBoxExLanguage);
            resources.ApplyResources(this.PanelCenter, "PanelCenter");
            this.PanelCenter.Name = "PanelCenter";
            // 
            // 
            // 
            this.PanelCenter.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.PanelCenter.Style.BackColorGradientAngle = 90;
            this.PanelCenter.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.PanelCenter.Style.BorderBottomWidth = 1;
            this.PanelCenter.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.PanelCenter.Style.BorderLeftWidth = 1;
            this.PanelCenter.Style.BorderRightWidth = 1;
            this.PanelCenter.Style.BorderTopWidth = 1;
            this.PanelCenter.Style.Class = "";
            this.PanelCenter.Style.CornerDiameter = 4;
            this.PanelCenter.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.PanelCenter.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.PanelCenter.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.PanelCenter.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.PanelCenter.StyleMouseDown.Class = "";
            this.PanelCenter.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.PanelCenter.StyleMouseOver.Class = "";
            this.PanelCenter.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.PanelCenter.Click += new System.EventHandler(this.toolStripContainer1_ContentPanel_Click);
            // 
            // comboBoxExLanguage
            // 
            this.comboBoxExLanguage.DisplayMember = "Text";
            this.comboBoxExLanguage.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxExLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxExLanguage, "comboBoxExLanguage");
            this.comboBoxExLanguage.FormattingEnabled = true;
            this.comboBoxExLanguage.Name = "comboBoxExLanguage";
            this.comboBoxExLanguage.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxExLanguage.SelectedIndexChanged += new System.EventHandler(this.comboBoxExLanguage_SelectedIndexChanged);
            // 
            // PanelBottom
            // 
            this.PanelBottom.CanvasColor = System.Drawing.SystemColors.Control;
            this.PanelBottom.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.PanelBottom.Controls.Add(this.pictureBox_Manual);
            this.PanelBottom.Controls.Add(this.PanelBottomLeftX);
            this.PanelBottom.Controls.Add(this.btnPrintX);
            this.PanelBottom.Controls.Add(this.btnPrinterSetupX);
            resources.ApplyResources(this.PanelBottom, "PanelBottom");
            this.PanelBottom.Name = "PanelBottom";
            // 
            // 
            // 
            this.PanelBottom.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.PanelBottom.Style.BackColorGradientAngle = 90;
            this.PanelBottom.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.PanelBottom.Style.BorderBottomWidth = 1;
            this.PanelBottom.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.PanelBottom.Style.BorderLeftWidth = 1;
            this.PanelBottom.Style.BorderRightWidth = 1;
            this.PanelBottom.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.PanelBottom.Style.BorderTopWidth = 1;
            this.PanelBottom.Style.Class = "";
            this.PanelBottom.Style.CornerDiameter = 4;
            this.PanelBottom.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.PanelBottom.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.PanelBottom.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.PanelBottom.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.PanelBottom.StyleMouseDown.Class = "";
            this.PanelBottom.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.PanelBottom.StyleMouseOver.Class = "";
            this.PanelBottom.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // pictureBox_Manual
            // 
            resources.ApplyResources(this.pictureBox_Manual, "pictureBox_Manual");
            this.pictureBox_Manual.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_Manual.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox_Manual.Image = global::Demo.Properties.Resources.help;
            this.pictureBox_Manual.Name = "pictureBox_Manual";
            this.pictureBox_Manual.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox_Manual, resources.GetString("pictureBox_Manual.ToolTip"));
            this.pictureBox_Manual.Click += new System.EventHandler(this.pictureBox_Manual_Click);
            // 
            // PanelBottomLeftX
            // 
            this.PanelBottomLeftX.CanvasColor = System.Drawing.SystemColors.Control;
            this.PanelBottomLeftX.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.PanelBottomLeftX.Controls.Add(this.labelItem3);
            this.PanelBottomLeftX.Controls.Add(this.labelItem2);
            this.PanelBottomLeftX.Controls.Add(this.labelItem1);
            resources.ApplyResources(this.PanelBottomLeftX, "PanelBottomLeftX");
            this.PanelBottomLeftX.Name = "PanelBottomLeftX";
            // 
            // 
            // 
            this.PanelBottomLeftX.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.PanelBottomLeftX.Style.BackColorGradientAngle = 90;
            this.PanelBottomLeftX.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.PanelBottomLeftX.Style.BorderBottomWidth = 1;
            this.PanelBottomLeftX.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.PanelBottomLeftX.Style.BorderLeftWidth = 1;
            this.PanelBottomLeftX.Style.BorderRightWidth = 1;
            this.PanelBottomLeftX.Style.BorderTopWidth = 1;
            this.PanelBottomLeftX.Style.Class = "";
            this.PanelBottomLeftX.Style.CornerDiameter = 4;
            this.PanelBottomLeftX.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.PanelBottomLeftX.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.PanelBottomLeftX.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.PanelBottomLeftX.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.PanelBottomLeftX.StyleMouseDown.Class = "";
            this.PanelBottomLeftX.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.PanelBottomLeftX.StyleMouseOver.Class = "";
            this.PanelBottomLeftX.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem3
            // 
            resources.ApplyResources(this.labelItem3, "labelItem3");
            this.labelItem3.Name = "labelItem3";
            // 
            // labelItem2
            // 
            resources.ApplyResources(this.labelItem2, "labelItem2");
            this.labelItem2.Name = "labelItem2";
            // 
            // labelItem1
            // 
            resources.ApplyResources(this.labelItem1, "labelItem1");
            this.labelItem1.Name = "labelItem1";
            // 
            // btnPrintX
            // 
            this.btnPrintX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnPrintX.BackColor = System.Drawing.Color.White;
            this.btnPrintX.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnPrintX, "btnPrintX");
            this.btnPrintX.ForeColor = System.Drawing.Color.White;
            this.btnPrintX.Image = global::Demo.Properties.Resources.printIcon;
            this.btnPrintX.ImageFixedSize = new System.Drawing.Size(20, 20);
            this.btnPrintX.Name = "btnPrintX";
            this.btnPrintX.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnPrinterSetupX
            // 
            this.btnPrinterSetupX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnPrinterSetupX.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnPrinterSetupX, "btnPrinterSetupX");
            this.btnPrinterSetupX.ForeColor = System.Drawing.Color.White;
            this.btnPrinterSetupX.Image = global::Demo.Properties.Resources.setupIcon;
            this.btnPrinterSetupX.ImageFixedSize = new System.Drawing.Size(20, 20);
            this.btnPrinterSetupX.Name = "btnPrinterSetupX";
            this.btnPrinterSetupX.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // PanelTop
            // 
            this.PanelTop.CanvasColor = System.Drawing.SystemColors.Control;
            this.PanelTop.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.PanelTop.Controls.Add(this.PanelTopCenter);
            this.PanelTop.Controls.Add(this.PanelTopRight);
            this.PanelTop.Controls.Add(this.PanelTopLeft);
            resources.ApplyResources(this.PanelTop, "PanelTop");
            this.PanelTop.Name = "PanelTop";
            // 
            // 
            // 
            this.PanelTop.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.PanelTop.Style.BackColorGradientAngle = 90;
            this.PanelTop.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.PanelTop.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.PanelTop.Style.BorderBottomWidth = 1;
            this.PanelTop.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.PanelTop.Style.BorderLeftWidth = 1;
            this.PanelTop.Style.BorderRightWidth = 1;
            this.PanelTop.Style.BorderTopWidth = 1;
            this.PanelTop.Style.Class = "";
            this.PanelTop.Style.CornerDiameter = 4;
            this.PanelTop.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.PanelTop.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.PanelTop.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.PanelTop.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.PanelTop.StyleMouseDown.Class = "";
            this.PanelTop.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.PanelTop.StyleMouseOver.Class = "";
            this.PanelTop.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // PanelTopCenter
            // 
            this.PanelTopCenter.CanvasColor = System.Drawing.SystemColors.Control;
            this.PanelTopCenter.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.PanelTopCenter.Controls.Add(this.ribbonBarMenu);
            resources.ApplyResources(this.PanelTopCenter, "PanelTopCenter");
            this.PanelTopCenter.Name = "PanelTopCenter";
            // 
            // 
            // 
            this.PanelTopCenter.Style.BackColor = System.Drawing.Color.Bisque;
            this.PanelTopCenter.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.PanelTopCenter.Style.BackColorGradientAngle = 90;
            this.PanelTopCenter.Style.BorderBottomWidth = 1;
            this.PanelTopCenter.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.PanelTopCenter.Style.BorderLeftWidth = 1;
            this.PanelTopCenter.Style.BorderRightWidth = 1;
            this.PanelTopCenter.Style.BorderTopWidth = 1;
            this.PanelTopCenter.Style.Class = "";
            this.PanelTopCenter.Style.CornerDiameter = 4;
            this.PanelTopCenter.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.PanelTopCenter.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.PanelTopCenter.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.PanelTopCenter.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.PanelTopCenter.StyleMouseDown.Class = "";
            this.PanelTopCenter.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.PanelTopCenter.StyleMouseOver.Class = "";
            this.PanelTopCenter.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonBarMenu
            // 
            this.ribbonBarMenu.AutoOverflowEnabled = true;
            this.ribbonBarMenu.AutoSizeItems = false;
            // 
            // 
            // 
            this.ribbonBarMenu.BackgroundMouseOverStyle.Class = "";
            this.ribbonBarMenu.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBarMenu.BackgroundStyle.Class = "";
            this.ribbonBarMenu.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBarMenu.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBarMenu, "ribbonBarMenu");
            this.ribbonBarMenu.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemNewFile,
            this.buttonItemOpenFile,
            this.buttonItemSaveFile,
            this.buttonItemAddPicture,
            this.buttonItemAddText});
            this.ribbonBarMenu.Name = "ribbonBarMenu";
            this.ribbonBarMenu.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // 
            // 
            this.ribbonBarMenu.TitleStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.ribbonBarMenu.TitleStyle.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.ribbonBarMenu.TitleStyle.Class = "";
            this.ribbonBarMenu.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.ribbonBarMenu.TitleStyleMouseOver.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.ribbonBarMenu.TitleStyleMouseOver.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.ribbonBarMenu.TitleStyleMouseOver.Class = "";
            this.ribbonBarMenu.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBarMenu.TitleVisible = false;
            this.ribbonBarMenu.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            this.ribbonBarMenu.ItemClick += new System.EventHandler(this.ribbonBarMenu_ItemClick);
            // 
            // buttonItemNewFile
            // 
            this.buttonItemNewFile.Image = global::Demo.Properties.Resources.newFile;
            this.buttonItemNewFile.ImageListSizeSelection = DevComponents.DotNetBar.eButtonImageListSelection.Medium;
            this.buttonItemNewFile.ImagePaddingVertical = 0;
            this.buttonItemNewFile.Name = "buttonItemNewFile";
            this.buttonItemNewFile.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItemNewFile, "buttonItemNewFile");
            // 
            // buttonItemOpenFile
            // 
            this.buttonItemOpenFile.Image = global::Demo.Properties.Resources.openFile;
            this.buttonItemOpenFile.ImageListSizeSelection = DevComponents.DotNetBar.eButtonImageListSelection.Medium;
            this.buttonItemOpenFile.ImagePaddingVertical = 0;
            this.buttonItemOpenFile.Name = "buttonItemOpenFile";
            this.buttonItemOpenFile.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItemOpenFile, "buttonItemOpenFile");
            // 
            // buttonItemSaveFile
            // 
            this.buttonItemSaveFile.Enabled = false;
            this.buttonItemSaveFile.Image = global::Demo.Properties.Resources.saveFile;
            this.buttonItemSaveFile.ImageListSizeSelection = DevComponents.DotNetBar.eButtonImageListSelection.Medium;
            this.buttonItemSaveFile.ImagePaddingVertical = 0;
            this.buttonItemSaveFile.Name = "buttonItemSaveFile";
            this.buttonItemSaveFile.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItemSaveFile, "buttonItemSaveFile");
            this.buttonItemSaveFile.Click += new System.EventHandler(this.buttonItemSaveFile_Click);
            // 
            // buttonItemAddPicture
            // 
            this.buttonItemAddPicture.Enabled = false;
            this.buttonItemAddPicture.Image = global::Demo.Properties.Resources.InsertPicture;
            this.buttonItemAddPicture.ImageListSizeSelection = DevComponents.DotNetBar.eButtonImageListSelection.Default;
            this.buttonItemAddPicture.ImagePaddingVertical = 0;
            this.buttonItemAddPicture.Name = "buttonItemAddPicture";
            this.buttonItemAddPicture.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItemAddPicture, "buttonItemAddPicture");
            // 
            // buttonItemAddText
            // 
            this.buttonItemAddText.Enabled = false;
            this.buttonItemAddText.Image = global::Demo.Properties.Resources.InsertText;
            this.buttonItemAddText.ImageListSizeSelection = DevComponents.DotNetBar.eButtonImageListSelection.Medium;
            this.buttonItemAddText.ImagePaddingVertical = 0;
            this.buttonItemAddText.Name = "buttonItemAddText";
            this.buttonItemAddText.SubItemsExpandWidth = 14;
            resources.ApplyResources(this.buttonItemAddText, "buttonItemAddText");
            // 
            // PanelTopRight
            // 
            this.PanelTopRight.CanvasColor = System.Drawing.SystemColors.Control;
            this.PanelTopRight.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.PanelTopRight.Controls.Add(this.pictureGallarexLogo);
            resources.ApplyResources(this.PanelTopRight, "PanelTopRight");
            this.PanelTopRight.Name = "PanelTopRight";
            // 
            // 
            // 
            this.PanelTopRight.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.PanelTopRight.Style.BackColorGradientAngle = 90;
            this.PanelTopRight.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.PanelTopRight.Style.BorderBottomWidth = 1;
            this.PanelTopRight.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.PanelTopRight.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.PanelTopRight.Style.BorderLeftWidth = 1;
            this.PanelTopRight.Style.BorderRightWidth = 1;
            this.PanelTopRight.Style.BorderTopWidth = 1;
            this.PanelTopRight.Style.Class = "";
            this.PanelTopRight.Style.CornerDiameter = 4;
            this.PanelTopRight.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.PanelTopRight.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.PanelTopRight.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.PanelTopRight.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.PanelTopRight.StyleMouseDown.Class = "";
            this.PanelTopRight.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.PanelTopRight.StyleMouseOver.Class = "";
            this.PanelTopRight.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // pictureGallarexLogo
            // 
            this.pictureGallarexLogo.BackColor = System.Drawing.Color.White;
            this.pictureGallarexLogo.Image = global::Demo.Properties.Resources.logo_Gallarex;
            resources.ApplyResources(this.pictureGallarexLogo, "pictureGallarexLogo");
            this.pictureGallarexLogo.Name = "pictureGallarexLogo";
            this.pictureGallarexLogo.TabStop = false;
            this.pictureGallarexLogo.DoubleClick += new System.EventHandler(this.pictureGallarexLogo_DoubleClick);
            // 
            // PanelTopLeft
            // 
            this.PanelTopLeft.CanvasColor = System.Drawing.SystemColors.Control;
            this.PanelTopLeft.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.PanelTopLeft.Controls.Add(this.labelExit);
            this.PanelTopLeft.Controls.Add(this.pictureProgramName);
            resources.ApplyResources(this.PanelTopLeft, "PanelTopLeft");
            this.PanelTopLeft.Name = "PanelTopLeft";
            // 
            // 
            // 
            this.PanelTopLeft.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.PanelTopLeft.Style.BackColorGradientAngle = 90;
            this.PanelTopLeft.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.PanelTopLeft.Style.BorderBottomWidth = 1;
            this.PanelTopLeft.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.PanelTopLeft.Style.BorderLeftWidth = 1;
            this.PanelTopLeft.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.PanelTopLeft.Style.BorderRightWidth = 1;
            this.PanelTopLeft.Style.BorderTopWidth = 1;
            this.PanelTopLeft.Style.Class = "";
            this.PanelTopLeft.Style.CornerDiameter = 4;
            this.PanelTopLeft.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.PanelTopLeft.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.PanelTopLeft.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.PanelTopLeft.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.PanelTopLeft.StyleMouseDown.Class = "";
            this.PanelTopLeft.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.PanelTopLeft.StyleMouseOver.Class = "";
            this.PanelTopLeft.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.PanelTopLeft.MouseEnter += new System.EventHandler(this.PanelTopLeft_MouseEnter);
            this.PanelTopLeft.MouseLeave += new System.EventHandler(this.PanelTopLeft_MouseLeave);
            // 
            // labelExit
            // 
            resources.ApplyResources(this.labelExit, "labelExit");
            this.labelExit.Name = "labelExit";
            this.labelExit.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pictureProgramName_MouseDoubleClick);
            this.labelExit.MouseEnter += new System.EventHandler(this.labelExit_MouseEnter);
            this.labelExit.MouseLeave += new System.EventHandler(this.labelExit_MouseLeave);
            // 
            // pictureProgramName
            // 
            this.pictureProgramName.Image = global::Demo.Properties.Resources.ProgramName;
            resources.ApplyResources(this.pictureProgramName, "pictureProgramName");
            this.pictureProgramName.Name = "pictureProgramName";
            this.pictureProgramName.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureProgramName, resources.GetString("pictureProgramName.ToolTip"));
            this.pictureProgramName.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureProgramName_Paint);
            this.pictureProgramName.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pictureProgramName_MouseDoubleClick);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PrinterToolStripStatusLabel,
            this.DPIToolStripStatusLabel,
            this.PortToolStripStatusLabel,
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2,
            this.toolStripStatusLabel3});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            // 
            // PrinterToolStripStatusLabel
            // 
            this.PrinterToolStripStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.PrinterToolStripStatusLabel.Name = "PrinterToolStripStatusLabel";
            resources.ApplyResources(this.PrinterToolStripStatusLabel, "PrinterToolStripStatusLabel");
            // 
            // DPIToolStripStatusLabel
            // 
            this.DPIToolStripStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.DPIToolStripStatusLabel.Name = "DPIToolStripStatusLabel";
            resources.ApplyResources(this.DPIToolStripStatusLabel, "DPIToolStripStatusLabel");
            // 
            // PortToolStripStatusLabel
            // 
            this.PortToolStripStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.PortToolStripStatusLabel.Name = "PortToolStripStatusLabel";
            resources.ApplyResources(this.PortToolStripStatusLabel, "PortToolStripStatusLabel");
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            resources.ApplyResources(this.toolStripStatusLabel2, "toolStripStatusLabel2");
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            resources.ApplyResources(this.toolStripStatusLabel3, "toolStripStatusLabel3");
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.White;
            this.button1.Image = global::Demo.Properties.Resources.printIcon;
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = false;
            // 
            // pictureBox
            // 
            resources.ApplyResources(this.pictureBox, "pictureBox");
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.TabStop = false;
            // 
            // Btn_PrintSetting
            // 
            resources.ApplyResources(this.Btn_PrintSetting, "Btn_PrintSetting");
            this.Btn_PrintSetting.Name = "Btn_PrintSetting";
            this.Btn_PrintSetting.UseVisualStyleBackColor = true;
            this.Btn_PrintSetting.Click += new System.EventHandler(this.Btn_PrintSetting_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Demo.Properties.Resources.logo;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // Lbl_Data
            // 
            resources.ApplyResources(this.Lbl_Data, "Lbl_Data");
            this.Lbl_Data.Name = "Lbl_Data";
            // 
            // Lbl_Time
            // 
            resources.ApplyResources(this.Lbl_Time, "Lbl_Time");
            this.Lbl_Time.Name = "Lbl_Time";
            // 
            // Btn_Print
            // 
            resources.ApplyResources(this.Btn_Print, "Btn_Print");
            this.Btn_Print.Name = "Btn_Print";
            this.Btn_Print.UseVisualStyleBackColor = true;
            this.Btn_Print.Click += new System.EventHandler(this.Btn_Print_Click);
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新增NToolStripButton,
            this.開啟OToolStripButton,
            this.儲存SToolStripButton,
            this.toolStripSeparator,
            this.剪下UToolStripButton,
            this.複製CToolStripButton,
            this.貼上PToolStripButton,
            this.toolStripSeparator1,
            this.說明LToolStripButton,
            this.toolStripLineComboBox,
            this.toolStripButtonPicture,
            this.toolStripButtonWinText,
            this.toolStripLabel1,
            this.languageComboBox});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Stretch = true;
            // 
            // 新增NToolStripButton
            // 
            this.新增NToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.新增NToolStripButton, "新增NToolStripButton");
            this.新增NToolStripButton.Name = "新增NToolStripButton";
            this.新增NToolStripButton.Click += new System.EventHandler(this.新增NToolStripButton_Click);
            // 
            // 開啟OToolStripButton
            // 
            this.開啟OToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.開啟OToolStripButton, "開啟OToolStripButton");
            this.開啟OToolStripButton.Name = "開啟OToolStripButton";
            this.開啟OToolStripButton.Click += new System.EventHandler(this.OpenToolStripButton_Click);
            // 
            // 儲存SToolStripButton
            // 
            this.儲存SToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.儲存SToolStripButton, "儲存SToolStripButton");
            this.儲存SToolStripButton.Name = "儲存SToolStripButton";
            this.儲存SToolStripButton.Click += new System.EventHandler(this.SaveToolStripButton_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            resources.ApplyResources(this.toolStripSeparator, "toolStripSeparator");
            // 
            // 剪下UToolStripButton
            // 
            this.剪下UToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.剪下UToolStripButton, "剪下UToolStripButton");
            this.剪下UToolStripButton.Name = "剪下UToolStripButton";
            // 
            // 複製CToolStripButton
            // 
            this.複製CToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.複製CToolStripButton, "複製CToolStripButton");
            this.複製CToolStripButton.Name = "複製CToolStripButton";
            // 
            // 貼上PToolStripButton
            // 
            this.貼上PToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.貼上PToolStripButton, "貼上PToolStripButton");
            this.貼上PToolStripButton.Name = "貼上PToolStripButton";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // 說明LToolStripButton
            // 
            this.說明LToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.說明LToolStripButton, "說明LToolStripButton");
            this.說明LToolStripButton.Name = "說明LToolStripButton";
            // 
            // toolStripLineComboBox
            // 
            resources.ApplyResources(this.toolStripLineComboBox, "toolStripLineComboBox");
            this.toolStripLineComboBox.Name = "toolStripLineComboBox";
            this.toolStripLineComboBox.SelectedIndexChanged += new System.EventHandler(this.toolStripLineComboBox_SelectedIndexChanged);
            this.toolStripLineComboBox.Click += new System.EventHandler(this.toolStripLineComboBox_Click);
            this.toolStripLineComboBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolStripLineComboBox_MouseDown);
            // 
            // toolStripButtonPicture
            // 
            this.toolStripButtonPicture.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonPicture, "toolStripButtonPicture");
            this.toolStripButtonPicture.Image = global::Demo.Properties.Resources.icon_graphics_graphics;
            this.toolStripButtonPicture.Name = "toolStripButtonPicture";
            this.toolStripButtonPicture.MouseDown += new System.Windows.Forms.MouseEventHandler(this.NewObject_MouseDown);
            // 
            // toolStripButtonWinText
            // 
            this.toolStripButtonWinText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonWinText, "toolStripButtonWinText");
            this.toolStripButtonWinText.Image = global::Demo.Properties.Resources.Icons_Qlabel_window_text;
            this.toolStripButtonWinText.Name = "toolStripButtonWinText";
            this.toolStripButtonWinText.Click += new System.EventHandler(this.toolStripButtonWinText_Click);
            this.toolStripButtonWinText.MouseDown += new System.Windows.Forms.MouseEventHandler(this.NewObject_MouseDown);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            // 
            // languageComboBox
            // 
            this.languageComboBox.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.languageComboBox.Items.AddRange(new object[] {
            resources.GetString("languageComboBox.Items"),
            resources.GetString("languageComboBox.Items1"),
            resources.GetString("languageComboBox.Items2"),
            resources.GetString("languageComboBox.Items3"),
            resources.GetString("languageComboBox.Items4"),
            resources.GetString("languageComboBox.Items5"),
            resources.GetString("languageComboBox.Items6"),
            resources.GetString("languageComboBox.Items7"),
            resources.GetString("languageComboBox.Items8"),
            resources.GetString("languageComboBox.Items9")});
            this.languageComboBox.Name = "languageComboBox";
            resources.ApplyResources(this.languageComboBox, "languageComboBox");
            this.languageComboBox.SelectedIndexChanged += new System.EventHandler(this.languageComboBox_SelectedIndexChanged);
            // 
            // picContextMenuStrip
            // 
            resources.ApplyResources(this.picContextMenuStrip, "picContextMenuStrip");
            this.picContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.picPathToolStripMenuItem,
            this.picCopyToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.rotateToolStripComboBox,
            this.ditherTypetoolStripComboBox});
            this.picContextMenuStrip.Name = "picContextMenuStrip";
            this.picContextMenuStrip.ShowImageMargin = false;
            // 
            // picPathToolStripMenuItem
            // 
            this.picPathToolStripMenuItem.Name = "picPathToolStripMenuItem";
            resources.ApplyResources(this.picPathToolStripMenuItem, "picPathToolStripMenuItem");
            this.picPathToolStripMenuItem.Click += new System.EventHandler(this.picPathToolStripMenuItem_Click);
            // 
            // picCopyToolStripMenuItem
            // 
            this.picCopyToolStripMenuItem.Name = "picCopyToolStripMenuItem";
            resources.ApplyResources(this.picCopyToolStripMenuItem, "picCopyToolStripMenuItem");
            this.picCopyToolStripMenuItem.Click += new System.EventHandler(this.picCopyToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.pic_DeleteClick);
            // 
            // rotateToolStripComboBox
            // 
            this.rotateToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.rotateToolStripComboBox, "rotateToolStripComboBox");
            this.rotateToolStripComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(85)))), ((int)(((byte)(84)))));
            this.rotateToolStripComboBox.Items.AddRange(new object[] {
            resources.GetString("rotateToolStripComboBox.Items"),
            resources.GetString("rotateToolStripComboBox.Items1")});
            this.rotateToolStripComboBox.Name = "rotateToolStripComboBox";
            this.rotateToolStripComboBox.SelectedIndexChanged += new System.EventHandler(this.rotateToolStripComboBox_SelectedIndexChanged);
            // 
            // ditherTypetoolStripComboBox
            // 
            this.ditherTypetoolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.ditherTypetoolStripComboBox, "ditherTypetoolStripComboBox");
            this.ditherTypetoolStripComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(85)))), ((int)(((byte)(84)))));
            this.ditherTypetoolStripComboBox.Items.AddRange(new object[] {
            resources.GetString("ditherTypetoolStripComboBox.Items"),
            resources.GetString("ditherTypetoolStripComboBox.Items1"),
            resources.GetString("ditherTypetoolStripComboBox.Items2"),
            resources.GetString("ditherTypetoolStripComboBox.Items3")});
            this.ditherTypetoolStripComboBox.Name = "ditherTypetoolStripComboBox";
            this.ditherTypetoolStripComboBox.SelectedIndexChanged += new System.EventHandler(this.ditherTypetoolStripComboBox_SelectedIndexChanged);
            // 
            // txtContextMenuStrip
            // 
            resources.ApplyResources(this.txtContextMenuStrip, "txtContextMenuStrip");
            this.txtContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyStripMenuItem,
            this.toolStripSeparator3,
            this.nextStripMenuItem,
            this.prevObjectStripMenuItem,
            this.deleteObjectStripMenuItem,
            this.toolStripSeparator4,
            this.fontStripMenuItem,
            this.rotateToolStripComboBox2});
            this.txtContextMenuStrip.Name = "txtContextMenuStrip";
            this.txtContextMenuStrip.ShowImageMargin = false;
            // 
            // copyStripMenuItem
            // 
            this.copyStripMenuItem.Name = "copyStripMenuItem";
            resources.ApplyResources(this.copyStripMenuItem, "copyStripMenuItem");
            this.copyStripMenuItem.Click += new System.EventHandler(this.copyStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // nextStripMenuItem
            // 
            this.nextStripMenuItem.Name = "nextStripMenuItem";
            resources.ApplyResources(this.nextStripMenuItem, "nextStripMenuItem");
            this.nextStripMenuItem.Click += new System.EventHandler(this.nextStripMenuItem_Click);
            // 
            // prevObjectStripMenuItem
            // 
            this.prevObjectStripMenuItem.Name = "prevObjectStripMenuItem";
            resources.ApplyResources(this.prevObjectStripMenuItem, "prevObjectStripMenuItem");
            this.prevObjectStripMenuItem.Click += new System.EventHandler(this.prevObjectStripMenuItem_Click);
            // 
            // deleteObjectStripMenuItem
            // 
            this.deleteObjectStripMenuItem.Name = "deleteObjectStripMenuItem";
            resources.ApplyResources(this.deleteObjectStripMenuItem, "deleteObjectStripMenuItem");
            this.deleteObjectStripMenuItem.Click += new System.EventHandler(this.deleteObjectStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // fontStripMenuItem
            // 
            this.fontStripMenuItem.Name = "fontStripMenuItem";
            resources.ApplyResources(this.fontStripMenuItem, "fontStripMenuItem");
            this.fontStripMenuItem.Click += new System.EventHandler(this.fontStripMenuItem_Click);
            // 
            // rotateToolStripComboBox2
            // 
            resources.ApplyResources(this.rotateToolStripComboBox2, "rotateToolStripComboBox2");
            this.rotateToolStripComboBox2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(85)))), ((int)(((byte)(84)))));
            this.rotateToolStripComboBox2.Items.AddRange(new object[] {
            resources.GetString("rotateToolStripComboBox2.Items"),
            resources.GetString("rotateToolStripComboBox2.Items1")});
            this.rotateToolStripComboBox2.Name = "rotateToolStripComboBox2";
            this.rotateToolStripComboBox2.SelectedIndexChanged += new System.EventHandler(this.rotateToolStripComboBox2_SelectedIndexChanged);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 10;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // picOpenFileDialog
            // 
            resources.ApplyResources(this.picOpenFileDialog, "picOpenFileDialog");
            // 
            // ezpxOpenFileDialog
            // 
            resources.ApplyResources(this.ezpxOpenFileDialog, "ezpxOpenFileDialog");
            // 
            // ezpxSaveFileDialog
            // 
            resources.ApplyResources(this.ezpxSaveFileDialog, "ezpxSaveFileDialog");
            this.ezpxSaveFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.ezpxSaveFileDialog_FileOk);
            // 
            // Form1
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.toolStripContainer1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "Form1";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Form1_Load);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.PerformLayout();
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.PanelStyle1.ResumeLayout(false);
            this.PanelCenter.ResumeLayout(false);
            this.PanelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Manual)).EndInit();
            this.PanelBottomLeftX.ResumeLayout(false);
            this.PanelBottomLeftX.PerformLayout();
            this.PanelTop.ResumeLayout(false);
            this.PanelTopCenter.ResumeLayout(false);
            this.PanelTopRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureGallarexLogo)).EndInit();
            this.PanelTopLeft.ResumeLayout(false);
            this.PanelTopLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureProgramName)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.picContextMenuStrip.ResumeLayout(false);
            this.txtContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
