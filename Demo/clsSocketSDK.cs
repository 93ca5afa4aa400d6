/*
 * Drives one static TCP connection to a printer and turns the socket's asynchronous Begin/End
 * calls into blocking open, send, read and close calls. OpenPort, SendStringToPrinter and
 * ReadString each take the one-slot gate, reset commandEnd, start a worker thread and wait on
 * commandEnd. The worker starts the async operation, arms the shared timer and polls bAbort until
 * the completion callback or the timer sets it, then signals commandEnd. Results come back through
 * the shared LastError field, which the caller compares with the matching OK value, and received
 * text is left in receiveBuffer for GetReceiveString.
 */
using System;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Timers;


namespace Demo
{
    class clsSocketSDK
    {
        /// <summary>
        /// Must be a numeric address: OpenPort fails with ParametersError when it is null or empty,
        /// and SetupClientSocket fails when it does not parse as an IPAddress.
        /// </summary>
        public static string NetworkIP = null;   // IP address in string format
        public static int PortNo;             // Socket Port
        /// <summary>
        /// OpenPort copies this 5000 ms into timeoutInterval on every call, so a value from
        /// SetTimeoutInterval lasts only until the next OpenPort.
        /// </summary>
        private const int MaxOpenInterval = 5000;
        private const int MaxSendInterval = 5000;
        /// <summary>
        /// Period of the shared timer in milliseconds, applied by EnableTimer and also used as the
        /// socket's send timeout in SetupClientSocketSend.
        /// </summary>
        private static int timeoutInterval;
        /// <summary>
        /// Payload handed from SendStringToPrinter to the send worker thread; it is filled before
        /// the thread starts, so the worker always sees the current command.
        /// </summary>
        private static byte[] byteData;
        private static string errString;
        private static string receiveBuffer;
        /// <summary>
        /// One-slot semaphore that lets only one operation use the socket at a time; a second
        /// caller waits one second and then fails with SocketEngineBusy.
        /// </summary>
        static Semaphore gate = null;
        /// <summary>
        /// Manual-reset event reset before each worker starts and set by that worker when it has
        /// finished, which releases the waiting public call.
        /// </summary>
        static ManualResetEvent commandEnd = null;
        /// <summary>
        /// Status shared by the caller, worker, timer and callback threads; callers read it only
        /// after commandEnd is set.
        /// </summary>
        static SocketErrorDefine LastError = 0;
        /// <summary>
        /// Volatile so the polling loops in the worker threads see the value written by the
        /// callback and timer threads.
        /// </summary>
        private static volatile bool bAbort;
        private const int packetBufferLen = 2048;
        /// <summary>
        /// Target of BeginReceive; OnReceiveEnd decodes the whole array, so its unused tail must be
        /// zero.
        /// </summary>
        private static byte[] packetBuffer = new byte[packetBufferLen];
        /// <summary>
        /// Created once by EnableTimer and shared by connect, send and read as a single-shot
        /// timeout.
        /// </summary>
        static System.Timers.Timer timer = null;

        static System.Net.Sockets.Socket clientSocket = null;

        public static bool OpenPort()
        {
            bool bReturn = false;

            // Connects get the fixed 5000 ms window whatever SetTimeoutInterval set earlier.
            timeoutInterval = MaxOpenInterval;
            LastError = SocketErrorDefine.CommNotComplete;
            bAbort = false;

            if (string.IsNullOrEmpty(NetworkIP))
            {
                LastError = SocketErrorDefine.ParametersError;
                return false;
            }

            if (gate == null)
            {
                gate = new Semaphore(1, 1);
            }

            // Waits up to one second for another operation to release the gate before giving up.
            if (gate.WaitOne(1000, true) == false)
            {
                LastError = SocketErrorDefine.SocketEngineBusy;
                return false;
            }

            if (commandEnd == null)
            {
                commandEnd = new ManualResetEvent(false);
            }
            else commandEnd.Reset();

            Thread oThread = new Thread(new ThreadStart(OpenPortThread));
            oThread.Start();

            // Blocks the calling thread until OpenPortThread signals, which takes at most about
            // timeoutInterval once the connect has been started.
            commandEnd.WaitOne();
            if (LastError == SocketErrorDefine.SocketConnectOK) bReturn = true;

            // The timer may not exist yet if SetupClientSocket failed before EnableTimer ever ran.
            if (timer != null) timer.Enabled = false;
            gate.Release();

            return bReturn;

        }

        private static SocketErrorDefine GetLastError()
        {
            return LastError;
        }

        /// <summary>
        /// Elapsed handler shared by connect, send and read timeouts; it runs on a thread-pool
        /// thread, disables the timer so it fires once per arming, and sets bAbort so the worker
        /// stops polling and closes the socket.
        /// </summary>
        public static void OpenPortTimeoutReach(object sender, ElapsedEventArgs e)
        {
            timer.Enabled = false;
            LastError = SocketErrorDefine.TimeoutReach;
            bAbort = true;
        }

        private static void EnableTimer()
        {
            if (timer == null)
            {
                timer = new System.Timers.Timer(timeoutInterval);
                timer.Elapsed += new ElapsedEventHandler(OpenPortTimeoutReach);
                timer.AutoReset = true;
            }
            // Setting the interval on every call lets an existing timer pick up a new
            // timeoutInterval.
            timer.Interval = timeoutInterval;
            timer.Enabled = true;
        }

        /// <summary>
        /// Returns true once a connect has been started, not when it has finished; OnConnect
        /// reports the outcome through LastError and bAbort.
        /// </summary>
        private static bool SetupClientSocket()
        {
            if (clientSocket == null || clientSocket.Connected != true)
            {
                // A socket left by a refused or timed-out connect is released before it is replaced.
                if (clientSocket != null) clientSocket.Close();
                clientSocket = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork,
                                            System.Net.Sockets.SocketType.Stream,
                                            System.Net.Sockets.ProtocolType.IP);
                if (clientSocket == null)
                {
                    LastError = SocketErrorDefine.SocketNewFail;
                    return false;
                }
            }

            // Only a numeric address is taken; anything else leaves IPA null.
            IPAddress IPA;
            if (!IPAddress.TryParse(NetworkIP, out IPA)) IPA = null;

            if (IPA == null)
            {
                LastError = SocketErrorDefine.SocketNewFail;
                return false;
            }

            IPEndPoint serverEndPoint = new IPEndPoint(IPA, PortNo);
            if (serverEndPoint == null)
            {
                LastError = SocketErrorDefine.SocketNewFail;
                return false;
            }

            try
            {
                // Returns at once; OnConnect runs later on another thread when the attempt
                // succeeds or fails.
                clientSocket.BeginConnect(
                    serverEndPoint,
                    new AsyncCallback(OnConnect),
                    null);
            }
            catch (System.Net.Sockets.SocketException err)
            {
                // LastError is still CommNotComplete here, so OpenPort returns false after the
                // dialog is closed.
                MessageBox.Show(err.Message, err.Source, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// A refused or failed connect leaves Connected false, so it is reported as
        /// SocketConnectFail without calling EndConnect.
        /// </summary>
        private static void OnConnect(IAsyncResult result)
        {
            if (clientSocket == null || clientSocket.Connected != true)
            {
                LastError = SocketErrorDefine.SocketConnectFail;
                bAbort = true;
                return;
            }

            clientSocket.EndConnect(result);
            LastError = SocketErrorDefine.SocketConnectOK;
            bAbort = true;

        }

        /// <summary>
        /// Polls every 20 ms; when SetupClientSocket fails, the worker skips the wait and signals
        /// straight away with the LastError that SetupClientSocket left.
        /// </summary>
        private static void OpenPortThread()
        {
            if (SetupClientSocket() == true)
            {
                EnableTimer();
                while (bAbort == false)
                {
                    System.Threading.Thread.Sleep(20);
                }
            }

            if (timer != null && timer.Enabled) timer.Enabled = false;

            // On a timeout the pending connect is abandoned by closing the socket;
            // SetupClientSocket replaces the closed socket on the next OpenPort.
            if (LastError == SocketErrorDefine.TimeoutReach)
            {
                clientSocket.Close();
            }

            // Must run on every path, or OpenPort would wait on commandEnd forever.
            commandEnd.Set();
        }

        /// <summary>
        /// Affects the next send or read; the next OpenPort overwrites it with MaxOpenInterval.
        /// </summary>
        public static void SetTimeoutInterval(int Interval)
        {
            timeoutInterval = Interval;
        }


        /// <summary>
        /// Sends the text as ASCII, so any character outside ASCII is sent as '?'; returns true
        /// only when OnSendEnd reported SocketSendCommandOK.
        /// </summary>
        public static bool SendStringToPrinter(string command)
        {

            bool bReturn = false;

            LastError = SocketErrorDefine.CommNotComplete;
            bAbort = false;

            if (clientSocket == null || clientSocket.Connected != true)
            {
                LastError = SocketErrorDefine.SocketDisconnectedWhenStartToSend;
                return false;
            }

            if (gate == null)
            {
                gate = new Semaphore(1, 1);
            }

            if (gate.WaitOne(1000, true) == false)
            {
                LastError = SocketErrorDefine.SocketEngineBusy;
                return false;
            }

            byteData = System.Text.Encoding.ASCII.GetBytes(command);

            if (commandEnd == null)
            {
                commandEnd = new ManualResetEvent(false);
            }
            else commandEnd.Reset();

            Thread oThread = new Thread(new ThreadStart(SendStringThread));
            oThread.Start();

            commandEnd.WaitOne();
            if (LastError == SocketErrorDefine.SocketSendCommandOK) bReturn = true;

            timer.Enabled = false;
            gate.Release();
            return bReturn;

        }

        /// <summary>
        /// Sends raw bytes; the array is copied into byteData, so the caller may change its own
        /// array after the call returns.
        /// </summary>
        public static bool SendStringToPrinter(byte[] command)
        {

            bool bReturn = false;
            if (clientSocket != null) clientSocket.SendTimeout = 60000; //60s
            LastError = SocketErrorDefine.CommNotComplete;
            bAbort = false;

            if (clientSocket == null || clientSocket.Connected != true)
            {
                LastError = SocketErrorDefine.SocketDisconnectedWhenStartToSend;
                return false;
            }

            if (gate == null)
            {
                gate = new Semaphore(1, 1);
            }

            if (gate.WaitOne(1000, true) == false)
            {
                LastError = SocketErrorDefine.SocketEngineBusy;
                return false;
            }

            // A 3-byte command gives a 3-byte byteData, and the whole array is sent.
            byteData = new byte[command.GetLength(0)];
            command.CopyTo(byteData, 0);

            if (commandEnd == null)
            {
                commandEnd = new ManualResetEvent(false);
            }
            else commandEnd.Reset();

            Thread oThread = new Thread(new ThreadStart(SendStringThread));
            oThread.Start();

            commandEnd.WaitOne();
            if (LastError == SocketErrorDefine.SocketSendCommandOK) bReturn = true;

            timer.Enabled = false;
            gate.Release();
            return bReturn;

        }

        /// <summary>
        /// EndSend throws when the send failed; the finally block sets bAbort whatever the outcome,
        /// so the worker never waits for the timer after a completed send.
        /// </summary>
        private static void OnSendEnd(IAsyncResult result)
        {
            try
            {
                clientSocket.EndSend(result);
                if (result.IsCompleted)
                    LastError = SocketErrorDefine.SocketSendCommandOK;
                else
                {
                    LastError = SocketErrorDefine.SocketSendCommandFail;
                }
            }
            catch (Exception err)
            {
                LastError = SocketErrorDefine.SocketSendCommandFail;
                errString = err.Message;
            }
            finally
            {
                bAbort = true;
            }
        }

        /// <summary>
        /// The send timeout is set from timeoutInterval before each send; an exception from
        /// BeginSend is kept in errString and reported as a failure.
        /// </summary>
        private static bool SetupClientSocketSend()
        {
            try
            {
                clientSocket.SendTimeout = timeoutInterval;
                clientSocket.BeginSend(byteData, 0, byteData.Length, SocketFlags.None,
                                                new AsyncCallback(OnSendEnd), clientSocket);
            }
            catch (Exception err)
            {
                errString = err.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Polls every 1 ms; when BeginSend throws, the worker skips the wait and signals at once
        /// with SocketSendCommandFail.
        /// </summary>
        private static void SendStringThread()
        {
            if(SetupClientSocketSend()!=true)
            {
                LastError = SocketErrorDefine.SocketSendCommandFail;
            }
            else
            {
                EnableTimer();
                while (bAbort == false)
                {
                    System.Threading.Thread.Sleep(1);
                }
            }

            if (timer.Enabled) timer.Enabled = false;

            // A timed-out send closes the socket, so later sends and reads fail with a
            // disconnected error until OpenPort connects again.
            if (LastError == SocketErrorDefine.TimeoutReach)
            {
                clientSocket.Close();
            }

            commandEnd.Set();
        }

        /// <summary>
        /// Reads up to 512 bytes with one Receive, decodes them as UTF-8 and keeps only the first
        /// non-empty piece between NUL bytes; for example "\0OK\0\0..." leaves receiveBuffer as
        /// "OK", which GetReceiveString returns.
        /// </summary>
        public static bool BlockReadString()
        {
            bool bReturn = false;

            LastError = SocketErrorDefine.CommNotComplete;
            bAbort = false;

            if (clientSocket == null || clientSocket.Connected != true)
            {
                LastError = SocketErrorDefine.SocketDisconnectedWhenStartToReceive;
                return false;
            }

            if (gate == null)
            {
                gate = new Semaphore(1, 1);
            }

            if (gate.WaitOne(1000, true) == false)
            {
                LastError = SocketErrorDefine.SocketEngineBusy;
                return false;
            }

            Array.Clear(packetBuffer, 0, packetBuffer.GetUpperBound(0));
            byte[] data = new byte[512];
            receiveBuffer = "";

            // Unlike ReadString, this is a plain blocking Receive with no timer or worker thread,
            // so it waits as long as the socket's receive timeout allows while holding the gate;
            // a failed Receive throws to the caller after the gate is released.
            try
            {
                int i = clientSocket.Receive(data);
                if (i > 0)
                {
                    string[] sSplit = { "\0" };
                    string sTemp = System.Text.Encoding.UTF8.GetString(data);
                    string[] aString = sTemp.Split(sSplit, System.StringSplitOptions.RemoveEmptyEntries);

                    if (aString.Length > 0) receiveBuffer += aString[0];
                }
            }
            finally
            {
                gate.Release();
            }
            return bReturn;
        }

        /// <summary>
        /// Does one asynchronous receive bounded by timeoutInterval and returns true only when
        /// OnReceiveEnd reported SocketReceiveCommandOK; the text is read afterwards with
        /// GetReceiveString.
        /// </summary>
        public static bool ReadString()
        {
            bool bReturn = false;

            LastError = SocketErrorDefine.CommNotComplete;
            bAbort = false;

            if (clientSocket == null || clientSocket.Connected != true)
            {
                LastError = SocketErrorDefine.SocketDisconnectedWhenStartToReceive;
                return false;
            }

            if (gate == null)
            {
                gate = new Semaphore(1, 1);
            }

            if (gate.WaitOne(1000, true) == false)
            {
                LastError = SocketErrorDefine.SocketEngineBusy;
                return false;
            }


            // OnReceiveEnd decodes the whole packetBuffer, so clearing it keeps bytes from an
            // earlier reply out of this one; zeros after the new data become NUL split points.
            Array.Clear(packetBuffer, 0, packetBuffer.GetUpperBound(0));
            receiveBuffer = "";

            if (commandEnd == null)
            {
                commandEnd = new ManualResetEvent(false);
            }
            else commandEnd.Reset();

            Thread oThread = new Thread(new ThreadStart(ReadStringThread));
            oThread.Start();

            commandEnd.WaitOne();
            if (LastError == SocketErrorDefine.SocketReceiveCommandOK) bReturn = true;
            
            timer.Enabled = false;
            gate.Release();
            return bReturn;
        }


        /// <summary>
        /// Decodes all of packetBuffer, not just the received count, and keeps the text up to the
        /// first NUL; a reply "1\r\n" followed by zeros gives "1\r\n".
        /// </summary>
        private static void OnReceiveEnd(IAsyncResult result)
        {
            string[] sSplit = { "\0" };
            try
            {
                int received = clientSocket.EndReceive(result);
                string sTemp = System.Text.Encoding.UTF8.GetString(packetBuffer);
                string[] aString = sTemp.Split(sSplit, System.StringSplitOptions.RemoveEmptyEntries);

                if (aString.Length > 0) receiveBuffer += aString[0];

                // No bytes means the printer closed the connection, so the read failed.
                LastError = received > 0 ? SocketErrorDefine.SocketReceiveCommandOK : SocketErrorDefine.SocketReceiveCommandFail;
            }
            catch (Exception err)
            {
                LastError = SocketErrorDefine.SocketReceiveCommandFail;
                errString = err.Message;
            }
            finally
            {
                bAbort = true;
            }
            
        }

        private static bool SetupClientSocketReceive()
        {
           try
            {
                // GetUpperBound(0) is 2047, so a read takes at most 2047 bytes and the last byte
                // of packetBuffer is never written and stays zero.
                int ReceiveBufferLen = packetBuffer.GetUpperBound(0);
                clientSocket.BeginReceive(packetBuffer, 0, ReceiveBufferLen, SocketFlags.None,
                                                new AsyncCallback(OnReceiveEnd), null);
            }
            catch (Exception err)
            {
                errString = err.Message;
                return false;
            }
             return true;
        }

        /// <summary>
        /// Same wait pattern as the other workers, polling every 20 ms; a timeout closes the socket
        /// before commandEnd is set.
        /// </summary>
        public static void ReadStringThread()
        {
            if (SetupClientSocketReceive() != true)
            {
                LastError = SocketErrorDefine.SocketReceiveCommandFail;
            }
            else
            {
                EnableTimer();
                while (bAbort == false)
                {
                    System.Threading.Thread.Sleep(20);
                }
            }

            if (timer.Enabled) timer.Enabled = false;

            if (LastError == SocketErrorDefine.TimeoutReach)
            {
                clientSocket.Close();
            }

            commandEnd.Set();
        }

        /// <summary>
        /// Returns the text from the most recent read; ReadString and BlockReadString reset it to
        /// an empty string before they read.
        /// </summary>
        public static string GetReceiveString()
        {
            return receiveBuffer;
        }

        /// <summary>
        /// Returns true when there is no socket; after closing, clientSocket is null, so the next
        /// OpenPort creates a new socket.
        /// </summary>
        public static bool ClosePort()
        {
            try
            {
                if (clientSocket == null) return (true);
                // Disconnect throws on a socket that never connected or was closed by a timeout;
                // the socket is released all the same.
                try
                {
                    clientSocket.Disconnect(false);
                }
                finally
                {
                    clientSocket.Close();
                    clientSocket = null;
                }
                return true;
            }
            catch (Exception err)
            {
                errString = err.Message;
                return false;
            }
        }

        /// <summary>
        /// Sends the ACTIVERESPONSE query and reads replies until one line is a single digit. A 0
        /// returns 0 with nothing changed; any other digit sends the setting with value 0 and
        /// returns 1. A failed send or read returns -1. For example, a reply "1\r\n" splits to "1",
        /// so the setting is sent with 0 and the method returns 1. Lines that are not one digit are
        /// skipped, and another ReadString is done.
        /// </summary>
        public static int DisableActiveResponseNetworkProcess()
        {
            string[] sSplit = { "\r\n" };
            if (SendStringToPrinter("^XSET,ACTIVERESPONSE\r\n") == false) return (-1); //unable to get response

            while (true)
            {
                if (ReadString() == false) return (-1);// unable to get response
                string sReceive = GetReceiveString();
                string[] aString = sReceive.Split(sSplit, System.StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < aString.Length; i++)
                {
                    if (aString[i].Length == 1)
                    {
                        if (char.IsDigit(aString[i][0]))
                        {
                            int iResponse = Convert.ToInt32(aString[i].Substring(0, 1));
                            if (iResponse == 0) return (0);
                            if (SendStringToPrinter("^XSET,ACTIVERESPONSE,0\r\n") == false) return (-1);
                            return (1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends the setting with value 1; the send result is not checked.
        /// </summary>
        public static void RestoreActiveResponseNetworkProcess()
        {
            SendStringToPrinter("^XSET,ACTIVERESPONSE,1\r\n");
        }

        /// <summary>
        /// Status values kept in LastError; each operation has its own OK value, which its public
        /// method compares against to decide its bool result.
        /// </summary>
        public enum SocketErrorDefine
        {
            NoneError,
            CommNotComplete,
            ParametersError,
            SocketEngineBusy,
            UserAbourt,
            TimeoutReach,
            SocketNewFail,
            SocketConnectFail,
            SocketConnectOK,
            SocketDisconnectedWhenStartToSend,
            SocketSendCommandFail,
            SocketSendCommandOK,
            SocketDisconnectedWhenStartToReceive,
            SocketReceiveCommandOK,
            SocketReceiveCommandFail
        };
    }
}
