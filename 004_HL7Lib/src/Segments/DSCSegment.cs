namespace HL7Lib.Segments
{
  /// <summary>
  /// Сегмент управления строками
  /// </summary>
  public class DSCSegment : HL7Segment<DSC>
  {
    /// <summary>
    /// Регистрация сегмента DSC в фабрике
    /// </summary>
    public static void Register()
    {
      // DSC is only built by the factory once this has run. The driver constructor does not call
      // it.
      HL7SegmentsFactory.Register<DSCSegment>(Segment.DSC);
    }

    /// <summary>
    /// Конструктор сегмента DSC
    /// </summary>
    public DSCSegment() : base(Segment.DSC)
    {
    }
  }
}
