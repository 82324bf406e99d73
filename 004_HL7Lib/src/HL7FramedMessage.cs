using System;
using DriverUtils;
using DriverUtils.SessionLayer;
using HL7Lib.Segments;
using CommonLib;

namespace HL7Lib
{
  /// <summary>
  /// Класс, описывающий работу с неполным сообщением в HL7 протоколе, т.е. с частью стандартного сообщения, 
  /// которое включает в себя хотя бы один сегмент, но не обязательно все (например, MSH)
  /// </summary>
  public class HL7FramedMessage : FramedMessage<HL7Segment, HL7Message>
  {
    /// <summary>
    /// Конструктор класса <see cref="HL7FramedMessage"/>
    /// </summary>
    public HL7FramedMessage()
    {
    }

    /// <summary>
    /// Конструктор класса <see cref="HL7FramedMessage"/> по полноценному сообщению
    /// </summary>
    /// <param name="hl7Message">Сообщение HL7, на основании которого происходит создание <see cref="HL7FramedMessage"/></param>
    public HL7FramedMessage(HL7Message hl7Message)
    {
      message = hl7Message;
    }

    /// <summary>
    /// Конвертирует текущий элемент класса в строку, представленную в кодировке HL7
    /// </summary>
    /// <returns>Строка с кадрами полного сообщения</returns>
    public string GetFramesString()
    {
      var sb = new System.Text.StringBuilder();
      // Every frame string opens with the 0x0B start-block byte, which IsStartOfMessage in
      // HL7SessionProtocol looks for on receive.
      sb.Append((char)FrameFormat.VT); //Start Block
      // The count is read once before iterating. Each MoveNext advances the message's own cursor,
      // so calling this twice on the same message depends on how that cursor is reset.
      int recordsCount = message.RecordsCount;
      for (var i = 0; i < recordsCount; i++)
      {
        message.MoveNext();
        var recordString = message.Current.ToString();
        sb.Append(recordString);
        // Segments are separated by a single CR. The last one ends with CR, FS, CR. For three
        // segments the result is 0x0B, seg1, CR, seg2, CR, seg3, CR, FS, CR.
        if (i < recordsCount - 1)
        {
          sb.Append((char)FrameFormat.CR); //Carriage Return 
        }
        else
        {
          sb.Append((char)FrameFormat.CR).Append((char)FrameFormat.FS).Append((char)FrameFormat.CR); //Carriage Return FS Carriage return
        }
      }
      return sb.ToString();
    }

    /// <summary>
    /// Добавляет новый кадр в анализатор сообщений с проверкой формата добавляемого кадра
    /// </summary>
    public override FrameCheckResult AddFrame(byte[] frameBytes)
    {
      try
      {
        // Substring(1) drops the first character of the decoded frame before the segment is
        // parsed. An empty frame makes Substring throw, which the catch below turns into Fail.
        var record = HL7SegmentsFactory.CreateSegment(Encoding.GetString(frameBytes).Substring(1));

        // Only an MSH frame starts a new message. Every later segment frame is appended to the
        // message created by the last MSH.
        if (record is MSHSegment header)
        {
          // The message type field looks like "ORU^R01". The part before '^' chooses the message
          // class and the part after it becomes the trigger event.
          var typesLines = header[MSH.MessageType].Split('^');
          message = HL7MessagesFactory.Create(typesLines[0]);
          if (typesLines.Length > 1)
          {
            message.TriggerEventId = typesLines[1];
          }

          string acceptAcknowledgmentType = header[MSH.AcceptAcknowledgmentType];
          string applicationAcknowledgmentType = header[MSH.ApplicationAcknowledgmentType];
          
          var type = typeof(AcknowledgmentType);
          // Enhanced rules are switched on when either acknowledgment field holds a name defined
          // in AcknowledgmentType. An empty or unknown value in both fields leaves them off.
          message.IsEnhancedAcknowledgmentRules = Enum.IsDefined(type, acceptAcknowledgmentType) ||
                                                  Enum.IsDefined(type, applicationAcknowledgmentType);
          // new Version throws on an empty or malformed version field, so that header frame
          // returns Fail.
          message.Version = new Version(header[MSH.VersionID]);
        }
        
        // A segment that arrives before any MSH has no message to join, so it is rejected as Fail.
        if (message == null)
        {
          throw new Exception();
        }
        PutRecord(record);
        return FrameCheckResult.OK; 
      }
      catch (Exception ex)
      {
        ApplicationLogger.Log("Exception in HL7FramedMessage.AddFrame: " + ex);
        return FrameCheckResult.Fail;
      }
    }
  }
}
