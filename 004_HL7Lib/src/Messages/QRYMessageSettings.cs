/*
 * Captures what a reply to a QRY query needs from the received message. Import steps through the
 * message with its own MoveNext/Current and copies sender and control-ID fields from MSH, query
 * fields from QRD, and filter and date-range fields from QRF. QCKMessage.Create reads
 * MessageControlId, SendingApplication and SendingFacility from these settings to address its
 * acknowledgement. The three checks are independent, so when a segment type occurs more than once
 * the last one wins. If a segment type is absent, its properties keep the values they had before
 * Import.
 */
using CommonLib;
using HL7Lib.Segments;

namespace HL7Lib.Messages
{
    public class QRYMessageSettings : HL7MessageSettings
    {

        /// <summary>
        /// Import does not assign this property.
        /// </summary>
        public string QueryTag { get; private set; } //Required for continuation response message but not for the response to the origianl requrest.
        public string QueryFormatCode { get; private set; } //Required
        public string QueryPriority { get; private set; } //Required
        public string QuantityLimitedRequest { get; private set; } //Optional
        public string WhoSubjectFilter { get; private set; } //Optional
        public string WhatSubjectFilter { get; private set; } //Required
        public string WhichDataQualifier { get; private set; } //Required
        public string WhichDataStatusQualfier { get; private set; } //Optional
        public string DataSelectionQualifier { get; private set; } //Required
        public string QuerryResultsLevel { get; private set; } //Optional
        public string DataStart { get; private set; } //Optional
        public string DataEnd { get; private set; } //Optional
        public string QuerryTime { get; private set; } //Required
        public string QuerryId { get; private set; }


        /// <summary>
        /// Stops only when MoveNext returns false, so the whole message is read. Any segment type
        /// other than MSH, QRD or QRF is passed over.
        /// </summary>
        public void Import(HL7Message message)
        {
            while (message.MoveNext())
            {
                if (message.Current is MSHSegment)
                {
                    var rec = (message.Current as MSHSegment);
                    MessageControlId = rec[MSH.MessageControlID];
                    SendingFacility = rec[MSH.SendingFacility];
                    SendingApplication = rec[MSH.SendingApplication];
                }
                if (message.Current is QRDSegment)
                {
                    var rec = (message.Current as QRDSegment);
                    QueryFormatCode = rec[QRD.QueryFormatCode];
                    QueryPriority = rec[QRD.QueryPriority];
                    QuantityLimitedRequest = rec[QRD.QuantityLimitedRequest];
                    WhoSubjectFilter = rec[QRD.WhoSubjectFilter];
                    WhatSubjectFilter = rec[QRD.WhatSubjectFilter];
                    QuerryTime = rec[QRD.QueryTime];
                    QuerryResultsLevel = rec[QRD.QueryResultsLevel];
                    QuerryId = rec[QRD.QueryID];
				}
                if (message.Current is QRFSegment)
                {
                    var rec = (message.Current as QRFSegment);
                    WhichDataQualifier = rec[QRF.WhichDataQualifier];
                    WhichDataStatusQualfier = rec[QRF.WhichDataStatusQualfier];
                    DataSelectionQualifier = rec[QRF.DataSelectionQualifier];
                    DataStart = rec[QRF.WhenDataStart];
                    DataEnd = rec[QRF.WhenDataEnd];
                }
            }
        }
       
      
    }
}
