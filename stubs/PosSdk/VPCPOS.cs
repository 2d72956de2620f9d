// Stand-in for the Zarinpal kiosk PC-POS SDK (VPCPOS.dll; ValdaLor.Classes.Pos DeviceID 8): only the members Pos
// calls. No device work: SendMessage answers 1, the code Pos reads as a connection error.
namespace VPCPOS
{
    public class clsCommunication
    {
        public int ConnType;
        public int TimeOut;
        public string IPAddress;
        public int IPPort;
        public int BaundRate;
        public int PortNumber;
    }

    public class clsrequests
    {
        public clsMessage.MsgType msgTyp;
        public int bankId;
        public bool POSSerialEnable;
        public string POSSerialData;
        public string terminalID;
        public string amount;
        public string printStr;
    }

    public class clsMessage
    {
        public enum MsgType { Sale }

        public int CancelTimeout;
        public clsrequests crequest;
        public int IsRecievingData;

        public int SendMessage(int count)
        {
            return 1;
        }
    }
}
