namespace HL7Lib.Segments
{
  /// <summary>
  /// Сегмент отображения данных
  /// </summary>
  public class DSPSegment : HL7Segment<DSP>
  {
    /// <summary>
    /// Регистрация сегмента DSP в фабрике
    /// </summary>
    public static void Register()
    {
      // DSP is only built by the factory once this has run. The driver constructor does not call
      // it.
      HL7SegmentsFactory.Register<DSPSegment>(Segment.DSP);
    }

    /// <summary>
    /// Конструктор сегмента DSP
    /// </summary>
    public DSPSegment() : base(Segment.DSP)
    {
    }
  }
}
