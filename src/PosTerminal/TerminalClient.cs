/*
 * Sends a transaction message to a card terminal over TCP or a serial port and passes the
 * terminal's reply text to registered callbacks. Callers fill the transaction fields through the
 * setters, pick a transport and a message type, then call Send. BuildMessage produces a
 * length-prefixed ASCII message, and replies collect in the shared received field until
 * ParseResponse accepts them. For message type 2, a short request goes out first and the full
 * message follows only after a valid reply: over TCP both happen inside one blocking call, while
 * over serial a one-second timer polls received and writes the second message.
 */
using System;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using ValdaLor.Classes;

namespace PosTerminal
{
    internal class TerminalClient
    {
        /// <summary>
        /// Receives the reply text that Notify passes out, once per handler registered.
        /// </summary>
        public delegate void ResponseHandler(string response);

        public enum TransportKind
        {
            Network,
            Serial
        }

        private SerialPort serialPort;
        private Socket socket;
        /// <summary>
        /// Reply text gathered since the last send. The serial event handler and the network path
        /// write it, and the timer reads it; it is cleared before each serial write and after the
        /// timer sees a valid reply.
        /// </summary>
        private string received;
        /// <summary>
        /// Multicast delegate built by the Add and Remove methods; it is null while no handler is
        /// registered, which Notify checks.
        /// </summary>
        private ResponseHandler responseHandler;
        private string amount;
        private string portName;
        private string host;
        private int port;
        private string merchantId = "";
        private string stan = "";
        private string rnn = "";
        private int batchNumber;
        private string time = "";
        private string pan = "";
        private string terminalId = "";
        private TransportKind transport;
        private string lastStatus;
        /// <summary>
        /// A Windows Forms timer, so Tick runs on the UI message loop. It is started only by a
        /// serial send with message type 2.
        /// </summary>
        private readonly Timer timer = new Timer { Interval = 1000 };
        /// <summary>
        /// With the default 1, Send builds one full message and waits for its reply; 2 sends a
        /// short request first.
        /// </summary>
        private int messageType = 1;
        private int sequenceNumber = 1;

        public TerminalClient()
        {
            timer.Tick += OnTimerTick;
        }

        public void AddResponseHandler(ResponseHandler handler)
        {
            // Combine appends, so registering the same handler twice makes Notify call it twice;
            // Remove takes away only the last matching entry.
            responseHandler = (ResponseHandler)Delegate.Combine(responseHandler, handler);
        }

        public void RemoveResponseHandler(ResponseHandler handler)
        {
            responseHandler = (ResponseHandler)Delegate.Remove(responseHandler, handler);
        }

        public string Amount
        {
            get { return amount; }
            set { amount = value; }
        }

        public string GetPortName() { return portName; }
        public void SetPortName(string value) { portName = value; }

        public string GetHost() { return host; }
        public void SetHost(string value) { host = value; }

        public int GetPort() { return port; }
        public void SetPort(int value) { port = value; }

        public int GetMessageType() { return messageType; }
        public void SetMessageType(int value) { messageType = value; }

        public string GetMerchantId() { return merchantId; }
        public void SetMerchantId(string value) { merchantId = value; }

        public string GetStan() { return stan; }
        public void SetStan(string value) { stan = value; }

        public string GetRnn() { return rnn; }
        public void SetRnn(string value) { rnn = value; }

        public int GetBatchNumber() { return batchNumber; }
        public void SetBatchNumber(int value) { batchNumber = value; }

        public string GetTime() { return time; }
        public void SetTime(string value) { time = value; }

        public string GetPan() { return pan; }
        public void SetPan(string value) { pan = value; }

        public string GetTerminalId() { return terminalId; }
        public void SetTerminalId(string value) { terminalId = value; }

        public int GetSequenceNumber() { return sequenceNumber; }
        public void SetSequenceNumber(int value) { sequenceNumber = value; }

        public TransportKind GetTransport() { return transport; }
        public void SetTransport(TransportKind value) { transport = value; }

        public string GetLastStatus() { return lastStatus; }

        /// <summary>
        /// Network is the enum's default value, so a client whose transport was never set sends
        /// over TCP.
        /// </summary>
        public void Send()
        {
            if (GetTransport() == TransportKind.Network)
            {
                SendOverNetwork();
                return;
            }
            SendOverSerial();
        }

        /// <summary>
        /// All protocol literals and error texts come from this shared lookup table by integer key.
        /// </summary>
        private static string Text(int key)
        {
            return StringTable.StringLookup.WLwPSz9dCRr(key);
        }

        /// <summary>
        /// Opens the port lazily at 115200 baud, 8 data bits, no parity, one stop bit, with RTS and
        /// DTR off. The reply arrives asynchronously through OnSerialDataReceived rather than being
        /// read here. Any failure notifies the handlers with an error text and closes the port.
        /// </summary>
        private void SendOverSerial()
        {
            try
            {
                if (serialPort == null)
                {
                    serialPort = new SerialPort(GetPortName(), 115200, Parity.None, 8, StopBits.One);
                    serialPort.DataReceived += OnSerialDataReceived;
                    serialPort.RtsEnable = false;
                    serialPort.DtrEnable = false;
                    serialPort.ReadTimeout = 12000;
                }
                else
                {
                    try
                    {
                        // SerialPort.Open throws on a port that is already open, so an existing
                        // port is closed first so the same object can be reused; errors from
                        // closing are ignored.
                        serialPort.Close();
                    }
                    catch
                    {
                    }
                }
                serialPort.Open();
                // Stale bytes are dropped so the next parse starts at the new reply's header.
                serialPort.DiscardInBuffer();
                serialPort.DiscardOutBuffer();
                received = "";
                // The message kind follows messageType, so type 2 writes the short request first
                // and the timer sends the full message later.
                string message = BuildMessage(GetMessageType());
                byte[] data = Encoding.ASCII.GetBytes(message);
                serialPort.Write(data, 0, data.Length);
                if (GetMessageType() == 2)
                {
                    timer.Start();
                }
            }
            catch (Exception)
            {
                Notify(Text(-1981126838 >> 1 ^ -990788515));
                if (serialPort != null)
                {
                    serialPort.Close();
                }
            }
        }

        /// <summary>
        /// SerialPort raises this on a secondary thread. Each chunk is appended and the whole
        /// buffer is parsed again; a partial reply fails to parse and returns early, leaving the
        /// port open for more data. Once the reply is valid, the handlers get its text.
        /// </summary>
        private void OnSerialDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            string chunk = serialPort.ReadExisting();
            if (chunk != string.Empty)
            {
                received += chunk;
                NovinPosResponse response = ParseResponse(received);
                if (!response.Valid)
                {
                    return;
                }
                Notify(response.ResponseText);
            }
            // The port stays open while the timer runs, because during a type 2 exchange the timer
            // still has to write the full message on it.
            if (!timer.Enabled)
            {
                serialPort.Close();
            }
        }

        /// <summary>
        /// Makes a new IPv4 connection for each send. GetHost must hold a literal address, because
        /// IPAddress.Parse does not resolve names. Message types other than 1 and 2 only connect
        /// and then disconnect.
        /// </summary>
        private void SendOverNetwork()
        {
            try
            {
                // Any previous connection is torn down first, and errors from doing so are
                // ignored.
                if (socket != null && socket.Connected)
                {
                    socket.Disconnect(true);
                    socket.Close();
                }
            }
            catch
            {
            }
            socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            IPAddress address = IPAddress.Parse(GetHost());
            IPEndPoint endPoint = new IPEndPoint(address, GetPort());
            try
            {
                if (socket.Connected)
                {
                    socket.Disconnect(false);
                }
                socket.Connect(endPoint);
            }
            catch (Exception)
            {
                // A connection failure is reported to the handlers as an error text rather than
                // thrown.
                Notify(Text(-1249287717 ^ -1249011211));
                return;
            }

            if (GetMessageType() == 1)
            {
                socket.Blocking = true;
                socket.SendTimeout = 1000;
                socket.ReceiveTimeout = 20000;
                string message = BuildMessage(1);
                byte[] data = Encoding.ASCII.GetBytes(message);
                byte[] buffer = new byte[1024];
                try
                {
                    socket.Send(data);
                    int count = socket.Receive(buffer);
                    char[] chars = new char[count];
                    // A Decoder keeps partial-byte state between calls, so a UTF-8 character split
                    // across two reads still decodes.
                    Decoder decoder = Encoding.UTF8.GetDecoder();
                    decoder.GetChars(buffer, 0, count, chars, 0);
                    received = new string(chars);
                    NovinPosResponse response = ParseResponse(received);
                    // Reads continue until the accumulated text parses or the peer closes (Receive
                    // returns 0). The handlers then get the last parse's text, even when it is
                    // still invalid.
                    while (!response.Valid && count > 0)
                    {
                        count = socket.Receive(buffer);
                        chars = new char[count];
                        decoder.GetChars(buffer, 0, count, chars, 0);
                        received += new string(chars);
                        response = ParseResponse(received);
                    }
                    Notify(response.ResponseText);
                }
                catch (SocketException ex)
                {
                    MessageBox.Show(ex.Message);
                    socket.Close();
                    return;
                }
            }
            else if (GetMessageType() == 2)
            {
                socket.Blocking = true;
                socket.SendTimeout = 5000;
                socket.ReceiveTimeout = 20000;
                string request = BuildMessage(2);
                byte[] data = Encoding.ASCII.GetBytes(request);
                try
                {
                    socket.Send(data);
                    string payment = BuildMessage(1);
                    data = Encoding.ASCII.GetBytes(payment);
                    byte[] buffer = new byte[1024];
                    int count = socket.Receive(buffer);
                    char[] chars = new char[count];
                    Decoder decoder = Encoding.UTF8.GetDecoder();
                    decoder.GetChars(buffer, 0, count, chars, 0);
                    string answer = new string(chars);
                    NovinPosResponse response = ParseResponse(answer);
                    if (!response.Valid || response.ResponseCode == 99)
                    {
                        MessageBox.Show(answer);
                        if (socket.Connected)
                        {
                            socket.Disconnect(false);
                            socket.Close();
                        }
                        return;
                    }
                    socket.Send(data);
                    count = socket.Receive(buffer);
                    chars = new char[count];
                    decoder.GetChars(buffer, 0, count, chars, 0);
                    received = new string(chars);
                    response = ParseResponse(received);
                    Notify(response.ResponseText);
                }
                catch (SocketException ex)
                {
                    MessageBox.Show(ex.Message);
                    socket.Close();
                    return;
                }
            }

            // Reached after either branch, and after any other message type, so the connection is
            // always closed at the end.
            if (socket.Connected)
            {
                socket.Disconnect(false);
                socket.Close();
            }
        }

        /// <summary>
        /// Kind 2 gives a short message of terminal id and sequence number, whose fixed pieces
        /// differ by transport. Any other kind gives the full transaction message, in which each
        /// field is preceded by its length formatted with a table format. The type field comes from
        /// messageType, not kind, so BuildMessage(1) during a type 2 exchange embeds 2.
        /// </summary>
        private string BuildMessage(int kind)
        {
            if (kind == 2)
            {
                if (GetTransport() == TransportKind.Network)
                {
                    return Text(-928924312 ^ -928692940)
                        + GetTerminalId().Length.ToString(Text(-1490051025 >> 1 ^ -745092611))
                        + GetTerminalId()
                        + Text(-1766739633 ^ -1766807411)
                        + GetSequenceNumber().ToString();
                }
                return Text(1370066687 ^ 1370322539)
                    + GetTerminalId().Length.ToString(Text(957002023 ^ 957065421))
                    + GetTerminalId()
                    + Text(-928924312 ^ -928996182)
                    + GetSequenceNumber().ToString();
            }
            return Text(1370066687 ^ 1370322943)
                + GetMessageType().ToString(Text(-178647808 ^ -178650024))
                + GetMerchantId().Length.ToString(Text(-727851723 ^ -727923489))
                + GetMerchantId()
                + Amount.Length.ToString(Text(864743698 >> 5 ^ 27086434))
                + Amount
                + GetStan().Length.ToString(Text(-2010869095 ^ -2011141233))
                + GetStan()
                + GetRnn().Length.ToString(Text(413734169 ^ 413666547))
                + GetRnn()
                + Text(1326841692 ^ 1326769870)
                + GetBatchNumber().ToString(Text(1293402084 ^ 1293329934))
                + GetTime().Length.ToString(Text(unchecked(1011280916 - 466092536) ^ 545256438))
                + GetTime()
                + GetPan().Length.ToString(Text(-1446341378 ^ -1446277868))
                + GetPan()
                + GetTerminalId().Length.ToString(Text(521594881 ^ 521662955))
                + GetTerminalId()
                + Text(717096943 >> 3 ^ 89577791)
                + GetSequenceNumber().ToString(Text(-349202390 ^ -349204110));
        }

        /// <summary>
        /// Checks a fixed 7-character header, then reads eight length-prefixed fields in a fixed
        /// order. Any failure is caught and returns Valid false, which is how callers detect a
        /// reply that is not complete yet. Failures include short text, a null or empty string, a
        /// non-numeric length, or a non-numeric type or code. Empty type or code fields keep their
        /// default values, and trailing text is ignored.
        /// </summary>
        private NovinPosResponse ParseResponse(string text)
        {
            NovinPosResponse response = default(NovinPosResponse);
            try
            {
                if (text.Substring(0, 7) != Text(1469290837 >> 5 ^ 45639124))
                {
                    response.Valid = false;
                    return response;
                }
                int position = 7;
                response.TerminalId = ReadField(text, ref position);
                response.Stan = ReadField(text, ref position);
                response.Rnn = ReadField(text, ref position);
                response.BatchNumber = ReadField(text, ref position);
                string responseType = ReadField(text, ref position);
                if (responseType.Length > 0)
                {
                    response.ResponseType = int.Parse(responseType);
                }
                string responseCode = ReadField(text, ref position);
                if (responseCode.Length > 0)
                {
                    response.ResponseCode = int.Parse(responseCode);
                }
                response.Pan = ReadField(text, ref position);
                response.Time = ReadField(text, ref position);
                response.Valid = true;
            }
            catch
            {
                response.Valid = false;
            }
            return response;
        }

        /// <summary>
        /// Reads a two-character decimal length, then that many characters, and advances position
        /// past both. Example: at position 7, "05ABCDE" gives "ABCDE" and leaves position at 14.
        /// </summary>
        private static string ReadField(string text, ref int position)
        {
            int length = ushort.Parse(text.Substring(position, 2));
            position += 2;
            string value = text.Substring(position, length);
            position += length;
            return value;
        }

        /// <summary>
        /// Runs the handlers synchronously on the caller's thread, in registration order.
        /// </summary>
        private void Notify(string message)
        {
            if (responseHandler == null)
            {
                return;
            }
            responseHandler.Invoke(message);
        }

        /// <summary>
        /// Polls once a second until the reply to the short request parses. It then stops, clears
        /// the buffer so the next reply accumulates from empty, and, unless the code is 99, writes
        /// the full message on the still-open port. Because the timer is stopped by then,
        /// OnSerialDataReceived closes the port after that reply.
        /// </summary>
        private void OnTimerTick(object sender, EventArgs e)
        {
            NovinPosResponse response = ParseResponse(received);
            if (!response.Valid)
            {
                return;
            }
            timer.Stop();
            received = "";
            if (response.ResponseCode == 99)
            {
                timer.Stop();
                return;
            }
            string message = BuildMessage(1);
            byte[] data = Encoding.ASCII.GetBytes(message);
            serialPort.Write(data, 0, data.Length);
        }
    }
}
