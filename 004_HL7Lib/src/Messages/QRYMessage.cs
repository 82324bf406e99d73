/*
 * Handles QRY query messages: Register ties the "QRY" name and the QRD and QRF segment types to
 * the factory, and Process pairs each QRD with the QRF directly after it. Create builds an
 * outgoing QRY^R02 message from a new MSH header and a QRD stamped with the current time.
 */
using System;
using System.Collections.Generic;
using CommonLib;
using HL7Lib.Segments;

namespace HL7Lib.Messages
{
    public class QRYMessage : HL7Message
    {
        public static void Register()
        {

			Segments.QRDSegment.Register();
			Segments.QRFSegment.Register();

            HL7MessagesFactory.Register<QRYMessage>("QRY");
        }

        public QRYMessage() : base("QRY")
        {
        }

        public Dictionary<QRDSegment, QRFSegment> Process()
        {
            var t = new Dictionary<QRDSegment, QRFSegment>();

            var enumerator = Records.GetEnumerator();
            while (enumerator.MoveNext())
            {
                // New empty segments are made on each step, so a segment that is not a QRD still
                // adds an entry with a blank QRD and a blank QRF.
                var r = new QRDSegment();
				var r2 = new QRFSegment();
				if (enumerator.Current is QRDSegment)
				{
					r = (QRDSegment)enumerator.Current;
					ApplicationLogger.Log("QRD segment in successfully processed");
					// Reads one segment ahead. If that segment is not a QRF, it is passed over and
					// never checked as a QRD, and the QRD gets a blank QRF.
					if (enumerator.MoveNext())
					{
						if (enumerator.Current is QRFSegment)
						{
							r2 = (QRFSegment)enumerator.Current;
							ApplicationLogger.Log("QRF segment is successfully processed");
						}
					}
				}
                
                // Add throws on a key already present by QRDSegment's equality, and nothing here
                // catches it.
                t.Add(r,r2);
			}
			ApplicationLogger.Log("QRY message is successfully processed");
			return t;
		}
		public static QRYMessage Create(string ApplicationId, string FacilityId, string CharacterSet, int queryID)
		{
			var message = new QRYMessage();
	
			// The application and facility follow the parameter order of
			// CreateQRYHeader; the returned header is not used further.
			var msh = message.CreateQRYHeader(ApplicationId, FacilityId);

			var qrd = new QRDSegment();
			qrd[QRD.QueryTime] = qrd.DateToString(DateTime.Now);
			qrd[QRD.QueryFormatCode] = "R";
			qrd[QRD.QueryPriority] = "I";
			// Hour, minute, second and hundredths of the current time, so 09:30:07.50 gives
			// "09300750".
			qrd[QRD.QueryID] = DateTime.Now.ToString("HHmmssff");
			qrd[QRD.DeferredResponseTime] = "";
			qrd[QRD.WhatSubjectFilter] = "STA";
			qrd[QRD.WhatDepartmentDataCode] = "";
			qrd[QRD.WhatDataCodeValueQual] = "";
			qrd.VisibleRecords = 9;
			message.AddRecord(qrd);
			return message;
		}
		
		public MSHSegment CreateQRYHeader(string applicationId, string facilityId)
		{
			var msh = new MSHSegment();

			msh[MSH.EncodingCharacters] = @"^~\&";
			msh[MSH.SendingApplication] = applicationId;
			msh[MSH.SendingFacility] = facilityId;
			msh[MSH.MessageType] = "QRY^R02";
			msh[MSH.DateTimeOfMessage] = msh.DateToString(DateTime.Now);
			msh[MSH.ProcessingID] = "P";
			msh[MSH.MessageControlID] = msh.DateToString(DateTime.Now);
			msh[MSH.VersionID] = "2.4";

			AddRecord(msh);
			return msh;
		}
	}
}
