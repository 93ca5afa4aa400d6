/*
 * Drives printer detection and printing over LAN against Listener, a fake printer on a loopback
 * port that the OS picks. The listener serves each connection on its own background thread and
 * answers the detection queries while Answers is true. When a client closes, it stores everything
 * that connection sent as one entry of Received. SetLan fills the Printer Setup dialog that
 * NewLayout answers, so the program talks to that port. The tests then read the status labels, the
 * single print job in Received, or the message boxes the program shows when it cannot reach a
 * port.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Demo;
using Xunit;

namespace Tests
{
    /// <summary>Printer detection and printing over LAN (jobs 4, 5, 10 and 13).</summary>
    public class PrintTests
    {
        /// <summary>A printer of the test's own on 127.0.0.1: it answers ~B and the head code, and keeps what each connection sent.</summary>
        sealed class Listener : IDisposable
        {
            /// <summary>
            /// Port 0 lets the OS choose a free port, which is read back through Port.
            /// </summary>
            private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            /// <summary>
            /// Written by the Serve threads under a lock: one entry per closed connection, holding
            /// everything that client sent.
            /// </summary>
            public readonly List<string> Received = new List<string>();
            /// <summary>
            /// False keeps the listener accepting and reading but never answering, which the
            /// program sees as no printer.
            /// </summary>
            public bool Answers = true;

            public Listener()
            {
                listener.Start();
                // A background thread, so a still-blocked accept does not keep the test process
                // alive.
                new Thread(Accept) { IsBackground = true }.Start();
            }

            public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

            private void Accept()
            {
                try
                {
                    // Loops until Stop in Dispose makes AcceptTcpClient throw a SocketException,
                    // which ends the thread quietly.
                    while (true)
                    {
                        TcpClient client = listener.AcceptTcpClient();
                        // One thread per client, so a connection the program holds open does not
                        // stop the next one from being accepted.
                        new Thread(() => Serve(client)) { IsBackground = true }.Start();
                    }
                }
                catch (SocketException) { }
            }

            private void Serve(TcpClient client)
            {
                using (client)
                {
                    NetworkStream stream = client.GetStream();
                    MemoryStream all = new MemoryStream();
                    byte[] buffer = new byte[4096];
                    int read;
                    // Read returns 0 only once the client closes its side, so the entry in
                    // Received is added after the whole job has arrived.
                    while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        all.Write(buffer, 0, read);
                        // The reply is chosen from everything received so far, so a command split
                        // over several reads is still matched. The text must equal the command
                        // exactly, so ~B followed by more data gets no answer.
                        string text = Encoding.UTF8.GetString(all.ToArray());
                        string reply = !Answers ? null : text == "~B\n" ? "BOOT\r\nF/W : TEST-FW\r\n" : text == "~~INTERNALCOMMANDM5,24\n" ? "EEPROM[24]=1\r\n" : null;
                        // The replies are ASCII, so their character count equals their byte count.
                        if (reply != null) stream.Write(Encoding.ASCII.GetBytes(reply), 0, reply.Length);
                    }
                    lock (Received) Received.Add(Encoding.UTF8.GetString(all.ToArray()));
                }
            }

            public void Dispose()
            {
                listener.Stop();
            }
        }

        /// <summary>
        /// Selects LAN in the Printer Setup dialog and points it at the listener on 127.0.0.1.
        /// </summary>
        private static void SetLan(Form3 d, int port)
        {
            ((RadioButton)d.Controls.Find("radioLAN", true)[0]).Checked = true;
            d.Controls.Find("textBoxAddress", true)[0].Text = "127.0.0.1";
            d.Controls.Find("textBoxPort", true)[0].Text = port.ToString();
        }

        [Fact]
        public void DetectionShowsDpiPortAndFirmwareOrNotFound()
        {
            using (Listener printer = new Listener())
                Ui.Run(() =>
                {
                    Form1 form = Ui.Start(Ui.NewSettingsFolder());
                    Ui.NewLayout(form, d => SetLan(d, printer.Port));
                    Assert.Equal("300DPI", Ui.Get<ToolStripStatusLabel>(form, "DPIToolStripStatusLabel").Text);
                    Assert.Equal("LAN", Ui.Get<ToolStripStatusLabel>(form, "PortToolStripStatusLabel").Text);
                    // TrimEnd drops whatever follows the firmware name on its reply line.
                    Assert.Equal("TEST-FW", Ui.Get<System.Windows.Forms.Label>(form, "labelItem1").Text.TrimEnd());
                    Assert.Equal(300, Ui.Get<Form3>(form, "PrintFm").printDPI);
                    form.Close();
                });
            // With a silent listener the connection succeeds but no reply comes, so detection ends
            // with an empty DPI label and Printer not found.
            using (Listener silent = new Listener { Answers = false })
                Ui.Run(() =>
                {
                    Form1 form = Ui.Start(Ui.NewSettingsFolder());
                    Ui.NewLayout(form, d => SetLan(d, silent.Port));
                    Assert.Equal("", Ui.Get<ToolStripStatusLabel>(form, "DPIToolStripStatusLabel").Text);
                    Assert.Equal("Printer not found", Ui.Get<System.Windows.Forms.Label>(form, "labelItem1").Text);
                    form.Close();
                });
        }

        [Fact]
        public void PrintSendsTheLayoutWrappedInEscGAndEscB()
        {
            using (Listener printer = new Listener())
                Ui.Run(() =>
                {
                    Form1 form = Ui.Start(Ui.NewSettingsFolder());
                    Ui.NewLayout(form, d => SetLan(d, printer.Port));
                    List<Panel> lines = Ui.Get<List<Panel>>(form, "multiLineList");
                    DesignTests.Drop(form, "buttonItemAddText", 0, 50).Text = "FIRST";
                    DesignTests.Drop(form, "buttonItemAddText", 1, 50).Text = "TURNED";
                    DesignTests.Drop(form, "buttonItemAddText", 2, 50).Text = "SKIPPED";
                    lines[1].Controls.OfType<CheckBox>().Single(c => (string)c.Tag == "LINEROTATE").Checked = true;
                    lines[2].Controls.OfType<CheckBox>().First().Checked = false;
                    // Clears what the detection connections left, so Single below sees only the
                    // print job's connection.
                    printer.Received.Clear();
                    Ui.Get<Button>(form, "btnPrintX").PerformClick();
                    Ui.Pump(300);
                    string job = printer.Received.Single();
                    // A job is framed by ESC G and then ^Q at the start, and by E and then ESC B
                    // at the end, each followed by CR LF.
                    Assert.StartsWith("\u001bG\r\n^Q", job);
                    Assert.EndsWith("E\r\n\u001bB\r\n", job);
                    // Lengths are in dots, the template width too: 11.8 dots a millimetre at 300 DPI.
                    Assert.Contains("\n^W" + (int)(Ui.Get<Form3>(form, "PrintFm").printTemplateWidth * 11.8F) + "\r\n", job);
                    string[] texts = job.Split('\n').Where(l => l.StartsWith("AT,")).ToArray();
                    Assert.Equal(2, texts.Length);
                    // Fields are split on commas: fields 1 and 2 give the positive position of the
                    // turned text, and field 6 is 2 for the line with LINEROTATE.
                    string[] turned = texts.Single(l => l.TrimEnd().EndsWith(",TURNED")).Split(',');
                    Assert.True(int.Parse(turned[1]) > 0 && int.Parse(turned[2]) > 0);
                    Assert.Equal("2", turned[6]);
                    Assert.Contains(texts, l => l.TrimEnd().EndsWith(",FIRST"));
                    // One line for every ribbon: each copy is that line, turned and printed as it is.
                    Ui.Get<List<RadioButton>>(form, "copyRadioButtonList")[2].Checked = true;
                    printer.Received.Clear();
                    Ui.Get<Button>(form, "btnPrintX").PerformClick();
                    Ui.Pump(300);
                    texts = printer.Received.Single().Split('\n').Where(l => l.StartsWith("AT,")).ToArray();
                    Assert.Equal(lines.Count, texts.Length);
                    Assert.All(texts, l => Assert.Equal("2", l.Split(',')[6]));
                    form.Close();
                });
        }

        [Fact]
        public void PrintReportsAPortItCannotReach()
        {
            int port;
            // The listener is opened only to get a free port and is disposed at once, so connects
            // to that port are refused.
            using (Listener printer = new Listener()) port = printer.Port;
            List<string> boxes = new List<string>();
            Ui.Run(() =>
            {
                Form1 form = Ui.Start(Ui.NewSettingsFolder());
                Ui.NewLayout(form, d => SetLan(d, port));
                DesignTests.Drop(form, "buttonItemAddText", 0, 50);
                Ui.AnswerBox(boxes);
                Ui.Get<Button>(form, "btnPrintX").PerformClick();
                Ui.Pump(300);
                // A LAN port that is not a number reaches no printer either.
                Ui.Answer<Form3>(d => { d.Controls.Find("textBoxPort", true)[0].Text = ""; Ui.Press(d, "buttonOK"); });
                // The Printer Setup answer is armed before its button is pressed, since the dialog
                // holds the click until OK.
                Ui.Get<Button>(form, "btnPrinterSetupX").PerformClick();
                Ui.AnswerBox(boxes);
                Ui.Get<Button>(form, "btnPrintX").PerformClick();
                Ui.Pump(300);
                Ui.Answer<Form3>(d =>
                {
                    ((RadioButton)d.Controls.Find("radioUSB", true)[0]).Checked = true;
                    Ui.Press(d, "buttonOK");
                });
                Ui.Get<Button>(form, "btnPrinterSetupX").PerformClick();
                Ui.AnswerBox(boxes);
                Ui.Get<Button>(form, "btnPrintX").PerformClick();
                Ui.Pump(300);
                form.Close();
            });
            // The two LAN failures, the refused port and the non-numeric port, both report Fail To
            // Print; USB reports that the port cannot be opened.
            Assert.Equal(new[] { "Fail To Print", "Fail To Print", "The printer port cannot be opened." }, boxes);
        }
    }
}
