using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Demo;
using DevComponents.DotNetBar;
using QLabelSDK;
using Xunit;

namespace Tests
{
    /// <summary>New, Printer Setup, adding, editing, moving and measuring objects (jobs 3, 4, 6 to 10).</summary>
    public class DesignTests
    {
        private static List<Panel> Lines(Form1 form)
        {
            return Ui.Get<List<Panel>>(form, "multiLineList");
        }

        public static Panel DrawPanel(Form1 form, int line)
        {
            return (Panel)Lines(form)[line].Controls[1];
        }

        /// <summary>Presses a ribbon add button, then drops the floating object with the mouse at x in the line.</summary>
        public static Control Drop(Form1 form, string item, int line, int x)
        {
            Panel panel = DrawPanel(form, line);
            Ui.ClickRibbon(form, item);
            Point at = panel.PointToScreen(new Point(x, panel.Height / 2));
            Ui.Mouse(new Point(at.X - 40, at.Y));
            Ui.Mouse(at);
            Ui.Mouse(at, "mousedown");
            Ui.Mouse(at, "mouseup");
            Ui.Mouse(new Point(at.X, form.Height - 5));
            Assert.False(Ui.Get<bool>(form, "CreateNewObjectActive"));
            return panel.Controls.Cast<Control>().Last(c => c.Left <= x);
        }

        /// <summary>Opens an object's menu with a right click, as the user does.</summary>
        private static ContextMenuStrip RightClick(Control target)
        {
            Point at = target.PointToScreen(new Point(target.Width / 2, target.Height / 2));
            Ui.Mouse(at);
            Ui.Mouse(at, "mousedown", 3);
            Ui.Mouse(at, "mouseup", 3);
            return target.ContextMenuStrip;
        }

        private static ToolStripItem Item(Form1 form, string name)
        {
            return Ui.Get<ToolStripItem>(form, name);
        }

        private static string Length(Form1 form)
        {
            return Ui.Get<System.Windows.Forms.Label>(form, "labelItem3").Text;
        }

        [Fact]
        public void NewAsksForSettingsAndBuildsOneLinePerColumn()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.Start(Ui.NewSettingsFolder());
                Ui.NewLayout(form, d => ((NumericUpDown)d.Controls.Find("numericMediaWidth", true)[0]).Value = 30);
                Assert.Equal(3, Lines(form).Count);
                foreach (Panel line in Lines(form))
                {
                    Assert.Equal(2, line.Controls.OfType<CheckBox>().Count());
                    Assert.Contains(line.Controls.OfType<CheckBox>(), c => (string)c.Tag == "LINEROTATE");
                }
                List<RadioButton> radios = Ui.Get<List<RadioButton>>(form, "copyRadioButtonList");
                Assert.Equal(3, radios.Count(r => r.Visible) - 1);
                Assert.True(radios[0].Checked);
                Assert.True(Ui.Get<ButtonItem>(form, "buttonItemAddText").Enabled);
                Assert.True(Ui.Get<ButtonItem>(form, "buttonItemAddPicture").Enabled);
                form.Close();
            });
        }

        [Fact]
        public void PrinterSetupCancelKeepsTheSettingsAndOkRebuildsTheLines()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.Start(Ui.NewSettingsFolder());
                Ui.NewLayout(form);
                Assert.Equal(4, Lines(form).Count);
                Form3 setup = Ui.Get<Form3>(form, "PrintFm");
                Button setupButton = Ui.Get<ButtonX>(form, "btnPrinterSetupX");
                Ui.Answer<Form3>(d =>
                {
                    ((NumericUpDown)d.Controls.Find("numericMediaWidth", true)[0]).Value = 45;
                    Ui.Press(d, "buttonCancel");
                });
                setupButton.PerformClick();
                Assert.Equal(20, setup.printMediaWidth);
                Assert.Equal(4, Lines(form).Count);
                Ui.Answer<Form3>(d =>
                {
                    ((NumericUpDown)d.Controls.Find("numericMediaWidth", true)[0]).Value = 45;
                    ((NumericUpDown)d.Controls.Find("numericDark", true)[0]).Value = 15;
                    Ui.Press(d, "buttonOK");
                });
                setupButton.PerformClick();
                Assert.Equal(45, setup.printMediaWidth);
                Assert.Equal(15, setup.printDark);
                Assert.True(setup.layoutChange);
                Assert.False(setup.changeData);
                Assert.Equal(2, Lines(form).Count);
                form.Close();
            });
        }

        [Fact]
        public void AddedTextGoesIntoTheLineUnderTheMouseAndChangesTheLength()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.Start(Ui.NewSettingsFolder());
                Ui.NewLayout(form);
                string empty = Length(form);
                Control text = Drop(form, "buttonItemAddText", 1, 100);
                Assert.IsType<WintextTextBox>(text);
                Assert.Single(DrawPanel(form, 1).Controls);
                Assert.Empty(DrawPanel(form, 0).Controls);
                string one = Length(form);
                Assert.NotEqual(empty, one);
                Drop(form, "buttonItemAddText", 1, DrawPanel(form, 1).Width - 20);
                Assert.Equal(2, DrawPanel(form, 1).Controls.Count);
                Assert.True(float.Parse(Length(form).Replace("mm", "")) > float.Parse(one.Replace("mm", "")));

                ContextMenuStrip menu = RightClick(text);
                Assert.Equal(text.Font.Name, Item(form, "fontStripMenuItem").Text);
                ((ToolStripMenuItem)Item(form, "deleteObjectStripMenuItem")).PerformClick();
                menu.Close();
                Assert.Single(DrawPanel(form, 1).Controls);
                Assert.Equal(one, Length(form));

                // Ctrl+V pastes once, though the V key is let go before Ctrl.
                Control rest = DrawPanel(form, 1).Controls[0];
                Clipboard.SetText("AB");
                rest.Text = "";
                rest.Focus();
                Ui.Call(rest, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.V));
                Ui.Call(rest, "OnKeyUp", new KeyEventArgs(Keys.Control | Keys.V));
                Ui.Call(rest, "OnKeyUp", new KeyEventArgs(Keys.ControlKey));
                Assert.Equal("AB", rest.Text);
                form.Close();
            });
        }

        [Fact]
        public void EscapeOrRightClickCancelsTheFloatingObject()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.Start(Ui.NewSettingsFolder());
                Ui.NewLayout(form);
                Ui.ClickRibbon(form, "buttonItemAddText");
                Assert.True(Ui.Get<bool>(form, "CreateNewObjectActive"));
                Ui.Call(form, "ProcessCmdKey", new Message(), Keys.Escape);
                Assert.False(Ui.Get<bool>(form, "CreateNewObjectActive"));
                Assert.Empty(Ui.Get<List<Control>>(form, "newObjectList"));

                Ui.ClickRibbon(form, "buttonItemAddPicture");
                Point at = DrawPanel(form, 0).PointToScreen(new Point(50, 20));
                Ui.Mouse(at);
                Assert.Single(DrawPanel(form, 0).Controls);
                Ui.Mouse(at, "mousedown", 3);
                Ui.Mouse(at, "mouseup", 3);
                Assert.False(Ui.Get<bool>(form, "CreateNewObjectActive"));
                Assert.Empty(DrawPanel(form, 0).Controls);
                form.Close();
            });
        }

        [Fact]
        public void TextMenuCopiesReordersChangesFontAndRotates()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.Start(Ui.NewSettingsFolder());
                Ui.NewLayout(form);
                WintextTextBox first = (WintextTextBox)Drop(form, "buttonItemAddText", 0, 50);
                first.Text = "first";
                WintextTextBox second = (WintextTextBox)Drop(form, "buttonItemAddText", 0, DrawPanel(form, 0).Width - 10);
                second.Text = "second";
                Panel panel = DrawPanel(form, 0);

                RightClick(first);
                ((ToolStripMenuItem)Item(form, "nextStripMenuItem")).PerformClick();
                Assert.Equal(1, panel.Controls.GetChildIndex(first));
                Assert.True(first.Left > second.Left);
                RightClick(first);
                ((ToolStripMenuItem)Item(form, "prevObjectStripMenuItem")).PerformClick();
                Assert.Equal(0, panel.Controls.GetChildIndex(first));

                RightClick(first);
                ToolStripComboBox rotate = (ToolStripComboBox)Item(form, "rotateToolStripComboBox2");
                rotate.SelectedIndex = 1;
                Assert.Equal(RotateFlipType.Rotate270FlipNone, ((MouseTag)first.Tag).rotate);

                RightClick(first);
                string face = FontFamily.Families.Select(f => f.Name).First(n => n != first.Font.Name);
                Ui.Answer<CustomFontDialog.FontDialogNoSize>(d =>
                {
                    ((ListBox)d.Controls.Find("listBoxFace", true)[0]).SelectedItem = face;
                    ((CheckBox)d.Controls.Find("checkBoxBold", true)[0]).Checked = true;
                    Ui.Press(d, "buttonOK");
                });
                ((ToolStripMenuItem)Item(form, "fontStripMenuItem")).PerformClick();
                Assert.Equal(face, first.Font.Name);
                Assert.True(first.Font.Bold);
                Assert.Same(first.Font, Ui.Get<Font>(form, "createTextInitFont"));
                WintextTextBox third = (WintextTextBox)Drop(form, "buttonItemAddText", 1, 50);
                Assert.Equal(face, third.Font.Name);

                RightClick(second);
                ((ToolStripMenuItem)Item(form, "copyStripMenuItem")).PerformClick();
                Assert.True(Ui.Get<bool>(form, "CreateNewObjectActive"));
                Point at = DrawPanel(form, 2).PointToScreen(new Point(50, 20));
                Ui.Mouse(at);
                Ui.Mouse(at, "mousedown");
                Ui.Mouse(at, "mouseup");
                Assert.Equal("second", DrawPanel(form, 2).Controls[0].Text);
                form.Close();
            });
        }

        [Fact]
        public void PictureMenuLoadsAFileAndSetsRotationDitherCopyAndDelete()
        {
            string settings = Ui.NewSettingsFolder();
            string folder = Ui.NewSettingsFolder();
            string file = Path.Combine(folder, "wide.png");
            using (Bitmap b = new Bitmap(200, 50)) b.Save(file);
            Ui.Run(() =>
            {
                Form1 form = Ui.Start(settings);
                Ui.NewLayout(form);
                PictureBox picture = (PictureBox)Drop(form, "buttonItemAddPicture", 0, 50);
                Assert.Null(picture.ImageLocation);
                RightClick(picture);
                Assert.Equal("Choose image file", Item(form, "picPathToolStripMenuItem").Text);
                Ui.AnswerFile(Ui.Get<OpenFileDialog>(form, "picOpenFileDialog"), file);
                ((ToolStripMenuItem)Item(form, "picPathToolStripMenuItem")).PerformClick();
                Assert.Equal(file, picture.ImageLocation);
                Assert.InRange(picture.Width, picture.Height * 4 - 2, picture.Height * 4 + 2);

                RightClick(picture);
                Assert.Equal(file, Item(form, "picPathToolStripMenuItem").Text);
                ((ToolStripComboBox)Item(form, "ditherTypetoolStripComboBox")).SelectedIndex = 2;
                Assert.Equal(DitherType.Sierra, ((MouseTag)picture.Tag).dithering);
                RightClick(picture);
                Assert.Equal(2, ((ToolStripComboBox)Item(form, "ditherTypetoolStripComboBox")).SelectedIndex);
                ((ToolStripComboBox)Item(form, "rotateToolStripComboBox")).SelectedIndex = 1;
                Assert.Equal(RotateFlipType.Rotate270FlipNone, ((MouseTag)picture.Tag).rotate);
                Assert.True(picture.Width < picture.Height);

                RightClick(picture);
                ((ToolStripMenuItem)Item(form, "picCopyToolStripMenuItem")).PerformClick();
                Point at = DrawPanel(form, 1).PointToScreen(new Point(50, 20));
                Ui.Mouse(at);
                Ui.Mouse(at, "mousedown");
                Ui.Mouse(at, "mouseup");
                PictureBox copy = (PictureBox)DrawPanel(form, 1).Controls[0];
                Assert.Equal(file, copy.ImageLocation);
                Assert.Equal(DitherType.Sierra, ((MouseTag)copy.Tag).dithering);

                RightClick(picture);
                ((ToolStripMenuItem)Item(form, "deleteToolStripMenuItem")).PerformClick();
                Assert.Empty(DrawPanel(form, 0).Controls);
                form.Close();
            });
            XmlDocument app = new XmlDocument();
            app.Load(Path.Combine(settings, "Demo", "RibbonApp.xml"));
            Assert.Equal(folder, ((XmlElement)app.SelectSingleNode("Application/RibbonApp")).GetAttribute("PICTURE"));
        }

        [Fact]
        public void DraggingReordersAPictureAndItsEdgeResizesIt()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.Start(Ui.NewSettingsFolder());
                Ui.NewLayout(form);
                Control first = Drop(form, "buttonItemAddPicture", 0, 10);
                Control second = Drop(form, "buttonItemAddPicture", 0, first.Right + 10);
                Panel panel = DrawPanel(form, 0);
                Assert.Equal(0, panel.Controls.GetChildIndex(first));

                Point start = first.PointToScreen(new Point(first.Width / 2, first.Height / 2));
                Ui.Mouse(start);
                Ui.Mouse(start, "mousedown");
                Ui.Mouse(new Point(start.X + first.Width / 2, start.Y));
                Ui.Mouse(second.PointToScreen(new Point(second.Width * 3 / 4, second.Height / 2)));
                Ui.Mouse(second.PointToScreen(new Point(second.Width * 3 / 4, second.Height / 2)), "mouseup");
                Assert.Equal(1, panel.Controls.GetChildIndex(first));

                int width = second.Width;
                Point edge = second.PointToScreen(new Point(second.Width - 2, second.Height / 2));
                Ui.Mouse(new Point(edge.X - 1, edge.Y));
                Ui.Mouse(edge, "mousedown");
                Ui.Mouse(new Point(edge.X + 30, edge.Y));
                Ui.Mouse(new Point(edge.X + 30, edge.Y), "mouseup");
                Assert.InRange(second.Width, width + 27, width + 33);
                form.Close();
            });
        }

        [Fact]
        public void OneLineRadioMeasuresOnlyThatLine()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.Start(Ui.NewSettingsFolder());
                Ui.NewLayout(form);
                Drop(form, "buttonItemAddText", 0, 50);
                string all = Length(form);
                List<RadioButton> radios = Ui.Get<List<RadioButton>>(form, "copyRadioButtonList");
                radios[2].Checked = true;
                Assert.Equal(1, Ui.Get<int>(form, "alonePrintIndex"));
                Assert.NotEqual(all, Length(form));
                radios[1].Checked = true;
                Assert.Equal(all, Length(form));
                // The line measured alone is the longest, so its text gets no spacing share (Save writes it).
                Assert.Equal(0f, (float)DrawPanel(form, 0).Tag);
                form.Close();
            });
        }
    }
}
