namespace HL7Lib.Segments
{
  /// <summary>
  /// Статусы ответа на запрос
  /// </summary>
  public class QueryResponseStatus
  {
    /// <summary>
    /// OK means the query found data. NF means nothing was found.
    /// </summary>
    public const string OK = "OK";
    public const string NF = "NF";
  }
}
