/*
 * Identities and a password that a driver's settings supply for ASTM exchange.
 */
namespace AstmLib
{
    public interface IAstmSettings
    {
        string ReceiverId { get; set; }
        string SenderId { get; set; }
        string AccessPassword { get; set; }
    }
}
