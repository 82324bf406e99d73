/*
 * Builds RSP query responses from device order lines. Create merges lines by sample barcode and,
 * for each sample, appends MSA, QAK, QPD, SPM, OBR and one OBX per distinct test code to a single
 * message. CreatePatientMessage instead appends an EVN and PID pair per patient, skipping lines
 * without a patient id. Both methods take one header from CreateHeader and overwrite its fields on
 * every loop pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DriversBase;
using HL7Lib.Segments;

namespace HL7Lib.Messages
{
	public class RSPMessage : HL7Message
	{
		/// <summary>
		/// Registers the segment types used below, then maps the "RSP" type code to this class in
		/// HL7MessagesFactory.
		/// </summary>
		public static void Register()
		{
			MSASegment.Register();
			ERRSegment.Register();
			QAKSegment.Register();
			QPDSegment.Register();
			SPMSegment.Register();
			HL7MessagesFactory.Register<RSPMessage>("RSP");
		}
    
		public RSPMessage()
			: base("RSP")
		{
		}
    
	    /// <summary>
	    /// Returns one message holding a segment group for every distinct sample barcode; settings
	    /// supplies the receiving side and the control ID echoed in MSA.
	    /// </summary>
	    public static RSPMessage Create(QRYMessageSettings settings, IEnumerable<DeviceDriverOrderLine> dirLines, string ApplicationId, string FacilityId, string CharacterSet, int queryID)
		{
		    var message = new RSPMessage();
			var header = message.CreateHeader(ApplicationId, FacilityId);
		    // Lines are merged by barcode so each sample yields one group. Example: A{T1} then
		    // A{T2,T1} leaves A with T1, T2, T1, and the OBX loop later drops the repeated T1.
		    var dirLinesList = new Dictionary<string, DeviceDriverOrderLine>();
            foreach (var dirLine in dirLines)
		    {
                if (!dirLinesList.ContainsKey(dirLine.SampleBarcode))
                    dirLinesList.Add(dirLine.SampleBarcode, dirLine);
                else if (dirLine.TestCodes != null)
                {
                    var tests = new List<string>();
                    if (dirLinesList[dirLine.SampleBarcode].TestCodes != null)
                    {
                        tests.AddRange(dirLinesList[dirLine.SampleBarcode].TestCodes);
                    }
                    tests.AddRange(dirLine.TestCodes);
                    // The merged list replaces TestCodes on the first line object stored for this
                    // barcode, so the caller's object is changed.
                    dirLinesList[dirLine.SampleBarcode].TestCodes = tests;
                }
            }
            foreach (var dirLine in dirLinesList.Values)
            {
				
                // The one header is rewritten on each pass, so after the loop it holds the values
                // from the last sample, including that pass's timestamp control ID.
                header[MSH.SendingApplication] = ApplicationId;
                header[MSH.SendingFacility] = FacilityId;
                header[MSH.ReceivingApplication] = settings.SendingApplication;
                header[MSH.ReceivingFacility] = settings.SendingFacility;
                header[MSH.CharacterSet] = CharacterSet;
                header[MSH.MessageControlID] = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                header[MSH.ProcessingID] = "";
				header[MSH.MessageType] = "RSP^WOS^RSP_K11";
				header[MSH.CharacterSet] = "ASCII";
				header[MSH.ApplicationAcknowledgmentType] = "";
				header[MSH.VersionID] = "2.5";
				header[MSH.DateTimeOfMessage] = DateTime.Now.ToString("yyyyMMdd");
				
				var MSASegment = new MSASegment();
				// Echoes the query's control ID, or uses a millisecond timestamp when it is null
				// or empty.
				MSASegment[MSA.MessageControlID] = settings.MessageControlId;
					if (string.IsNullOrEmpty(settings.MessageControlId))
					{
						MSASegment[MSA.MessageControlID] = DateTime.Now.ToString("yyyyMMddHHmmssfff");
					}
				MSASegment[MSA.AcknowledgmentCode] = AcknoledgmentCode.AA.ToString();
				MSASegment[MSA.TextMessage] = "";
				MSASegment[MSA.ErrorCondition] = "";
				MSASegment.VisibleRecords = MSASegment.Fields.Length - 1;
				
				message.AddRecord(MSASegment);
			
				var ERRSegment = new ERRSegment();
				ERRSegment[ERR.ErrorCodeAndLocation] = "0";
			
				var QAKSegment = new QAKSegment();
				QAKSegment[QAK.QueryResponseStatus] = ResponseStatus.OK.ToString();
				QAKSegment[QAK.Field3] = "^^^^^^^^";
				message.AddRecord(QAKSegment);
				
				var QPDSegment = new QPDSegment();
				QPDSegment[QPD.MessageQuerry] = "^^^^^^^^";
				QPDSegment[QPD.Container] = dirLine.SampleBarcode;
				message.AddRecord(QPDSegment);
				
				var SPMSegment = new SPMSegment();
				SPMSegment[SPM.field4] = dirLine.BiomaterialCode;
				// A null or empty biomaterial code becomes SER.
				if (string.IsNullOrEmpty(SPMSegment[SPM.field4]))
				{
					SPMSegment[SPM.field4] = "SER";
				}
				SPMSegment.VisibleRecords = SPMSegment.Fields.Length - 2;
				message.AddRecord(SPMSegment);
				
				var OBRSegment = new OBRSegment();
				OBRSegment.VisibleRecords = 21;
                message.AddRecord(OBRSegment);
				
				var OBXListSegment = new List<OBXSegment>();
				// A line with no test list gets no OBX segments.
				var enum_test = (dirLine.TestCodes ?? Enumerable.Empty<string>()).GetEnumerator();
                var testMap = new List<string>();
                while (enum_test.MoveNext())
				{
				    // testMap holds the codes already emitted for this sample, so null codes and
				    // repeats get no OBX.
				    if (enum_test.Current != null && !testMap.Contains(enum_test.Current))
				    {
				        var OBXSegment = new OBXSegment();
				        // SetId counts only emitted OBX segments and restarts at 1 for each
				        // sample.
				        OBXSegment[OBX.SetId] = (OBXListSegment.Count + 1).ToString();
				        OBXSegment[OBX.ObservationIdentifier] = enum_test.Current + "^";
				        OBXSegment.VisibleRecords = OBXSegment.Fields.Length - 7;
				        OBXListSegment.Add(OBXSegment);
				        testMap.Add(enum_test.Current);
				    }
				}
				foreach (var segment in OBXListSegment)
				{
					message.AddRecord(segment);
				}
			}
			return message;
		}

		/// <summary>
		/// Builds one message with an EVN and PID pair per accepted patient line; barcodes and test
		/// codes are not used here.
		/// </summary>
		public static RSPMessage CreatePatientMessage(QRYMessageSettings settings, IEnumerable<DeviceDriverOrderLine> dirLines, string ApplicationId, string FacilityId, string CharacterSet, int queryID)
		{
		    var message = new RSPMessage();
			var header = message.CreateHeader(ApplicationId, FacilityId);
			long lastPatientId = 0;
			foreach (var dirLine in dirLines)
			{
			    // Skips lines with no PatientId and lines repeating the previous accepted id. Only
			    // neighbours collapse: ids 5, 5, 7, 5 give PIDs for 5, 7, 5. Because lastPatientId
			    // starts at 0, repeated zero ids are all kept.
			    if (dirLine.PatientId == null || (dirLine.PatientId == lastPatientId && lastPatientId != 0))
			        continue;
                // Lines without a PatientId are skipped above, so the cast to long has a value.
                lastPatientId = (long)dirLine.PatientId;
                header[MSH.SendingApplication] = ApplicationId;
				header[MSH.SendingFacility] = FacilityId;
				header[MSH.ReceivingApplication] = settings.SendingApplication;
				header[MSH.ReceivingFacility] = settings.SendingFacility;
				header[MSH.CharacterSet] = CharacterSet;
				header[MSH.MessageControlID] = DateTime.Now.ToString("yyyyMMddHHmmssfff");
				header[MSH.ProcessingID] = "";
				header[MSH.MessageType] = "RSP^WOS^RSP_K11";
				header[MSH.CharacterSet] = "ASCII";
				header[MSH.ApplicationAcknowledgmentType] = "";
				header[MSH.VersionID] = "2.5";
				header[MSH.DateTimeOfMessage] = DateTime.Now.ToString("yyyyMMdd");
				
				var EVNSegment = new EVNSegment();
				EVNSegment[EVN.field1] = DateTime.Now.ToString("yyyyMMddHHmmss");
                message.AddRecord(EVNSegment);

				var PIDSegment = new PIDSegment();
				PIDSegment[PID.PatientInternalID] = ((long)dirLine.PatientId).ToString();
                PIDSegment[PID.PatientName] = "Testov^Test^Testovich";
                // Birth date is written only when present; sex maps Female to F, Male to M and
                // anything else to U.
                if (dirLine.PatientBirthDate.HasValue)
					PIDSegment[PID.DateofBirth] = ((DateTime)dirLine.PatientBirthDate).ToString("yyyyMMdd");
				if (dirLine.PatientSex == Sex.Female)
					PIDSegment[PID.Sex] = "F";
				else if (dirLine.PatientSex == Sex.Male)
					PIDSegment[PID.Sex] = "M";
				else
					PIDSegment[PID.Sex] = "U";
				message.AddRecord(PIDSegment);
				
			}
			return message;
		}
	}
}
