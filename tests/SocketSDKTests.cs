using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;
using Sdk = SocketSDK.SocketSDK;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>The library's jobs against a listener that the test opens on 127.0.0.1.</summary>
    public class SocketSDKTests : IDisposable
    {
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        private Socket peer;

        public SocketSDKTests()
        {
            listener.Start();
            Sdk.NetworkIP = "127.0.0.1";
            Sdk.PortNo = ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        public void Dispose()
        {
            Sdk.ClosePort();
            if (peer != null) peer.Close();
            listener.Stop();
        }

        private void Open()
        {
            Assert.True(Sdk.OpenPort());
            peer = listener.AcceptSocket();
            peer.ReceiveTimeout = 5000;
        }

        private string Receive(int length)
        {
            byte[] buffer = new byte[length];
            int got = 0;
            while (got < length) got += peer.Receive(buffer, got, length - got, SocketFlags.None);
            return Encoding.ASCII.GetString(buffer);
        }

        [Fact]
        public void SendsStringAndBytesAndReadsTheReply()
        {
            Open();
            Assert.True(Sdk.SendStringToPrinter("~B\r\n"));
            Assert.True(Sdk.SendStringToPrinter(new byte[] { 0x1B, (byte)'G' }));
            Assert.Equal("~B\r\n\u001bG", Receive(6));
            peer.Send(Encoding.ASCII.GetBytes("F/W : TEST\r\n"));
            Assert.True(Sdk.ReadString());
            Assert.Equal("F/W : TEST\r\n", Sdk.GetReceiveString());
            peer.Send(Encoding.ASCII.GetBytes("BOOT\r\n"));
            Sdk.BlockReadString();
            Assert.Equal("BOOT\r\n", Sdk.GetReceiveString());
            Assert.True(Sdk.ClosePort());
            Assert.Equal(0, peer.Receive(new byte[1]));
        }

        [Fact]
        public void DisableActiveResponseSwitchesOffOnlyWhenOn()
        {
            Open();
            peer.Send(Encoding.ASCII.GetBytes("OK\r\n1\r\n"));
            Assert.Equal(1, Sdk.DisableActiveResponseNetworkProcess());
            Assert.Equal("^XSET,ACTIVERESPONSE\r\n^XSET,ACTIVERESPONSE,0\r\n", Receive(46));
            peer.Send(Encoding.ASCII.GetBytes("0\r\n"));
            Assert.Equal(0, Sdk.DisableActiveResponseNetworkProcess());
            Assert.Equal("^XSET,ACTIVERESPONSE\r\n", Receive(22));
            Sdk.RestoreActiveResponseNetworkProcess();
            Assert.Equal("^XSET,ACTIVERESPONSE,1\r\n", Receive(24));
        }

        [Fact]
        public void DisableActiveResponseWithoutAnswerIsMinusOne()
        {
            Open();
            Sdk.SetTimeoutInterval(300);
            Assert.Equal(-1, Sdk.DisableActiveResponseNetworkProcess());
        }

        [Fact]
        public void OpenFailsOnEmptyAddressAndRefusedPort()
        {
            Sdk.NetworkIP = "";
            Assert.False(Sdk.OpenPort());
            // A host name fails before any connect; the open must still come back.
            Sdk.NetworkIP = "printer.local";
            var open = System.Threading.Tasks.Task.Run(() => Sdk.OpenPort());
            Assert.True(open.Wait(10000));
            Assert.False(open.Result);
            Sdk.NetworkIP = "127.0.0.1";
            listener.Stop();
            Assert.False(Sdk.OpenPort());
        }

        [Fact]
        public void ReadWithoutReplyTimesOutAndClosesThePort()
        {
            Open();
            Sdk.SetTimeoutInterval(300);
            Assert.False(Sdk.ReadString());
            Assert.False(Sdk.SendStringToPrinter("~B\r\n"));
        }
    }
}
