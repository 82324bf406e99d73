namespace HL7Lib.Segments
{
  /// <summary>
  /// Сегмент образцов
  /// </summary>
  public class SPMSegment : HL7Segment<SPM>
  {
    /// <summary>
    /// Регистрация сегмента SPM в фабрике
    /// </summary>
    public static void Register()
    {
      // SPM segments are only built by the factory once this has run.
      HL7SegmentsFactory.Register<SPMSegment>(Segment.SPM);
    }

    /// <summary>
    /// Конструктор сегмента SPM
    /// </summary>
    public SPMSegment() : base(Segment.SPM)
    {
    }
  }
}
