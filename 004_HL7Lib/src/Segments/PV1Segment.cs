namespace HL7Lib.Segments
{
  /// <summary>
  /// Класс PV1Segment
  /// </summary>
  public class PV1Segment : HL7Segment<PV1>
  {
    /// <summary>
    /// Регистрация сегмента PV1 в фабрике
    /// </summary>
    public static void Register()
    {
      // PV1 segments are only built by the factory once this has run.
      HL7SegmentsFactory.Register<PV1Segment>(Segment.PV1);
    }

    /// <summary>
    /// Конструктор сегмента PV1
    /// </summary>
    public PV1Segment() : base(Segment.PV1)
    {
    }
  }
}
