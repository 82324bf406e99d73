using System;
using DriverUtils.PresentationLayer;
using HL7Lib.Segments;

namespace HL7Lib
{
  /// <summary>
  /// Сообщение протокола HL7, состоящее из сегментов
  /// </summary>
  public class HL7Message : Message<HL7Segment>
  {
    /// <summary>
    /// Конструктор класса <see cref="HL7Message"/>
    /// </summary>
    public HL7Message()
    {
    }

    /// <summary>
    /// Конструктор класса <see cref="HL7Message"/> с типом сообщения
    /// </summary>
    /// <param name="messageTypeID">Тип сообщения</param>
    protected HL7Message(string messageTypeID)
    {
      MessageTypeID = messageTypeID;
    }

    /// <summary>
    /// Конструктор класса <see cref="HL7Message"/> с типом сообщения и событием
    /// </summary>
    /// <param name="messageTypeID">Тип сообщения</param>
    /// <param name="triggerEventId">Идентификатор события</param>
    protected HL7Message(string messageTypeID, string triggerEventId) : this(messageTypeID)
    {
      TriggerEventId = triggerEventId;
    }

    /// <summary>
    /// Разбивает строку сообщения на части
    /// </summary>
    /// <param name="messageString">Строка сообщения</param>
    /// <returns>Непустые части сообщения</returns>
    protected override string[] splitString(string messageString)
    {
      // CR acts as the segment separator, and empty entries are dropped. As a result, blank
      // lines between segments are skipped.
      return messageString.Split(new[] { '\r' }, StringSplitOptions.RemoveEmptyEntries);
    }

    /// <summary>
    /// Создает сегмент по его строковому представлению
    /// </summary>
    /// <param name="recordString">Строка сегмента</param>
    /// <returns>Сегмент</returns>
    protected override HL7Segment createRecord(string recordString)
    {
      return HL7SegmentsFactory.CreateSegment(recordString);
    }

    /// <summary>
    /// Используются ли расширенные правила подтверждения
    /// </summary>
    public bool IsEnhancedAcknowledgmentRules { get; set; }

    /// <summary>
    /// Идентификатор события
    /// </summary>
    public string TriggerEventId { get; set; }

    /// <summary>
    /// Версия протокола
    /// </summary>
    public Version Version { get; set; }

    /// <summary>
    /// Идентификатор обработки
    /// </summary>
    public ProcessingID ProcessingID { get; set; }

    /// <summary>
    /// Тип сообщения
    /// </summary>
    public string MessageTypeID { get; set; }

    /// <summary>
    /// Создает и добавляет в сообщение заголовок
    /// </summary>
    /// <param name="applicationId">Идентификатор приложения-отправителя</param>
    /// <param name="facilityId">Идентификатор фасилити-отправителя</param>
    /// <returns>Заголовок сообщения</returns>
    public MSHSegment CreateHeader(string applicationId, string facilityId)
    {
      var header = new MSHSegment();
      // These are the standard HL7 encoding characters: component '^', repetition '~', escape '\',
      // subcomponent '&'.
      header[MSH.EncodingCharacters] = @"^~\&";
      header[MSH.SendingApplication] = applicationId;
      header[MSH.SendingFacility] = facilityId;
      // With a trigger event the type is written as "ORU^R01". Without one it is the bare type ID.
      header[MSH.MessageType] = string.IsNullOrEmpty(TriggerEventId)
        ? MessageTypeID
        : string.Format("{0}^{1}", MessageTypeID, TriggerEventId);
      header[MSH.DateTimeOfMessage] = header.DateToString(DateTime.Now);
      header[MSH.ProcessingID] = "P";
      // Outgoing headers always declare 2.3.1, which stays below the 3.0 limit that incoming ORU
      // messages are checked against.
      header[MSH.VersionID] = "2.3.1";
      AddRecord(header);
      return header;
    }

    /// <summary>
    /// Создает и добавляет в сообщение пустой заголовок
    /// </summary>
    /// <returns>Заголовок сообщения</returns>
    public MSHSegment CreateHeader()
    {
      // Every header field is set to an empty string instead of null, so the header prints a full
      // set of empty fields.
      var header = new MSHSegment();
      header[MSH.EncodingCharacters] = @"^~\&";
      header[MSH.SendingApplication] = "";
      header[MSH.SendingFacility] = "";
      header[MSH.MessageType] = "";
      header[MSH.DateTimeOfMessage] = "";
      header[MSH.ProcessingID] = "";
      header[MSH.VersionID] = "";
      AddRecord(header);
      return header;
    }
  }
}
