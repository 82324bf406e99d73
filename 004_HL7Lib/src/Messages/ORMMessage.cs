using CommonLib;
using DriversBase;
using HL7Lib.Segments;
using System;
using System.Collections.Generic;

namespace HL7Lib.Messages
{
    /// <summary>
    /// Query message for request data of samples.
    /// </summary>
	public class ORMMessage : HL7Message
    {
        /// <summary>
        /// Registers this message.
        /// </summary>
        static  public void Register()
        {
            // Registers the segments this file builds or reads back so the factory knows them by
            // name, then adds the message type "ORM".
            MSASegment.Register();
            ERRSegment.Register();
            QAKSegment.Register();
            QPDSegment.Register();
            SPMSegment.Register();
            PIDSegment.Register();
            PV1Segment.Register();
            ORCSegment.Register();
            HL7MessagesFactory.Register<ORMMessage>("ORM");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ORMMessage"/> class.
        /// </summary>
        public ORMMessage()
            : base("ORM")
        {
        }

        /// <summary>
        /// Creates the specified settings.
        /// </summary>
        /// <param name="settings">The settings.</param>
        /// <param name="dirLines">Thelist of orders for creation query message</param>
        /// <param name="ApplicationId">Sending application</param>
        /// <param name="FacilityId">Sending facility</param>
        //MSH | ^~\ & | ORDINARY || XXZ || 20150901023729 || ORM ^ O01 ^ ORM_O01 | AAA002182015090102372929 | P | 2.5 || | AL | || 8859 / 1
        //PID | | | 100400014
        //  PV1 |1
        //  ORC | AF | 947
        //OBR | 0001 | 947 | ^ Повторный прием 024.120.255.05.02 - 2 | | 20150901 | | | | | | | | | doctor | | | | 947 | | | serum | | hospital | | | | | | 20150901 | | | | | | | | ^ CBCclDIFF_S
        //OBX | 17 ^ c wbc ^ 99HEPAG ^ WBC криний потік ^ 99ICLC | 1 | 20150901 | | ^ |||||||| А | | | | | | 20150824222017
        //OBX | 17 ^ c rbc ^ 99HEPAG ^ RBC криний потік ^ 99ICLC | 2 | 20150901 | | ^ |||||||| А | | | | | | 20150824222249
        //OBX | 17 ^ c lymPR ^ 99HEPAG ^ Лімфотипірування ^ 99ICLC | 3 | 20150901 | | ^ |||||||| А | | | | | | 20150824222600
        //OBX | 17 ^ c wbc ^ 99HEPAG ^ WBC криний потік ^ 99ICLC | 4 | 20150901 | | ^ |||||||| А | | | | | | 20150824223530
        //OBX | 17 ^ c TFC ^ 99HEPAG ^ Загальний рахунок тромбоцитів ^ 99ICLC | 5 | 20150901 | | ^ |||||||| А | | | | | | 20150824230227
        //OBX | 17 ^ c wbc ^ 99HEPAG ^ WBC криний потік ^ 99ICLC | 6 | 20150901 | | ^ |||||||| А | | | | | | 20150824231154
        //OBX | 17 ^ c rbc ^ 99HEPAG ^ RBC криний потік ^ 99ICLC | 7 | 20150901 | | ^ |||||||| А | | | | | | 20150824231347
        //OBX | 17 ^ c wbc ^ 99HEPAG ^ WBC криний потік ^ 99ICLC | 8 | 20150901 | | ^ |||||||| А | | | | | | 20150824232331
        //OBX | 17 ^ c wbc ^ 99HEPAG ^ WBC криний потік ^ 99ICLC | 9 | 20150901 | | ^ |||||||| А | | | | | | 20150824233221
        public static ORMMessage Create(QRYMessageSettings settings, IEnumerable<DeviceDriverOrderLine> dirLines, string ApplicationId, string FacilityId, string CharacterSet, int queryID)
        {
            ORMMessage message = new ORMMessage();
            MSHSegment m = message.CreateHeader(ApplicationId, FacilityId);

            // Объединяем заказы по образцам 
            Dictionary<string, DeviceDriverOrderLine> dirDic = new Dictionary<string, DeviceDriverOrderLine>();
            // Same merge by barcode as in DSRMessage: the first line's patient data is kept and
            // test codes from later lines are added to it, changing that line object.
            foreach (DeviceDriverOrderLine dirLine in dirLines)
            {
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
                    dirDic[dirLine.SampleBarcode].TestCodes = lstTesting;
                }
            }

            // Посылаем сообщения на все заказы
            

            foreach (DeviceDriverOrderLine dirLine in dirDic.Values)
            {
                //MSH | ^~\ & | ORDINARY || XXZ || 20150901023729 || ORM ^ O01 ^ ORM_O01 | AAA002182015090102372929 | P | 2.5 || | AL | || 8859 / 1
                // заполняем заголовок
                m[MSH.SendingApplication] = ApplicationId;
                m[MSH.SendingFacility] = FacilityId;
                m[MSH.ReceivingApplication] = "";
                m[MSH.ReceivingFacility] = "";
                m[MSH.CharacterSet] = CharacterSet;
                // The control id is the current time to the millisecond, so messages built in the
                // same millisecond get the same id.
                m[MSH.MessageControlID] = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                m[MSH.ProcessingID] = "";
                m[MSH.MessageType] = "ORM^O01^ORM_O01";
                // Overwrites the CharacterSet set above, so the passed CharacterSet parameter
                // never reaches the header.
                m[MSH.CharacterSet] = "ASCII";
                m[MSH.ApplicationAcknowledgmentType] = "";
                m[MSH.VersionID] = "2.5";
                m[MSH.DateTimeOfMessage] = DateTime.Now.ToString("yyyyMMdd");


                var pidSegment = new PIDSegment();
                // An order line with no patient id gets an empty patient id.
                pidSegment[PID.PatientInternalID] = dirLine.PatientId.ToString();
                // Every PID gets this fixed name, not the patient's real name.
                pidSegment[PID.PatientName] = "Testov^Test^Testovich";
                if (dirLine.PatientBirthDate != null )
                {
                    pidSegment[PID.DateofBirth] = dirLine.PatientBirthDate.Value.ToString("yyyyMMdd");
                }
                if (dirLine.PatientSex == Sex.Female)
                {
                    pidSegment[PID.Sex] = "F";
                }
                else if (dirLine.PatientSex == Sex.Male)
                {
                    pidSegment[PID.Sex] = "M";
                }
                else
                {
                    pidSegment[PID.Sex] = "U";
                }
                message.AddRecord(pidSegment);

                var pv1Segment = new PV1Segment();
                message.AddRecord(pv1Segment);

                var orcSegment = new ORCSegment();
                orcSegment[ORC.SampleId] = dirLine.SampleBarcode ;
                orcSegment[ORC.OrderControl] = "AF";
                message.AddRecord(orcSegment);

                //ORC | AF | 947
                var obrSegment = new OBRSegment();
                obrSegment[OBR.PlacerOrderNumber] = dirLine.SampleBarcode;
                obrSegment[OBR.RequestedDateTime] = DateTime.Now.ToString("yyyyMMdd");
                obrSegment[OBR.CollectorIdentifier] = "tester";
                obrSegment[OBR.SpecimenSource] = dirLine.BiomaterialCode;
                // An empty biomaterial code falls back to "SERUM".
                if (string.IsNullOrEmpty(obrSegment[OBR.SpecimenSource]))
                {
                    obrSegment[OBR.SpecimenSource] = "SERUM";
                }
                obrSegment[OBR.OrderingProvider] = "hospital";
                obrSegment[OBR.SpecimenRcvDateTime] = DateTime.Now.ToString("HHmmss");
                // Limits the OBR fields written to 21.
                obrSegment.VisibleRecords = 21;

                
                message.AddRecord(obrSegment);
                var obxSegments = new List<OBXSegment>();
                // A merged line with no test codes gets no OBX segments.
                var tests = ((IEnumerable<string>)dirLine.TestCodes ?? new List<string>()).GetEnumerator();
                var testsCodes = new List<string>();
                while (tests.MoveNext())
                {
                    if (tests.Current != null)
                    {
                        if (!testsCodes.Contains(tests.Current))
                        {
                            var t = new OBXSegment();
                            // Set ids count only the tests added, starting at 1 for each sample.
                            t[OBX.SetId] = (obxSegments.Count + 1).ToString();
                            t[OBX.ObservationIdentifier] = tests.Current + "^";
                            // Leaves out the last seven OBX fields when the segment is written.
                            t.VisibleRecords = t.Fields.Length - 7;

                            obxSegments.Add(t);

                            testsCodes.Add(tests.Current);
                        }
                    }
                }
                foreach (var obxSegment in obxSegments)
                {
                    message.AddRecord(obxSegment);
                }
            }
            return message;
            
        }
        /// <summary>
        /// Builds an RSP of EVN and PID pairs, one pair per run of consecutive lines for the same
        /// patient; no orders or tests are added.
        /// </summary>
        public static RSPMessage CreatePatientMessage(QRYMessageSettings settings, IEnumerable<DeviceDriverOrderLine> dirLines, string ApplicationId, string FacilityId, string CharacterSet, int queryID)
        {
            RSPMessage message = new RSPMessage();
            MSHSegment m = message.CreateHeader(ApplicationId, FacilityId);
            long lastPatientID = 0;

            // Объединяем заказы по образцам 
            foreach (DeviceDriverOrderLine dirLine in dirLines)
            {
                // Lines are compared only with the line before, so a patient that shows up again
                // after another patient is written twice; a line without a PatientId is skipped.
                if (dirLine.PatientId.HasValue && dirLine.PatientId != lastPatientID)
                {

                    lastPatientID = dirLine.PatientId.Value;
                    

                    // заполняем заголовок
                    m[MSH.SendingApplication] = ApplicationId;
                    m[MSH.SendingFacility] = FacilityId;
                    m[MSH.ReceivingApplication] = settings.SendingApplication;
                    m[MSH.ReceivingFacility] = settings.SendingFacility;
                    m[MSH.CharacterSet] = CharacterSet;
                    m[MSH.MessageControlID] = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                    m[MSH.ProcessingID] = "";
                    m[MSH.MessageType] = "RSP^WOS^RSP_K11";
                    // Overwrites the CharacterSet parameter written above, so only "ASCII"
                    // remains.
                    m[MSH.CharacterSet] = "ASCII";
                    m[MSH.ApplicationAcknowledgmentType] = "";
                    m[MSH.VersionID] = "2.5";
                    m[MSH.DateTimeOfMessage] = DateTime.Now.ToString("yyyyMMdd");

                    var evnSegment = new EVNSegment();
                    evnSegment[EVN.field1] = DateTime.Now.ToString("yyyyMMddHHmmss");
                    message.AddRecord( evnSegment);                
                    var pidSegment = new PIDSegment();
                    pidSegment[PID.PatientInternalID] = dirLine.PatientId.Value.ToString();
                    pidSegment[PID.PatientName] = "Testov^Test^Testovich";
                    if (dirLine.PatientBirthDate != null)
                    {
                        pidSegment[PID.DateofBirth] = dirLine.PatientBirthDate.Value.ToString("yyyyMMdd");
                    }
                    if (dirLine.PatientSex == Sex.Female)
                    {
                        pidSegment[PID.Sex] = "F";
                    }
                    else if (dirLine.PatientSex == Sex.Male)
                    {
                        pidSegment[PID.Sex] = "M";
                    }
                    else
                    {
                        pidSegment[PID.Sex] = "U";
                    }
                    message.AddRecord(pidSegment);
                }
            }
            
            return message;

        }



    }
}
