namespace Utilities.Sockets
{
    /// <summary>
    /// Where an AutoConnectSocket connects to.
    /// </summary>
    public class ClientSettings
    {
        public string Address { get; set; }

        public int Port { get; set; }
    }
}
