/*
 * Message type names that HL7MessagesFactory keys on and HL7HostDriver switches on through
 * MessageTypeID.
 */
namespace HL7Lib.Segments
{
  /// <summary>
  /// Типы сообщений
  /// </summary>
  public class Message
  {
    public const string ACK = "ACK";
    public const string ORUMessage = "ORU";
    public const string ORFMessage = "ORF";
    /// <summary>
    /// Same string as ACK, so both name one type.
    /// </summary>
    public const string ACKMessage = "ACK";
    public const string QCK = "QCK";
    public const string DSR = "DSR";
    public const string RSP = "RSP";
    public const string ORM = "ORM";
    public const string QRY = "QRY";
    public const string QBP = "QBP";
  }
}
