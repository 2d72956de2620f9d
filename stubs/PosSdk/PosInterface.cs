// Stand-in for the BehPardakht PC-POS SDK (namespace PosInterface; ValdaLor.Classes.Pos DeviceID 2): only the members
// Pos calls. ListenPos binds no port (every new Pos calls it, so listing terminals must not need a device);
// a payment answers OnFinish with the "no connection" text on a background thread, as the real SDK answers asynchronously.
using System;
using System.Threading;

namespace PosInterface
{
    public interface ITransactionDoneHandler
    {
        void OnFinish(string message);
        void OnPosInquiryRequest(string data, string ip);
        PosInquiryTitleResponseModel OnTitleRequest();
        void OnTransactionDone(TransactionResult result);
    }

    public class PosInquiryTitleResponseModel
    {
        public string Title;
        public int MinimumCharacter;
        public int MaximumCharacter;
    }

    public class TransactionResult
    {
    }

    public class PCPos
    {
        public PCPos(int port) { }

        public void ListenPos(ITransactionDoneHandler handler) { }

        public void InitLAN(string ip) { }

        public void InitSerial(string com, int baudRate) { }

        public void DoASyncPayment(string amount, string payerId, string merchantMessage, DateTime time, ITransactionDoneHandler handler)
        {
            new Thread(() => handler.OnFinish(PosSdk.NoDevice.Message)) { IsBackground = true }.Start();
        }
    }
}
