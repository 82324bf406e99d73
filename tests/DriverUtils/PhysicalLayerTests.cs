/*
 * Exercises each hardware level the settings' factory hands out (TCP server, TCP client, file
 * system, serial, USB HID) against a peer that the test plays on this machine. Each test
 * subscribes Collect before calling Start, so no early bytes are lost. It then drives one side and
 * polls with Wait.Until until the collected text matches. It stops the level in a finally block so
 * a failed assertion leaves no listener, port or timer running. The collected bytes are filled on
 * the level's thread and read on the test thread, so both sides touch them only under a lock on
 * the list itself.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using DriverUtils.PhysicalLayer;
using DriverUtils.PhysicalLayer.FileSystem;
using DriverUtils.PhysicalLayer.Serial;
using DriverUtils.PhysicalLayer.TcpIP;
using DriverUtils.PhysicalLayer.UsbHid;
using Microsoft.Win32.SafeHandles;
using Xunit;

namespace Tests.DriverUtils
{
    /// <summary>
    /// The hardware levels as the settings' factory hands them out, against peers on this machine.
    /// </summary>
    public class PhysicalLayerTests
    {
        /// <summary>
        /// Collects what a level reads.
        /// </summary>
        private static List<byte> Collect(IHardwareLevel level)
        {
            var read = new List<byte>();
            // Only the first len bytes are copied, because the level may pass a buffer larger than
            // what it read; the lock guards AddRange against a concurrent Text call from the
            // polling test thread.
            level.OnReadBytes += (bytes, len) => { lock (read) read.AddRange(bytes.Take(len)); };
            return read;
        }

        private static string Text(List<byte> read)
        {
            // The same lock as the handler, so the snapshot never sees a half-added chunk.
            lock (read) return Encoding.ASCII.GetString(read.ToArray());
        }

        private static string ReadFrom(Stream stream, int count)
        {
            var buffer = new byte[count];
            int got = 0;
            // Stream.Read may return fewer bytes than asked, so this loops until count bytes have
            // arrived; a 0 from Read means the peer closed, and the shorter string then fails the
            // assertion instead of blocking.
            while (got < count)
            {
                var n = stream.Read(buffer, got, count - got);
                if (n <= 0) break;
                got += n;
            }
            return Encoding.ASCII.GetString(buffer, 0, got);
        }

        [Fact]
        public void TcpServer_ExchangesBytesWithAClient()
        {
            var port = Wait.FreePort();
            // In server mode the level listens on the port and the test connects to it as the
            // client.
            var level = PhysicalLayerHelper.Factory.GetHardwareLevel(new TcpIpHardwareSettings { Mode = TcpIpMode.Server, Port = port });
            var read = Collect(level);
            level.Start();
            try
            {
                using (var client = new TcpClient())
                {
                    client.Connect(IPAddress.Loopback, port);
                    var stream = client.GetStream();
                    // Bounds the blocking ReadFrom below, so a level that never answers fails the
                    // test after 20 s instead of hanging it.
                    stream.ReadTimeout = 20000;
                    stream.Write(Encoding.ASCII.GetBytes("\x05"));
                    Assert.True(Wait.Until(() => Text(read) == "\x05"));

                    level.Write(Encoding.ASCII.GetBytes("\x06"));
                    Assert.Equal("\x06", ReadFrom(stream, 1));
                }
            }
            finally
            {
                level.Stop();
            }
        }

        [Fact]
        public void TcpClient_ExchangesBytes_AndReconnectsAfterThePeerDrops()
        {
            // The listener stays open for the whole test, so the level can reconnect to the same
            // port after the first peer is closed.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            var level = PhysicalLayerHelper.Factory.GetHardwareLevel(new TcpIpHardwareSettings { Mode = TcpIpMode.Client, Host = "127.0.0.1", Port = port });
            var read = Collect(level);
            // Updated with Interlocked because the events are raised on the level's own threads.
            int started = 0, stopped = 0;
            level.OnStarted += () => Interlocked.Increment(ref started);
            level.OnStoped += () => Interlocked.Increment(ref stopped);
            level.Start();
            try
            {
                // Round 1 checks the first connection and round 2 the reconnect; OnStarted fires
                // once per connection, so started equals the round number once the level is
                // connected again.
                for (int round = 1; round <= 2; round++)
                {
                    using (var peer = listener.AcceptTcpClient())
                    {
                        var stream = peer.GetStream();
                        stream.ReadTimeout = 20000;
                        Assert.True(Wait.Until(() => started == round));
                        level.Write(Encoding.ASCII.GetBytes("ping" + round));
                        // "ping1" and "ping2" are 5 characters each, hence exactly 5 bytes are
                        // read.
                        Assert.Equal("ping" + round, ReadFrom(stream, 5));
                        stream.Write(Encoding.ASCII.GetBytes("pong" + round));
                        // The collected text accumulates across rounds ("pong1" then
                        // "pong1pong2"), so the check uses EndsWith rather than equality.
                        Assert.True(Wait.Until(() => Text(read).EndsWith("pong" + round)));
                    }
                    // The peer has dropped the connection.
                    Assert.True(Wait.Until(() => stopped == round));
                }
            }
            finally
            {
                level.Stop();
                listener.Stop();
            }
        }

        [Fact]
        public void FileSystem_ReadsADroppedFile_MovesIt_AndWritesToItsFolder()
        {
            // A fresh root per run keeps parallel or repeated runs apart; it is deleted
            // recursively in the finally block.
            var root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "du_" + Guid.NewGuid().ToString("N"))).FullName;
            // A read period of 1 second keeps the polling waits short.
            var settings = new FileSystemHardwareSettings
            {
                Folder2Read = Directory.CreateDirectory(Path.Combine(root, "in")).FullName,
                Folder2Write = Directory.CreateDirectory(Path.Combine(root, "out")).FullName,
                ReadPeriodInSeconds = 1,
            };
            var level = PhysicalLayerHelper.Factory.GetHardwareLevel(settings);
            var read = Collect(level);
            level.Start();
            try
            {
                File.WriteAllText(Path.Combine(settings.Folder2Read, "results.txt"), "PAT001\tGLU\t5.4\r\n");
                Assert.True(Wait.Until(() => Text(read) == "PAT001\tGLU\t5.4\r\n"));
                // After reading, the level moves the file into a Readed subfolder of the read
                // folder rather than deleting it.
                Assert.True(Wait.Until(() => File.Exists(Path.Combine(settings.Folder2Read, "Readed", "results.txt"))));
                Assert.False(File.Exists(Path.Combine(settings.Folder2Read, "results.txt")));

                // The default name carries the time on the 24-hour clock.
                var before = DateTime.Now;
                level.Write(Encoding.ASCII.GetBytes("N\tSER\tPAT001\tGLU"));
                var after = DateTime.Now;
                var name = Path.GetFileName(Assert.Single(Directory.GetFiles(settings.Folder2Write)));
                // The second may change during Write, so both the time before and the time after
                // are accepted; a write at 14:05:09 must give 140509 in the HHmmss part, which
                // tells it apart from 02:05:09.
                Assert.Contains(name, new[] { before, after }.Select(t => t.ToString("yyMMdd_HHmmss") + "_0.xml"));
                Assert.Equal("N\tSER\tPAT001\tGLU", File.ReadAllText(Path.Combine(settings.Folder2Write, name)));
            }
            finally
            {
                level.Stop();
                Directory.Delete(root, true);
            }
        }

        /// <summary>
        /// libc calls for a pseudo-terminal pair; they run only on Linux, behind the platform check
        /// below.
        /// </summary>
        [DllImport("libc", SetLastError = true)] private static extern int posix_openpt(int flags);
        [DllImport("libc", SetLastError = true)] private static extern int grantpt(int fd);
        [DllImport("libc", SetLastError = true)] private static extern int unlockpt(int fd);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr ptsname(int fd);

        [Fact]
        public void Serial_OpensThePortNamedInItsSettings_AndExchangesBytes()
        {
            if (!RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
                return;
            // A pseudo-terminal pair: the level opens the slave by name, the test plays the device on the master.
            const int O_RDWR = 2, O_NOCTTY = 0x100;
            // The master must be granted and unlocked before its slave can be opened; ptsname then
            // gives the slave's device path, which serves as the port name.
            int master = posix_openpt(O_RDWR | O_NOCTTY);
            // The && chain stops at the first failing call, so a failed open is never passed on to
            // grantpt.
            Assert.True(master >= 0 && grantpt(master) == 0 && unlockpt(master) == 0);
            var slave = Marshal.PtrToStringAnsi(ptsname(master));

            // The stream owns the master descriptor, so disposing it closes the pair; a buffer
            // size of 1 leaves reads and writes unbuffered.
            using (var device = new FileStream(new SafeFileHandle((IntPtr)master, true), FileAccess.ReadWrite, 1))
            {
                var level = PhysicalLayerHelper.Factory.GetHardwareLevel(new SerialHardwareSettings { PortName = slave });
                var read = Collect(level);
                try
                {
                    // Start is wrapped on its own, so only the DTR failure is swallowed and a
                    // failure during the exchange still fails the test.
                    level.Start();
                }
                catch (IOException e) when (e.TargetSite?.Name == "set_DtrEnable")
                {
                    // Linux refuses DTR, which the level always asserts, on a pseudo-terminal
                    // (dotnet/runtime#31523): the named port was opened, the exchange needs a real port.
                    return;
                }
                try
                {
                    level.Write(Encoding.ASCII.GetBytes("\x05"));
                    // A byte the level writes to the slave comes out on the master.
                    Assert.Equal("\x05", ReadFrom(device, 1));
                    device.Write(Encoding.ASCII.GetBytes("\x06"));
                    // Pushes the byte to the master before polling for what the level read.
                    device.Flush();
                    Assert.True(Wait.Until(() => Text(read) == "\x06"));
                }
                finally
                {
                    level.Stop();
                }
            }
        }

        [Fact]
        public void UsbHid_WithoutTheDevice_FailsToInitialize()
        {
            // The devices are enumerated through HidSharp; none on this machine has the Vid and Pid
            // of the settings in its path, so the level itself stops at opening it.
            var e = Record.Exception(() => PhysicalLayerHelper.Factory.GetHardwareLevel(new UsbHidHardwareSettings()));
            // If nothing were thrown, e would be null and this line would throw, so the test also
            // fails when initialization succeeds.
            Assert.Equal(typeof(UsbHidHardwareLevel), e.TargetSite.DeclaringType);
        }
    }
}
