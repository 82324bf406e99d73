/*
 * Device-side ASTM driver. Incoming patient records gather the order records that follow them and
 * are passed to OrderReceived handlers. Outgoing results are packed into one message: a header,
 * numbered patient, order and result records, and a termination record. ProcessRecord plugs into
 * the base driver's record walk, which checks the header and calls ProcessRecord again while the
 * moved flag comes back true. Query and comment records fall through to the base handlers.
 */
using System;
using System.Collections.Generic;
using AstmLib.Records;
using CommonLib;
using DriverUtils;
using DriverUtils.PresentationLayer;
using DriverUtils.SessionLayer;

namespace AstmLib
{
    public class AstmDeviceDriver<TSessionProtocol, TAstmSettings> : AstmDriver<TSessionProtocol, TAstmSettings>
        where TSessionProtocol : class, IBiSessionLayerProtocol<ASTMLib.AstmMessage, ASTMLib.AstmMessage>, new()
        where TAstmSettings : DriverSettingsBase, IAstmSettings, new()
    {
        public AstmDeviceDriver()
        {
            AstmOrderRecord.Register();
        }

        public event Action<AstmPatientRecord> OrderReceived;

        /// <summary>
        /// Called with a patient record as Current. Each MoveNext sets moved, so the caller
        /// re-dispatches the first non-order record, which stays Current, instead of skipping it.
        /// For P, O, O, C the patient gets two orders and the comment then goes to the base
        /// handler. Result records also end the run, so results are not attached here.
        /// </summary>
        protected override void ProcessRecord(ASTMLib.AstmMessage message, ref bool moved)
        {
            var patientRecord = message.Current as AstmPatientRecord;
            if (patientRecord != null)
            {
                // Replaces any existing list, so each received patient carries only the orders
                // found in this message.
                patientRecord.Orders = new List<AstmOrderRecord>();
                while (message.MoveNext())
                {
                    moved = true;
                    var orderRecord = message.Current as AstmOrderRecord;
                    if (orderRecord == null)
                    {
                        break;
                    }

                    patientRecord.Orders.Add(orderRecord);
                }

                if (OrderReceived != null)
                {
                    OrderReceived.Invoke(patientRecord);
                }
            }
            else
            {
                base.ProcessRecord(message, ref moved);
            }
        }

        /// <summary>
        /// Sequence numbers restart at each level and overwrite those on the passed records. For
        /// example, two patients, the first with orders A and B where B has two results, give P1,
        /// O1 (A), O2 (B), R1, R2, P2. A null list returns without sending, and a null
        /// SessionProtocol builds and sends nothing.
        /// </summary>
        public void SendResults(IEnumerable<AstmPatientRecord> patientsOrders)
        {
            if (patientsOrders == null) return;
            try
            {
                if (SessionProtocol != null)
                {
                    var am = new ASTMLib.AstmMessage();

                    am.AddRecord(CreateHeaderRecord());

                    int ordeNumber = 1;
                    foreach (var patientOrderRecord in patientsOrders)
                    {
                        patientOrderRecord.SectionNumber = ordeNumber;
                        am.AddRecord(patientOrderRecord);

                        if (patientOrderRecord.Orders != null)
                        {
                            int testNumber = 1;
                            foreach (var orderRecord in patientOrderRecord.Orders)
                            {
                                orderRecord.SectionNumber = testNumber;
                                am.AddRecord(orderRecord);

                                if (orderRecord.Results != null)
                                {
                                    int resultNumber = 1;
                                    foreach (var res in orderRecord.Results)
                                    {
                                        res.SectionNumber = resultNumber;
                                        am.AddRecord(res);

                                        resultNumber++;
                                    }
                                }
                                
                                testNumber++;
                            }
                        }

                        ordeNumber++;
                    }

                    am.AddRecord(CreateTerminationRecord());

                    // Send failures are logged and rethrown, like failures while building the
                    // message.
                    try
                    {
                        SessionProtocol.SendMessages(new[] { am });
                    }
                    catch (Exception ex)
                    {
                        ApplicationLogger.Log(ex);
                        throw;
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure, including a send failure already logged by the inner catch, is
                // logged here and rethrown as a new Exception with the same message and the
                // original as inner exception.
                ApplicationLogger.Log(ex);
                throw new Exception(ex.Message, ex);
            }
        }
    }
}
