namespace HL7Lib.Segments
{
  /// <summary>
  /// Сегмент общего запроса
  /// </summary>
  public class ORCSegment : HL7Segment<ORC>
  {
    /// <summary>
    /// Регистрация сегмента ORC в фабрике
    /// </summary>
    public static void Register()
    {
      // ORC segments are only built by the factory once this has run.
      HL7SegmentsFactory.Register<ORCSegment>(Segment.ORC);
    }

    /// <summary>
    /// Конструктор сегмента ORC
    /// </summary>
    public ORCSegment() : base(Segment.ORC)
    {
    }
  }
}
