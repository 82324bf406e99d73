/*
 * Contract for a host driver: two events hand subscribers QRD/QRF query pairs and patient result
 * trees, and callers reply with acknowledgments or send orders.
 */
using System;
using System.Collections.Generic;
using HL7Lib.Messages;
using HL7Lib.Segments;

namespace HL7Lib
{
    public interface IHL7HostDriver
	{
        event Action<Dictionary<QRDSegment, QRFSegment>> SamplesRequested;
        event Action<Dictionary<PIDSegment, Dictionary<OBRSegment, List<OBXSegment>>>> PatientResultsReceived;
        void SendAnswer(HL7Message message, AcknoledgmentCode code);
	    void Order(IEnumerable<DriversBase.DeviceDriverOrderLine> dirLines);
	}
}
