namespace HL7Lib.Segments
{
  /// <summary>
  /// Сегмент для подтверждения сообщений
  /// </summary>
  public class MSASegment : HL7Segment<MSA>
  {
    private string ApplicationAccept = @"Application Accept";
    /// <summary>
    /// Регистрация сегмента MSA в фабрике
    /// </summary>
    public static void Register()
    {
      // The driver and ACKMessage.Register both call this, so registering the same name twice has
      // to be accepted by SimpleFactory.
      HL7SegmentsFactory.Register<MSASegment>(Segment.MSA);
    }

    /// <summary>
    /// Конструктор сегмента MSA
    /// </summary>
    public MSASegment() : base(Segment.MSA)
    {
      
    }
  }
}
