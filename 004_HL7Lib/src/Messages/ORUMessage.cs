/*
 * Reads a parsed ORU result message segment by segment and groups it as patient, then orders, then
 * observations: each PID keys a dictionary of OBR orders, and each OBR keys the list of OBX
 * results that follow it. Process walks the inherited Records once with a single enumerator. The
 * first PID, OBR, SFT or SPM segment it meets picks one of four inner loops, and that loop reads
 * every remaining segment. Where data arrives before any PID or OBR, new empty PIDSegment and
 * OBRSegment objects are used as keys. Barcodes from SAC, ORC or SPM segments are carried forward
 * and written into the placer order number of OBR segments that have no order numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonLib;
using HL7Lib.Segments;

namespace HL7Lib.Messages
{
    public class ORUMessage : HL7Message
    {
        public static void Register()
        {

            OBRSegment.Register();
            OBXSegment.Register();
            PIDSegment.Register();

            HL7MessagesFactory.Register<ORUMessage>("ORU");
        }
        /// <summary>
        /// The grouping is returned even when a segment fails: any exception is logged, and the
        /// caller gets the mapping as built up to that point, with no error raised.
        /// </summary>
        public Dictionary<PIDSegment, Dictionary<OBRSegment, List<OBXSegment>>> Process()
        {
            ApplicationLogger.Information("We are in ORU Message");
            // One enumerator is shared by the outer loop and every inner loop, so segments read
            // inside an inner loop are never seen by the outer loop. No inner loop breaks early,
            // so once one starts it reads to the end of Records.
            var enumerator = Records.GetEnumerator();

            // Keys are PIDSegment objects compared by PIDSegment's own equality; adding a patient
            // already present makes Dictionary.Add throw, which ends the walk through the catch
            // below.
            Dictionary<PIDSegment, Dictionary<OBRSegment, List<OBXSegment>>> Mapping = new Dictionary<PIDSegment, Dictionary<OBRSegment, List<OBXSegment>>>();
            try
            {
                while (enumerator.MoveNext())
                {
                    // Only segments reached by the outer loop are logged by name, or as unnamed or
                    // null; segments read by the inner loops are not logged here.
                    if (enumerator.Current != null && !string.IsNullOrEmpty(enumerator.Current.Name))
                    {
                        ApplicationLogger.Information(enumerator.Current.Name + " " + enumerator.Current.ToString());
                    }
                    else if (enumerator.Current != null)
                    {
                        ApplicationLogger.Information("No name in segment " + enumerator.Current.ToString());
                    }
                    else
                    {
                        ApplicationLogger.Information("null segment");
                    }
                    #region New ORU Message
                    // The message reaches a PID first: everything after it is grouped under that
                    // patient until the next PID, and SAC or ORC barcodes fill in missing OBR
                    // order numbers.
                    if (enumerator.Current is PIDSegment)
                    {
                        var PatientRecord = (PIDSegment)enumerator.Current;
                        Dictionary<OBRSegment, List<OBXSegment>> PatientOrders = new Dictionary<OBRSegment, List<OBXSegment>>();
                        Mapping.Add(PatientRecord, PatientOrders);
                        // Stays null until an OBR is seen, so OBX segments before this patient's
                        // first OBR go into a new empty order created below.
                        List<OBXSegment> OrderRecords = null;
                        ApplicationLogger.Log("PatientRecord in message is successfully  processed");
                        // SPM barcodes are only logged in this branch; they never reach an OBR.
                        string currentBarcode = "";
                        // Holds the barcode from the latest SAC or ORC; a new PID does not reset
                        // it, so it can carry over to the next patient's orders.
                        string ORCBarcode = "";
                        while (enumerator.MoveNext())
                        {
                            if (enumerator.Current is PIDSegment)
                            {
                                PatientRecord = (PIDSegment)enumerator.Current;
                                PatientOrders = new Dictionary<OBRSegment, List<OBXSegment>>();
                                Mapping.Add(PatientRecord, PatientOrders);
                                // Resetting to null sends OBX segments between this PID and its
                                // first OBR to a new empty order, not to the previous patient's
                                // last order.
                                OrderRecords = null;
                            }
                            else if (enumerator.Current is OBRSegment)
                            {
                                var PatientOrder = (OBRSegment)enumerator.Current;
                                // An order number counts as missing when it is empty or is the
                                // quoted empty value HL7 uses for an explicit null. The placer is
                                // set only when both placer and filler are missing and a barcode
                                // is known. Example: placer `""`, filler empty, last SAC field3
                                // "B22" gives placer "B22".
                                if (string.IsNullOrEmpty(PatientOrder[OBR.PlacerOrderNumber]) || PatientOrder[OBR.PlacerOrderNumber] == "\"\"")
                                {
                                    if (string.IsNullOrEmpty(PatientOrder[OBR.FillerOrderNumber]) || PatientOrder[OBR.FillerOrderNumber] == "\"\"")
                                    {
                                        if (!string.IsNullOrEmpty(ORCBarcode))
                                        {
                                            PatientOrder[OBR.PlacerOrderNumber] = ORCBarcode;
                                        }
                                    }
                                }
                                OrderRecords = new List<OBXSegment>();
                                // OBRSegment is a dictionary key, so an OBR equal to one already
                                // held for this patient makes Add throw.
                                PatientOrders.Add(PatientOrder, OrderRecords);
                                ApplicationLogger.Log("The patient order is successfully processed");
                            }
                            else if (enumerator.Current is OBXSegment && OrderRecords != null)
                            {
                                OrderRecords.Add((OBXSegment)enumerator.Current);
                                ApplicationLogger.Log("The order record is successfully processed");
                            }
                            else if (enumerator.Current is OBXSegment && OrderRecords == null)
                            {
                                // An OBX with no open order gets a new empty OBRSegment as its
                                // key; later OBX segments join the same list until the next OBR or
                                // PID.
                                var PatientOrder = new OBRSegment();
                                OrderRecords = new List<OBXSegment>();
                                PatientOrders.Add(PatientOrder, OrderRecords);
                                OrderRecords.Add((OBXSegment)enumerator.Current);

                            }
                            else if (enumerator.Current is SPMSegment)
                            {
                                currentBarcode = ((SPMSegment)enumerator.Current)[SPM.field4];
                                ApplicationLogger.Information("Biomaterial " + currentBarcode);
                            }
                            else if (enumerator.Current is SACSegment)
                            {
                                // SAC field11 is the default barcode, and a non-empty field3
                                // replaces it. Example: field11 "X1" with field3 "B22" gives
                                // "B22"; with field3 empty it gives "X1".
                                ORCBarcode = ((SACSegment)enumerator.Current)[SAC.field11];
                                var sacbarcode = ((SACSegment)enumerator.Current)[SAC.field3];
                                if (!string.IsNullOrEmpty(sacbarcode))
                                {
                                    ORCBarcode = sacbarcode;
                                }
                                ApplicationLogger.Information("Sac barcode " + ORCBarcode);

                            }
                            else if (enumerator.Current is ORCSegment)
                            {
                                // ORC SampleId is preferred; the Filler field is used only when
                                // SampleId is empty and Filler is not.
                                ORCBarcode = ((ORCSegment)enumerator.Current)[ORC.SampleId];
                                var ssamplebarcode = ((ORCSegment)enumerator.Current)[ORC.Filler];
                                if (!string.IsNullOrEmpty(ssamplebarcode) && string.IsNullOrEmpty(ORCBarcode))
                                {
                                    ORCBarcode = ssamplebarcode;
                                }
                                ApplicationLogger.Information("ORC barcode " + ORCBarcode);
                            }
                        }
                    }
                    else if (enumerator.Current is OBRSegment)
                    {
                        // The message reaches an OBR before any patient, so a new PIDSegment
                        // serves as the key; unlike the SFT and SPM branches, it stays in the
                        // result after a real PID arrives.
                        var PatientRecord = new PIDSegment();
                        PatientRecord.VisibleRecords = 30;
                        Dictionary<OBRSegment, List<OBXSegment>> PatientOrders = new Dictionary<OBRSegment, List<OBXSegment>>();
                        Mapping.Add(PatientRecord, PatientOrders);
                        List<OBXSegment> OrderRecords = null;
                        ApplicationLogger.Log("PatientRecord in message is successfully  processed");

                        var PatientOrder = (OBRSegment)enumerator.Current;
                        OrderRecords = new List<OBXSegment>();
                        PatientOrders.Add(PatientOrder, OrderRecords);
                        ApplicationLogger.Log("The patient order is successfully processed");
                        // This loop handles only PID, OBR and OBX. OBX segments after a later PID
                        // but before its first OBR are not kept, and no barcode is written into
                        // OBR order numbers.
                        while (enumerator.MoveNext())
                        {
                            if (enumerator.Current is PIDSegment)
                            {
                                PatientRecord = (PIDSegment)enumerator.Current;
                                PatientOrders = new Dictionary<OBRSegment, List<OBXSegment>>();
                                Mapping.Add(PatientRecord, PatientOrders);
                                OrderRecords = null;
                            }
                            else if (enumerator.Current is OBRSegment)
                            {
                                PatientOrder = (OBRSegment)enumerator.Current;
                                
                                OrderRecords = new List<OBXSegment>();
                                PatientOrders.Add(PatientOrder, OrderRecords);
                                ApplicationLogger.Log("The patient order is successfully processed");
                            }
                            else if (enumerator.Current is OBXSegment && OrderRecords != null)
                            {
                                OrderRecords.Add((OBXSegment)enumerator.Current);
                                ApplicationLogger.Log("The order record is successfully processed");
                            }
                        }
                    }
                    #endregion
                    #region Patient from SFT order updateed
                    if (enumerator.Current is SFTSegment)
                    {
                        // A blank patient is added at once and removed when the first PID arrives,
                        // together with any orders collected under it.
                        var PatientRecord = new PIDSegment();
                        PatientRecord.VisibleRecords = 30;
                        Dictionary<OBRSegment, List<OBXSegment>> PatientOrders = new Dictionary<OBRSegment, List<OBXSegment>>();
                        // The latest OBR, kept so that an ORC read before its OBX segments can
                        // still reach it.
                        OBRSegment CurrentPatientOrder = null;
                        Mapping.Add(PatientRecord, PatientOrders);
                        // A separate reference is kept because PatientRecord is reassigned on each
                        // PID. On later PIDs, Dictionary.Remove finds nothing for this reference
                        // and does nothing.
                        var PlaceholderRecord = PatientRecord;
                        List<OBXSegment> OrderRecords = null;
                        ApplicationLogger.Log("PatientRecord sft in message is successfully  processed");
                        string currentBarcode = "";
                        // Barcode from the latest SAC or ORC, used for OBR segments with no order
                        // numbers; unlike the PID branch, a quoted empty value does not count as
                        // missing here.
                        string orderbarcode = "";
                        while (enumerator.MoveNext())
                        {
                            if (enumerator.Current is PIDSegment)
                            {
                                Mapping.Remove(PlaceholderRecord);
                                PatientRecord = (PIDSegment)enumerator.Current;

                                ApplicationLogger.Information("Patient from sft " + PatientRecord[PID.PatientInternalID] + " first " + PatientRecord[PID.PatientExternalID] + " third " + PatientRecord[PID.AlternatePatientID]);

                                PatientOrders = new Dictionary<OBRSegment, List<OBXSegment>>();
                                Mapping.Add(PatientRecord, PatientOrders);
                                OrderRecords = null;
                            }
                            else if (enumerator.Current is OBRSegment)
                            {
                                CurrentPatientOrder = (OBRSegment)enumerator.Current;
                                if (string.IsNullOrEmpty(CurrentPatientOrder[OBR.PlacerOrderNumber]) && string.IsNullOrEmpty(CurrentPatientOrder[OBR.FillerOrderNumber]) && !string.IsNullOrEmpty(orderbarcode))
                                {
                                    CurrentPatientOrder[OBR.PlacerOrderNumber] = orderbarcode;
                                }
                                OrderRecords = new List<OBXSegment>();
                                PatientOrders.Add(CurrentPatientOrder, OrderRecords);
                                ApplicationLogger.Log("The patient order is successfully processed");
                            }
                            else if (enumerator.Current is OBXSegment && OrderRecords != null)
                            {
                                OrderRecords.Add((OBXSegment)enumerator.Current);
                                ApplicationLogger.Log("The order record is successfully processed");
                            }
                            else if (enumerator.Current is OBXSegment && OrderRecords == null)
                            {
                                var PatientOrder = new OBRSegment();
                                OrderRecords = new List<OBXSegment>();
                                PatientOrders.Add(PatientOrder, OrderRecords);
                                OrderRecords.Add((OBXSegment)enumerator.Current);

                            }
                            else if (enumerator.Current is SPMSegment)
                            {
                                currentBarcode = ((SPMSegment)enumerator.Current)[SPM.field4];
                                ApplicationLogger.Information("Biomaterial " + currentBarcode);
                            }
                            else if (enumerator.Current is SACSegment)
                            {
                                orderbarcode = ((SACSegment)enumerator.Current)[SAC.field11];
                                var sacbarcode = ((SACSegment)enumerator.Current)[SAC.field3];
                                if (!string.IsNullOrEmpty(sacbarcode))
                                {
                                    orderbarcode = sacbarcode;
                                }
                                // Cleans the SAC barcode: leading spaces and '#' are removed, then
                                // everything from the first '^' on is cut and the rest is trimmed.
                                // Example: " #4711^SER" becomes "4711^SER", then "4711". A '^' at
                                // position 0 after trimming leaves the value unchanged.
                                orderbarcode = orderbarcode.TrimStart(' ', '#');
                                if (orderbarcode.Contains("^") && orderbarcode.IndexOf("^") > 0)
                                {
                                    orderbarcode = orderbarcode.Substring(0, orderbarcode.IndexOf("^")).Trim();
                                }
                                ApplicationLogger.Information("Sac barcode " + orderbarcode);
                            }
                            else if (enumerator.Current is ORCSegment)
                            {
                                // The ORC barcode is not stripped of '#' or '^' the way the SAC
                                // barcode is.
                                orderbarcode = ((ORCSegment)enumerator.Current)[ORC.SampleId];
                                var ssamplebarcode = ((ORCSegment)enumerator.Current)[ORC.Filler];
                                if (!string.IsNullOrEmpty(ssamplebarcode) && string.IsNullOrEmpty(orderbarcode))
                                {
                                    orderbarcode = ssamplebarcode;
                                }
                                ApplicationLogger.Information("ORC barcode " + orderbarcode);
                                // An ORC right after its OBR, before any OBX, overwrites that
                                // order's placer number. An ORC after the OBX segments opens the
                                // next order, whose OBR takes the barcode above.
                                if (CurrentPatientOrder != null && OrderRecords != null && OrderRecords.Count == 0)
                                {
                                    // Count == 0 is the test for "no OBX yet". After a PID,
                                    // OrderRecords is null, so the previous patient's last order
                                    // is left alone.
                                    CurrentPatientOrder[OBR.PlacerOrderNumber] = orderbarcode;
                                }
                            }
                        }
                    }
                    #endregion
                    #region Patient from SPM Updated
                    // The message reaches an SPM first: that SPM's field2 supplies the starting
                    // barcode, and an empty patient holds any orders until the first PID replaces
                    // it.
                    if (enumerator.Current is SPMSegment)
                    {
                        var PatientRecord = new PIDSegment();
                        PatientRecord.VisibleRecords = 30;
                        Dictionary<OBRSegment, List<OBXSegment>> PatientOrders = new Dictionary<OBRSegment, List<OBXSegment>>();
                        Mapping.Add(PatientRecord, PatientOrders);
                        List<OBXSegment> OrderRecords = null;
                        ApplicationLogger.Log("PatientRecord sft in message is successfully  processed");


                        var currentBarcode = ((SPMSegment)enumerator.Current)[SPM.field4];
                        var orderBarcode = ((SPMSegment)enumerator.Current)[SPM.field2];
                        // Same cleanup as the SAC barcode in the SFT branch. Example: field2
                        // "#998^X" gives "998".
                        orderBarcode = orderBarcode.TrimStart(' ', '#');
                        if (orderBarcode.Contains("^") && orderBarcode.IndexOf("^") > 0)
                        {
                            orderBarcode = orderBarcode.Substring(0, orderBarcode.IndexOf("^")).Trim();
                        }
                        ApplicationLogger.Information("SPM barcode " + orderBarcode);
                        var PlaceholderRecord = PatientRecord;
                        // ORC segments are not handled in this loop, so only SAC can replace the
                        // SPM barcode, and an OBR's placer number is set only when the OBR itself
                        // is read.
                        while (enumerator.MoveNext())
                        {
                            if (enumerator.Current is PIDSegment)
                            {
                                // Drops the empty patient and its orders on the first PID; on
                                // later PIDs there is nothing left to remove.
                                Mapping.Remove(PlaceholderRecord);
                                PatientRecord = (PIDSegment)enumerator.Current;

                                ApplicationLogger.Information("Patient from sft " + PatientRecord[PID.PatientInternalID] + " first " + PatientRecord[PID.PatientExternalID] + " third " + PatientRecord[PID.AlternatePatientID]);

                                PatientOrders = new Dictionary<OBRSegment, List<OBXSegment>>();
                                Mapping.Add(PatientRecord, PatientOrders);
                                OrderRecords = null;
                            }
                            else if (enumerator.Current is OBRSegment)
                            {
                                var PatientOrder = (OBRSegment)enumerator.Current;
                                if (string.IsNullOrEmpty(PatientOrder[OBR.PlacerOrderNumber]) && string.IsNullOrEmpty(PatientOrder[OBR.FillerOrderNumber]) && !string.IsNullOrEmpty(orderBarcode))
                                {
                                    PatientOrder[OBR.PlacerOrderNumber] = orderBarcode;
                                }
                                OrderRecords = new List<OBXSegment>();
                                PatientOrders.Add(PatientOrder, OrderRecords);
                                ApplicationLogger.Log("The patient order is successfully processed");
                            }
                            else if (enumerator.Current is OBXSegment && OrderRecords != null)
                            {
                                OrderRecords.Add((OBXSegment)enumerator.Current);
                                ApplicationLogger.Log("The order record is successfully processed");
                            }
                            else if (enumerator.Current is OBXSegment && OrderRecords == null)
                            {
                                var PatientOrder = new OBRSegment();
                                OrderRecords = new List<OBXSegment>();
                                PatientOrders.Add(PatientOrder, OrderRecords);
                                OrderRecords.Add((OBXSegment)enumerator.Current);

                            }
                            else if (enumerator.Current is SPMSegment)
                            {
                                currentBarcode = ((SPMSegment)enumerator.Current)[SPM.field4];
                                ApplicationLogger.Information("Biomaterial " + currentBarcode);
                            }
                            else if (enumerator.Current is SACSegment)
                            {
                                orderBarcode = ((SACSegment)enumerator.Current)[SAC.field11];
                                var sacbarcode = ((SACSegment)enumerator.Current)[SAC.field3];
                                if (!string.IsNullOrEmpty(sacbarcode))
                                {
                                    orderBarcode = sacbarcode;
                                }
                                orderBarcode = orderBarcode.TrimStart(' ', '#');
                                if (orderBarcode.Contains("^") && orderBarcode.IndexOf("^") > 0)
                                {
                                    orderBarcode = orderBarcode.Substring(0, orderBarcode.IndexOf("^")).Trim();
                                }
                                ApplicationLogger.Information("Sac barcode " + orderBarcode);
                            }

                        }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Only the message text is logged; the exception does not reach the caller.
                ApplicationLogger.Information("Error in ORU Message: " + ex.Message);
            }
            // Logged after a caught error as well as on success.
            ApplicationLogger.Log("The ORU message is successfully processed");
            return Mapping;
        }
     
    }
}
