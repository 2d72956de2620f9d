// Stand-in for the Shetab PC-POS SDK (POS_PC_v3.dll; ValdaLor.Classes.Pos DeviceID 3, ConType 1 and 2): only the
// members Pos calls. No device work: a sale raises the "no connection" error, as the SDK does when the terminal
// cannot be reached (Pos shows the exception's message).
namespace POS_PC_v3
{
    public class Result
    {
        public int ReturnCode;
    }

    public class Transaction
    {
        public class Connection
        {
            public int POSPC_TCPCOMMU_SocketRecTimeout;
            public string CommunicationType;
            public string POS_IP;
            public int POS_PORTtcp;
            public string PC_PORT_Name;
            public int PC_PORT_BaudRate;
        }

        public Transaction(Connection connection) { }

        public Result Debits_Goods_And_Service(string payerId, string billId, string payId, string amount, string accountId, string description, string extra)
        {
            throw new System.InvalidOperationException(PosSdk.NoDevice.Message);
        }
    }
}
