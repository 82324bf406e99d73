namespace HL7Lib.Segments
{
  /// <summary>
  /// Сегмент параметров запроса для выполнения определенного события запроса
  /// </summary>
  public class QPDSegment : HL7Segment<QPD>
  {
    public static void Register()
    {
      // QPD segments are only built by the factory once this has run.
      HL7SegmentsFactory.Register<QPDSegment>(Segment.QPD);
    }

    public QPDSegment() : base(Segment.QPD)
    {
    }
  }
}
