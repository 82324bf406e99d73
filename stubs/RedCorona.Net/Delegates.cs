// Stand-in for the delegate types of RedCorona.Net (RedCorona sockets library, not served by a package registry).
namespace RedCorona.Net
{
    /// <summary>
    /// Called for every accepted connection; returning false rejects and closes it.
    /// </summary>
    public delegate bool ClientEvent(Server serv, ClientInfo new_client);

    /// <summary>
    /// Hands on the bytes received on a connection; len is the number of bytes read.
    /// </summary>
    public delegate void ConnectionReadBytes(ClientInfo ci, byte[] bytes, int len);

    public delegate void ConnectionClosed(ClientInfo ci);
}
