using HL7Lib.Segments;
using CommonLib;

namespace HL7Lib.Messages
{
  /// <summary>
  /// Ответное сообщение, посылаемое анализатором на основании полученного запроса или результата.
  /// На данный момент отдельно оговорены сообщения на основании запросов ORU и QRY
  /// </summary>
  public class ACKMessage : HL7Message
  {

    /// <summary>
    /// Событие, происходящее при регистрации сообщений
    /// </summary>
    public static void Register()
    {
      MSASegment.Register();
      HL7MessagesFactory.Register<ACKMessage>(Message.ACK);
    }

    public ACKMessage() : base(Message.ACK)
    {
      
    }

    /// <summary>
    /// Создание ответного сообщения, на основе предыдущего полученного сообщения
    /// </summary>
    /// <param name="settings">Настройки протокола</param>
    /// <param name="code">Код, отступающего сообщения</param>
    /// <param name="ApplicationID">Идентификатор приложения</param>
    /// <param name="FacilityID">Идентификатор фасилити</param>
    /// <param name="characterSet">Кодировка</param>
    /// <param name="errorCode">Код ошибки</param>
    /// <returns>Ответное сообщение</returns>
    public static ACKMessage Create(ORUMessageSettings settings, AcknoledgmentCode code, string ApplicationID, string FacilityID, string characterSet, string errorCode = "0")
    {
      var msg = new ACKMessage();
      // The empty sender IDs are overwritten below once the caller's identifiers are known.
      var header = msg.CreateHeader("", "");

      // The original control ID is echoed back so the analyzer can match this ACK to its message.
      header[MSH.MessageControlID] = settings.MessageControlId;
      // Sender and receiver are swapped relative to the incoming message.
      header[MSH.ReceivingApplication] = settings.SendingApplication;
      header[MSH.ReceivingFacility] = settings.SendingFacility;
      header[MSH.SendingApplication] = ApplicationID;
      header[MSH.SendingFacility] = FacilityID;
      header[MSH.CharacterSet] = characterSet;

      header[MSH.MessageType] = string.Format("ACK^R01");
      // An incoming "OUL^R23" gets "ACK^R23^ACK". Every other ORU is answered as "ACK^R01".
      if (settings.MessageType == "OUL^R23")
      {
        header[MSH.MessageType] = string.Format("ACK^R23^ACK");
      }

      //Поле, описывающее режим приема квитанции
      header[MSH.AcceptAcknowledgmentType] = settings.AcceptAcknowledgmentType;
      header[MSH.ApplicationAcknowledgmentType] = settings.ApplicationAcknowledgmentType;

      var ackMessage = new MSASegment();
      ackMessage[MSA.AcknowledgmentCode] = code.ToString();
      ackMessage[MSA.MessageControlID] = header[MSH.MessageControlID];
      switch (code)
      {
        case AcknoledgmentCode.AA:
        {
          //Успешное принятие приложением
          ackMessage[MSA.TextMessage] = AcknowledgmentText.AA;
          // Only an AA acknowledgment carries the error condition field, which defaults to "0".
          ackMessage[MSA.ErrorCondition] = errorCode;
          break;
        }
        case AcknoledgmentCode.AE:
        {
          //Ошибка какого-либо приложения
          ackMessage[MSA.TextMessage] = AcknowledgmentText.AE;
          break;
        }
        case AcknoledgmentCode.AR:
        {
          //Отказ какого-либо приложения
          ackMessage[MSA.TextMessage] = AcknowledgmentText.AR;
          break;
        }
        case AcknoledgmentCode.CA:
        {
          //Успешное принятие уровнем подтверждения
          ackMessage[MSA.TextMessage] = AcknowledgmentText.CA;
          break;
        }
        case AcknoledgmentCode.CE:
        {
          //Ошибка уровнем подтверждения
          ackMessage[MSA.TextMessage] = AcknowledgmentText.CE;
          break;
        }
        case AcknoledgmentCode.CR:
        {
          //Отказ уровнем подтверждения
          ackMessage[MSA.TextMessage] = AcknowledgmentText.CR;
          break;
        }
      }

      msg.AddRecord(ackMessage);

      ApplicationLogger.Log("The answer message is created successfully");

      return msg;
    }
  }
}
