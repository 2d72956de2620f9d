// Stand-in for the card terminal (POS device) that ValdaLor.Classes.Pos reaches over TCP, for the device types whose
// protocol is this project's own code:
//   - Shetab kiosk (DeviceID 3, ConType 3): raw JSON {"RequestType":"TCPSaleWitoutPrint","Amount":".."}; answers
//     {"ResponseCode":"100"} (approved) or "110" (not enough balance), read by Pos.TCP_IP_Shetab / GetResult;
//   - Azarakhsh (DeviceID 4, ConType 1, TerminalLink.TerminalClient): 4-digit length, "RQ" header, fields
//     tag + 3-digit length + value (amount in AM); answers the same layout with field RS "00" or "51" (ValdaLor.Classes.Response);
//   - Zarinpal (DeviceID 7, ConType 1, PosTerminal.TerminalClient): "NPOSREQ", type, fields with 2-digit lengths;
//     answers "NPOSRES" + fields with 2-digit lengths, response code 00 or 51 (ValdaLor.Classes.NovinPosResponse).
// Listens on 127.0.0.1 only. It reads the amount from each request and declines it when it equals DeclinedAmount.
// In a test: using (var t = new StandIns.CardTerminal(0)) { ... "127.0.0.1:" + t.Port ... }
// From the shell: mcs -d:CARD_TERMINAL_MAIN -out:/tmp/CardTerminal.exe stubs/PosTerminal/CardTerminal.cs
//                 mono /tmp/CardTerminal.exe 1362 [declined-amount]
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace StandIns
{
    public class CardTerminal : IDisposable
    {
        private readonly TcpListener listener;

        /// <summary>درگاهی که دستگاه روی آن گوش می‌دهد</summary>
        public int Port { get; }

        /// <summary>مبلغی (همان که برنامه می‌فرستد) که دستگاه آن را رد می‌کند</summary>
        public double DeclinedAmount = -1;

        /// <summary>آخرین مبلغی که دستگاه دریافت کرد</summary>
        public string LastAmount;

#if CARD_TERMINAL_MAIN
        public static void Main(string[] args)
        {
            var terminal = new CardTerminal(args.Length > 0 ? int.Parse(args[0]) : 1362);
            if (args.Length > 1) terminal.DeclinedAmount = double.Parse(args[1]);
            Console.WriteLine("card terminal on 127.0.0.1:" + terminal.Port + ", declines " + terminal.DeclinedAmount);
            Thread.Sleep(Timeout.Infinite);
        }
#endif

        public CardTerminal(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Stop();
        }

        private void Accept()
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch { return; }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                NetworkStream stream = client.GetStream();
                stream.ReadTimeout = 5000;
                string request = "", answer = null;
                byte[] buffer = new byte[4096];
                try
                {
                    while (answer == null)
                    {
                        int count = stream.Read(buffer, 0, buffer.Length);
                        if (count == 0) return;
                        request += Encoding.GetEncoding(1256).GetString(buffer, 0, count);
                        answer = Answer(request);
                    }
                    byte[] data = Encoding.ASCII.GetBytes(answer);
                    stream.Write(data, 0, data.Length);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("card terminal: " + ex.Message);
                }
            }
        }

        private bool Approves(string amount)
        {
            LastAmount = amount;
            double value;
            return !double.TryParse(amount, out value) || value != DeclinedAmount;
        }

        /// <summary>پاسخ به درخواست کامل، یا null تا بقیه درخواست برسد</summary>
        private string Answer(string request)
        {
            if (request.StartsWith("{"))
            {
                if (!request.Contains("}")) return null;
                string amount = Regex.Match(request, "\"Amount\":\"([^\"]*)\"").Groups[1].Value;
                return "{\"ResponseCode\":\"" + (Approves(amount) ? "100" : "110") + "\",\"Amount\":\"" + amount + "\"}";
            }
            if (request.StartsWith("NPOSREQ"))
                return NovinAnswer(request);
            if (request.Length < 4 || request.Length < 4 + int.Parse(request.Substring(0, 4))) return null;
            string fields = request.Substring(9), am = "";
            for (int i = 0; i + 5 <= fields.Length; i += 5 + int.Parse(fields.Substring(i + 2, 3)))
                if (fields.Substring(i, 2).Trim() == "AM") am = fields.Substring(i + 5, int.Parse(fields.Substring(i + 2, 3)));
            string body = "AM" + am.Length.ToString("000") + am + "RS002" + (Approves(am) ? "00" : "51");
            string message = "RP" + body.Length.ToString("000") + body;
            return message.Length.ToString("0000") + message;
        }

        // NPOSREQ, type (1 digit), merchant, amount, stan, rnn (2-digit lengths), "77" + batch, time, pan, terminal, "72" + sequence
        private string NovinAnswer(string request)
        {
            int position = 8;
            string[] values = new string[7];
            for (int i = 0; i < 7; i++)
            {
                if (i == 4) position += 4;
                if (position + 2 > request.Length) return null;
                int length = int.Parse(request.Substring(position, 2));
                if (position + 2 + length > request.Length) return null;
                values[i] = request.Substring(position + 2, length);
                position += 2 + length;
            }
            if (request.Length < position + 3) return null;
            string code = Approves(values[1]) ? "00" : "51";
            string answer = "NPOSRES";
            foreach (string value in new[] { values[6], values[2], values[3], "01", "1", code, values[5], DateTime.Now.ToString("HHmmss") })
                answer += value.Length.ToString("00") + value;
            return answer;
        }
    }
}
