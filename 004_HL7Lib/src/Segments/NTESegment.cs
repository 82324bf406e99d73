namespace HL7Lib.Segments
{
  /// <summary>
  /// Сегмент примечаний и комментария
  /// </summary>
  public class NTESegment : HL7Segment<NTE>
  {
    /// <summary>
    /// Регистрация сегмента NTE в фабрике
    /// </summary>
    public static void Register()
    {
      // NTE segments are only built by the factory once this has run.
      HL7SegmentsFactory.Register<NTESegment>(Segment.NTE);
    }

    /// <summary>
    /// Конструктор сегмента NTE
    /// </summary>
    public NTESegment() : base(Segment.NTE)
    {
    }
  }
}
