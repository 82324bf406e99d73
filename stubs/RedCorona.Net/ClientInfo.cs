// Stand-in for RedCorona.Net.ClientInfo (RedCorona sockets library, not served by a package registry).
using System;
using System.Net.Sockets;
using System.Threading;

namespace RedCorona.Net
{
    /// <summary>
    /// One TCP connection: reads on its own thread once BeginReceive is called, raises OnReadBytes for
    /// every chunk received and OnClose once when the connection ends.
    /// </summary>
    public class ClientInfo
    {
        private readonly Socket _socket;
        private int _closed;

        public event ConnectionReadBytes OnReadBytes;
        public event ConnectionClosed OnClose;

        public ClientInfo(Socket socket)
        {
            _socket = socket;
        }

        private bool Closed
        {
            get { return _closed != 0; }
        }

        public void BeginReceive()
        {
            var thread = new Thread(ReadLoop) { IsBackground = true, Name = "ClientInfo read" };
            thread.Start();
        }

        private void ReadLoop()
        {
            var buffer = new byte[8192];
            try
            {
                while (!Closed)
                {
                    var len = _socket.Receive(buffer);
                    if (len <= 0)
                        break;
                    var bytes = new byte[len];
                    Array.Copy(buffer, bytes, len);
                    var handler = OnReadBytes;
                    if (handler != null)
                        handler(this, bytes, len);
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            Close();
        }

        public void Send(byte[] bytes)
        {
            _socket.Send(bytes);
        }

        public void Close()
        {
            if (Interlocked.Exchange(ref _closed, 1) != 0)
                return;
            try
            {
                _socket.Shutdown(SocketShutdown.Both);
            }
            catch (Exception)
            {
            }
            _socket.Close();
            var handler = OnClose;
            if (handler != null)
                handler(this);
        }
    }
}
