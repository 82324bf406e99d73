/*
 * Keeps one TCP connection to the address in ClientSettings alive, from a background thread
 * started by the constructor. ConnectLoop connects and wraps the socket in a ClientInfo whose
 * OnReadBytes gets the read callback. It then publishes the connection for Send and waits until
 * the connection closes or Close is called. After that it clears the connection, reports the
 * disconnect and waits before trying again. The _sync lock makes Close and the loop agree on
 * whether a connection is published. _closed both ends the loop and cuts each wait short.
 */
using System;
using System.Net.Sockets;
using System.Threading;
using RedCorona.Net;

namespace Utilities.Sockets
{
    /// <summary>
    /// TCP client that keeps itself connected: it connects to Address:Port, and after a failed
    /// attempt or a dropped connection tries again every ReconnectInterval until Close.
    /// </summary>
    public class AutoConnectSocket
    {
        private static readonly TimeSpan ReconnectInterval = TimeSpan.FromSeconds(2);

        private readonly ConnectionReadBytes _onRead;
        private readonly ClientSettings _settings;
        private readonly Action _onConnected;
        private readonly Action _onDisconnected;
        private readonly object _sync = new object();
        private readonly ManualResetEventSlim _closed = new ManualResetEventSlim();
        private ClientInfo _connection;

        public AutoConnectSocket(ConnectionReadBytes onRead, ClientSettings settings, Action onConnected, Action onDisconnected)
        {
            _onRead = onRead;
            _settings = settings;
            _onConnected = onConnected;
            _onDisconnected = onDisconnected;
            new Thread(ConnectLoop) { IsBackground = true, Name = "AutoConnectSocket" }.Start();
        }

        private void ConnectLoop()
        {
            while (!_closed.IsSet)
            {
                var socket = new Socket(SocketType.Stream, ProtocolType.Tcp);
                try
                {
                    socket.Connect(_settings.Address, _settings.Port);
                }
                catch (SocketException)
                {
                    socket.Dispose();
                    // Wait returns at once when Close sets _closed, so a closing socket does not
                    // sit out the interval.
                    _closed.Wait(ReconnectInterval);
                    continue;
                }

                var dropped = new ManualResetEventSlim();
                var connection = new ClientInfo(socket);
                connection.OnReadBytes += _onRead;
                // The OnClose handler sets dropped, which ends the wait below.
                connection.OnClose += ci => dropped.Set();
                lock (_sync)
                {
                    // Close sets _closed under the same lock. Either Close sees this connection
                    // and closes it, or this check sees it closed and disposes the socket here.
                    if (_closed.IsSet)
                    {
                        socket.Dispose();
                        return;
                    }
                    _connection = connection;
                }
                if (_onConnected != null)
                    _onConnected();
                connection.BeginReceive();

                WaitHandle.WaitAny(new[] { dropped.WaitHandle, _closed.WaitHandle });
                // Cleared before closing, so Send stops getting this connection.
                lock (_sync)
                    _connection = null;
                connection.Close();
                if (_onDisconnected != null)
                    _onDisconnected();
                _closed.Wait(ReconnectInterval);
            }
        }

        /// <summary>
        /// Sends over the current connection; throws when there is none.
        /// </summary>
        public void Send(byte[] bytes)
        {
            ClientInfo connection;
            // Read under the lock but sent outside it, so a slow send does not hold up Close or
            // the loop.
            lock (_sync)
                connection = _connection;
            if (connection == null)
                throw new InvalidOperationException("Not connected to " + _settings.Address + ":" + _settings.Port);
            connection.Send(bytes);
        }

        /// <summary>
        /// Closes the connection and stops reconnecting.
        /// </summary>
        public void Close()
        {
            ClientInfo connection;
            lock (_sync)
            {
                _closed.Set();
                connection = _connection;
            }
            if (connection != null)
                connection.Close();
        }
    }
}
