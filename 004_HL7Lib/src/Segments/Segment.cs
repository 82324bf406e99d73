/*
 * Segment names, each the first '|'-separated field of a segment line;
 * HL7SegmentsFactory.CreateSegment picks the segment type by this name, and HL7Segment.ToString
 * writes it back first.
 */
namespace HL7Lib.Segments
{
  /// <summary>
  /// Класс сегментов
  /// </summary>
  public class Segment
  {
    /// <summary>
    /// Сегмент подтверждения сообщения
    /// </summary>
    public const string MSA = "MSA";
    /// <summary>
    /// MSH must be registered for AddFrame to recognize the header and create the message;
    /// HL7HostDriver registers it.
    /// </summary>
    public const string MSH = "MSH";
    public const string PID = "PID";
    public const string PV1 = "PV1";
    public const string OBR = "OBR";
    public const string OBX = "OBX";
    public const string ORC = "ORC";
    public const string QRD = "QRD";
    public const string QPD = "QPD";
    public const string QRF = "QRF";
    public const string ERR = "ERR";
    public const string EVN = "EVN";
    public const string QAK = "QAK";
    public const string DSP = "DSP";
    public const string DSC = "DSC";
    public const string QCK = "QCK";
    public const string SAC = "SAC";
    public const string SFT = "SFT";
    public const string SPM = "SPM";
    public const string NTE = "NTE";
  }
}
