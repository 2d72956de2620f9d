// Stand-in for the SSP1126 PC-POS SDK (SSP1126.PcPos.dll, Dej terminals; ValdaLor.Classes.Pos DeviceID 1): only the
// members Pos calls. No device work: a purchase or a connection test raises PosResultReceived at once with the
// "no connection" answer.
namespace SSP1126.PcPos.Infrastructure
{
    public enum ResponseLanguage { Farsi }

    public enum AsyncType { Sync_Task }

    public class PosResult
    {
        public string ResponseDescription;
    }
}

namespace SSP1126.PcPos.BaseClasses
{
    using SSP1126.PcPos.Infrastructure;

    public delegate void SSPPosResultReceivedDelegate(PosResult result);

    public class PcPosFactory
    {
        public event SSPPosResultReceivedDelegate PosResultReceived;

        public void SetLan(string ip) { }

        public void SetCom(string com) { }

        public void Initialization(ResponseLanguage language, int retry, AsyncType asyncType) { }

        public void ConnectionTest() { NoConnection(); }

        public void PcStarterPurchase(string amount, string payerId, string billId, string payId, string accountId, string description, string extra, int accountIndex, object sharing, long timeout)
        {
            NoConnection();
        }

        private void NoConnection()
        {
            PosResultReceived?.Invoke(new PosResult { ResponseDescription = PosSdk.NoDevice.Message });
        }
    }
}
