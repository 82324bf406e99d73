using System.Linq;
using System.Text;
using Xunit;

namespace Tests.DriverUtils
{
    /// <summary>
    /// The session protocols under a host driver, over a hardware level that records its writes.
    /// </summary>
    public class SessionLayerTests
    {
        private const string ENQ = "\x05", ACK = "\x06", NAK = "\x15", EOT = "\x04";

        private static (TestDriver<T> driver, FakeHardware hw) Start<T>(bool doPing = false)
            where T : class, global::DriverUtils.SessionLayer.IBiSessionLayerProtocol<LineMessage, LineMessage>, new()
        {
            Wait.EnsureLogger();
            var driver = new TestDriver<T>();
            var hw = new FakeHardware();
            driver.Initialize(new TestDriverSettings());
            driver.Start(hw, doPing);
            return (driver, hw);
        }

        [Fact]
        public void Hl7Like_ReceivesMessageInChunks_AndAnswers()
        {
            var (driver, hw) = Start<MllpProtocol>();
            driver.Reply = m => new LineMessage("MSH|ACK", "MSA|AA|" + m.Lines.First());

            hw.Feed("\x0BMSH|ORU\rPID|1");
            hw.Feed("|PAT\rOBX|GLU|5.4");
            Assert.Empty(driver.Received);
            hw.Feed("\r\x1C\r");

            Assert.Equal(new[] { "MSH|ORU", "PID|1|PAT", "OBX|GLU|5.4" }, Assert.Single(driver.Received).Lines);
            Assert.Equal("\x0BMSH|ACK\rMSA|AA|MSH|ORU\r\x1C\r", hw.Take());
        }

        [Fact]
        public void Hl7Like_PingInReusedBuffer_IsAnsweredByItsLength()
        {
            var (driver, hw) = Start<MllpProtocol>();
            var buffer = new byte[1024];
            Encoding.ASCII.GetBytes("\x02\x0BMSH|OLD\r\x1C\r").CopyTo(buffer, 0);

            hw.Feed(buffer, 1);

            Assert.Equal("\x02", hw.Take());
            Assert.Empty(driver.Received);
        }

        [Fact]
        public void AstmLike_ReceivesEnqFramesEot_WithAcks()
        {
            var (driver, hw) = Start<AstmProtocol>(doPing: true);
            Assert.Equal(ENQ, hw.Take());
            hw.Feed(ACK);
            Assert.Equal(EOT, hw.Take());

            hw.Feed(ENQ);
            Assert.Equal(ACK, hw.Take());
            var frame = AstmFrame.Make(1, "H|\\^&");
            hw.Feed(frame.Substring(0, 4));
            hw.Feed(frame.Substring(4));
            Assert.Equal(ACK, hw.Take());
            hw.Feed(AstmFrame.Make(2, "L|1|N"));
            Assert.Equal(ACK, hw.Take());
            Assert.Empty(driver.Received);
            hw.Feed(EOT);

            Assert.Equal(new[] { "H|\\^&", "L|1|N" }, Assert.Single(driver.Received).Lines);
            Assert.Equal("", hw.Take());
        }

        [Fact]
        public void AstmLike_SendsFrameByFrameOnAck()
        {
            var (driver, hw) = Start<AstmProtocol>();

            driver.Send(new LineMessage("H|\\^&", "L|1|N"));
            Assert.Equal(ENQ, hw.Take());
            hw.Feed(ACK);
            Assert.Equal(AstmFrame.Make(1, "H|\\^&"), hw.Take());
            hw.Feed(ACK);
            Assert.Equal(AstmFrame.Make(2, "L|1|N"), hw.Take());
            hw.Feed(ACK);
            Assert.Equal(EOT, hw.Take());
            hw.Feed(ACK);
            Assert.Equal(EOT, hw.Take()); // an ACK on an idle line is a ping answer
        }

        [Fact]
        public void AstmLike_BadChecksumIsRefusedWithNak_AndTheResentFrameAccepted()
        {
            var (driver, hw) = Start<AstmProtocol>();
            hw.Feed(ENQ);
            hw.Take();

            hw.Feed(AstmFrame.Make(1, "R|1|^^^GLU|5.4", checksumOffset: 1));
            Assert.Equal(NAK, hw.Take());
            hw.Feed(AstmFrame.Make(1, "R|1|^^^GLU|5.4"));
            Assert.Equal(ACK, hw.Take());
            hw.Feed(EOT);

            Assert.Equal(new[] { "R|1|^^^GLU|5.4" }, Assert.Single(driver.Received).Lines);
        }

        [Fact]
        public void AstmLike_SendingFrameRefusedWithNak_IsResent()
        {
            var (driver, hw) = Start<AstmProtocol>();
            driver.Send(new LineMessage("O|1|S123"));
            hw.Take();
            hw.Feed(ACK);
            var frame = hw.Take();

            hw.Feed(NAK);
            Assert.Equal(frame, hw.Take());
            hw.Feed(ACK);
            Assert.Equal(EOT, hw.Take());
        }

        [Fact]
        public void AstmLike_OnContentionTheDeviceGoesFirst_ThenOurMessage()
        {
            var (driver, hw) = Start<AstmProtocol>();
            driver.Send(new LineMessage("O|1|S123"));
            Assert.Equal(ENQ, hw.Take());

            hw.Feed(ENQ);
            Assert.Equal(ACK, hw.Take());
            hw.Feed(AstmFrame.Make(1, "R|1|X"));
            Assert.Equal(ACK, hw.Take());
            hw.Feed(EOT);
            Assert.Single(driver.Received);
            Assert.Equal(ENQ, hw.Take());

            hw.Feed(ACK);
            Assert.Equal(AstmFrame.Make(1, "O|1|S123"), hw.Take());
        }

        [Fact]
        public void Driver_StopBeforeStart_IsHarmless()
        {
            var driver = new TestDriver<AstmProtocol>();
            driver.Stop();
            Assert.False(driver.IsStarted);
        }
    }
}
