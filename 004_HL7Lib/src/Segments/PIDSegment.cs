namespace HL7Lib.Segments
{
  /// <summary>
  /// Сегмент идентификации пациентов
  /// </summary>
  public class PIDSegment : HL7Segment<PID>
  {
    /// <summary>
    /// Регистрация сегмента PID в фабрике
    /// </summary>
    public static void Register()
    {
      // PID segments are only built by the factory once this has run.
      HL7SegmentsFactory.Register<PIDSegment>(Segment.PID);
    }

    /// <summary>
    /// Конструктор сегмента PID
    /// </summary>
    public PIDSegment() : base(Segment.PID)
    {
    }
  }
}
