/*
 * Saves a layout through the Save ribbon button, then reopens it by passing its path as the start
 * argument, and separately checks that an Open the program refuses leaves the current layout
 * alone. Each run goes through Ui.Run on a UI thread of its own. Every dialog or message box is
 * answered by a timer, which must be armed before the click that shows it. Values set in the first
 * run are compared with what the second run reads back, so settings and face are shared between
 * the two runs.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Demo;
using QLabelSDK;
using Xunit;

namespace Tests
{
    /// <summary>Save, Open and opening a file given at start (jobs 2, 11 and 12).</summary>
    public class FileTests
    {
        [Fact]
        public void SavedLayoutOpensAgainFromTheCommandLine()
        {
            // Two separate folders: settings receives Demo/RibbonApp.xml, while folder holds the
            // picture and the layout, so the EZPX check below can only match the layout's own
            // folder.
            string settings = Ui.NewSettingsFolder();
            string folder = Ui.NewSettingsFolder();
            string picture = Path.Combine(folder, "logo.png");
            // A blank 60 by 30 bitmap written to disk gives the picture item a file to load by
            // path.
            using (Bitmap b = new Bitmap(60, 30)) b.Save(picture);
            string layout = Path.Combine(folder, "two.ezrb");
            // Filled inside the first run and read in the second, so the reopened font can be
            // compared with the face that was saved.
            string face = null;
            Ui.Run(() =>
            {
                Form1 form = Ui.Start(settings);
                // The Printer Setup dialog that New shows gets a media width of 40 before OK, and
                // the reopened layout must report the same printMediaWidth.
                Ui.NewLayout(form, d => ((NumericUpDown)d.Controls.Find("numericMediaWidth", true)[0]).Value = 40);
                WintextTextBox text = (WintextTextBox)DesignTests.Drop(form, "buttonItemAddText", 0, 50);
                text.Text = "HELLO";
                face = FontFamily.Families.Last().Name;
                text.Font = new Font(face, 20, FontStyle.Bold);
                ((MouseTag)text.Tag).rotate = RotateFlipType.Rotate270FlipNone;
                PictureBox pic = (PictureBox)DesignTests.Drop(form, "buttonItemAddPicture", 1, 50);
                pic.Load(picture);
                ((MouseTag)pic.Tag).dithering = DitherType.Sierra;
                Ui.Get<List<Panel>>(form, "multiLineList")[1].Controls.OfType<CheckBox>().Single(c => (string)c.Tag == "LINEROTATE").Checked = true;
                // The answer is armed before the click because the save dialog holds the click
                // until the dialog closes.
                Ui.AnswerFile(Ui.Get<SaveFileDialog>(form, "ezpxSaveFileDialog"), layout);
                Ui.ClickRibbon(form, "buttonItemSaveFile");
                form.Close();
            });
            Assert.True(File.Exists(layout));
            XmlDocument app = new XmlDocument();
            // Ui.Start points XDG_CONFIG_HOME at settings, so the program writes RibbonApp.xml
            // under settings/Demo, and its EZPX attribute holds the folder of the saved layout.
            app.Load(Path.Combine(settings, "Demo", "RibbonApp.xml"));
            Assert.Equal(folder, ((XmlElement)app.SelectSingleNode("Application/RibbonApp")).GetAttribute("EZPX"));

            Ui.Run(() =>
            {
                // The layout path goes in as the program's argument, so it is loaded at start with
                // no Open dialog.
                Form1 form = Ui.Start(settings, layout);
                Assert.Equal(2, Ui.Get<List<Panel>>(form, "multiLineList").Count);
                Assert.Equal(40, Ui.Get<Form3>(form, "PrintFm").printMediaWidth);
                WintextTextBox text = DesignTests.DrawPanel(form, 0).Controls.OfType<WintextTextBox>().Single();
                Assert.Equal("HELLO", text.Text);
                Assert.Equal(face, text.Font.Name);
                Assert.True(text.Font.Bold);
                Assert.Equal(RotateFlipType.Rotate270FlipNone, ((MouseTag)text.Tag).rotate);
                PictureBox pic = DesignTests.DrawPanel(form, 1).Controls.OfType<PictureBox>().Single();
                // The picture comes back from the same path it was loaded from.
                Assert.Equal(picture, pic.ImageLocation);
                Assert.Equal(DitherType.DISPERSED, ((MouseTag)pic.Tag).dithering);
                Assert.True(Ui.Get<List<Panel>>(form, "multiLineList")[1].Controls.OfType<CheckBox>().Single(c => (string)c.Tag == "LINEROTATE").Checked);
                form.Close();
            });
        }

        [Fact]
        public void AFileWithoutRibbonIsRefusedAndTheLayoutStays()
        {
            string folder = Ui.NewSettingsFolder();
            string file = Path.Combine(folder, "plain.ezrb");
            // A copy of Template.xml is well-formed XML, yet it is still refused as a layout.
            File.WriteAllText(file, File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(Ui).Assembly.Location), "Template.xml")));
            List<string> boxes = new List<string>();
            Ui.Run(() =>
            {
                Form1 form = Ui.Start(Ui.NewSettingsFolder());
                Ui.NewLayout(form);
                DesignTests.Drop(form, "buttonItemAddText", 0, 50).Text = "KEEP";
                Ui.AnswerFile(Ui.Get<OpenFileDialog>(form, "ezpxOpenFileDialog"), file);
                // Each AnswerBox catches only one message box, so it is armed again before each
                // Open.
                Ui.AnswerBox(boxes);
                Ui.ClickRibbon(form, "buttonItemOpenFile");
                // The pump lets the timers answer the dialog and close the box before the next
                // step runs.
                Ui.Pump(300);
                // A file that is not XML at all is refused the same way.
                File.WriteAllText(file, "not a layout");
                Ui.AnswerFile(Ui.Get<OpenFileDialog>(form, "ezpxOpenFileDialog"), file);
                Ui.AnswerBox(boxes);
                Ui.ClickRibbon(form, "buttonItemOpenFile");
                Ui.Pump(300);
                Assert.Equal(4, Ui.Get<List<Panel>>(form, "multiLineList").Count);
                Assert.Equal("KEEP", DesignTests.DrawPanel(form, 0).Controls.Cast<Control>().Single().Text);
                form.Close();
            });
            Assert.Equal(new[] { "The file is not a ribbon layout file.", "The file is not a ribbon layout file." }, boxes);
        }
    }
}
