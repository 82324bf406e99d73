namespace HL7Lib.Segments
{
  /// <summary>
  /// Сегмент дополнительной квалификации запроса или ответа
  /// </summary>
  public class QRFSegment : HL7Segment<QRF>
  {
    /// <summary>
    /// Регистрация сегмента QRF в фабрике
    /// </summary>
    public static void Register()
    {
      // QRF segments are only built by the factory once this has run. The driver constructor does
      // not call it directly.
      HL7SegmentsFactory.Register<QRFSegment>(Segment.QRF);
    }

    /// <summary>
    /// Конструктор сегмента QRF
    /// </summary>
    public QRFSegment() : base(Segment.QRF)
    {
    }
  }
}
