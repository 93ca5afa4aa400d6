// Stand-in for a network label printer, which these machines do not have. It listens on
// 127.0.0.1, answers the commands the program and the library ask (~B, the print head code, the
// active response setting) and saves everything else it receives, one file per connection.
// Usage: mono PrinterStandIn.exe PORT DPI FOLDER [FIRMWARE]
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using QLabelSDK;

namespace PrinterStandIn
{
    static class Program
    {
        static int activeResponse = 1;
        static int jobs;

        static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            TPHWidth head = args[1] == "600" ? TPHWidth.TPH_4INCH_600 : args[1] == "300" ? TPHWidth.TPH_4INCH_300 : TPHWidth.TPH_4INCH_200;
            string folder = args[2];
            string firmware = args.Length > 3 ? args[3] : "STAND-IN 1.0";
            Directory.CreateDirectory(folder);
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("Stand-in printer on 127.0.0.1:{0}, {1} dpi, jobs in {2}", port, args[1], folder);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client, (int)head, firmware, folder)) { IsBackground = true }.Start();
            }
        }

        /// <summary>Answers each command line of the connection; the other bytes make up its job.</summary>
        static void Serve(TcpClient client, int head, string firmware, string folder)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                List<byte> line = new List<byte>();
                MemoryStream job = new MemoryStream();
                int b;
                while ((b = stream.ReadByte()) >= 0)
                {
                    line.Add((byte)b);
                    if (b != '\n') continue;
                    string text = Encoding.ASCII.GetString(line.ToArray()).TrimEnd('\r', '\n');
                    string reply = null;
                    if (text == "~B")
                        reply = "BOOT\r\nF/W : " + firmware + "\r\n";
                    else if (text == "~~INTERNALCOMMANDM5,24")
                        reply = "EEPROM[24]=" + head + "\r\n";
                    else if (text == "^XSET,ACTIVERESPONSE")
                        reply = activeResponse + "\r\n";
                    else if (text.StartsWith("^XSET,ACTIVERESPONSE,"))
                        activeResponse = int.Parse(text.Substring(21));
                    else
                        job.Write(line.ToArray(), 0, line.Count);
                    if (reply != null)
                    {
                        byte[] bytes = Encoding.ASCII.GetBytes(reply);
                        stream.Write(bytes, 0, bytes.Length);
                    }
                    line.Clear();
                }
                job.Write(line.ToArray(), 0, line.Count);
                if (job.Length > 0)
                {
                    string file = Path.Combine(folder, "job-" + Interlocked.Increment(ref jobs) + ".prn");
                    File.WriteAllBytes(file, job.ToArray());
                    Console.WriteLine("Saved " + file);
                }
            }
        }
    }
}
