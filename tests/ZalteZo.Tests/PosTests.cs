/*
 * Tests the Pos entity's storage calls (insert, duplicate check, default, update, status, list
 * filters and delete) and checks that PosSend reports a failure when nothing listens at the
 * terminal's address. The second test runs each device and connection type once against a closed
 * loopback port, and waits on ResultReceived, which is raised from another thread.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ValdaLor.Classes;
using Xunit;

namespace ZalteZo.Tests
{
    /// <summary>
    /// دستگاه‌های کارتخوان: ثبت و فهرست از راه Pos، و پرداخت بی دستگاه که باید با پیام خطا برگردد
    /// </summary>
    public class PosTests : IClassFixture<DatabaseFixture>
    {
        static Pos NewPos(string name, int device, int conType, string ip)
        {
            // The fields each test terminal shares. Only name, device, connection type and address
            // vary.
            return new Pos { Name = name, DeviceID = device, ConType = conType, IP = ip, Com = "", Terminal = "88780378", MethodID = 1, BankID = 0, Status = true };
        }

        [Fact]
        public void Terminals_SavedListedDefaultUpdatedDeleted()
        {
            int a = Pos.Insert(NewPos("سوپا", 1, 1, "127.0.0.1"));
            int b = Pos.Insert(NewPos("پاسارگاد", 5, 1, "127.0.0.1:8888"));
            // With ID 0, meaning a new row, an existing name counts as a duplicate.
            Assert.True(Pos.CheckDuplicate(0, "سوپا"));
            // Passing a's own ID excludes a from the check, so its own name is not a duplicate.
            Assert.False(Pos.CheckDuplicate(a, "سوپا"));

            Pos.SetDefault(b);
            Assert.Equal(b, Pos.GetDefault().ID);
            // The test expects the default terminal b listed before a.
            Assert.Equal(new[] { b, a }, Pos.GetList(true, true).Select(x => x.ID));

            Pos p = Pos.Get(b);
            p.Name = "پاسارگاد مرکزی";
            p.IP = "127.0.0.1:9999";
            // Update returns 1 for the single row it changed.
            Assert.Equal(1, Pos.Update(p));
            p = Pos.Get(b);
            // The update keeps DeviceID, Default and Status as they were, and changes only name
            // and address.
            Assert.Equal(("پاسارگاد مرکزی", "127.0.0.1:9999", 5, 1, true), (p.Name, p.IP, p.DeviceID, p.Default, p.Status));

            Pos.SetStatus(a, false);
            // A disabled terminal drops out of GetList(true, true) but still appears in
            // GetList(null, false), in ID order.
            Assert.Equal(new[] { b }, Pos.GetList(true, true).Select(x => x.ID));
            Assert.Equal(new[] { a, b }, Pos.GetList(null, false).Select(x => x.ID));

            Pos.Delete(a);
            // Get returns null for a deleted ID.
            Assert.Null(Pos.Get(a));
            Assert.Single(Pos.GetList(null, true));
        }

        [Fact]
        public void PosSend_NoDevice_ReportsFailureThroughResultReceived()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Port 0 lets the system pick a free port. Stopping the listener leaves that port
            // closed, so connections to it are refused.
            string closed = "127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            // Dej, BehPardakht, Shetab (SDK and its raw TCP), Parsian, Top, Zarinpal (its own socket client), Zarinpal kiosk
            foreach (var (device, conType) in new[] { (1, 1), (2, 1), (3, 1), (3, 3), (5, 1), (6, 1), (7, 1), (8, 1) })
            {
                // Each device is tried on a copy made by CreateCopy from the same closed address.
                Pos pos = Pos.CreateCopy(NewPos("بی دستگاه", device, conType, closed));
                string result = null;
                var done = new ManualResetEventSlim();
                // The event comes from another thread, so a ManualResetEventSlim signals the test
                // when the result is set.
                pos.ResultReceived += r => { result = r; done.Set(); };
                pos.PosSend(1000);
                // Up to 10 seconds for each device. The device number in the message tells which
                // protocol gave no answer.
                Assert.True(done.Wait(10000), "no answer from device " + device);
                Assert.False(string.IsNullOrEmpty(result), "empty answer from device " + device);
                // Any non-empty answer other than the approval text is accepted as the failure
                // report.
                Assert.NotEqual("پذیرفته شده", result);
            }
        }
    }
}
