/*
 * Holds one fixed text per acknowledgment code; ACKMessage.Create puts the text matching the sent
 * code into the MSA text field.
 */
namespace HL7Lib.Segments
{
  /// <summary>
  /// Тексты подтверждений для кодов ответа
  /// </summary>
  public class AcknowledgmentText
  {
    public const string AA = "Message accepted";
    public const string AE = "Processing Error";
    public const string AR = "Message rejected";
    public const string CA = "Commit Accept";
    public const string CE = "Commit Error";
    public const string CR = "Commit Reject";
  }
}
