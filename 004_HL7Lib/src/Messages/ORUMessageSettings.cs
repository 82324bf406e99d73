/*
 * Copies acknowledgement-related MSH fields from an ORU message into settings.
 */
using CommonLib;
using HL7Lib.Segments;

namespace HL7Lib.Messages
{
    public class ORUMessageSettings : HL7MessageSettings
    {
        public string AcceptAcknowledgmentType { get; private set; }
        public string ApplicationAcknowledgmentType { get; private set; }
        /// <summary>
        /// Import does not set this property.
        /// </summary>
        public string MessageType { get; set; }
        public void Import(HL7Message mes)
        {
            // Steps through the message's own MoveNext/Current until MoveNext returns false; a
            // later MSH overwrites the values from an earlier one.
            while (mes.MoveNext())
            {
                if (mes.Current is MSHSegment)
                {
                    var rec = (mes.Current as MSHSegment);
                    MessageControlId = rec[MSH.MessageControlID];
                    SendingFacility = rec[MSH.SendingFacility];
                    SendingApplication = rec[MSH.SendingApplication];
                    AcceptAcknowledgmentType = rec[MSH.AcceptAcknowledgmentType];
                    ApplicationAcknowledgmentType = rec[MSH.ApplicationAcknowledgmentType];
                }
            }
        }
      
    }
}
