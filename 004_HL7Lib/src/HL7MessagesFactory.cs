namespace HL7Lib
{
  /// <summary>
  /// Фабрика по созданию сообщений HL7
  /// </summary>
  public static class HL7MessagesFactory
  {
    /// <summary>
    /// Фабрика сообщений
    /// </summary>
    private static readonly DriverUtils.SimpleFactory<HL7Message, string> factory = new DriverUtils.SimpleFactory<HL7Message, string>();

    /// <summary>
    /// создание сообщений определенного типа
    /// </summary>
    /// <param name="name">Название типа сообщения</param>
    /// <returns>Сообщение</returns>
    public static HL7Message Create(string name)
    {
      // The message's type ID is overwritten with the registration key, so it matches the MSH type
      // used to look the message up.
      var result = factory.Create(name);
      result.MessageTypeID = name;
      return result;
    }

    /// <summary>
    /// Регистрация сообщений определенного типа в фабрике
    /// </summary>
    /// <typeparam name="T">Тип сообщения</typeparam>
    /// <param name="name">Название сообщения</param>
    public static void Register<T>(string name) where T : HL7Message, new()
    {
      factory.Register<T>(name);
    }
  }
}
