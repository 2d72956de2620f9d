// Stand-in for the Top PC-POS SDK (PcPosClassLibrary.dll; ValdaLor.Classes.Pos DeviceID 6): only the members Pos
// calls. No device work: a sale answers with an error carrying the "no connection" text.
namespace PcPosClassLibrary
{
    public class RecievedData
    {
        public bool HasError;
        public string ErrorMessage;
    }

    public class PCPOS
    {
        public PCPOS(int port, string ip) { }

        public PCPOS(string com) { }

        public RecievedData SyncSale(long amount)
        {
            return new RecievedData { HasError = true, ErrorMessage = PosSdk.NoDevice.Message };
        }

        public void Close() { }
    }
}
