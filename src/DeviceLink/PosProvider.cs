/*
 * Builds a length-prefixed request from payment values held on the object, sends it to a device
 * over TCP or a serial port, and passes the reply text to registered handlers. Callers fill values
 * through the setters and the Amount and Service properties, choose a mode, then call Send. Send
 * rebuilds the field table, encodes the request, and hands it to SendTcp or SendSerial. Replies
 * arrive asynchronously, through the port's DataReceived event or a new reader thread. Both paths
 * store the raw text in the one shared Response and then invoke the handler chain.
 */
using Resources;
using ValdaLor.Classes;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace DeviceLink
{
    internal partial class DeviceMessenger
    {
        /// <summary>
        /// Receives the whole raw reply, including its leading four-digit length.
        /// </summary>
        public delegate void ResponseHandler(string response);

        /// <summary>
        /// Tag-to-value table that BuildFields refills on every Send and BuildRequest walks to
        /// produce segments.
        /// </summary>
        private Dictionary<string, string> fields;

        /// <summary>
        /// Created on the first serial send and reused afterwards; it is closed after each reply or
        /// failure.
        /// </summary>
        private SerialPort serialPort;

        /// <summary>
        /// Replaced on each TCP send, after the previous client is closed.
        /// </summary>
        private TcpClient tcpClient;

        /// <summary>
        /// Encoded request from the latest Send, which SendTcp or SendSerial writes out.
        /// </summary>
        private byte[] requestBytes;

        /// <summary>
        /// Multicast chain changed only through AddResponseHandler and RemoveResponseHandler.
        /// </summary>
        private ResponseHandler responseHandler;

        public string Amount
        {
            get
            {
                return amount;
            }
            set
            {
                amount = value;
            }
        }

        /// <summary>
        /// These backing values are read by BuildFields at Send time; any left null or empty is
        /// omitted from the request.
        /// </summary>
        private string amount { get; set; }

        private string code { get; set; }

        private string key { get; set; }

        private string branch { get; set; }

        private string terminal { get; set; }

        private string invoice { get; set; }

        private string reference { get; set; }

        private string service { get; set; }

        public string Service
        {
            get
            {
                return service;
            }
            set
            {
                service = value;
            }
        }

        private string merchant { get; set; }

        private string extraFields { get; set; }

        private string customFields { get; set; }

        private string portName { get; set; }

        private string hostName { get; set; }

        private int port { get; set; }

        private ConnectionMode mode { get; set; }

        private string request { get; set; }

        /// <summary>
        /// One instance serves every exchange, so each reply overwrites the RawResponse of the
        /// previous one.
        /// </summary>
        private readonly Response response = new Response();

        /// <summary>
        /// Seeds code and key with fixed values from Entries; every other value stays null until a
        /// caller sets it.
        /// </summary>
        public DeviceMessenger()
        {
            fields = new Dictionary<string, string>();

            SetCode(Entries.KCs6uFa1kCH(1274318372 ^ 1274041328));
            SetKey(Entries.KCs6uFa1kCH(-803139694 << 1 ^ -1606014140));
        }

        /// <summary>
        /// Clear must come first, because Dictionary.Add throws on a key that is already present,
        /// so a second Send would otherwise fail.
        /// </summary>
        private void BuildFields()
        {
            fields.Clear();

            fields.Add(Entries.KCs6uFa1kCH(-1226730020 ^ -1226487806), GetKey());
            fields.Add(Entries.KCs6uFa1kCH(unchecked(-(1140517339)) ^ -1140732989), Amount);
            fields.Add(Entries.KCs6uFa1kCH(791548928 ^ 791333358), GetCode());
            fields.Add(Entries.KCs6uFa1kCH(827782539 >> 3 ^ 103678791), GetBranch());
            fields.Add(Entries.KCs6uFa1kCH(2093221445 ^ 2093013947), GetTerminal());
            fields.Add(Entries.KCs6uFa1kCH(828779343 >> 6 ^ 12666539), GetInvoice());
            fields.Add(Entries.KCs6uFa1kCH(~1773399382 ^ -1773613913), GetReference());
            fields.Add(Entries.KCs6uFa1kCH(unchecked(-(1373005050)) ^ -1372779256), Service);
            fields.Add(Entries.KCs6uFa1kCH(828779343 >> 6 ^ 12666555), GetMerchant());
            fields.Add(Entries.KCs6uFa1kCH(unchecked(223627169 - -75518061) ^ 298862096), "");
            // This entry's value is a constant from Entries rather than caller state, so it is
            // sent on every request.
            fields.Add(Entries.KCs6uFa1kCH(unchecked(-(-1185491815)) ^ 1185805633), Entries.KCs6uFa1kCH(1810172923 >> 2 ^ 452544568));
        }

        /// <summary>
        /// Each segment is a tag padded to two characters, the value length as three zero-padded
        /// digits, then the value. With tag "AB" and value "1500" this gives "AB0041500". A value
        /// longer than 999 characters yields a four-digit count.
        /// </summary>
        private byte[] BuildRequest()
        {
            string message = "";
            foreach (KeyValuePair<string, string> item in fields)
            {
                // Null or empty values produce no segment at all, not even a zero-length one.
                if (!string.IsNullOrEmpty(item.Value))
                {
                    message = message + item.Key.PadLeft(2, ' ') + item.Value.Length.ToString().PadLeft(3, '0') + item.Value;
                }
            }

            if (!string.IsNullOrEmpty(GetExtraFields()))
            {
                // Rewrites the stored extra-fields text with a replacement from Entries before
                // splitting, and saves the result back into extraFields.
                SetExtraFields(GetExtraFields().Replace(Entries.KCs6uFa1kCH(2093221445 ^ 2093234483), Entries.KCs6uFa1kCH(-1819357808 ^ -1819348242)));
                // Each line is expected as name=value. A line with no '=' or with more than one,
                // such as "a=b=c", splits into a count other than two and is skipped.
                string[] lines = GetExtraFields().Split('\n');
                foreach (string line in lines)
                {
                    string entry = "";
                    string[] parts = line.Split('=');

                    if (parts.Length == 2)
                    {
                        // Builds a name segment and a value segment in the same tag-length-text
                        // form. Name "ID" with value "42" becomes tagA+"002ID"+tagB+"00242".
                        entry = entry + Entries.KCs6uFa1kCH(unchecked(-(1373005050)) ^ -1372764888).PadLeft(2, ' ') + parts[0].Length.ToString().PadLeft(3, '0') + parts[0] + Entries.KCs6uFa1kCH(-2018453765 ^ -2018243811).PadLeft(2, ' ') + parts[1].Length.ToString().PadLeft(3, '0') + parts[1];
                        // The pair is then wrapped as one nested segment whose length counts the
                        // whole inner entry.
                        message += Entries.KCs6uFa1kCH(unchecked(994131748 - -62091952) ^ 1055944674).PadLeft(2, ' ') + entry.Length.ToString().PadLeft(3, '0') + entry;
                    }
                }
            }

            if (!string.IsNullOrEmpty(GetCustomFields()))
            {
                // Same text replacement as for extra fields, written back into customFields.
                SetCustomFields(GetCustomFields().Replace(Entries.KCs6uFa1kCH(-1708782477 ^ -1708772603), Entries.KCs6uFa1kCH(1810172923 >> 2 ^ 452558208)));
                string[] lines = GetCustomFields().Split('\n');
                foreach (string line in lines)
                {
                    string entry = "";
                    string[] parts = line.Split('=');
                    if (parts.Length == 2)
                    {
                        entry = entry + Entries.KCs6uFa1kCH(-271752256 >> 3 ^ -33721786).PadLeft(2, ' ') + parts[0].Length.ToString().PadLeft(3, '0') + parts[0] + Entries.KCs6uFa1kCH(unchecked(1845639959 + 549583667) ^ -1899960308).PadLeft(2, ' ') + parts[1].Length.ToString().PadLeft(3, '0') + parts[1];
                        // Each custom entry is appended twice, wrapped under two different tags
                        // from Entries.
                        message = message + Entries.KCs6uFa1kCH(unchecked(-401723294 + 462325169) ^ 60319837).PadLeft(2, ' ') + entry.Length.ToString().PadLeft(3, '0') + entry + Entries.KCs6uFa1kCH(unchecked(-1992818408 - -553171094) ^ -1439406088).PadLeft(2, ' ') + entry.Length.ToString().PadLeft(3, '0') + entry;
                    }
                }
            }

            // The header tag is followed by the body length in three digits, so a body of 57
            // characters gives header+"057".
            string header = Entries.KCs6uFa1kCH(unchecked(-(987708674)) ^ -987433132).PadLeft(2, ' ');
            string lengthText = message.Length.ToString().PadLeft(3, '0');
            string body = message;
            string requestText = header + lengthText + body;
            Console.WriteLine(requestText);

            // Kept as text, before encoding, for GetRequest.
            SetRequest(requestText);

            // Code page 1256 is single-byte, so the character count used for the outer prefix
            // equals the byte count sent.
            Encoding encoding = Encoding.GetEncoding(1256);
            int length = requestText.Length;
            // The outer prefix is four digits covering header, length and body. A 60-character
            // request goes out as "0060" followed by the text.
            return encoding.GetBytes(length.ToString().PadLeft(4, '0') + requestText);
        }

        /// <summary>
        /// Returns once the bytes are written; the reply comes later through the response handlers.
        /// </summary>
        public void Send()
        {
            BuildFields();
            requestBytes = BuildRequest();
            // Any mode other than Tcp, including ComPort, goes down the serial path.
            if (GetMode() == ConnectionMode.Tcp)
            {
                SendTcp();
            }
            else
            {
                SendSerial();
            }
        }

        private void SendSerial()
        {
            try
            {
                if (serialPort == null)
                {
                    // 19200 baud, no parity, 8 data bits, one stop bit, with a 12-second read
                    // timeout.
                    serialPort = new SerialPort(GetPortName(), 19200, Parity.None, 8, StopBits.One);
                    // The handler is attached only when the port is created, so reusing the port
                    // adds no duplicate subscription.
                    serialPort.DataReceived += OnSerialDataReceived;
                    serialPort.RtsEnable = false;
                    serialPort.DtrEnable = false;
                    serialPort.ReadTimeout = 12000;
                }
                else
                {
                    // SerialPort.Open throws on a port that is already open, so a reused port is
                    // closed first.
                    serialPort.Close();
                }

                serialPort.Open();
                // Drops bytes left over from an earlier exchange so they are not read as part of
                // this reply.
                serialPort.DiscardInBuffer();
                serialPort.DiscardOutBuffer();
                serialPort.Write(requestBytes, 0, requestBytes.Length);
            }
            catch (Exception ex)
            {
                // On failure the error is only logged; no handler is called for this request.
                Console.WriteLine(Entries.KCs6uFa1kCH(~-1030826574 ^ 1031140371) + ex.Message);
                serialPort?.Close();
            }
        }

        /// <summary>
        /// Runs on the serial event thread. It polls ReadExisting until four characters arrive,
        /// parses them as the reply length, then keeps reading until length+4 characters are held.
        /// A prefix of "0012" waits for 16 characters.
        /// </summary>
        private void OnSerialDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            string received = "";
            while (received.Length < 4)
            {
                received += serialPort.ReadExisting();
            }

            // A non-numeric prefix makes int.Parse throw here, and that exception is not caught in
            // this method.
            int length = int.Parse(received.Substring(0, 4));
            while (received.Length < length + 4)
            {
                received += serialPort.ReadExisting();
            }

            Console.WriteLine(Entries.KCs6uFa1kCH(566456355 >> 4 ^ 35187076) + received);
            Reply().RawResponse = received;
            RaiseResponse(Reply().RawResponse);
            // Closed after each reply, so the next SendSerial opens it again.
            serialPort.Close();
        }

        /// <summary>
        /// Does nothing when no handler is registered.
        /// </summary>
        private void RaiseResponse(string response)
        {
            if (responseHandler != null)
            {
                responseHandler(response);
            }
        }

        private void SendTcp()
        {
            try
            {
                tcpClient?.Close();
                // The TcpClient constructor connects synchronously and throws if the host cannot
                // be reached, which lands in the catch below.
                tcpClient = new TcpClient(GetHostName(), GetPort());
                NetworkStream stream = tcpClient.GetStream();
                stream.Write(requestBytes, 0, requestBytes.Length);
                // Reading moves to a new thread so Send returns without waiting for the device.
                new Thread(delegate ()
                {
                    ReadTcpResponse(stream);
                }).Start();
            }
            catch (Exception ex)
            {
                Console.WriteLine(Entries.KCs6uFa1kCH(unchecked(-(783258171)) ^ -782978213) + ex.Message);
                tcpClient?.Close();
            }
        }

        /// <summary>
        /// The expected count starts at 4 and becomes 4 plus the parsed prefix once four bytes are
        /// in. A prefix of "0120" waits for 124 bytes, reading at most 500 per call.
        /// </summary>
        private void ReadTcpResponse(NetworkStream stream)
        {
            try
            {
                byte[] buffer = new byte[500];
                List<byte> received = new List<byte>();
                int expected = 4;
                bool prefixRead = false;
                while (received.Count < expected)
                {
                    int read = stream.Read(buffer, 0, 500);
                    // If the stream ends early, the loop stops and the partial reply is still
                    // raised to handlers.
                    if (read <= 0)
                    {
                        break;
                    }

                    for (int i = 0; i < read; i++)
                    {
                        received.Add(buffer[i]);
                    }

                    if (!prefixRead && received.Count >= 4)
                    {
                        prefixRead = true;
                        expected = 4 + int.Parse(Encoding.ASCII.GetString(received.ToArray(), 0, 4));
                    }
                }

                // Decoded with the same code page as the request and stored, prefix included.
                Reply().RawResponse = Encoding.GetEncoding(1256).GetString(received.ToArray());
                RaiseResponse(Reply().RawResponse);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            finally
            {
                // The connection is closed on success and on error alike.
                tcpClient?.Close();
            }
        }

        /// <summary>
        /// Opens and immediately closes a connection in the configured mode. Any mode other than
        /// Tcp or ComPort, and any exception, returns false.
        /// </summary>
        public bool TestConnection()
        {
            try
            {
                if (GetMode() == ConnectionMode.Tcp)
                {
                    TcpClient client = new TcpClient(GetHostName(), GetPort());
                    if (!client.Connected)
                    {
                        return false;
                    }

                    client.Close();
                    return true;
                }

                if (GetMode() != ConnectionMode.ComPort)
                {
                    return false;
                }

                // A separate SerialPort instance; if serialPort still holds the port open, Open
                // throws and the catch returns false.
                SerialPort testPort = new SerialPort(GetPortName(), 19200);
                testPort.Open();
                if (!testPort.IsOpen)
                {
                    return false;
                }

                testPort.Close();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(Entries.KCs6uFa1kCH(-1063626798 << 2 ^ 40731120) + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// The Get/Set pairs below are plain accessors, and their values take effect at the next
        /// Send.
        /// </summary>
        public string GetCode()
        {
            return code;
        }

        public void SetCode(string value)
        {
            code = value;
        }

        public string GetKey()
        {
            return key;
        }

        public void SetKey(string value)
        {
            key = value;
        }

        public string GetBranch()
        {
            return branch;
        }

        public void SetBranch(string value)
        {
            branch = value;
        }

        public string GetTerminal()
        {
            return terminal;
        }

        public void SetTerminal(string value)
        {
            terminal = value;
        }

        public string GetInvoice()
        {
            return invoice;
        }

        public void SetInvoice(string value)
        {
            invoice = value;
        }

        public string GetReference()
        {
            return reference;
        }

        public void SetReference(string value)
        {
            reference = value;
        }

        public string GetMerchant()
        {
            return merchant;
        }

        public void SetMerchant(string value)
        {
            merchant = value;
        }

        public string GetExtraFields()
        {
            return extraFields;
        }

        public void SetExtraFields(string value)
        {
            extraFields = value;
        }

        public string GetCustomFields()
        {
            return customFields;
        }

        public void SetCustomFields(string value)
        {
            customFields = value;
        }

        public string GetPortName()
        {
            return portName;
        }

        public void SetPortName(string value)
        {
            portName = value;
        }

        public string GetHostName()
        {
            return hostName;
        }

        public void SetHostName(string value)
        {
            hostName = value;
        }

        public int GetPort()
        {
            return port;
        }

        public void SetPort(int value)
        {
            port = value;
        }

        public ConnectionMode GetMode()
        {
            return mode;
        }

        public void SetMode(ConnectionMode value)
        {
            mode = value;
        }

        public string GetRequest()
        {
            return request;
        }

        /// <summary>
        /// Private, so only BuildRequest records the request text.
        /// </summary>
        private void SetRequest(string value)
        {
            request = value;
        }

        /// <summary>
        /// Always returns the same instance, whose RawResponse the latest reply overwrites.
        /// </summary>
        public Response Reply()
        {
            return response;
        }

        /// <summary>
        /// Lock-free add: if another thread changes responseHandler between the read and
        /// CompareExchange, the loop recombines from the new value and retries.
        /// </summary>
        public void AddResponseHandler(ResponseHandler handler)
        {
            ResponseHandler current = responseHandler;
            ResponseHandler previous;
            do
            {
                previous = current;
                ResponseHandler combined = (ResponseHandler)Delegate.Combine(previous, handler);
                current = Interlocked.CompareExchange(ref responseHandler, combined, previous);
            }
            while ((object)current != previous);
        }

        /// <summary>
        /// Delegate.Remove drops the last matching entry, and it leaves the chain unchanged when
        /// the handler is absent, using the same retry loop as AddResponseHandler.
        /// </summary>
        public void RemoveResponseHandler(ResponseHandler handler)
        {
            ResponseHandler current = responseHandler;
            ResponseHandler previous;
            do
            {
                previous = current;
                ResponseHandler remaining = (ResponseHandler)Delegate.Remove(previous, handler);
                current = Interlocked.CompareExchange(ref responseHandler, remaining, previous);
            }
            while ((object)current != previous);
        }
    }
}
