namespace HL7Lib.Segments
{
  /// <summary>
  /// Сегмент выбора ПО
  /// </summary>
  public class SFTSegment : HL7Segment<SFT>
  {
    /// <summary>
    /// Регистрация сегмента SFT в фабрике
    /// </summary>
    public static void Register()
    {
      // SFT segments are only built by the factory once this has run.
      HL7SegmentsFactory.Register<SFTSegment>(Segment.SFT);
    }

    /// <summary>
    /// Конструктор сегмента SFT
    /// </summary>
    public SFTSegment() : base(Segment.SFT)
    {
    }
  }
}
