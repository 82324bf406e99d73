/*
 * Builds an outgoing DSR^Q03 display response for a set of order lines, after Register has made
 * the message and its segment types known to HL7MessagesFactory. Create first folds the lines into
 * one entry per sample barcode, concatenating their test codes. For each barcode it then appends
 * to a single message MSA, ERR, QAK, QRD and QRF segments, 28 fixed DSP lines, one DSP line per
 * distinct test code and a closing DSC segment, all under one shared MSH header. The static
 * sampleId counter is shared by every call and advances once per sample written.
 * HL7MessageSettings is the base for the settings objects whose MessageControlId and sending names
 * feed the header and the MSA segment.
 */
using CommonLib;
using DriversBase;
using HL7Lib.Segments;
using System;
using System.Collections.Generic;
using System.Linq;

namespace HL7Lib.Messages
{
    /// <summary>
    /// Query message for request data of samples.
    /// </summary>
	public class DSRMessage : HL7Message
    {
        /// <summary>
        /// Registers this message.
        /// </summary>
        static  public void Register()
        {
            // Registers the segment types used below, then the message class under the code "DSR".
            MSASegment.Register();
            ERRSegment.Register();
            QAKSegment.Register();
            QRDSegment.Register();
            QRFSegment.Register();
            DSPSegment.Register();
            HL7MessagesFactory.Register<DSRMessage>("DSR");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DSRMessage"/> class.
        /// </summary>
        public DSRMessage()
            : base("DSR")
        {
        }
        static long sampleId = 1;
        /// <summary>
        /// Creates the specified settings.
        /// </summary>
        /// <param name="settings">The settings.</param>
        /// <param name="dirLines">Thelist of orders for creation query message</param>
        /// <param name="ApplicationId">Sending application</param>
        /// <param name="FacilityId">Sending facility</param>
        // SAMPLE:   MSH|^~\&|TEST||Analyzer||20200715050420||DSR^Q03|2577833|P|2.3|||AL||ASCII
        // SAMPLE:   MSA|AA|2577833|Message accepted|||0
        // SAMPLE:   ERR|0
        // SAMPLE:   QAK|SR|OK||2
        // SAMPLE:   QRD|20200715114420+0500|R|I|2577833||||10^RD|0000009999^OTH|DEM^^L||||SA|R
        // SAMPLE:   QRF|||||20200715050420|20200715114420+0500
        // SAMPLE:   DSP|1||0000009999||||||||||||||||||||||
        // SAMPLE:   DSP|2||1||||||||||||||||||||||
        // SAMPLE:   DSP|3||0000363860||||||||||||||||||||||
        // SAMPLE:   DSP|4||||||||||||||||||||||||||||
        //    Код анализатора   SA|R
        public static DSRMessage Create(QRYMessageSettings settings, IEnumerable<DeviceDriverOrderLine> dirLines, string ApplicationId, string FacilityId, string CharacterSet, int queryID)
        {
            DSRMessage message = new DSRMessage();
            // One MSH header serves the whole message. The loop below writes the same values into
            // it for every sample, so samples do not get headers of their own.
            MSHSegment m = message.CreateHeader(ApplicationId, FacilityId);

            // Объединяем заказы по образцам 
            Dictionary<string, DeviceDriverOrderLine> dirDic = new Dictionary<string, DeviceDriverOrderLine>();
            // isDSC is true only when the settings carry no WhoSubjectFilter, and it decides
            // whether DSC segments get a continuation number. The settings' filter value is not
            // otherwise used, since each QRD gets the sample barcode instead.
            bool isDSC = false;
            if (string.IsNullOrEmpty(settings.WhoSubjectFilter))
            {
                isDSC = true;
            }
            foreach (DeviceDriverOrderLine dirLine in dirLines)
            {
                // Merging by barcode: the first line for a barcode is stored as is, and later
                // lines only add their test codes. Example: lines A{T1}, A{T2,T3}, B{T4} give
                // A{T1,T2,T3} and B{T4}. Fields other than TestCodes come from the first line
                // only. A null barcode makes the dictionary throw.
                if (!dirDic.ContainsKey(dirLine.SampleBarcode))
                {
                    dirDic.Add(dirLine.SampleBarcode, dirLine);
                }
                else if (dirLine.TestCodes != null)
                {
                    var lstTesting = new List<string>();
                    if (dirDic[dirLine.SampleBarcode].TestCodes != null)
                    {
                        lstTesting.AddRange(dirDic[dirLine.SampleBarcode].TestCodes);
                    }

                    lstTesting.AddRange(dirLine.TestCodes);
                    // The new list is assigned to the stored line object itself, so the caller's
                    // first line for this barcode ends up holding the merged codes. Duplicate
                    // codes are kept here and dropped later when DSP lines are written.
                    dirDic[dirLine.SampleBarcode].TestCodes = lstTesting;
                }
            }

            // Посылаем сообщения на все заказы
            int myInd = 0;
            // myInd counts the samples already written and drives the DSC continuation value.
            foreach (DeviceDriverOrderLine dirLine in dirDic.Values)
            {
                // заполняем заголовок
                m[MSH.SendingApplication] = ApplicationId;
                m[MSH.SendingFacility] = FacilityId;
                m[MSH.ReceivingApplication] = settings.SendingApplication;
                m[MSH.ReceivingFacility] = settings.SendingFacility;
                m[MSH.CharacterSet] = CharacterSet;
                // Uses settings.MessageControlId when set, else queryID as text; e.g. queryID
                // 2577833 with an empty setting gives "2577833".
                m[MSH.MessageControlID] = string.IsNullOrEmpty(settings.MessageControlId) ? queryID.ToString() : settings.MessageControlId;
                m[MSH.MessageType] = "DSR^Q03";
                m[MSH.CharacterSet] = "ASCII";

                var mSegment = new MSASegment();
                // MSA takes settings.MessageControlId without the queryID fallback. An empty
                // setting therefore leaves this field empty while MSH carries the queryID.
                mSegment[MSA.MessageControlID] = settings.MessageControlId;
                mSegment[MSA.AcknowledgmentCode] = AcknoledgmentCode.AA.ToString();
                mSegment[MSA.TextMessage] = "Message accepted";
                mSegment[MSA.ErrorCondition] = "0";
                message.AddRecord(mSegment);
                var errSegment = new ERRSegment();
                errSegment[ERR.ErrorCodeAndLocation] = "0";
                message.AddRecord(errSegment);
                var qakSegment = new QAKSegment();
                qakSegment[QAK.QueryTag] = "SR";
                qakSegment[QAK.QueryResponseStatus] = "OK";
                qakSegment.VisibleRecords = 2;
                message.AddRecord(qakSegment);
                var qrdSegment = new QRDSegment();
                qrdSegment[QRD.QueryTime] = settings.QuerryTime;
                qrdSegment[QRD.QueryFormatCode] = settings.QueryFormatCode;
                qrdSegment[QRD.QueryPriority] = settings.QueryPriority;
                qrdSegment[QRD.QueryID] = settings.QuerryId;
                qrdSegment[QRD.DeferredResponseTime] = "";
                qrdSegment[QRD.QuantityLimitedRequest] = settings.QuantityLimitedRequest;
                // The who-filter carries this sample's barcode, so each QRD names exactly one
                // sample; the other QRD values come from settings unchanged.
                qrdSegment[QRD.WhoSubjectFilter] = dirLine.SampleBarcode;
                qrdSegment[QRD.WhatSubjectFilter] = settings.WhatSubjectFilter;
                qrdSegment[QRD.WhatDepartmentDataCode] = "";
                qrdSegment[QRD.WhatDataCodeValueQual] = "";
                qrdSegment[QRD.QueryResultsLevel] = settings.QuerryResultsLevel;
                message.AddRecord(qrdSegment);
                var qrfSegment = new QRFSegment();
                qrfSegment[QRF.WhereSubjectFilter] = settings.SendingFacility;
                qrfSegment[QRF.WhichDataQualifier] = settings.WhichDataQualifier;
                qrfSegment[QRF.WhichDataStatusQualfier] = settings.WhichDataStatusQualfier;
                qrfSegment[QRF.DataSelectionQualifier] = settings.DataSelectionQualifier;
                qrfSegment[QRF.WhenDataStart] = settings.DataStart;
                qrfSegment[QRF.WhenDataEnd] = settings.DataEnd;
                message.AddRecord(qrfSegment);

                var dspSegments = new List<DSPSegment>();
                // Each sample always gets 28 positional DSP lines, numbered 1 to 28 by SetIdDSP.
                // Positions with no case of their own get an empty data line. Test-code lines
                // follow, so the first test is numbered 29.
                for (int i = 1; i <= 28; i++)
                {
                    DSPSegment dSPSegment = new DSPSegment();
                    switch (i)
                    {
                        case 1:
                            dSPSegment[DSP.SetIdDSP] = i.ToString();
                            // Positions 1 and 21 both carry the sample barcode.
                            dSPSegment[DSP.DataLine] = dirLine.SampleBarcode;
                            break;
                        case 2:
                            dSPSegment[DSP.SetIdDSP] = i.ToString();
                            dSPSegment[DSP.DataLine] = "1"; // Тип пробирки
                            break;
                        case 3:
                            dSPSegment[DSP.SetIdDSP] = i.ToString();
                            dSPSegment[DSP.DataLine] = "";
                            break;
                        case 4:
                            dSPSegment[DSP.SetIdDSP] = i.ToString();
                            dSPSegment[DSP.DataLine] = "";
                            // The birth date goes through DSPSegment.DateToString; without a birth
                            // date the line stays empty.
                            if (dirLine.PatientBirthDate != null)
                                dSPSegment[DSP.DataLine] = dSPSegment.DateToString(dirLine.PatientBirthDate.Value);
                            else
                                dSPSegment[DSP.DataLine] = "";
                            break;
                        case 5:
                            dSPSegment[DSP.SetIdDSP] = i.ToString();
                            // Takes the first character of the sex value's name and maps "U" or
                            // empty to "M". For example, Female gives "F", Male gives "M", and any
                            // name starting with U also gives "M".
                            dSPSegment[DSP.DataLine] = dirLine.PatientSex.ToString().Substring(0, 1);
                            if (dSPSegment[DSP.DataLine] == "U" || string.IsNullOrEmpty(dSPSegment[DSP.DataLine]))
                            {
                                dSPSegment[DSP.DataLine] = "M";
                            }
                            break;
                        case 21:
                            dSPSegment[DSP.SetIdDSP] = i.ToString();
                            dSPSegment[DSP.DataLine] = dirLine.SampleBarcode;
                            break;
                        case 22:
                            dSPSegment[DSP.SetIdDSP] = i.ToString();
                            // Writes the current counter and then advances it. After 999 is
                            // written it returns to 1, so the values run from 1 to 999 and repeat.
                            dSPSegment[DSP.DataLine] = sampleId.ToString();
                            sampleId++;
                            if (sampleId >= 1000) sampleId = 1;
                            break;
                        case 23:
                            dSPSegment[DSP.SetIdDSP] = i.ToString();
                            // The collection time is the local clock minus one hour; it is not
                            // taken from the order line.
                            dSPSegment[DSP.DataLine] = dSPSegment.DateToString(DateTime.Now.Subtract(new TimeSpan(1, 0, 0))); // Время когда взят
                            break;
                        case 24:
                            dSPSegment[DSP.SetIdDSP] = i.ToString();
                            dSPSegment[DSP.DataLine] = "N"; // Срочный
                            break;
                        case 26:
                            dSPSegment[DSP.SetIdDSP] = i.ToString();
                            // An empty or null biomaterial code becomes "Сывор", and the code
                            // "111" is sent as a single space.
                            string bmCode = dirLine.BiomaterialCode;
                            if (string.IsNullOrEmpty(bmCode))
                            {
                                bmCode = "Сывор";
                            }
                            if (bmCode == "111")
                            {
                                bmCode = " ";
                            }
                            dSPSegment[DSP.DataLine] = bmCode; // Мата
                            break;
                        case 27:
                            dSPSegment[DSP.SetIdDSP] = i.ToString();
                            dSPSegment[DSP.DataLine] = ""; // Комментарий
                            break;

                        default:
                            dSPSegment[DSP.SetIdDSP] = i.ToString();
                            dSPSegment[DSP.DataLine] = "";
                            break;


                    }                    
                        dspSegments.Add(dSPSegment);                    
                }
                // TestCodes is null when a barcode's lines never carried any test codes; such a
                // sample gets no test lines.
                var tests = (dirLine.TestCodes ?? Enumerable.Empty<string>()).GetEnumerator();
                var testsCodes = new List<string>();
                while (tests.MoveNext())
                {
                    if (tests.Current != null)
                    {
                        // Null codes and repeats are skipped. Each new code gets the next set id
                        // after the existing DSP lines and is written as code + "^^^". For
                        // example, codes {T1, T1, T2} give DSP 29 "T1^^^" and DSP 30 "T2^^^".
                        if (!testsCodes.Contains(tests.Current))
                        {
                            var t = new DSPSegment();
                            t[DSP.SetIdDSP] = (dspSegments.Count + 1).ToString();
                            t[DSP.DataLine] = tests.Current + "^^^";
                            dspSegments.Add(t);

                            testsCodes.Add(tests.Current);
                        }
                    }
                  }
                foreach (var dspSegment in dspSegments)
                {
                    message.AddRecord(dspSegment);
                }
                myInd++;
                DSCSegment dsc = new DSCSegment();
                // The DSC continuation is the number of samples written so far, set only when
                // isDSC holds and more samples follow. For example, three barcodes give DSC values
                // "1", "2" and an empty one after the last. In every other case the DSC is added
                // with no value.
                if (isDSC && myInd < dirDic.Count)
                {
                    dsc[DSC.Continuation] = myInd.ToString();
                }
                message.AddRecord(dsc);
            }
            // An empty dirLines yields the message with no per-sample segments.
            return message;
            
        }
    }
    /// <summary>
    /// Base class for all message settings.
    /// </summary>
    public abstract class HL7MessageSettings
    {
        /// <summary>
        /// The message control identifier. Will be used to set MSH.9.2
        /// </summary>
        public string MessageControlId { get; set; }
        /// <summary>
        /// The sending facility. Will be used to set MSH.4
        /// </summary>
        public string SendingFacility { get; set; }
        /// <summary>
        /// The sending application. Will be used to set MSH.3
        /// </summary>
        public string SendingApplication { get; set; }
        /// <summary>
        /// Imports the data from specified message to this settings.
        /// </summary>
        /// <param name="message">The message.</param>
        public virtual void Import(HL7Message message)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HL7MessageSettings"/> class.
        /// </summary>
        protected HL7MessageSettings()
        {
        }
    }
}
