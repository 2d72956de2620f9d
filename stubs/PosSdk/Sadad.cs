// Stand-in for the Sadad/Parsian PC-POS SDK (Sadad.PcPos.Core; ValdaLor.Classes.Pos DeviceID 5): only the members Pos
// calls. No device work: a sale answers with the "no connection" text as its status.
namespace Sadad.PcPos.Core
{
    public enum PcPosConnectionType { TCP, COM }

    public class PosResult
    {
        public string PcPosStatus;
    }

    public class PcPosBusiness
    {
        public string Amount;
        public PcPosConnectionType ConnectionType;
        public string Ip;
        public int Port;
        public string ComPortName;

        public PosResult SyncSaleTransaction()
        {
            return new PosResult { PcPosStatus = PosSdk.NoDevice.Message };
        }
    }
}
