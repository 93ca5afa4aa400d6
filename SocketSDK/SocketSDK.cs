/*
 * Drives one TCP connection to a printer through static shared state, turning asynchronous socket
 * calls into blocking calls with a timeout. OpenPort, SendStringToPrinter and ReadString each
 * clear LastError and bAbort, take the one-slot gate semaphore, start a worker thread and block on
 * commandEnd until that thread sets it. The worker begins an asynchronous connect, send or
 * receive, starts the shared timer and polls bAbort. Either the socket callback or the timer
 * handler then writes LastError and sets bAbort, which ends the poll. On a timeout the worker
 * closes the socket, and the caller maps LastError to its bool result before releasing the gate.
 * NetworkIP and PortNo must be set before OpenPort, and sends and reads need the connection it
 * opens.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

using System.Timers;
 
namespace SocketSDK
{
    public class SocketSDK
    {
        /// <summary>
        /// Must be a literal address, since SetupClientSocket parses it with IPAddress.Parse; a
        /// null or empty value makes OpenPort fail with ParametersError.
        /// </summary>
        public static string NetworkIP;
        public static int PortNo;
        /// <summary>
        /// OpenPort copies this into timeoutInterval, so every connect gets 5000 ms whatever
        /// SetTimeoutInterval was given before.
        /// </summary>
        const int MaxOpenInterval = 5000;
        const int MaxSendInterval = 5000;
        /// <summary>
        /// Milliseconds used by EnableTimer for the timer and by SetupClientSocketSend for
        /// SendTimeout; it must be positive when EnableTimer runs, because Timer.Interval rejects
        /// zero or less.
        /// </summary>
        static int timeoutInterval;
        /* Receive variable */
        static byte[] byteData;
        /// <summary>
        /// Holds the message of the last exception caught in a setup step, a callback or ClosePort.
        /// </summary>
        static string errString;
         
        /* Read variable */
        static byte[] packetBuffer = new byte[2048];
        /// <summary>
        /// Text of the last reply; ReadString and BlockReadString reset it to empty before reading,
        /// and GetReceiveString returns it.
        /// </summary>
        static string receiveBuffer;
        
        /* Synchronize */
        static Semaphore gate;
        /// <summary>
        /// Set by the worker thread when its operation has ended while the caller blocks on it; it
        /// is Reset at the start of each operation so the previous signal does not release the new
        /// wait at once.
        /// </summary>
        static ManualResetEvent commandEnd;
        
        /* Determine Current Command State */
        static SocketErrorDefine LastError;
        /// <summary>
        /// Set true by a socket callback or the timer handler to stop the worker's poll loop;
        /// volatile so the polling thread sees writes made on those other threads.
        /// </summary>
        static volatile bool bAbort;

        /* Timeout simulation */
        private static System.Timers.Timer timer = null;
    

        /* Socket Object */
        private static Socket clientSocket = null;

        /// <summary>
        /// Values LastError takes; the three threaded operations each count just one value as
        /// success: SocketConnectOK, SocketSendCommandOK and SocketReceiveCommandOK.
        /// </summary>
        public enum SocketErrorDefine
        {
          
            NoneError=0,
   
            CommNotComplete,        //Not complete yet
            ParametersError,        //Argument fail
            SocketEngineBusy,       //prior command not complete
            UserAbourt,             //User abourt  
            TimeoutReach,
          
            SocketNewFail,         //==System.Net.Sockets.Socket:new fail 
            SocketConnectFail,     //==Cannot connect to remote device,Check Intranet Access
            SocketConnectOK,
            SocketDisconnectedWhenStartToSend,
            SocketSendCommandFail,
            SocketSendCommandOK,
            SocketDisconnectedWhenStartToReceive,
            SocketReceiveCommandOK,
            SocketReceiveCommandFail,

        };


        /******************* Open/Close VirtualPort   ************************************/
        //Description:OpenPort
        //Parameters:None
        //Return value:true if connected, otherwise false 
        public static bool OpenPort()
        {
            // Drops any earlier socket first, so a repeated OpenPort starts a fresh connection;
            // the result of ClosePort is ignored.
            ClosePort();
            bool bRvalue = false;
            
            timeoutInterval = MaxOpenInterval;

            LastError = SocketErrorDefine.CommNotComplete;
            bAbort    = false;

            if (string.IsNullOrEmpty(NetworkIP))
            {
                LastError = SocketErrorDefine.ParametersError;
                return false;
            }

            if (gate == null)
            {
                gate = new Semaphore(1, 1);
            }
            // Waits up to one second for the gate, which is held until the result has been read,
            // so only one operation that takes it runs at a time.
            if (!gate.WaitOne(1000, true))
            {
                LastError = SocketErrorDefine.SocketEngineBusy;
                return false;//Another operate isn't complete yet
            }
           
            if (commandEnd == null)
            {
                commandEnd = new ManualResetEvent(false);
            }
            else
                commandEnd.Reset();         
            Thread thread = new Thread(new ThreadStart(OpenPortThread));           
            thread.Start();
            
            // Returns only after OpenPortThread signals, which follows the connect callback, the
            // timeout or a failed socket setup.
            commandEnd.WaitOne();
                
            if (LastError == SocketErrorDefine.SocketConnectOK) 
                bRvalue = true;
            // The timer is still null when the first OpenPort fails inside SetupClientSocket,
            // because EnableTimer is never reached on that path.
            if (timer != null)
                timer.Enabled = false;
            gate.Release();
            return bRvalue;
               
        }   // OpenPort

        /******************* Open/Close   ************************************/
        //Description:Return the result of the last operation
        //Parameters:None
        //Return value:Return current SocketErrorDefine 
        private static SocketErrorDefine GetLastError () 
        {
            // LastError is written from the worker, callback and timer threads, so it is
            // meaningful once an operation has returned.
            return LastError;
        }
        /// <summary>
        /// Timer handler for connect, send and receive alike. It turns the timer off first, so with
        /// AutoReset on it still fires once per EnableTimer, then reports TimeoutReach and ends the
        /// worker's poll.
        /// </summary>
        public static void OpenPortTimeoutReach(object sender, ElapsedEventArgs e)
        {
            timer.Enabled = false;
            LastError = SocketErrorDefine.TimeoutReach;
            bAbort = true;
       
        }
        /// <summary>
        /// Creates the timer and hooks the handler only on the first call; later calls just update
        /// Interval, so a changed timeoutInterval applies from the next operation.
        /// </summary>
        private static void EnableTimer()
        {

            if (timer == null)
            {
                //timeoutInterval 預設為5秒
                timer = new System.Timers.Timer(timeoutInterval);
                timer.Elapsed += new ElapsedEventHandler(OpenPortTimeoutReach);
                timer.AutoReset = true;
            }
            timer.Interval = timeoutInterval;
            timer.Enabled = true;
           
        }

        /******************* OpenPort  Thread  ************************************/
        //Description:Connect to remote Printer,OpenPortThread,OnConnect
        //Parameters:None
        //Return value:
        private static bool SetupClientSocket()
        {
       
            try
            {
                // OpenPort calls ClosePort first, which clears clientSocket, so on that path a new
                // socket is made here.
                if ((clientSocket == null) || (!clientSocket.Connected))
                {
                    clientSocket = new Socket(AddressFamily.InterNetwork,
                                      SocketType.Stream, ProtocolType.IP);
                    if (clientSocket == null)
                    {
                        LastError = SocketErrorDefine.SocketNewFail;
                        return false;

                    }
                }
                
                // A string that is not a literal address throws here and ends in the catch below
                // as SocketNewFail.
                IPAddress ipAddress = IPAddress.Parse (NetworkIP);   //無法使用DNS作為自動解譯
                if (ipAddress == null)
                {
                    LastError = SocketErrorDefine.SocketNewFail;
                    return false;

                }
                
                IPEndPoint remoteEndPoint = new IPEndPoint(ipAddress,PortNo);
                if (remoteEndPoint == null) 
                {
                    LastError = SocketErrorDefine.SocketNewFail;
                    return false;
                }
                

                // Callback
                clientSocket.BeginConnect(remoteEndPoint,
                    new AsyncCallback(OnConnect), null);
            }
            catch (Exception e)
            {          
                // Any exception from creating the socket, parsing NetworkIP or starting the
                // connect is reported as SocketNewFail, so a bad address and a refused
                // BeginConnect look the same.
                Console.WriteLine(e.ToString());
                LastError = SocketErrorDefine.SocketNewFail;
                return false;
            }
            // True means only that BeginConnect has started; the outcome arrives later in
            // OnConnect.
            return true;
        }

        /// <summary>
        /// Connect callback. It checks Connected before calling EndConnect, so a failed attempt
        /// becomes SocketConnectFail without the exception EndConnect would raise; both branches
        /// set bAbort to end OpenPortThread's poll.
        /// </summary>
        private static void OnConnect(IAsyncResult result)
        {
            if ((clientSocket == null) || (!clientSocket.Connected) )
            {
                LastError = SocketErrorDefine.SocketConnectFail;
                bAbort = true;
            }
            else
            {       
                clientSocket.EndConnect (result);
                LastError = SocketErrorDefine.SocketConnectOK;
                bAbort = true;
            }

        }
        /// <summary>
        /// Worker for OpenPort. If setup fails, LastError already holds SocketNewFail and it goes
        /// straight to signalling; otherwise it polls bAbort every 20 ms until OnConnect or the
        /// timer sets it.
        /// </summary>
        private static void OpenPortThread()
        {
            if (!SetupClientSocket())
            {


            }
            else
            {
                EnableTimer();
                while (bAbort == false)
                {

                    Thread.Sleep(20);
                }
            }
            if (timer != null && timer.Enabled)
                timer.Enabled = false;

            // A timed-out connect is still pending, so the socket is closed to end it, and
            // OpenPort then returns false.
            if (LastError == SocketErrorDefine.TimeoutReach)
            {
                clientSocket.Close();               
            }
            commandEnd.Set();
        }

        /// <summary>
        /// Sets the timeout in ms for later sends and reads; OpenPort replaces it with 5000, so it
        /// takes effect only when called after OpenPort.
        /// </summary>
        public static void SetTimeoutInterval(int Interval)
        {
            timeoutInterval = Interval;

        }

        /******************* SendString Feature  ************************************/
        //Description:Send a string to an connected socket, SendStringToPrinterThread,onSendEnd
        //Parameters:command: a string data
        //Return value:true on success, otherwise false 
        public static bool SendStringToPrinter(string command)
        {
            bool bRvalue = false;
            //Software Setting          
            LastError = SocketErrorDefine.CommNotComplete;
            bAbort = false;

            // A socket that ClosePort released, or that no OpenPort made, counts as disconnected.
            if (clientSocket == null || !clientSocket.Connected)
            {
                LastError = SocketErrorDefine.SocketDisconnectedWhenStartToSend;
                return false;
            }

            if (gate == null)
            {
                gate = new Semaphore(1, 1);
            }
            if (!gate.WaitOne(1000, true))
            {
                LastError = SocketErrorDefine.SocketEngineBusy;
                return false;//Another operate isn't complete yet
            }
            // Encoding.ASCII turns each non-ASCII character into '?', so such text has to go
            // through the byte[] overload.
            byteData = Encoding.ASCII.GetBytes(command);
            if (commandEnd == null)
            {
                commandEnd = new ManualResetEvent(false);
            }
            else
                commandEnd.Reset();
            Thread thread = new Thread(new ThreadStart(SendStringThread));
            thread.Start();
            commandEnd.WaitOne();
            
            // True only if OnSendEnd reported the send; a timeout or a failed BeginSend gives
            // false.
            if (LastError == SocketErrorDefine.SocketSendCommandOK) bRvalue = true;
            timer.Enabled = false;
            gate.Release();
            return bRvalue;
        }

        /******************* SendString Feature  ************************************/
        //Description:overload byte[],for PrinterConverter GraphicZ 
        //ASCII translate will cause Chinese garbage
        //Parameters:command: a byte array data
        //Return value:true on success, otherwise false 
        public static bool SendStringToPrinter(Byte[] command)
        {
            bool bRvalue = false;

            //SocketSDK Setting                
            try
            {

                // With no socket from OpenPort this line throws, and the catch below returns false
                // while LastError still holds the previous operation's value.
                clientSocket.SendTimeout = 60000;  //60 second要等一段時間
                LastError = SocketErrorDefine.CommNotComplete;
                bAbort = false;

                if (!clientSocket.Connected)
                {

                    LastError = SocketErrorDefine.SocketDisconnectedWhenStartToSend;
                    return false;
                }

                if (gate == null)
                {
                    gate = new Semaphore(1, 1);
                }
                if (!gate.WaitOne(1000, true))
                {
                    LastError = SocketErrorDefine.SocketEngineBusy;
                    return false;//Another operate isn't complete yet
                }

                // byteData is the shared buffer SetupClientSocketSend sends from; copying keeps it
                // separate from the caller's array.
                byteData = new Byte[command.GetLength(0)];
                command.CopyTo(byteData, 0);
                if (commandEnd == null)
                {
                    commandEnd = new ManualResetEvent(false);
                }
                else
                    commandEnd.Reset();
                Thread thread = new Thread(new ThreadStart(SendStringThread));
                thread.Start();
                commandEnd.WaitOne();
                
                if (LastError == SocketErrorDefine.SocketSendCommandOK) bRvalue = true;
                timer.Enabled = false;
                gate.Release();
            }

            catch (Exception)
            {
                bRvalue = false;
            }

            return bRvalue;
        }
        /// <summary>
        /// Send callback. EndSend throws on a failed or closed socket, which lands in the catch;
        /// the finally sets bAbort on every path so SendStringThread stops polling.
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
            catch(Exception e)
            {
                LastError = SocketErrorDefine.SocketSendCommandFail;
                errString = e.Message;
            }         
            finally
            {
                bAbort = true;
            }
        }
        /// <summary>
        /// Starts an asynchronous send of all of byteData with SendTimeout set to timeoutInterval;
        /// false means BeginSend itself threw.
        /// </summary>
        private static bool SetupClientSocketSend()
        {
            try
            {
                clientSocket.SendTimeout = timeoutInterval;
                clientSocket.BeginSend(byteData, 0, byteData.Length, SocketFlags.None,
                  new AsyncCallback(OnSendEnd), clientSocket);            

            }
            catch(Exception e)
            {
                errString = e.Message;
                return false;
            }
            return true;
                 
        }
        
        /// <summary>
        /// Worker for both send overloads, shaped like OpenPortThread but polling every 1 ms; a
        /// timeout closes the socket, so later sends and reads find it disconnected until OpenPort
        /// runs again.
        /// </summary>
        private static void SendStringThread()
        {
            if (!SetupClientSocketSend())
            {
                LastError=SocketErrorDefine.SocketSendCommandFail;                
                    
            }
            else
            {
                EnableTimer();
                while(bAbort==false)
                {
                    
                    Thread.Sleep(1);
                }
            }
            if (timer.Enabled)
                timer.Enabled = false;

            if (LastError == SocketErrorDefine.TimeoutReach)
            {
                clientSocket.Close();
            }

            commandEnd.Set();
        }

        /******************* ReadString Feature  ************************************/
        //Description:Blocking read of one reply into the receive buffer
        //Parameters:None
        //Return value:Always false; read the reply with GetReceiveString
        public static bool BlockReadString()
        {
            bool bRvalue = false;
            LastError = SocketErrorDefine.CommNotComplete;
            bAbort = false;

            if (clientSocket == null || !clientSocket.Connected)
            {

                LastError = SocketErrorDefine.SocketDisconnectedWhenStartToReceive;
                return false;
            }
            if (gate == null)
            {
                gate = new Semaphore(1, 1);
            }
            if (!gate.WaitOne(1000, true))
            {
                LastError = SocketErrorDefine.SocketEngineBusy;
                return false;//Another operate isn't complete yet
            }
            
            //reset buffer firstly
            Array.Clear(packetBuffer, 0, packetBuffer.GetUpperBound(0));
            // A fresh local array per call, so no bytes of an earlier reply can appear in this
            // one.
            Byte[] buffer = new Byte[512];
            receiveBuffer = "";
            // Receive blocks with no timer or timeout set here; a 512-byte buffer means a longer
            // reply is cut and the rest stays queued for the next read. A failed Receive throws to
            // the caller, after the gate is released.
            try
            {
                // A result of zero, the peer having closed, leaves receiveBuffer empty.
                if (clientSocket.Receive(buffer) > 0)           
                {
                    // All 512 bytes are decoded and split on NUL, so only the text before the
                    // first NUL is kept: the bytes of "0\r\n" followed by zeros give "0\r\n".
                    string[] separatingChars = { "\0" };
                    string strTemp = Encoding.UTF8.GetString(buffer);
                    string[] words = strTemp.Split(separatingChars, StringSplitOptions.RemoveEmptyEntries);
                    if (words.Length > 0)
                        receiveBuffer += words[0];
                }
            }
            finally
            {
                gate.Release();
            }
            return bRvalue;
        }


        /******************* ReadString Feature  ************************************/
        //Description:TimeoutReach will close Socket/ ReadStringThread OnReceiveEnd
        //Parameters:None
        //Return value:true on success, otherwise false
        public static bool ReadString()
        {
            bool bRvalue = false;
            LastError = SocketErrorDefine.CommNotComplete;
            bAbort = false;
             
            if (clientSocket == null || !clientSocket.Connected)
            {
                
                LastError = SocketErrorDefine.SocketDisconnectedWhenStartToReceive;
                return false;
            }
            if (gate == null)
            {
                gate = new Semaphore(1, 1);
            }
            if (!gate.WaitOne(1000, true))
            {
                LastError = SocketErrorDefine.SocketEngineBusy;
                return false;//Another operate isn't complete yet
            }

            //reset buffer firstly
            Array.Clear(packetBuffer, 0,packetBuffer.GetUpperBound(0));          
            // packetBuffer was cleared above so that bytes of a longer earlier reply do not trail
            // the new one: after "ABCDE", a new "XY" would otherwise decode as "XYCDE".
            receiveBuffer = "";                     
            if (commandEnd == null)
            {
                commandEnd = new ManualResetEvent(false);
            }
            else
                commandEnd.Reset();        
            Thread thread = new Thread(new ThreadStart(ReadStringThread));
            thread.Start();
            // The wait itself has no limit; it ends when ReadStringThread signals after the
            // receive callback or the timer.
            commandEnd.WaitOne();


            if (LastError == SocketErrorDefine.SocketReceiveCommandOK) bRvalue = true;
            timer.Enabled = false;
            gate.Release();
            return bRvalue;
        }
        
        /// <summary>
        /// Receive callback. The whole packetBuffer is decoded and split on NUL, keeping only the
        /// first piece: a reply of "1\r\n" followed by zeros becomes receiveBuffer "1\r\n".
        /// </summary>
        private static void OnReceiveEnd(IAsyncResult result)
        {
            string[] separatingChars = { "\0" };
            try
            {
                int received = clientSocket.EndReceive(result);
                string strTemp=Encoding.UTF8.GetString(packetBuffer);
                
                string[] words = strTemp.Split(separatingChars,StringSplitOptions.RemoveEmptyEntries);
                if (words.Length > 0)
                    receiveBuffer += words[0];
                // No bytes means the printer closed the connection, so the read failed.
                LastError = received > 0 ? SocketErrorDefine.SocketReceiveCommandOK : SocketErrorDefine.SocketReceiveCommandFail;
            }
            catch (Exception e)
            {
                LastError = SocketErrorDefine.SocketReceiveCommandFail;
                errString = e.Message;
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
                // GetUpperBound(0) is 2047, so one read takes at most 2047 bytes and index 2047
                // keeps its zero; a longer reply is cut and the rest waits for the next read.
                int size = packetBuffer.GetUpperBound(0);
                clientSocket.BeginReceive(packetBuffer, 0, size, SocketFlags.None,
                  new AsyncCallback(OnReceiveEnd), null);
            }
            catch (Exception e)
            {
                errString = e.Message;
                return false;
            }
            return true;

        }

        /// <summary>
        /// Worker for ReadString, polling bAbort every 20 ms; a timeout closes the socket, so later
        /// calls see it as disconnected.
        /// </summary>
        public static void ReadStringThread()
        {
            if (!SetupClientSocketReceive())
            {
                LastError=SocketErrorDefine.SocketReceiveCommandFail;                

            }
            
            else
            {
                EnableTimer();
                while (bAbort == false)
                {

                    
                    Thread.Sleep(20);

                }
            }
            if (timer.Enabled)
                timer.Enabled = false;

            if (LastError == SocketErrorDefine.TimeoutReach)
            {
                clientSocket.Close();
            }
            commandEnd.Set();
        }
        /// <summary>
        /// Returns the text of the last read, empty when nothing came; it is not cleared here, so
        /// repeated calls return the same text.
        /// </summary>
        public static string GetReceiveString()
        {
            
            return receiveBuffer;
        }   
       
        /// <summary>
        /// Returns true when there is no socket. If Disconnect throws, the finally still closes and
        /// nulls the socket and the outer catch returns false, so false does not mean the socket is
        /// still open.
        /// </summary>
        public static bool ClosePort()
        {//WCF Acrobat 8 will crash while shut down,therefore filter exception 
            try
            {
                if (clientSocket == null) return true;                                 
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
    
            catch (Exception e)
            {

                errString = e.Message;
                return false; 
            }
        }
        /// <summary>
        /// Returns -1 if a send or read fails, 0 if the device answers the query with 0, and 1
        /// after sending the ,0 form for any other single-digit answer.
        /// </summary>
        public static int DisableActiveResponseNetworkProcess()
        {

            string[] separatingChars = { "\r\n" };
     
            
            if (!SendStringToPrinter("^XSET,ACTIVERESPONSE\r\n"))
                return -1;
            else
            {
                    
                // Reads reply after reply until some line is a single digit; lines of other
                // lengths are skipped, so the loop ends only on such a line or on a failed read
                // such as a timeout. For example, "OK\r\n2\r\n" splits into "OK" and "2", and "2"
                // gives token 2.
                while (true)
                {
                    if (!ReadString())
                    {
                        return -1;
                    }
                    string strTemp = GetReceiveString();
                    string[] words = strTemp.Split(separatingChars, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < words.Length; i++)
                    {
                        if ((words[i].Length == 1) && (Char.IsDigit(words[i][0])))
                        {
                            Int32 token = Convert.ToInt32(words[i].Substring(0, 1));
                            if (token == 0)
                                return 0;
                            else
                            {
                                // A result of 1 tells the caller that the setting was changed
                                // here; RestoreActiveResponseNetworkProcess sends the ,1 form.
                                if (!SendStringToPrinter("^XSET,ACTIVERESPONSE,0\r\n"))
                                    return -1;
                                return 1;
                            }
                               
                        }
                    }
               }
                
            }
        }
        /// <summary>
        /// Sends the ,1 form and discards whether the send succeeded.
        /// </summary>
        public static void RestoreActiveResponseNetworkProcess()
        {
            SendStringToPrinter("^XSET,ACTIVERESPONSE,1\r\n");         
        }
    }
  
}
