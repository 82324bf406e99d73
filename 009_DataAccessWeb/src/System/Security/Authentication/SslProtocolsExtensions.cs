/*
 * Provides the same constant aliases for the SslProtocols TLS 1.2 and 1.1 values.
 */
namespace System.Security.Authentication
{
    public static class SslProtocolsExtensions
    {
        public const SslProtocols Tls12 = SslProtocols.Tls12;
        public const SslProtocols Tls11 = SslProtocols.Tls11;
    }
}
