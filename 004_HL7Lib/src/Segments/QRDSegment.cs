namespace HL7Lib.Segments
{
  /// <summary>
  /// Сегмент параметров запроса для выполнения определенного события запроса
  /// </summary>
  public class QRDSegment : HL7Segment<QRD>
  {
    /// <summary>
    /// Регистрация сегмента QRD в фабрике
    /// </summary>
    public static void Register()
    {
      // QRD segments are only built by the factory once this has run. The driver constructor does
      // not call it directly.
      HL7SegmentsFactory.Register<QRDSegment>(Segment.QRD);
    }

    /// <summary>
    /// Конструктор сегмента QRD
    /// </summary>
    public QRDSegment() : base(Segment.QRD)
    {
    }
  }
}
