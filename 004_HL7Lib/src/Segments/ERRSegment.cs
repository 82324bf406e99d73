namespace HL7Lib.Segments
{
  /// <summary>
  /// Сегмент сообщений об ошибках
  /// </summary>
  public class ERRSegment : HL7Segment<ERR>
  {
    /// <summary>
    /// Регистрация сегмента ERR в фабрике
    /// </summary>
    public static void Register()
    {
      // ERR is only built by the factory once this has run. The driver constructor does not call
      // it.
      HL7SegmentsFactory.Register<ERRSegment>(Segment.ERR);
    }

    /// <summary>
    /// Конструктор сегмента ERR
    /// </summary>
    public ERRSegment() : base(Segment.ERR)
    {
    }
  }
}
