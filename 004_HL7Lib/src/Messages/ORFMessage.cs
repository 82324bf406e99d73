/*
 * Turns a parsed ORF result message into a map from patient (PID) to that patient's orders (OBR),
 * each holding its list of observations (OBX). Register makes the message and the PID, OBR and OBX
 * segment types known to HL7MessagesFactory. Process then walks Records once with a single
 * enumerator, logging each segment. Grouping is positional: an OBR belongs to the latest PID and
 * an OBX to the latest OBR. A missing PID, or an OBR missing before an OBX that follows a PID, is
 * replaced by a new empty segment.
 */
using System;
using System.Collections.Generic;
using CommonLib;
using HL7Lib.Segments;

namespace HL7Lib.Messages
{
    /// <summary>
    /// Query replay
    /// </summary>
	public class ORFMessage : HL7Message
	{
        /// <summary>
        /// Registers this message.
        /// </summary>
        static public void Register()
        {
            OBRSegment.Register();
            OBXSegment.Register();
            PIDSegment.Register();
            HL7MessagesFactory.Register<ORFMessage>("ORF");
        }

        /// <summary>
        /// Processes the message and returns the patient records.
        /// </summary>
        public Dictionary<PIDSegment, Dictionary<OBRSegment, List<OBXSegment>>> Process()
        {
            ApplicationLogger.Information("We are in ORF Message");
            // The outer and inner loops share one enumerator. Once a PID or OBR is met, the inner
            // loop consumes every remaining record. The outer loop therefore only passes over
            // segments before the first PID or OBR, such as the header, and these are logged but
            // not mapped.
            var enumerator = Records.GetEnumerator();
            var resultMap = new Dictionary<PIDSegment, Dictionary<OBRSegment, List<OBXSegment>>>();
            
            while (enumerator.MoveNext())
            {
                if (!string.IsNullOrEmpty(enumerator.Current.Name))
                {
                    ApplicationLogger.Information(enumerator.Current.Name + " " + enumerator.Current.ToString());
                }
                else
                {
                    ApplicationLogger.Information($"No name in segment " + enumerator.Current.ToString());
                }
               

                // Check if we have PatientRecord Message with OBR and OBX segments
                if (enumerator.Current is PIDSegment)
                {
                    // The first PID starts the first patient entry; the map is keyed by the
                    // segment object.
                    var pid = (PIDSegment)enumerator.Current;
                    var orders = new Dictionary<OBRSegment, List<OBXSegment>>();
                    resultMap.Add(pid, orders);
                    List<OBXSegment> orderRecord = null;
                    ApplicationLogger.Log("PatientRecord in message is successfully  processed");
                    // Holds the sample number from the latest SAC since this PID. It stays empty
                    // until a SAC appears and is reset at each new PID.
                    string SzpuSampleNum = "";
                    // After a PID, segments go to this patient until the next PID, which is read
                    // inside this loop and opens a new patient entry.
                    while (enumerator.MoveNext())
                    {
                        if (enumerator.Current is OBRSegment)
                        {
                            var obr = (OBRSegment)enumerator.Current;
                            // An OBR with neither a placer nor a filler order number takes the SAC
                            // sample number as its placer number, which changes the OBR itself.
                            // For example, SAC field11 "12345" followed by an OBR with both
                            // numbers empty gives placer "12345".
                            if (String.IsNullOrEmpty(obr[OBR.PlacerOrderNumber]) && String.IsNullOrEmpty(obr[OBR.FillerOrderNumber]) && !String.IsNullOrEmpty(SzpuSampleNum))
                            {
                                obr[OBR.PlacerOrderNumber] = SzpuSampleNum;
                            }
                            // Each OBR opens a new OBX list, and later OBX segments go into it
                            // until the next OBR or PID.
                            orderRecord = new List<OBXSegment>();
                            orders.Add(obr, orderRecord);
                            ApplicationLogger.Log("The patient order is successfully processed");

                        }
                        else if ((enumerator.Current is OBXSegment) && (orderRecord != null))
                        {
                            orderRecord.Add((OBXSegment)enumerator.Current);
                            ApplicationLogger.Log("The order record is successfully processed");
                        }
                        else if (enumerator.Current is OBXSegment && orderRecord == null)
                        {
                            // An OBX that comes before any OBR of this patient gets a new empty
                            // OBR as its key, so it is kept; a later OBR still opens its own
                            // entry.
                            var obr = new OBRSegment();
                            orderRecord = new List<OBXSegment>();
                            orders.Add(obr, orderRecord);
                            orderRecord.Add((OBXSegment)enumerator.Current);
                        }
                        else if (enumerator.Current is SPMSegment)
                        {
                            var spm = (SPMSegment)enumerator.Current;
                            var st = spm[SPM.field4];
                        }
                        else if (enumerator.Current is SACSegment)
                        {
                            var sac = (SACSegment)enumerator.Current;
                            // Only the sample number is kept from the SAC, and it applies to the
                            // OBR segments that follow.
                            SzpuSampleNum = sac[SAC.field11];
                        }
                        else if (enumerator.Current is PIDSegment)
                        {
                            // A new PID starts a new patient entry and clears both the current OBR
                            // list and the SAC sample number, so nothing carries over between
                            // patients.
                            pid = (PIDSegment)enumerator.Current;
                            orders = new Dictionary<OBRSegment, List<OBXSegment>>();
                            resultMap.Add(pid, orders);
                            orderRecord = null;
                            SzpuSampleNum = "";
                        }
                    }

                }
                else if (enumerator.Current is OBRSegment)
                {
                    // When no PID comes before the first OBR, a new empty PID with VisibleRecords
                    // 30 serves as the patient key.
                    PIDSegment pid = new PIDSegment();
                    pid.VisibleRecords = 30;
                    var orders = new Dictionary<OBRSegment, List<OBXSegment>>();
                    resultMap.Add(pid, orders);
                    List<OBXSegment> orderRecord = null;
                    ApplicationLogger.Log("PatientRecord in message is successfully  processed");

                    var obr = (OBRSegment)enumerator.Current;
                    orderRecord = new List<OBXSegment>();
                    orders.Add(obr, orderRecord);
                    ApplicationLogger.Log("The patient order is successfully processed");

                    // Uses the same grouping as the PID branch but without SAC handling or
                    // empty-OBR creation. Here an OBX that comes after a PID but before any OBR is
                    // not added.
                    while (enumerator.MoveNext())
                    {
                        if (enumerator.Current is OBRSegment)
                        {
                            obr = (OBRSegment)enumerator.Current;
                            orderRecord = new List<OBXSegment>();
                            orders.Add(obr, orderRecord);
                            ApplicationLogger.Log("The patient order is successfully processed");

                        }
                        else if ((enumerator.Current is OBXSegment) && (orderRecord != null))
                        {
                            orderRecord.Add((OBXSegment)enumerator.Current);
                            ApplicationLogger.Log("The order record is successfully processed");
                        }
                        else if (enumerator.Current is PIDSegment)
                        {
                            pid = (PIDSegment)enumerator.Current;
                            orders = new Dictionary<OBRSegment, List<OBXSegment>>();
                            resultMap.Add(pid, orders);
                            orderRecord = null;
                        }
                    }
                }
            }

            ApplicationLogger.Log("The ORF message is successfully processed");
            // The map is empty when no PID or OBR is present; segment types not matched above are
            // ignored.
            return resultMap;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ORFMessage"/> class.
        /// </summary>
        public ORFMessage()
            
		{
		}
    }
}
