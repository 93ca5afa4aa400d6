using System;
using System.Drawing;
using System.Windows.Forms;

namespace Demo
{
    /// <summary>
    /// The Printer Setup dialog. Its controls show the fields each time it opens; OK stores them,
    /// sets changeData when the port, address or port number changed and layoutChange when the
    /// DPI, template width, offsets, ribbon width or gap changed. Cancel keeps the fields.
    /// </summary>
    public class Form3 : Form
    {
        /// <summary>
        /// These fields are both input and output: OnVisibleChanged copies them into the controls,
        /// and only OK copies the controls back.
        /// </summary>
        public WORKPORTS activePort = WORKPORTS.P_USB;
        public string lanAddress = "";
        public string lanPort = "9100";
        public int printDPI = 203;
        public int printTemplateWidth = 100;
        public int printMediaWidth = 20;
        public int printHSpace = 2;
        public float printTemplateXOffset = 2f;
        public float printTemplateYOffset = 2f;
        public int printDark = 10;
        public int printSpeed = 4;
        public int printTearPosition = 0;
        public int printMode = 0;
        public int printPrintNumber = 1;
        public int printCut = 1;
        public bool changeData;
        public bool layoutChange;
        public string Add = "";

        /// <summary>
        /// Indexed by WORKPORTS value; each button's Tag holds the same value.
        /// </summary>
        private readonly RadioButton[] radioPorts = new RadioButton[4];
        private readonly TextBox textBoxAddress = new TextBox { Name = "textBoxAddress" };
        private readonly TextBox textBoxPort = new TextBox { Name = "textBoxPort" };
        private readonly ComboBox comboBoxDPI = new ComboBox { Name = "comboBoxDPI", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
        private NumericUpDown numericTemplateWidth, numericXOffset, numericYOffset, numericMediaWidth, numericHSpace,
            numericDark, numericSpeed, numericTearPosition, numericMode, numericPrintNumber, numericCut;

        public Form3()
        {
            Text = "Printer Setup";
            Size = new Size(420, 600);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;

            FlowLayoutPanel ports = new FlowLayoutPanel { AutoSize = true };
            // The order must follow WORKPORTS, since index i is cast to WORKPORTS for the Tag and
            // activePort indexes radioPorts.
            string[] portNames = { "USB", "LPT", "COM", "LAN" };
            for (int i = 0; i < radioPorts.Length; i++)
            {
                radioPorts[i] = new RadioButton { Name = "radio" + portNames[i], Text = portNames[i], AutoSize = true, Tag = (WORKPORTS)i };
                ports.Controls.Add(radioPorts[i]);
            }
            AddRow("Port", ports);
            AddRow("LAN address", textBoxAddress);
            AddRow("LAN port", textBoxPort);
            // The items are boxed ints, so selecting printDPI matches by value; a DPI not in the
            // list leaves nothing selected.
            comboBoxDPI.Items.AddRange(new object[] { 203, 300, 600 });
            AddRow("DPI", comboBoxDPI);
            numericTemplateWidth = AddNumber("Template width (mm)", "numericTemplateWidth", 1, 1000, 0);
            numericXOffset = AddNumber("X offset (mm)", "numericXOffset", 0, 1000, 1);
            numericYOffset = AddNumber("Y offset (mm)", "numericYOffset", 0, 1000, 1);
            numericMediaWidth = AddNumber("Ribbon width (mm)", "numericMediaWidth", 1, 1000, 0);
            numericHSpace = AddNumber("Gap (mm)", "numericHSpace", 0, 1000, 0);
            numericDark = AddNumber("Darkness", "numericDark", 0, 19, 0);
            numericSpeed = AddNumber("Speed", "numericSpeed", 1, 12, 0);
            numericTearPosition = AddNumber("Stop position", "numericTearPosition", -999, 999, 0);
            numericMode = AddNumber("Mode", "numericMode", 0, 9, 0);
            numericPrintNumber = AddNumber("Number", "numericPrintNumber", 1, 9999, 0);
            numericCut = AddNumber("Labels per cut", "numericCut", 0, 9999, 0);

            Button buttonOK = new Button { Name = "buttonOK", Text = "OK" };
            // Cancel closes through its DialogResult without touching the fields; OK has none and
            // closes only when its click handler sets DialogResult.
            Button buttonCancel = new Button { Name = "buttonCancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
            buttonOK.Click += buttonOK_Click;
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.Add(buttonCancel);
            buttons.Controls.Add(buttonOK);
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            // The table is added before the button strip so docking lays out the bottom strip
            // first and the table fills the remaining area.
            Controls.Add(table);
            Controls.Add(buttons);
        }

        private void AddRow(string caption, Control control)
        {
            // The row style is added first, so RowStyles.Count - 1 is the index of the new row for
            // both cells.
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left | AnchorStyles.Top, Margin = new Padding(3, 6, 3, 0) }, 0, table.RowStyles.Count - 1);
            table.Controls.Add(control, 1, table.RowStyles.Count - 1);
        }

        private NumericUpDown AddNumber(string caption, string name, int min, int max, int decimals)
        {
            NumericUpDown number = new NumericUpDown { Name = name, Minimum = min, Maximum = max, DecimalPlaces = decimals };
            AddRow(caption, number);
            return number;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            if (Visible)
            {
                // Cleared on every show, so Cancel after an earlier OK reports no change.
                changeData = layoutChange = false;
                radioPorts[(int)activePort].Checked = true;
                textBoxAddress.Text = lanAddress;
                textBoxPort.Text = lanPort;
                comboBoxDPI.SelectedItem = printDPI;
                // Each Value assignment throws if the field lies outside that control's Minimum
                // and Maximum, for example a template width of 0 or darkness 20.
                numericTemplateWidth.Value = printTemplateWidth;
                numericXOffset.Value = (decimal)printTemplateXOffset;
                numericYOffset.Value = (decimal)printTemplateYOffset;
                numericMediaWidth.Value = printMediaWidth;
                numericHSpace.Value = printHSpace;
                numericDark.Value = printDark;
                numericSpeed.Value = printSpeed;
                numericTearPosition.Value = printTearPosition;
                numericMode.Value = printMode;
                numericPrintNumber.Value = printPrintNumber;
                numericCut.Value = printCut;
            }
            base.OnVisibleChanged(e);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            WORKPORTS port = activePort;
            // If no button is checked, the old port is kept.
            foreach (RadioButton radio in radioPorts)
                if (radio.Checked) port = (WORKPORTS)radio.Tag;
            // With no selection, the old DPI is kept.
            int dpi = comboBoxDPI.SelectedItem == null ? printDPI : (int)comboBoxDPI.SelectedItem;
            // Both flags compare against the fields before they are overwritten below, so they
            // must be computed first.
            changeData = port != activePort || textBoxAddress.Text != lanAddress || textBoxPort.Text != lanPort;
            // Darkness, speed, stop position, mode, number and labels per cut set neither flag.
            layoutChange = dpi != printDPI || (int)numericTemplateWidth.Value != printTemplateWidth
                || (float)numericXOffset.Value != printTemplateXOffset || (float)numericYOffset.Value != printTemplateYOffset
                || (int)numericMediaWidth.Value != printMediaWidth || (int)numericHSpace.Value != printHSpace;
            activePort = port;
            lanAddress = textBoxAddress.Text;
            lanPort = textBoxPort.Text;
            printDPI = dpi;
            printTemplateWidth = (int)numericTemplateWidth.Value;
            printTemplateXOffset = (float)numericXOffset.Value;
            printTemplateYOffset = (float)numericYOffset.Value;
            printMediaWidth = (int)numericMediaWidth.Value;
            printHSpace = (int)numericHSpace.Value;
            printDark = (int)numericDark.Value;
            printSpeed = (int)numericSpeed.Value;
            printTearPosition = (int)numericTearPosition.Value;
            printMode = (int)numericMode.Value;
            printPrintNumber = (int)numericPrintNumber.Value;
            printCut = (int)numericCut.Value;
            // Setting DialogResult closes the dialog when it was shown with ShowDialog.
            DialogResult = DialogResult.OK;
        }
    }
}
