/*
 * Exercises SocketSDK's static open, send, read and active-response calls against a TcpListener on
 * a loopback port. Each test gets a new instance. Its constructor starts the listener and points
 * the static NetworkIP and PortNo at it, and its Dispose closes the SDK port, the accepted peer
 * and the listener. Because that state is static, the assembly attribute turns off parallel test
 * runs. The theory repeats the failure cases by reflection on both SocketSDK and
 * Demo.clsSocketSDK, which share the same static member names.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xunit;
using Sdk = SocketSDK.SocketSDK;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>The library's jobs against a listener that the test opens on 127.0.0.1.</summary>
    public class SocketSDKTests : IDisposable
    {
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        /// <summary>
        /// The listener's side of the SDK's connection, used to read what the SDK sends and to send
        /// it replies; it is null until a test accepts one.
        /// </summary>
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
            // The SDK's connect completes against the listener's backlog, so OpenPort returns
            // before AcceptSocket takes the connection.
            Assert.True(Sdk.OpenPort());
            peer = listener.AcceptSocket();
            // A 5 second limit makes a missing byte fail the test instead of hanging it.
            peer.ReceiveTimeout = 5000;
        }

        private string Receive(int length)
        {
            // Receive may return fewer bytes than asked, so the loop keeps reading until exactly
            // length bytes have arrived.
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
            // Both overloads write in call order with nothing added: 4 bytes of ~B CR LF and 2 of
            // ESC G make 6.
            Assert.Equal("~B\r\n\u001bG", Receive(6));
            peer.Send(Encoding.ASCII.GetBytes("F/W : TEST\r\n"));
            Assert.True(Sdk.ReadString());
            Assert.Equal("F/W : TEST\r\n", Sdk.GetReceiveString());
            peer.Send(Encoding.ASCII.GetBytes("BOOT\r\n"));
            Sdk.BlockReadString();
            Assert.Equal("BOOT\r\n", Sdk.GetReceiveString());
            Assert.True(Sdk.ClosePort());
            // A receive of 0 bytes shows that ClosePort shut the SDK's side of the connection.
            Assert.Equal(0, peer.Receive(new byte[1]));
        }

        [Fact]
        public void DisableActiveResponseSwitchesOffOnlyWhenOn()
        {
            Open();
            // Both replies are queued before the call. The reply 1 means active response is on, so
            // the SDK sends the off command and returns 1.
            peer.Send(Encoding.ASCII.GetBytes("OK\r\n1\r\n"));
            Assert.Equal(1, Sdk.DisableActiveResponseNetworkProcess());
            // 22 bytes of query plus 24 bytes of the off command make 46.
            Assert.Equal("^XSET,ACTIVERESPONSE\r\n^XSET,ACTIVERESPONSE,0\r\n", Receive(46));
            peer.Send(Encoding.ASCII.GetBytes("0\r\n"));
            // A reply of 0 means active response is already off, so only the 22-byte query is sent
            // and 0 is returned.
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
            // No reply within the 300 ms timeout gives -1.
            Assert.Equal(-1, Sdk.DisableActiveResponseNetworkProcess());
        }

        [Fact]
        public void OpenFailsOnEmptyAddressAndRefusedPort()
        {
            Sdk.NetworkIP = "";
            Assert.False(Sdk.OpenPort());
            Sdk.NetworkIP = "127.0.0.1";
            // With the listener stopped the connect is refused, and OpenPort returns false rather
            // than throwing.
            listener.Stop();
            Assert.False(Sdk.OpenPort());
        }

        [Fact]
        public void ReadWithoutReplyTimesOutAndClosesThePort()
        {
            Open();
            Sdk.SetTimeoutInterval(300);
            // The read timing out closes the port, so the next send fails as well.
            Assert.False(Sdk.ReadString());
            Assert.False(Sdk.SendStringToPrinter("~B\r\n"));
            // Closing drops the socket; a send after it fails as disconnected.
            Sdk.ClosePort();
            Assert.False(Sdk.SendStringToPrinter("~B\r\n"));
        }

        private static object Call(Type sdk, string name)
        {
            // Reflection wraps the callee's exception in TargetInvocationException; rethrowing the
            // inner one with its stack lets the asserts see the SocketException itself.
            try { return sdk.GetMethod(name, Type.EmptyTypes).Invoke(null, null); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        /// <summary>The library, and the program's own copy of it, through the same failures.</summary>
        [Theory]
        [InlineData("SocketSDK.SocketSDK, SocketSDK")]
        [InlineData("Demo.clsSocketSDK, Demo")]
        public void AHostNameAResetOrAClosedPeerFailsAndTheLinkStaysUsable(string typeName)
        {
            Type sdk = Type.GetType(typeName, true);
            // A host name fails before any connect; the open must still come back.
            sdk.GetField("NetworkIP").SetValue(null, "printer.local");
            sdk.GetField("PortNo").SetValue(null, Sdk.PortNo);
            // Runs on the thread pool with a 10 second wait, so a name lookup that hangs fails the
            // test rather than blocking it.
            Task<object> open = Task.Run(() => Call(sdk, "OpenPort"));
            Assert.True(open.Wait(10000));
            Assert.Equal(false, open.Result);
            sdk.GetField("NetworkIP").SetValue(null, "127.0.0.1");
            Assert.Equal(true, Call(sdk, "OpenPort"));
            using (Socket reset = listener.AcceptSocket())
            {
                // A zero linger makes Close send a reset instead of a normal close.
                reset.LingerState = new LingerOption(true, 0);
                reset.Close();
                // Gives the reset time to reach the SDK's socket before the read.
                Thread.Sleep(200);
                Assert.IsType<SocketException>(Record.Exception(() => Call(sdk, "BlockReadString")));
            }
            // The failed read let go of the link, so it opens again; a printer that hangs up fails the reads.
            Assert.Equal(true, Call(sdk, "OpenPort"));
            peer = listener.AcceptSocket();
            // Shutting down the send side ends the stream the SDK reads, so the active-response
            // query gets no answer and the call returns -1.
            peer.Shutdown(SocketShutdown.Send);
            Task<object> disable = Task.Run(() => Call(sdk, "DisableActiveResponseNetworkProcess"));
            Assert.True(disable.Wait(10000));
            Assert.Equal(-1, disable.Result);
            Assert.Equal(true, Call(sdk, "ClosePort"));
        }
    }
}
