namespace HL7Lib.Segments
{
  /// <summary>
  /// Сегмент описания элемента наблюдений
  /// </summary>
  public class OBRSegment : HL7Segment<OBR>
  {
    /// <summary>
    /// Регистрация сегмента OBR в фабрике
    /// </summary>
    public static void Register()
    {
      // OBR segments are only built by the factory once this has run.
      HL7SegmentsFactory.Register<OBRSegment>(Segment.OBR);
    }

    /// <summary>
    /// Конструктор сегмента OBR
    /// </summary>
    public OBRSegment() : base(Segment.OBR)
    {
    }
  }
}
