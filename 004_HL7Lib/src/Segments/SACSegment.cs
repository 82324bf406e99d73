namespace HL7Lib.Segments
{
  /// <summary>
  /// Сегмент управления контейнерами, информации о чашех Петри, слайдах и тому подобном
  /// </summary>
  public class SACSegment : HL7Segment<SAC>
  {
    /// <summary>
    /// Регистрация сегмента SAC в фабрике
    /// </summary>
    public static void Register()
    {
      // SAC segments are only built by the factory once this has run.
      HL7SegmentsFactory.Register<SACSegment>(Segment.SAC);
    }

    /// <summary>
    /// Конструктор сегмента SAC
    /// </summary>
    public SACSegment() : base(Segment.SAC)
    {
    }
  }
}
