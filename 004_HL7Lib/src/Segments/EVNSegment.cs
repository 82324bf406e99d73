namespace HL7Lib.Segments
{
  /// <summary>
  /// Сегмент события
  /// </summary>
  public class EVNSegment : HL7Segment<EVN>
  {
    /// <summary>
    /// Регистрация сегмента EVN в фабрике
    /// </summary>
    public static void Register()
    {
      // EVN is only built by the factory once this has run. The driver constructor does not call
      // it.
      HL7SegmentsFactory.Register<EVNSegment>(Segment.EVN);
    }

    /// <summary>
    /// Конструктор сегмента EVN
    /// </summary>
    public EVNSegment() : base(Segment.EVN)
    {
    }
  }
}
