namespace HL7Lib.Segments
{
  /// <summary>
  /// Сегмент результата
  /// </summary>
  public class OBXSegment : HL7Segment<OBX>
  {
    /// <summary>
    /// Регистрация сегмента OBX в фабрике
    /// </summary>
    public static void Register()
    {
      // OBX segments are only built by the factory once this has run.
      HL7SegmentsFactory.Register<OBXSegment>(Segment.OBX);
    }

    /// <summary>
    /// Конструктор сегмента OBX
    /// </summary>
    public OBXSegment() : base(Segment.OBX)
    {
    }
  }
}
