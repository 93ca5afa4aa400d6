// Stand-in for CustomFontDialog.FontDialogNoSize, a font dialog without a size choice that
// cannot be had here. Written from its one caller in Demo: it lists the installed faces and
// the styles, shows a sample, and hands back the chosen face and style in Font on OK.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CustomFontDialog
{
    public class FontDialogNoSize : Form
    {
        private readonly ListBox listBoxFace = new ListBox { Name = "listBoxFace", Dock = DockStyle.Left, Width = 220 };
        private readonly CheckBox[] styleBoxes;
        private readonly Label labelSample = new Label { Name = "labelSample", Text = "AaBbYyZz 123", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
        private Font chosen = SystemFonts.DefaultFont;

        public FontDialogNoSize()
        {
            Text = "Font";
            Size = new Size(560, 320);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            listBoxFace.Items.AddRange(FontFamily.Families.Select(f => (object)f.Name).ToArray());
            FlowLayoutPanel side = new FlowLayoutPanel { Dock = DockStyle.Right, Width = 120, FlowDirection = FlowDirection.TopDown };
            styleBoxes = new[] { FontStyle.Bold, FontStyle.Italic, FontStyle.Underline, FontStyle.Strikeout }
                .Select(s => new CheckBox { Name = "checkBox" + s, Text = s.ToString(), Tag = s }).ToArray();
            side.Controls.AddRange(styleBoxes);
            Button ok = new Button { Name = "buttonOK", Text = "OK", DialogResult = DialogResult.OK };
            Button cancel = new Button { Name = "buttonCancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
            side.Controls.Add(ok);
            side.Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.Add(labelSample);
            Controls.Add(listBoxFace);
            Controls.Add(side);
            listBoxFace.SelectedIndexChanged += (s, e) => ShowSample();
            foreach (CheckBox box in styleBoxes) box.CheckedChanged += (s, e) => ShowSample();
        }

        /// <summary>The face and style chosen; its size is the one it was given.</summary>
        public new Font Font
        {
            get { return chosen; }
            set
            {
                chosen = value;
                listBoxFace.SelectedItem = value.Name;
                foreach (CheckBox box in styleBoxes) box.Checked = value.Style.HasFlag((FontStyle)box.Tag);
                ShowSample();
            }
        }

        private FontStyle ChosenStyle()
        {
            return styleBoxes.Where(b => b.Checked).Aggregate(FontStyle.Regular, (all, b) => all | (FontStyle)b.Tag);
        }

        private void ShowSample()
        {
            string face = listBoxFace.SelectedItem as string ?? chosen.Name;
            labelSample.Font = new Font(face, chosen.Size, ChosenStyle());
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
                chosen = labelSample.Font;
            base.OnFormClosing(e);
        }
    }
}
