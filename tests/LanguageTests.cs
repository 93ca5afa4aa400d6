/*
 * Checks that the language chooser retranslates the window at once and is stored as its index in
 * RibbonApp.xml for the next start. It also checks that both user manual PDFs ship in the manual
 * folder beside the program. The manual test then runs a click on the help icon from an empty
 * working folder, and Ui.Run turns any exception from that click into a failure.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Demo;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Xunit;

namespace Tests
{
    /// <summary>The language chooser and the user manual (jobs 14 and 15).</summary>
    public class LanguageTests
    {
        [Fact]
        public void ChosenLanguageChangesTheTextsAndOpensTheNextStart()
        {
            // Expected Print button texts in the chooser's item order, one per index.
            string[] print = { "Print", "列印", "Spausdinti", "Imprimer", "Stampa", "Imprimir", "Drucken", "Печать", "印刷", "Ispis" };
            string settings = Ui.NewSettingsFolder();
            Ui.Run(() =>
            {
                Form1 form = Ui.Start(settings);
                ComboBoxEx chooser = Ui.Get<ComboBoxEx>(form, "comboBoxExLanguage");
                // The chooser starts on English at index 0, so walking down from the last index
                // makes every assignment a real change, and each selection's handler runs.
                for (int i = print.Length - 1; i >= 0; i--)
                {
                    chooser.SelectedIndex = i;
                    Assert.Equal(print[i], Ui.Get<ButtonX>(form, "btnPrintX").Text);
                }
                chooser.SelectedIndex = 3;
                Assert.Equal("Longueur imprimée :", Ui.Get<Label>(form, "labelItem2").Text);
                Assert.Equal("Français", chooser.Text);
                Assert.Equal("Ajouter un texte", Ui.Get<ButtonItem>(form, "buttonItemAddText").Tooltip);
                form.Close();
            });
            XmlDocument app = new XmlDocument();
            app.Load(Path.Combine(settings, "Demo", "RibbonApp.xml"));
            // The language is saved as the chooser index, here 3 for French.
            Assert.Equal("3", ((XmlElement)app.SelectSingleNode("Application/RibbonApp")).GetAttribute("LANGUAGE"));
            Ui.Run(() =>
            {
                Form1 form = Ui.Start(settings);
                // Ui.Start sets Form1.Language to en-US before building the form, so fr-FR here
                // can only come from the saved index.
                Assert.Equal("fr-FR", Form1.Language);
                Assert.Equal("Imprimer", Ui.Get<ButtonX>(form, "btnPrintX").Text);
                Assert.Equal(3, Ui.Get<ComboBoxEx>(form, "comboBoxExLanguage").SelectedIndex);
                form.Close();
            });
        }

        [Fact]
        public void TheManualThatTheHelpIconNamesShipsWithTheProgram()
        {
            // pictureBox_Manual_Click opens ./manual/… from the program's folder: the TC file for zh-TW, the EN file otherwise.
            string manual = Path.Combine(Path.GetDirectoryName(typeof(Form1).Assembly.Location), "manual");
            Assert.True(File.Exists(Path.Combine(manual, "GoRibbon User Manual (TC).pdf")));
            Assert.True(File.Exists(Path.Combine(manual, "GoRibbon User Manual (EN).pdf")));
            // Reading the start of the EN file checks that it begins with the PDF header.
            Assert.StartsWith("%PDF-", File.ReadAllText(Path.Combine(manual, "GoRibbon User Manual (EN).pdf")));
            // Where the manual is missing, the icon's click does nothing.
            string here = Environment.CurrentDirectory;
            // Switched to an empty folder so no manual is found relative to the working directory;
            // the finally block restores it for the tests that follow.
            Environment.CurrentDirectory = Ui.NewSettingsFolder();
            try
            {
                Ui.Run(() =>
                {
                    Form1 form = Ui.Start(Ui.NewSettingsFolder());
                    Ui.Call(Ui.Get<PictureBox>(form, "pictureBox_Manual"), "OnClick", EventArgs.Empty);
                    form.Close();
                });
            }
            finally
            {
                Environment.CurrentDirectory = here;
            }
        }
    }
}
