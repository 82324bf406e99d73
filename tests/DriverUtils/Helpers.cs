using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using DriverUtils.PhysicalLayer;

namespace Tests.DriverUtils
{
    /// <summary>
    /// A hardware level that records what is written and raises OnReadBytes with the bytes a test feeds.
    /// </summary>
    public class FakeHardware : IHardwareLevel
    {
        public readonly List<byte[]> Written = new List<byte[]>();
        /// <summary>Writes that throw before the next ones go through, as on a lost connection.</summary>
        public int FailingWrites;

        public event Action<string> OnRead;
        public event Action<byte[], int> OnReadBytes;
        public event Action OnStarted;
        public event Action OnStoped;

        public void Initialize(IHardwareSettings settings) { }
        public void Start() { OnStarted?.Invoke(); }
        public void Stop() { OnStoped?.Invoke(); }
        public void Write(byte message) { Write(new[] { message }); }
        public void Write(byte[] message)
        {
            if (FailingWrites > 0)
            {
                FailingWrites--;
                throw new System.IO.IOException("write failed");
            }
            Written.Add(message);
        }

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
    /// ASTM E1381 frames: STX, frame number, text, ETX (ETB for an intermediate frame), two hex digits of
    /// the sum from the frame number through ETX, CR LF.
    /// </summary>
    public static class AstmFrame
    {
        public static string Make(int number, string text, int checksumOffset = 0, string end = "\x03")
        {
            var body = (number % 8) + text + end;
            var sum = (body.Sum(c => c) + checksumOffset) % 256;
            return "\x02" + body + sum.ToString("X2") + "\r\n";
        }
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
