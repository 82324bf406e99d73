namespace HL7Lib.Segments
{
  /// <summary>
  /// Сегмент заголовка
  /// </summary>
  public class MSHSegment : HL7Segment<MSH>
  {
    /// <summary>
    /// Регистрация сегмента MSH в фабрике
    /// </summary>
    public static void Register()
    {
      // Registration must happen before any frame is parsed, because AddFrame relies on an MSH
      // segment to start each message.
      HL7SegmentsFactory.Register<MSHSegment>(Segment.MSH);
    }

    /// <summary>
    /// Конструктор сегмента MSH
    /// </summary>
    public MSHSegment() : base(Segment.MSH)
    {
    }
  }
}
