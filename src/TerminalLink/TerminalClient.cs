/*
 * Builds a tagged, length-prefixed request from the transaction values set on the client, sends it
 * to a terminal over a serial port or TCP, and passes the terminal's reply to the attached
 * callbacks. SendRequest is the entry point. It refills TransactionRequest from the current
 * properties, encodes it into the shared request buffer with BuildRequestBytes, then calls
 * SendOverTcp or SendOverSerial depending on the mode. Replies arrive asynchronously, either
 * through the serial DataReceived event or on a background thread reading the TCP stream. Both
 * paths store the raw text in the shared Response object and hand it to RaiseResponse.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO.Ports;
using System.Net.Sockets;

namespace TerminalLink
{
    internal partial class TerminalClient
    {
        /// <summary>
        /// Receives the raw reply text, including its leading four-digit length.
        /// </summary>
        public delegate void ResponseCallback(string response);

        /// <summary>
        /// Rebuilt on every send by BuildTransactionRequest and read only by BuildRequestBytes.
        /// </summary>
        Dictionary<string, string> TransactionRequest;
        SerialPort _serialPort;
        TcpClient _tcpClient;

        /// <summary>
        /// Encoded bytes of the latest request; SendRequest sets it, and whichever transport runs
        /// then writes it.
        /// </summary>
        byte[] request;

        /// <summary>
        /// Multicast handler list; it is null when nothing is attached.
        /// </summary>
        private ResponseCallback m_OnComplete;

        public void AttachResponseHandler(ResponseCallback value)
        {
            // Combine appends, so attaching the same handler twice makes it run twice per reply.
            this.m_OnComplete = (ResponseCallback)System.Delegate.Combine(this.m_OnComplete, value);
        }

        public void DetachResponseHandler(ResponseCallback value)
        {
            this.m_OnComplete = (ResponseCallback)System.Delegate.Remove(this.m_OnComplete, value);
        }

        public string Amount { get; set; }

        string requestCode;
        public string GetRequestCode() { return requestCode; }
        public void SetRequestCode(string value) { requestCode = value; }

        string transactionId;
        public string GetTransactionId() { return transactionId; }
        public void SetTransactionId(string value) { transactionId = value; }

        string receiptNumber;
        public string GetReceiptNumber() { return receiptNumber; }
        public void SetReceiptNumber(string value) { receiptNumber = value; }

        string cardNumber;
        public string GetCardNumber() { return cardNumber; }
        public void SetCardNumber(string value) { cardNumber = value; }

        string cashier;
        public string GetCashier() { return cashier; }
        public void SetCashier(string value) { cashier = value; }

        string branch;
        public string GetBranch() { return branch; }
        public void SetBranch(string value) { branch = value; }

        public string Service { get; set; }

        string operatorId;
        public string GetOperatorId() { return operatorId; }
        public void SetOperatorId(string value) { operatorId = value; }

        string additionalData;
        public string GetAdditionalData() { return additionalData; }
        public void SetAdditionalData(string value) { additionalData = value; }

        string extendedData;
        public string GetExtendedData() { return extendedData; }
        public void SetExtendedData(string value) { extendedData = value; }

        string portName;
        public string GetPortName() { return portName; }
        public void SetPortName(string value) { portName = value; }

        string ipAddress;
        public string GetIpAddress() { return ipAddress; }
        public void SetIpAddress(string value) { ipAddress = value; }

        int tcpPort;
        public int GetTcpPort() { return tcpPort; }
        public void SetTcpPort(int value) { tcpPort = value; }

        ConnectionMode mode;
        public ConnectionMode GetMode() { return mode; }
        public void SetMode(ConnectionMode value) { mode = value; }

        string lastRequest;
        public string GetLastRequest() { return lastRequest; }
        private void SetLastRequest(string value) { lastRequest = value; }

        /// <summary>
        /// One Response instance serves every send; each reply overwrites its RawResponse.
        /// </summary>
        readonly ValdaLor.Classes.Response response;
        public ValdaLor.Classes.Response GetResponse() { return response; }

        public TerminalClient()
        {
            TransactionRequest = new Dictionary<string, string>();
            response = new ValdaLor.Classes.Response();

            // The request code and transaction id start from string-table defaults, so a send
            // works without setting them.
            SetRequestCode(StringTable.StringLookup.WLwPSz9dCRr(-727851723 ^ -728161057));
            SetTransactionId(StringTable.StringLookup.WLwPSz9dCRr(unchecked(1064469112 - 706941484) ^ 357254792));
        }

        void BuildTransactionRequest()
        {
            // Clearing first drops fields from an earlier send, and it also keeps Add from
            // throwing on keys that are already present.
            TransactionRequest.Clear();

            TransactionRequest.Add(StringTable.StringLookup.WLwPSz9dCRr(1199729221 ^ 1200001969), GetTransactionId());
            TransactionRequest.Add(StringTable.StringLookup.WLwPSz9dCRr(1761746341 ^ 1762059353), Amount);
            TransactionRequest.Add(StringTable.StringLookup.WLwPSz9dCRr(1320793573 >> 5 ^ 40974251), GetRequestCode());
            TransactionRequest.Add(StringTable.StringLookup.WLwPSz9dCRr(-727851723 ^ -728160455), GetReceiptNumber());
            TransactionRequest.Add(StringTable.StringLookup.WLwPSz9dCRr(-2021976886 ^ -2021658914), GetCardNumber());
            TransactionRequest.Add(StringTable.StringLookup.WLwPSz9dCRr(-84099230 ^ -84392578), GetCashier());
            TransactionRequest.Add(StringTable.StringLookup.WLwPSz9dCRr(1144799035 ^ 1144571167), GetBranch());
            TransactionRequest.Add(StringTable.StringLookup.WLwPSz9dCRr(1991321002 ^ 121552107 ^ 1904945575), Service);
            TransactionRequest.Add(StringTable.StringLookup.WLwPSz9dCRr(unchecked(-964387980 - -229500460) ^ -734626932), GetOperatorId());
            // This value is empty, and BuildRequestBytes skips empty values, so this tag never
            // reaches the output.
            TransactionRequest.Add(StringTable.StringLookup.WLwPSz9dCRr(413734169 ^ 414052141), "");
            TransactionRequest.Add(StringTable.StringLookup.WLwPSz9dCRr(-1648609020 ^ 1807172435 ^ -166756245), StringTable.StringLookup.WLwPSz9dCRr(1825818237 ^ -1803861312 ^ -123171229));
        }

        byte[] BuildRequestBytes()
        {
            string allRequest = "";

            foreach (KeyValuePair<string, string> item in TransactionRequest)
            {
                // Null or empty values leave out the whole field, tag included, so unset
                // properties add nothing.
                if (string.IsNullOrEmpty(item.Value))
                    continue;

                // Each field is a two-character tag, then a three-digit value length, then the
                // value; a tag "AB" with "1500" gives "AB0041500". A value over 999 characters
                // gets four digits, because PadLeft never truncates.
                allRequest += item.Key.PadLeft(2, ' ') + item.Value.Length.ToString().PadLeft(3, '0') + item.Value;
            }
            if (!string.IsNullOrEmpty(GetAdditionalData()))
            {
                // One string-table sequence is swapped for another before splitting on '\n'; the
                // result is stored back, so the property now holds the replaced text.
                SetAdditionalData(GetAdditionalData().Replace(StringTable.StringLookup.WLwPSz9dCRr(717096943 >> 3 ^ 89620711), StringTable.StringLookup.WLwPSz9dCRr(-1490051025 >> 1 ^ -745041867)));
                foreach (var item in GetAdditionalData().Split('\n'))
                {
                    string ptElement = "";
                    string[] strings = item.Split('=');
                    // Only lines with exactly one '=' are used; "a=b=c" splits into three parts
                    // and is skipped.
                    if (strings.Length != 2)
                        continue;
                    // The name and the value each get their own tag and length, and the pair is
                    // then wrapped in an outer tag. For "x=12" the inner text is 2+3+1 plus 2+3+2,
                    // which is 13 characters, so the outer length is "013".
                    ptElement += StringTable.StringLookup.WLwPSz9dCRr(unchecked(-(-1125924511)) ^ 1125696731).PadLeft(2, ' ') + strings[0].Length.ToString().PadLeft(3, '0') + strings[0] +
                        StringTable.StringLookup.WLwPSz9dCRr(-560434145 ^ -560165405).PadLeft(2, ' ') + strings[1].Length.ToString().PadLeft(3, '0') + strings[1];
                    allRequest += StringTable.StringLookup.WLwPSz9dCRr(1863159295 ^ 578739221 ^ 1299688358).PadLeft(2, ' ') + ptElement.Length.ToString().PadLeft(3, '0') + ptElement;
                }
            }
            if (!string.IsNullOrEmpty(GetExtendedData()))
            {
                SetExtendedData(GetExtendedData().Replace(StringTable.StringLookup.WLwPSz9dCRr(594959641 ^ 594943235), StringTable.StringLookup.WLwPSz9dCRr(343733064 ^ 343716714)));
                foreach (var item in GetExtendedData().Split('\n'))
                {
                    string pt = "";
                    string[] strings = item.Split('=');
                    if (strings.Length != 2)
                        continue;
                    pt += StringTable.StringLookup.WLwPSz9dCRr(-1558467492 >> 6 ^ -24603419).PadLeft(2, ' ') + strings[0].Length.ToString().PadLeft(3, '0') + strings[0] +
                       StringTable.StringLookup.WLwPSz9dCRr(75440181 >> 4 ^ 4393055).PadLeft(2, ' ') + strings[1].Length.ToString().PadLeft(3, '0') + strings[1];
                    // Each extended pair is appended twice, under two different tags, with the
                    // same length prefix both times.
                    allRequest += StringTable.StringLookup.WLwPSz9dCRr(-1544009532 << 3 ^ 533118020).PadLeft(2, ' ') + pt.Length.ToString().PadLeft(3, '0') + pt + StringTable.StringLookup.WLwPSz9dCRr(-1502445994 ^ -1502182342).PadLeft(2, ' ') + pt.Length.ToString().PadLeft(3, '0') + pt;
                }
            }

            // All fields together are wrapped in one more tag plus a three-digit length of their
            // combined text.
            string fRECL = StringTable.StringLookup.WLwPSz9dCRr(unchecked(-472077227 + 499619472) ^ 27294443).PadLeft(2, ' ');
            int lenfi = allRequest.Length;
            string Lenfi = lenfi.ToString().PadLeft(3, '0');
            string fi = allRequest;
            string message = fRECL + Lenfi + fi;
            Console.WriteLine(message);

            // LastRequest keeps the message without the four-digit prefix added below.
            SetLastRequest(message);

            Encoding msgEnc = System.Text.Encoding.GetEncoding(1256);

            lenfi = message.Length;

            // The four-digit prefix counts characters. Code page 1256 is single-byte, so for
            // characters it can map this equals the byte count sent.
            string endMsg = lenfi.ToString().PadLeft(4, '0') + message;

            return msgEnc.GetBytes(endMsg);
        }

        public void SendRequest()
        {
            BuildTransactionRequest();

            request = BuildRequestBytes();

            // Any mode other than Tcp goes over serial.
            if (GetMode() == ConnectionMode.Tcp)
            {
                SendOverTcp();
                return;
            }
            SendOverSerial();
        }

        void SendOverSerial()
        {
            try
            {
                if (_serialPort == null)
                {
                    // The port is created once and reused. It is set to 19200 baud, 8 data bits,
                    // no parity, one stop bit, with RTS and DTR off and a 12-second read timeout.
                    _serialPort = new SerialPort(GetPortName(), 19200,
                        Parity.None, 8, StopBits.One);

                    _serialPort.DataReceived += new SerialDataReceivedEventHandler(
                       OnSerialDataReceived);

                    _serialPort.RtsEnable = false;

                    _serialPort.DtrEnable = false;

                    _serialPort.ReadTimeout = 12000;
                }
                else
                {
                    // A reused port is closed first, since opening a port that is already open
                    // throws.
                    _serialPort.Close();
                }

                // Open port

                _serialPort.Open();

                // Stale input is discarded so the reply handler doesn't read leftover bytes as the
                // start of a reply.
                _serialPort.DiscardInBuffer();

                _serialPort.DiscardOutBuffer();

                // Write returns at once; the reply comes later through OnSerialDataReceived.
                _serialPort.Write(request, 0, request.Length);

            }
            catch (Exception ex)
            {
                // Failures are only logged and the port closed; no callback is raised, so the
                // caller hears nothing.
                Console.WriteLine(StringTable.StringLookup.WLwPSz9dCRr(unchecked(-1179029347 - 361850386) ^ -1540558593) + ex.Message);

                _serialPort?.Close();
            }
        }

        /// <summary>
        /// Runs on a SerialPort event thread. It polls ReadExisting until it has the four-digit
        /// length, then until that many more characters arrive. With "0012", it stops once it holds
        /// 16 characters. int.Parse throws if the prefix isn't numeric.
        /// </summary>
        void OnSerialDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            var data = "";
            while (data.Length < 4)
            {
                data += _serialPort.ReadExisting();
            }

            var length = int.Parse(data.Substring(0, 4));
            while (data.Length < length + 4)
            {
                data += _serialPort.ReadExisting();
            }

            Console.WriteLine(StringTable.StringLookup.WLwPSz9dCRr(-936217786 ^ -935949862) + data);

            // RawResponse from POS
            GetResponse().RawResponse = data;
            RaiseResponse(GetResponse().RawResponse);

            // The port is closed after each reply; the next SendOverSerial reopens it.
            _serialPort.Close();
        }

        /// <summary>
        /// With no handlers the reply is dropped here, but GetResponse still holds it.
        /// </summary>
        void RaiseResponse(string data)
        {
            if (m_OnComplete == null)
                return;
            m_OnComplete(data);
        }

        void SendOverTcp()
        {

            #region TcpClientConnection

            try
            {
                // Each send uses a new connection, and any earlier one is closed.
                if (_tcpClient != null)
                    _tcpClient.Close();

                _tcpClient = new TcpClient(GetIpAddress(), GetTcpPort());

                NetworkStream stream = _tcpClient.GetStream();

                stream.Write(request, 0, request.Length);
                // Reading happens on a separate thread so SendRequest returns without waiting for
                // the terminal.
                new System.Threading.Thread(delegate () { ReadTcpResponse(stream); }).Start();

            }
            catch (Exception ex)
            {
                Console.WriteLine(StringTable.StringLookup.WLwPSz9dCRr(2087946958 >> 1 ^ 1044201427) + ex.Message);

                _tcpClient?.Close();
            }
            #endregion
        }

        /// <summary>
        /// Reads in 500-byte chunks. It stops when the peer closes the stream, when the first four
        /// bytes don't parse as an integer, or once length+4 bytes are in; a "0120" prefix stops at
        /// 124 or more bytes. GetBuffer avoids a copy, and its first four bytes are already valid
        /// here.
        /// </summary>
        void ReadTcpResponse(NetworkStream stream)
        {
            var data = new byte[500];

            var received = new System.IO.MemoryStream();
            int read;
            try
            {
                while ((read = stream.Read(data, 0, data.Length)) > 0)
                {
                    received.Write(data, 0, read);
                    int length;
                    if (received.Length >= 4 && (!int.TryParse(Encoding.ASCII.GetString(received.GetBuffer(), 0, 4), out length) || received.Length >= length + 4))
                        break;
                }
            }
            catch (System.IO.IOException ex)
            {
                // On an IOException the connection is closed and no callback is raised.
                Console.WriteLine(ex.Message);

                _tcpClient.Close();
                return;
            }

            // The reply is decoded as ASCII, not as the code page 1256 used for the request, so
            // any bytes above 127 don't keep their 1256 meaning.
            GetResponse().RawResponse = Encoding.ASCII.GetString(received.ToArray());

            RaiseResponse(GetResponse().RawResponse);

            _tcpClient.Close();
        }

        /// <summary>
        /// Opens and closes a throwaway connection, using locals rather than the shared _tcpClient
        /// and _serialPort fields. It returns false for any exception, or for a mode that is
        /// neither Tcp nor Serial.
        /// </summary>
        public bool TestConnection()
        {
            try
            {
                if (GetMode() == ConnectionMode.Tcp)
                {
                    TcpClient tcpClient = new TcpClient(GetIpAddress(), GetTcpPort());

                    if (!tcpClient.Connected)
                        return false;

                    tcpClient.Close();

                    return true;
                }

                if (GetMode() == ConnectionMode.Serial)
                {
                    // This local shadows the _serialPort field, so the port used by SendOverSerial
                    // is left untouched.
                    SerialPort _serialPort = new SerialPort(GetPortName(), 19200,
                   Parity.None, 8, StopBits.One);

                    _serialPort.Open();

                    if (!_serialPort.IsOpen)
                        return false;

                    _serialPort.Close();

                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                Console.WriteLine(StringTable.StringLookup.WLwPSz9dCRr(1050471244 ^ -698169366 ^ -386214296) + ex.Message);
                return false;
            }
        }
    }
}
