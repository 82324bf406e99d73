/*
 * Builds the QCK^Q02 acknowledgement that answers a QRY query. Its MSH echoes the query's control
 * ID and swaps the sending and receiving parties taken from QRYMessageSettings. MSA, ERR and QAK
 * segments are then added in that order.
 */
using System;
using CommonLib;
using HL7Lib.Segments;

namespace HL7Lib.Messages
{
    public class QCKMessage : HL7Message
    {
        public static void Register()
        {

			Segments.MSASegment.Register();
			Segments.ERRSegment.Register();
			Segments.QAKSegment.Register();

            HL7MessagesFactory.Register<QCKMessage>("QCK");
        }

        public QCKMessage() : base("QCK")
        {
        }

		public static QCKMessage Create(QRYMessageSettings settings, AcknoledgmentCode code, string ApplicationId, string FacilityId, string CharacterSet, string errorCode = "0")
		{
			var msg = new QCKMessage();
			var msh = msg.CreateHeader("","");
			string NFcode = "";
			// CR is turned into AA with a not-found flag, so MSA reports "Message accepted" while
			// the QAK status is forced to NF below.
			if (code == AcknoledgmentCode.CR)
			{
				code = AcknoledgmentCode.AA;
				NFcode = "NF";
			}
			// Reusing the query's control ID, here and in MSA, ties this acknowledgement to the
			// query it answers.
			msh[MSH.MessageControlID] = settings.MessageControlId;
			msh[MSH.ReceivingApplication] = settings.SendingApplication;
			msh[MSH.ReceivingFacility] = settings.SendingFacility;
			msh[MSH.SendingApplication] = ApplicationId;
			msh[MSH.SendingFacility] = FacilityId;
			msh[MSH.CharacterSet] = "ASCII";
			msh[MSH.MessageType] = "QCK^Q02";

			var msa = new MSASegment();
			msa[MSA.AcknowledgmentCode] = code.ToString();
			msa[MSA.MessageControlID] = msh[MSH.MessageControlID];
			switch (code)
			{
				
				case AcknoledgmentCode.AA:
					msa[MSA.TextMessage] = "Message accepted";
					// Only AA puts errorCode into MSA; the ERR segment below always gets it, "0"
					// by default.
					msa[MSA.ErrorCondition] = errorCode;
					break;
				case AcknoledgmentCode.AE:
					msa[MSA.TextMessage] = "Processing Error";
					break;
				case AcknoledgmentCode.AR:
					msa[MSA.TextMessage] = "Message rejected";
					break;
				case AcknoledgmentCode.CA:
					msa[MSA.TextMessage] = "Commit Accept";
					break;
				case AcknoledgmentCode.CE:
					msa[MSA.TextMessage] = "Commit Error";
					break;
				case AcknoledgmentCode.CR:
					msa[MSA.TextMessage] = "Commit Reject";
					break;
			}
			msg.AddRecord(msa);


			var errSegment = new ERRSegment();
			errSegment[ERR.ErrorCodeAndLocation] = errorCode;
			msg.AddRecord(errSegment);

			var qakSegment = new QAKSegment();
			qakSegment[QAK.QueryTag] = "SR";
			qakSegment[QAK.QueryResponseStatus] = NFcode;
			qakSegment.VisibleRecords = 2;

			// AA gives status OK, and AE or AR give NF. CA and CE keep the empty value set above,
			// and the NF flag from CR overrides every case.
			switch (code)
			{
				case AcknoledgmentCode.AA:
					qakSegment[QAK.QueryResponseStatus] = "OK";
					break;
				case AcknoledgmentCode.AE:
					qakSegment[QAK.QueryResponseStatus] = "NF";
					break;
				case AcknoledgmentCode.AR:
					qakSegment[QAK.QueryResponseStatus] = "NF";
					break;
			}
			if (!string.IsNullOrEmpty(NFcode))
			{
				qakSegment[QAK.QueryResponseStatus] = "NF";
			}
			ApplicationLogger.Log("QCK Message successfully created");
			msg.AddRecord(qakSegment);

			return msg;
		}
	}
}
