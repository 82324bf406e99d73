// Stand-in for RedCorona.Net.Server (RedCorona sockets library, not served by a package registry).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace RedCorona.Net
{
    /// <summary>
    /// TCP server listening on the given port of every local address. Each accepted connection is
    /// offered to the ClientEvent, and read from only when it is accepted.
    /// </summary>
    public class Server
    {
        private readonly TcpListener _listener;
        private readonly ClientEvent _connDel;
        private readonly List<ClientInfo> _clients = new List<ClientInfo>();
        private volatile bool _closed;

        public Server(int port, ClientEvent connDel)
        {
            _connDel = connDel;
            _listener = new TcpListener(IPAddress.Any, port);
            _listener.Start();
            var thread = new Thread(AcceptLoop) { IsBackground = true, Name = "Server accept" };
            thread.Start();
        }

        /// <summary>
        /// A snapshot of the open connections.
        /// </summary>
        public IEnumerable Clients
        {
            get
            {
                lock (_clients)
                    return _clients.ToArray();
            }
        }

        private void AcceptLoop()
        {
            while (!_closed)
            {
                Socket socket;
                try
                {
                    socket = _listener.AcceptSocket();
                }
                catch (Exception)
                {
                    // The listener was stopped.
                    return;
                }
                var ci = new ClientInfo(socket);
                if (_connDel != null && !_connDel(this, ci))
                {
                    ci.Close();
                    continue;
                }
                ci.OnClose += Remove;
                lock (_clients)
                    _clients.Add(ci);
                ci.BeginReceive();
            }
        }

        private void Remove(ClientInfo ci)
        {
            lock (_clients)
                _clients.Remove(ci);
        }

        /// <summary>
        /// Sends the bytes to every client; a failed send throws.
        /// </summary>
        public void Broadcast(byte[] bytes)
        {
            foreach (ClientInfo ci in Clients)
                ci.Send(bytes);
        }

        public void KickClient(ClientInfo ci)
        {
            ci.Close();
            Remove(ci);
        }

        public void Close()
        {
            _closed = true;
            _listener.Stop();
            foreach (ClientInfo ci in Clients)
                KickClient(ci);
        }
    }
}
