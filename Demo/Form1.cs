/*
 * Main window of a ribbon/label designer. The constructor sets the UI culture from the static
 * Language field, builds the form, limits both file dialogs to .ezrb files and keeps the first
 * command-line argument. Form1_Load then reads or creates a per-user RibbonApp.xml settings file
 * for folder paths and language index, and sizes the window to the primary screen. It builds the
 * layout, applies the language, looks up GoLabel.exe in the registry, loads Template.xml and sets
 * the print form's port. It shows the form, then opens the external file if one was passed.
 * Ctrl+F1 toggles a borderless maximized view, and ReplyLanguage reapplies localized resources to
 * this form and PrintFm.
 */
using DevComponents.DotNetBar;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace Demo
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// The UI culture is set before InitializeComponent, so any culture-dependent resource
        /// lookup made while the form is built uses Language, which is "en-US" unless it was
        /// changed before construction.
        /// </summary>
        public Form1(String[] args)
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(Form1.Language);
            InitializeComponent();

            ezpxOpenFileDialog.Filter = "Ribbon File|*.ezrb";
            ezpxSaveFileDialog.Filter = "Ribbon File|*.ezrb";

            // Only args[0] is kept and extra arguments are ignored; the file is opened at the end
            // of Form1_Load, after the form has been shown.
            if (args.Length != 0)
                formExternalFile = args[0];
        }

        /// <summary>
        /// Ctrl+F1 maximizes the window and flips the border: FixedDialog becomes None, and any
        /// other style, None or Sizable alike, becomes FixedDialog. The key is still passed to the
        /// base class, so normal dialog-key handling continues.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == (Keys.F1 | Keys.Control))
            {
                WindowState = FormWindowState.Maximized;
                FormBorderStyle = FormBorderStyle == FormBorderStyle.FixedDialog ? FormBorderStyle.None : FormBorderStyle.FixedDialog;
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Stays null unless the constructor received a command-line argument; Form1_Load skips it
        /// when it is null or whitespace.
        /// </summary>
        private String formExternalFile
        {
            get;
            set;
        }= null;

        #region 程式屬性
        private string picFolder;
        private string labelFolder;
        private string InterfaceChoose;
        private string CmdLine;
        private string GoLabelFolder;
        private string GoLabelFilePath;
        private string VarSetting;
        private string MyDocumentsPath;
        /// <summary>
        /// Both helper forms are created with Form1 itself; PrintFm is relocalized by
        /// ReplyLanguage, and its activePort is set in Form1_Load.
        /// </summary>
        private Form2 setFm = new Form2();
        private Form3 PrintFm = new Form3();

        private StatusStrip Status = new StatusStrip();
        private XmlDocument xmldoc = new XmlDocument();
        public string AddSetting;
        Bitmap _image;
        Process _Process;
        BackgroundWorker bw;

        ToolStripLabel Time;
        ToolStripLabel Date;
        ToolStripLabel Folder;
        List<Panel> multiLineList = new List<Panel>();
        bool CreateNewObjectActive = false;
        bool CanMountNewObject = false;
        bool mouseLeftClick = false;

        List<Control> newObjectList = new List<Control>();

        Control newObjectParentPanel;
        Panel activeDrawPanel = null;
        Control newObject;
        Control addToActiveDrawPanelControl = null;

        ToolStripButton activeNewButton;

        Point oldOrigin;

        List<Point> originDrawPanel = new List<Point>();
        List<Size> sizeDrawPanel = new List<Size>();
        
        bool canMoveObject = false;
        int tempObjectIndexOnDrawPanel ;

        /// <summary>
        /// appIniFilePath, ezpxFilePath, pictureFilePath and appDoc are all filled in Form1_Load
        /// from the settings file, or from defaults on first run.
        /// </summary>
        String activeFilePath;
        String GoLabelInstallPath;
        String appIniFilePath;

        String ezpxFilePath;
        String pictureFilePath;
        XmlDocument appDoc;

        int com_baudrate;
        string com_name;

        /// <summary>
        /// Filled from Template.xml in the startup folder during Form1_Load.
        /// </summary>
        XmlDocument tempDoc = new XmlDocument();

        private bool serialPortDetectOk = false;

        private bool formControlKey = false;
        private int printAgain = 0;

        private ManualResetEvent commandEnd = new ManualResetEvent(false);

        private float printEdge = 1.00f;
        Panel radioPanel;
        List<RadioButton> copyRadioButtonList = new List<RadioButton>();
        List<CheckBox> printActiveCheckBoxList = new List<CheckBox>();
        int alonePrintIndex;
        /// <summary>
        /// Index read from the LANGUAGE attribute of the settings file; falls back to 0 when
        /// missing on first run or unparsable, and is pushed into comboBoxExLanguage.
        /// </summary>
        int languageIndex = 0;
        /// <summary>
        /// Static, so the constructor can read it before any instance state exists; it sets the
        /// thread's UI culture for every new Form1.
        /// </summary>
        public static string Language = "en-US";
        private QLabelSDK.QLabel gInfo = new QLabelSDK.QLabel();
        private int MULTI_LINE_HIGH;
        private bool bPrinterEnable;
        #endregion

        ResourceManager LocRM;

        private const string LINEROTATE = "LINEROTATE";

        Panel rootLayoutPanel = null;

        private bool firstLoad = true;
        private Font createTextInitFont = null;

        private ToolStripContainer toolStripContainer1;
        private PictureBox pictureBox;
        private Button Btn_PrintSetting;
        private PictureBox pictureBox1;
        private Label Lbl_Data;
        private Label Lbl_Time;
        private Button Btn_Print;
        private ToolStrip toolStrip1;
        private ToolStripButton 新增NToolStripButton;
        private ToolStripButton 開啟OToolStripButton;
        private ToolStripButton 儲存SToolStripButton;
        private ToolStripSeparator toolStripSeparator;
        private ToolStripButton 剪下UToolStripButton;
        private ToolStripButton 複製CToolStripButton;
        private ToolStripButton 貼上PToolStripButton;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton 說明LToolStripButton;
        private ToolStripComboBox toolStripLineComboBox;
        private ToolTip toolTip1;
        private ToolStripButton toolStripButtonPicture;
        private ToolStripButton toolStripButtonWinText;
        private System.Windows.Forms.Timer timer1;
        private ContextMenuStrip picContextMenuStrip;
        private ToolStripMenuItem picPathToolStripMenuItem;
        private OpenFileDialog picOpenFileDialog;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ContextMenuStrip txtContextMenuStrip;
        private ToolStripMenuItem copyStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem nextStripMenuItem;
        private ToolStripMenuItem prevObjectStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem fontStripMenuItem;
        private ToolStripMenuItem deleteObjectStripMenuItem;
        private FontDialog txtfontDialog;
        private OpenFileDialog ezpxOpenFileDialog;
        private ToolStripComboBox rotateToolStripComboBox;
        private ToolStripComboBox ditherTypetoolStripComboBox;
        private SaveFileDialog ezpxSaveFileDialog;
        private ToolStripComboBox rotateToolStripComboBox2;
        private Button button1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripMenuItem picCopyToolStripMenuItem;
        private ToolStripStatusLabel PrinterToolStripStatusLabel;
        private ToolStripStatusLabel DPIToolStripStatusLabel;
        private ToolStripStatusLabel PortToolStripStatusLabel;
        private ToolStripComboBox languageComboBox;
        private ToolStripLabel toolStripLabel1;
        private DevComponents.DotNetBar.Controls.GroupPanel PanelStyle1;
        private DevComponents.DotNetBar.Controls.GroupPanel PanelTop;
        private DevComponents.DotNetBar.Controls.GroupPanel PanelBottom;
        private DevComponents.DotNetBar.Controls.GroupPanel PanelCenter;
        private DevComponents.DotNetBar.Controls.GroupPanel PanelTopCenter;
        private DevComponents.DotNetBar.Controls.GroupPanel PanelTopRight;
        private DevComponents.DotNetBar.Controls.GroupPanel PanelTopLeft;
        private ButtonX btnPrintX;
        private ButtonX btnPrinterSetupX;
        private DevComponents.DotNetBar.Controls.GroupPanel PanelBottomLeftX;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxExLanguage;
        private RibbonBar ribbonBarMenu;
        private ButtonItem buttonItemNewFile;
        private ButtonItem buttonItemOpenFile;
        private ButtonItem buttonItemSaveFile;
        private ButtonItem buttonItemAddPicture;
        private ButtonItem buttonItemAddText;
        private PictureBox pictureGallarexLogo;
        private PictureBox pictureProgramName;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private Label labelItem3;
        private Label labelItem2;
        private Label labelItem1;
        private Label labelExit;
        private PictureBox pictureBox_Manual;

        private void Cbo_Language_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// One resource manager per form type, created once with the form; ReplyLanguage uses ReFm1
        /// and RePrintFm.
        /// </summary>
        private ComponentResourceManager ReFm1 = new ComponentResourceManager(typeof(Form1));
        private ComponentResourceManager ReSetFm = new ComponentResourceManager(typeof(Form2));
        private ComponentResourceManager RePrintFm = new ComponentResourceManager(typeof(Form3));

        /// <summary>
        /// Resources are applied by control Name, with "$this" for the form itself. On Form1 only
        /// direct child controls are updated, while on PrintFm children of children are also
        /// covered, so controls nested deeper keep their old text.
        /// </summary>
        private void ReplyLanguage()
        {
            ReFm1.ApplyResources(this, "$this");
            foreach (Control formControl in this.Controls)
            {
                ReFm1.ApplyResources(formControl, formControl.Name);
            }

            RePrintFm.ApplyResources(PrintFm, "$this");
            foreach (Control printControl in PrintFm.Controls)
            {
                RePrintFm.ApplyResources(printControl, printControl.Name);
                if (printControl.Controls.Count > 0)
                {
                    foreach (Control childControl in printControl.Controls)
                    {
                        RePrintFm.ApplyResources(childControl, childControl.Name);
                    }
                }
            }
        }

        /// <summary>
        /// The order matters: settings first, then window size, layout, language, registry,
        /// template, port, show, and finally the optional external file.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {

            // Settings live in ApplicationData\<assembly name>\RibbonApp.xml; the folder is
            // created when missing so the first-run Save below cannot fail for lack of a
            // directory.
            string appdataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            string appName = typeof(Form1).Assembly.GetName().Name;
            string appFolderPath = string.Format("{0}\\{1}", appdataPath, appName);

            if (!Directory.Exists(appFolderPath))
                Directory.CreateDirectory(appFolderPath);

            appIniFilePath = string.Format("{0}\\RibbonApp.xml", appFolderPath);

            // A first-run file gets EZPX, PICTURE and LANGUAGE and is kept as appDoc.
            if (!File.Exists(appIniFilePath))
            {
                XmlDocument objDoc = new XmlDocument();
                objDoc.LoadXml("<Application  ><title>Ribbon Application</title></Application>");
                XmlNode root = objDoc.DocumentElement;
                XmlElement child = objDoc.CreateElement("RibbonApp");

                ezpxFilePath = Application.StartupPath;
                pictureFilePath = Application.StartupPath;

                child.SetAttribute("EZPX", Application.StartupPath);
                child.SetAttribute("PICTURE", Application.StartupPath);
                child.SetAttribute("LANGUAGE", 0.ToString());

                root.AppendChild(child);
                objDoc.Save(appIniFilePath);
                appDoc = objDoc;
                languageIndex = 0;
            }
            else
            {
                appDoc = new XmlDocument();
                appDoc.Load(appIniFilePath);

                // Takes the first RibbonApp element under the Application root; EZPX and PICTURE
                // hold the last folders for ribbon files and pictures.
                XmlNode root = appDoc.SelectSingleNode("Application/RibbonApp");

                ezpxFilePath = ReadNodeAttribute(root, "EZPX");
                pictureFilePath = ReadNodeAttribute(root, "PICTURE");
                // If LANGUAGE does not parse as an integer, for example "abc", the attribute is
                // rewritten to "0", saved to disk at once, and index 0 is used.
                try
                {
                    languageIndex = int.Parse(ReadNodeAttribute(root, "LANGUAGE"));
                }
                catch (Exception exc)
                {
                    XmlElement XEle = (XmlElement)root;
                    XEle.SetAttribute("LANGUAGE", 0.ToString());
                    appDoc.Save(appIniFilePath);
                    languageIndex = 0;
                }

            }


            // The window fills the primary screen's working area, which excludes the taskbar, and
            // is placed at its top-left corner.
            this.Height = Screen.PrimaryScreen.WorkingArea.Height;
            this.Width = Screen.PrimaryScreen.WorkingArea.Width;
            this.Top = 0;
            this.Left = 0;

            // rootLayoutPanel must be set before SetGallarexUILayout runs, because the layout code
            // is placed into this content panel.
            rootLayoutPanel = toolStripContainer1.ContentPanel;

            // Layout is built before SwitchLanguage and before the combo box index is set, so
            // those steps act on the finished control tree.
            SetGallarexUILayout();
            SwitchLanguage();
            comboBoxExLanguage.SelectedIndex = languageIndex;
            // Looks up the App Paths entry for GoLabel.exe under HKLM; its default value is the
            // executable path. If the key is absent, GoLabelFilePath stays null.
            RegistryKey rmReg1 = Registry.LocalMachine;
            RegistryKey swKey1;
            swKey1 = rmReg1.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\GoLabel.exe");

            // XmlDocument.Load throws if Template.xml is missing from the startup folder, which
            // ends Form1_Load before the port is set and the form is shown here.
            tempDoc.Load(String.Format("{0}/Template.xml", Application.StartupPath));

            if (swKey1 != null)
            {
                GoLabelFilePath = (string)swKey1.GetValue("");
                swKey1.Close();
            }


            // USB is the starting print port for every session; it is not read from the settings
            // file.
            PrintFm.activePort = WORKPORTS.P_USB;

            // The form is shown before the external file is opened, so the file loads into a
            // visible window; the path string is passed as the sender with null event args.
            base.Show();
            if (!string.IsNullOrWhiteSpace(formExternalFile))
                this.OpenToolStripButton_Click(formExternalFile, null);
        }

    }
}
