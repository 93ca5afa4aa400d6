/*
 * Starts the window in a fresh settings folder and checks its opening state. It then checks that
 * the language index written to RibbonApp.xml is read back on the next start. Two more tests check
 * that the top-left panel swaps the program name for an exit label under the real pointer, and
 * that Ctrl+F1 switches the border style. The pointer test moves the system pointer through
 * Ui.Mouse, which starts xdotool, so it needs that tool and a display.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DevComponents.DotNetBar;
using Demo;
using Xunit;

namespace Tests
{
    /// <summary>Start, the settings file, exit and the frame (jobs 1 and 16).</summary>
    public class StartTests
    {
        [Fact]
        public void StartsLaidOutAndWritesThenReadsItsSettings()
        {
            string settings = Ui.NewSettingsFolder();
            Ui.Run(() =>
            {
                Form1 form = Ui.Start(settings);
                RibbonBar ribbon = Ui.Get<RibbonBar>(form, "ribbonBarMenu");
                Assert.Equal(5, ribbon.Items.Count);
                // Before New builds a layout, only creating a file is offered; adding text or a
                // picture stays disabled.
                Assert.True(Ui.Get<ButtonItem>(form, "buttonItemNewFile").Enabled);
                Assert.False(Ui.Get<ButtonItem>(form, "buttonItemAddPicture").Enabled);
                Assert.False(Ui.Get<ButtonItem>(form, "buttonItemAddText").Enabled);
                Assert.True(ribbon.Visible && ribbon.Width > 0);
                Assert.Equal("Printer Setup", Ui.Get<ButtonX>(form, "btnPrinterSetupX").Text);
                Assert.Equal("Print", Ui.Get<ButtonX>(form, "btnPrintX").Text);
                Assert.Equal("Printer not found", Ui.Get<Label>(form, "labelItem1").Text);
                Assert.Equal("English", Ui.Get<DevComponents.DotNetBar.Controls.ComboBoxEx>(form, "comboBoxExLanguage").Text);
                Control bottom = Ui.Get<Control>(form, "PanelBottom");
                Assert.Same(bottom, Ui.Get<Control>(form, "pictureBox_Manual").Parent);
                // The bottom panel holding the help icon must fit inside the client area and have
                // a height.
                Assert.True(bottom.Bottom <= form.ClientSize.Height && bottom.Height > 0);
                form.Close();
            });
            XmlDocument saved = new XmlDocument();
            saved.Load(Path.Combine(settings, "Demo", "RibbonApp.xml"));
            XmlElement app = (XmlElement)saved.SelectSingleNode("Application/RibbonApp");
            Assert.Equal("0", app.GetAttribute("LANGUAGE"));
            // The file is edited to index 3 between the two runs. Ui.Start sets en-US first, so
            // fr-FR can only come from the file.
            app.SetAttribute("LANGUAGE", "3");
            saved.Save(Path.Combine(settings, "Demo", "RibbonApp.xml"));
            Ui.Run(() =>
            {
                Form1 form = Ui.Start(settings);
                Assert.Equal("fr-FR", Form1.Language);
                form.Close();
            });
        }

        [Fact]
        public void ProgramNameGivesWayToExitLabelUnderTheMouseAndDoubleClickCloses()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.Start(Ui.NewSettingsFolder());
                Control name = Ui.Get<Control>(form, "pictureProgramName");
                Control exit = Ui.Get<Control>(form, "labelExit");
                // The pointer at the form's centre is away from the top-left panel, so the program
                // name shows.
                Ui.Mouse(new Point(form.Width / 2, form.Height / 2));
                Assert.True(name.Visible);
                Assert.False(exit.Visible);
                // The point 20,20 inside PanelTopLeft, turned into screen coordinates for the real
                // pointer.
                Ui.Mouse(Ui.Get<Control>(form, "PanelTopLeft").PointToScreen(new Point(20, 20)));
                Assert.False(name.Visible);
                Assert.True(exit.Visible);
                // OnMouseDoubleClick is called with a click count of 2, as a left double click
                // raises it.
                Ui.Call(exit, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
                Ui.Pump(100);
                // Either state counts as closed once the pump has let the close run.
                Assert.True(form.IsDisposed || !form.Visible);
            });
        }

        [Fact]
        public void CtrlF1TogglesABorderlessFrame()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.Start(Ui.NewSettingsFolder());
                FormBorderStyle before = form.FormBorderStyle;
                // ProcessDialogKey is invoked directly, as the form does for a key it receives;
                // the first press gives FixedDialog and the second gives None.
                Ui.Call(form, "ProcessDialogKey", Keys.Control | Keys.F1);
                Assert.Equal(FormBorderStyle.FixedDialog, form.FormBorderStyle);
                Ui.Call(form, "ProcessDialogKey", Keys.Control | Keys.F1);
                Assert.Equal(FormBorderStyle.None, form.FormBorderStyle);
                Assert.NotEqual(FormBorderStyle.None, before);
                form.Close();
            });
        }
    }
}
