namespace HL7Lib.Segments
{
  /// <summary>
  /// Сегмент подтверждения запроса
  /// </summary>
  public class QAKSegment : HL7Segment<QAK>
  {
    /// <summary>
    /// Регистрация сегмента QAK в фабрике
    /// </summary>
    public static void Register()
    {
      // QAK segments are only built by the factory once this has run. The driver constructor does
      // not call it.
      HL7SegmentsFactory.Register<QAKSegment>(Segment.QAK);
    }

    /// <summary>
    /// Конструктор сегмента QAK
    /// </summary>
    public QAKSegment() : base(Segment.QAK)
    {
    }
  }
}
