/*
 * Handles QBP query messages: Register ties the "QBP" name and the QPD segment type to the
 * factory, and Process returns the message's QPD segments. Create builds an outgoing QRY^R02
 * message with an MSH header and a QRD segment stamped with the current time.
 */
using System;
using System.Collections.Generic;
using CommonLib;
using HL7Lib.Segments;

namespace HL7Lib.Messages
{
    public class QBPMessage : HL7Message
    {
        public static void Register()
        {

			Segments.QPDSegment.Register();

            HL7MessagesFactory.Register<QBPMessage>("QBP");
        }

        public QBPMessage() : base("QBP")
        { 
        }

        public List<QPDSegment> Process()
        {
            var t = new List<QPDSegment>();

            var enumerator = Records.GetEnumerator();
            while (enumerator.MoveNext())
            {
                // Each segment that is not a QPD still adds an empty QPDSegment, so the list
                // length equals the segment count and positions match Records.
                var r = new QPDSegment();

				if (enumerator.Current is QPDSegment)
				{
					r = (QPDSegment)enumerator.Current;
					ApplicationLogger.Log("QPD segment in successfully processed");
				}
                
                t.Add(r);
			}
			ApplicationLogger.Log("QBP message is successfully processed");
			return t;
		}

		public static QRYMessage Create(string ApplicationId, string FacilityId, string CharacterSet, int queryID)
		{
			var message = new QRYMessage();

			// The application and facility are passed in the order the header expects them.
			message.CreateQRYHeader(ApplicationId, FacilityId);

			var qrd = new QRDSegment();
			qrd[QRD.QueryTime] = qrd.DateToString(DateTime.Now);
			qrd[QRD.QueryFormatCode] = "R";
			qrd[QRD.QueryPriority] = "I";
			// The query ID is the time of day to hundredths of a second: 14:05:09.12 gives
			// "14050912". Two queries created within the same hundredth get the same ID.
			qrd[QRD.QueryID] = DateTime.Now.ToString("HHmmssff");
			qrd[QRD.DeferredResponseTime] = "";
			qrd[QRD.WhatSubjectFilter] = "STA";
			qrd[QRD.WhatDepartmentDataCode] = "";
			qrd[QRD.WhatDataCodeValueQual] = "";
			qrd.VisibleRecords = 9;
			message.AddRecord(qrd);
			return message;
		}

		/// <summary>
		/// Adds the header to this message and returns it so callers can change its fields; the
		/// message type is QRY^R02 even on a QBPMessage.
		/// </summary>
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
