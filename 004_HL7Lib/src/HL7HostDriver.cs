using System;
using System.Collections.Generic;
using CommonLib;
using DriverUtils;
using DriverUtils.SessionLayer;
using DriversBase;
using HL7Lib.Messages;
using HL7Lib.Segments;
using System.Diagnostics;

namespace HL7Lib
{
  /// <summary>
  /// Драйвер устройства, работающего с протоколом HL7
  /// </summary>
  public class HL7HostDriver<TSessionProtocol>: 
    Driver<HL7Message, HL7Message, TSessionProtocol, HL7Settings>, IHL7HostDriver

    where TSessionProtocol: HL7SessionProtocol, new()
  {


    /// <summary>
    /// Incremented before each DSR is built, so the first order sent carries 1.
    /// </summary>
    private int _queryId;

    /// <summary>
    /// Настройки протокола ORU
    /// </summary>
    private ORUMessageSettings ORUSettings;
    /// <summary>
    /// Настройки протокола QRY
    /// </summary>
    private QRYMessageSettings QRYSettings;

    /// <summary>
    /// Логгер анализатора
    /// </summary>
    private ISimpleLogger _log = ApplicationLogger.Logger;

    /// <summary>
    /// Конструктор драйвера
    /// </summary>
    public HL7HostDriver()
    {
      // Segment and message types must be registered in the shared static factories before any
      // frame is parsed. Otherwise CreateSegment or Create cannot build them.
      MSHSegment.Register();
      MSASegment.Register();
      OBRSegment.Register();
      OBXSegment.Register();
      PIDSegment.Register();

      ORUMessage.Register();
      ACKMessage.Register();

      QRYMessage.Register();
      QCKMessage.Register();
      DSRMessage.Register();

      QBPMessage.Register();
      RSPMessage.Register();
      ORMMessage.Register();

      NTESegment.Register();
      SFTSegment.Register();
      SACSegment.Register();
      SPMSegment.Register();
      QPDSegment.Register();
      PV1Segment.Register();
      ORCSegment.Register();
    }

    /// <summary>
    /// Идентификатор приложения
    /// </summary>
    public string ApplicationId { get; set; }
    /// <summary>
    /// Идентификатор фасилити
    /// </summary>
    public string FacilityId { get; set; }

    /// <summary>
    /// Событие затребования образцов
    /// </summary>
    public event Action<Dictionary<QRDSegment, QRFSegment>> SamplesRequested;

    /// <summary>
    /// Происходит при получении результатов пациентов
    /// </summary>
    public event Action<Dictionary<PIDSegment, Dictionary<OBRSegment, List<OBXSegment>>>> PatientResultsReceived;

    /// <summary>
    /// Процесс конфигурирования драйвера
    /// </summary>
    /// <param name="settings">Настройки</param>
    public override void Initialize(HL7Settings settings)
    {
      ApplicationId = settings.ApplicationId;
      FacilityId = settings.FacilityId;
      base.Initialize(settings);
    }

    /// <summary>
    /// Запускает процесс затребования образцов
    /// </summary>
    /// <param name="request">Пробирочный штатив</param>
    protected void RaiseSamplesRequested(Dictionary<QRDSegment, QRFSegment> request)
    {
      if (SamplesRequested != null)
        SamplesRequested(request);
    }

    /// <summary>
    /// Выполняет событие получения результата пациента
    /// </summary>
    /// <param name="result">Результаты измерений</param>
    protected void RaisePatientResultsReceived(Dictionary<PIDSegment, Dictionary<OBRSegment, List<OBXSegment>>> result)
    {
      if (PatientResultsReceived != null)
        PatientResultsReceived(result);
    }

    /// <summary>
    /// Основной процесс драйвера, опрашивающий порт и разбирающий сообщения
    /// на собственно результаты и запросы на образцы
    /// </summary>
    /// <param name="message">Сообщение</param>
    protected override void ProcessMessage(HL7Message message)
    {
      var sw = Stopwatch.StartNew();
      switch (message.MessageTypeID)
      {
        case Message.ORUMessage:
          // The settings are replaced on every ORU, so SendAnswer always acknowledges the most
          // recently received ORU.
          ORUSettings = new ORUMessageSettings();
          ORUSettings.Import(message);
          //Проверка версии протокола обмена ИС с анализатором (должен быть до 3-й версии)
          if (message.Version >= new Version(3, 0))
          {
            ApplicationLogger.Log("Wrong version of protocol");
            SendAnswer(message, AcknoledgmentCode.AR);
            break;
          }
          // The event handler runs before the AA acknowledgment is sent, so the analyzer waits on
          // the handler. An exception in the handler stops the ACK from going out.
          RaisePatientResultsReceived((message as ORUMessage).Process());
          ApplicationLogger.Debug(string.Format("Process message: {0}ms", sw.ElapsedMilliseconds));
          sw.Stop();
          SendAnswer(message, AcknoledgmentCode.AA);
          break;

        case Message.QRY:
          QRYSettings = new QRYMessageSettings();
          QRYSettings.Import(message);
          // For queries the order is reversed: QCK is sent first, then the host is asked for
          // samples.
          SendAnswer(message, AcknoledgmentCode.AA);
          RaiseSamplesRequested((message as QRYMessage).Process());
          break;

        case Message.ACK:
          _log.Information("ACK message from Analyzer is received");
          break;
      }
    }

    /// <summary>
    /// Отправляет в анализатор ответ (DSR) на последний полученный запрос образцов
    /// </summary>
    /// <param name="dirLines">Результат для передачи в анализатор</param>
    public void Order(IEnumerable<DeviceDriverOrderLine> dirLines)
    {
      // The DSR answers the last received QRY. Before any QRY arrives this is null.
      var query = QRYSettings;
      var applicationId = ApplicationId;
      var facilityId = FacilityId;
      var characterSet = SessionProtocol.Encoding.BodyName;

      var dsr = DSRMessage.Create(query, dirLines, applicationId, facilityId, characterSet, ++_queryId);

      SendMessage(dsr);
    }

    /// <summary>
    /// Основной метод стандартных ответов, в зависимости от типа сообщения и кода подтверждения
    /// </summary>
    /// <param name="mes">Сообщение, на основании которого формируется ответ</param>
    /// <param name="code">Код ответа</param>
    public void SendAnswer(HL7Message mes, AcknoledgmentCode code)
    {
      // Message types other than ORU and QRY fall through with an empty HL7Message, and that empty
      // message is still sent.
      var response = new HL7Message();

      switch (mes.MessageTypeID)
      {
        case Message.ORUMessage:
          response = ACKMessage.Create(ORUSettings, code, ApplicationId, FacilityId, SessionProtocol.Encoding.BodyName);
          break;
        case Message.QRY:
          response = QCKMessage.Create(QRYSettings, code, ApplicationId, FacilityId, SessionProtocol.Encoding.BodyName);
          break;
      }

      ApplicationLogger.Log("Sending answer...");
      SendMessage(response);
    }
  }
}
