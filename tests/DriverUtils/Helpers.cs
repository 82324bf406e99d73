using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using DriverUtils;
using DriverUtils.PhysicalLayer;
using DriverUtils.PresentationLayer;
using DriverUtils.SessionLayer;

namespace Tests.DriverUtils
{
    /// <summary>
    /// A hardware level that records what is written and raises OnReadBytes with the bytes a test feeds.
    /// </summary>
    public class FakeHardware : IHardwareLevel
    {
        public readonly List<byte[]> Written = new List<byte[]>();

        public event Action<string> OnRead;
        public event Action<byte[], int> OnReadBytes;
        public event Action OnStarted;
        public event Action OnStoped;

        public void Initialize(IHardwareSettings settings) { }
        public void Start() { OnStarted?.Invoke(); }
        public void Stop() { OnStoped?.Invoke(); }
        public void Write(byte message) { Write(new[] { message }); }
        public void Write(byte[] message) { Written.Add(message); }

        public void Feed(string chunk) { Feed(Encoding.ASCII.GetBytes(chunk)); }
        public void Feed(byte[] buffer, int len = -1) { OnReadBytes?.Invoke(buffer, len < 0 ? buffer.Length : len); }

        /// <summary>
        /// Returns what was written since the last call, as one string.
        /// </summary>
        public string Take()
        {
            var s = string.Concat(Written.Select(w => Encoding.ASCII.GetString(w)));
            Written.Clear();
            return s;
        }
    }

    /// <summary>
    /// A message of text lines, one record a line.
    /// </summary>
    public class LineMessage : Message<string>
    {
        public LineMessage() { }
        public LineMessage(params string[] lines) { foreach (var l in lines) AddRecord(l); }
        public IEnumerable<string> Lines => Records;
        protected override string[] splitString(string messageString) => messageString.Split('\r');
        protected override string createRecord(string recordString) => recordString;
    }

    /// <summary>
    /// HL7-like framing (VT, segments ended by CR, FS CR): the segment end byte leads each frame.
    /// </summary>
    public class MllpFrame : FramedMessage<string, LineMessage>
    {
        public override FrameCheckResult AddFrame(byte[] frameBytes)
        {
            var s = Encoding.GetString(frameBytes);
            PutRecord(s.Length > 1 ? s.Substring(1) : null);
            return FrameCheckResult.Ok;
        }
    }

    public class MllpProtocol : HL7LikeSessionProtocol<MllpFrame, LineMessage, string, LineMessage>
    {
        public MllpProtocol() : base(Encoding.ASCII) { }
        protected override bool IsMessageEnd(byte[] bytes, int i) => bytes[i] == 0x1C;
        protected override bool IsMessageSegmentEnd(byte[] bytes, int i) => bytes[i] == 0x0D;
        protected override bool IsStartOfMessage(byte[] bytes, ref int i) => bytes[i] == 0x0B;
        protected override string[] MakeFrames(LineMessage[] messages, bool isMakeFramesByMessages) =>
            messages.Select(m => "\x0B" + string.Join("\r", m.Lines) + "\r\x1C\r").ToArray();
    }

    /// <summary>
    /// ASTM E1381 frames: STX, frame number, text, ETX, two hex digits of the sum from the frame number
    /// through ETX, CR LF. One record a frame.
    /// </summary>
    public class AstmFrame : FramedMessage<string, LineMessage>
    {
        public static string Make(int number, string text, int checksumOffset = 0)
        {
            var body = (number % 8) + text + "\x03";
            var sum = (body.Sum(c => c) + checksumOffset) % 256;
            return "\x02" + body + sum.ToString("X2") + "\r\n";
        }

        public override FrameCheckResult AddFrame(byte[] frameBytes)
        {
            var s = Encoding.GetString(frameBytes);
            if (s.Length < 6 || !s.EndsWith("\r\n") || Make(s[0] - '0', s.Substring(1, s.Length - 6)) != "\x02" + s)
                return FrameCheckResult.Bad;
            PutRecord(s.Substring(1, s.Length - 6));
            return FrameCheckResult.CompleteOk;
        }
    }

    public class AstmProtocol : AstmLikeSessionProtocol<AstmFrame, LineMessage, string, LineMessage>
    {
        public AstmProtocol() : base(Encoding.ASCII) { }
        protected override byte[] GetACKOnNextFrame(AstmFrame framedMessage) => new byte[] { 6 };
        protected override byte[] GetNAK() => new byte[] { 0x15 };
        protected override int getMessageTailCounter() => 5;
        protected override bool IsMessageEnd(byte[] bytes, int i) => bytes[i] == 3 || bytes[i] == 0x17;
        protected override bool IsStartOfMessage(byte[] bytes, ref int i) => bytes[i++] == 2;
        protected override void sendOnMessageEnd() { }
        protected override bool IsEOT(byte[] bytes, int i) => bytes[0] == 4;
        protected override bool IsPing(byte[] bytes) => bytes[0] == 6;
        protected override byte[] GetLineBindOK() => new byte[] { 6 };
        protected override bool IsLineBind(byte[] bytes) => bytes[0] == 5;
        protected override byte[] GetEOT() => new byte[] { 4 };
        protected override bool IsACK(byte[] bytes) => bytes[0] == 6;
        protected override bool IsNAK(byte[] bytes) => bytes[0] == 0x15;
        protected override bool IsEnquiry(byte[] bytes) => bytes[0] == 5;
        protected override void Ping() { hardware.Write(5); }
        protected override void StartSending() { hardware.Write(5); }
        protected override string[] MakeFrames(LineMessage[] messages, bool isMakeFramesByMessages)
        {
            int n = 1;
            return messages.SelectMany(m => m.Lines).Select(l => AstmFrame.Make(n++, l)).ToArray();
        }
    }

    public class TestDriverSettings : DriverSettingsBase
    {
        public override bool CheckSettings() => true;
    }

    /// <summary>
    /// Keeps the messages handed to ProcessMessage and answers each with Reply, when set.
    /// </summary>
    public class TestDriver<TProtocol> : Driver<LineMessage, LineMessage, TProtocol, TestDriverSettings>
        where TProtocol : class, IBiSessionLayerProtocol<LineMessage, LineMessage>, new()
    {
        public readonly List<LineMessage> Received = new List<LineMessage>();
        public Func<LineMessage, LineMessage> Reply;

        protected override void ProcessMessage(LineMessage message)
        {
            Received.Add(message);
            if (Reply != null)
                SendMessage(Reply(message));
        }

        public void Send(params LineMessage[] messages) { SendMessage(messages); }
    }

    public static class Wait
    {
        private static readonly object cs = new object();

        /// <summary>
        /// The program installs its logger at start-up; the protocols log through it directly.
        /// </summary>
        public static void EnsureLogger()
        {
            lock (cs)
                if (CommonLib.ApplicationLogger.Logger == null)
                    CommonLib.ApplicationLogger.Initialize(CommonLib.LogLevel.Error,
                        System.IO.Path.Combine(System.IO.Path.GetTempPath(), "driverutils_tests_" + Environment.ProcessId + ".log"));
        }

        /// <summary>
        /// Polls until the condition holds; false after the timeout.
        /// </summary>
        public static bool Until(Func<bool> condition, int timeoutMs = 20000)
        {
            var end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            while (!condition())
            {
                if (DateTime.UtcNow > end)
                    return false;
                Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>
        /// A TCP port nobody listens on at the moment.
        /// </summary>
        public static int FreePort()
        {
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            var port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
