/*
 * Host-side ASTM driver. A received patient record collects the order records after it, each order
 * collects the result records after it, and the filled patient goes to PatientResultsReceived.
 * Comment records inside that run go to the base handler without ending it. Any other record ends
 * the run and is re-dispatched by the base message walk through the moved flag. Order sends
 * patients with their orders as one numbered message between a header and a termination record,
 * and the one-parameter class fixes the settings type to AstmSettings.
 */
#region

using System;
using System.Collections.Generic;
using ASTMLib;
using AstmLib.Records;
using CommonLib;
using DriverUtils;
using DriverUtils.PresentationLayer;
using DriverUtils.SessionLayer;

#endregion

namespace AstmLib
{
    public class AstmHostDriver<TSessionProtocol> : AstmHostDriver<TSessionProtocol, ASTMLib.AstmSettings> where TSessionProtocol : class, IBiSessionLayerProtocol<ASTMLib.AstmMessage, ASTMLib.AstmMessage>, new()
    {
        public AstmHostDriver() : base()
        {
        }
    }

    public class AstmHostDriver<TSessionProtocol, TAstmSettings>:
        AstmDriver<TSessionProtocol, TAstmSettings>, IAstmHostDriver<TAstmSettings>
        where TSessionProtocol : class, IBiSessionLayerProtocol<AstmMessage, AstmMessage>, new()
        where  TAstmSettings: DriverSettingsBase, IAstmSettings, new()
    {
        public event Action<AstmPatientRecord> PatientResultsReceived;

        /// <summary>
        /// Detaches every PatientResultsReceived handler at once.
        /// </summary>
        public void ClearPatientEvent()
        {
            PatientResultsReceived = null;
        }

        /// <summary>
        /// Lets subclasses raise PatientResultsReceived, which as a field-like event can only be
        /// invoked from this class.
        /// </summary>
        protected void RaisePatientResultReceived(AstmPatientRecord patientRecord)
        {
            if (PatientResultsReceived != null)
            {
                PatientResultsReceived(patientRecord);
            }
        }


        /// <summary>
        /// Example: for P, O1, R, R, C, O2, R, Q, O1 gets two results, the comment raises
        /// CommentReceived, and O2 gets one result. Q then ends the run and is handled next as a
        /// query. A result before any order, or a record of any other non-comment type, also ends
        /// the run.
        /// </summary>
        protected override void ProcessRecord(AstmMessage message, ref bool moved)
        {


            if (message.Current is AstmPatientRecord)
            {
                var patient = (AstmPatientRecord) message.Current;
                // Fresh lists are created on each patient and order, so anything already in those
                // lists on the same record objects is dropped.
                patient.Orders = new List<AstmOrderRecord>();
                AstmOrderRecord currentOrder = null;
                while (message.MoveNext())
                {
                    moved = true;
                    if (message.Current is AstmOrderRecord)
                    {
                        currentOrder = (AstmOrderRecord) message.Current;
                        patient.Orders.Add(currentOrder);
                        currentOrder.Results = new List<AstmResultRecord>();
                    }
                    else if (message.Current is AstmResultRecord && currentOrder != null)
                    {
                        var result = (AstmResultRecord) message.Current;
                        currentOrder.Results.Add(result);
                    }
                    else if (!(message.Current is AstmCommentRecord))
                    {
                        break;
                    }
                    else
                    {
                        // The base handler raises CommentReceived and leaves moved alone; this
                        // loop has already set it.
                        base.ProcessRecord(message, ref moved);
                    }
                }
                if (PatientResultsReceived != null)
                {
                    PatientResultsReceived(patient);
                }
            }
            else
            {
                base.ProcessRecord(message, ref moved);
            }

        }

        /// <summary>
        /// Patients are numbered from 1 and each patient's orders from 1, overwriting SectionNumber
        /// on the passed records; order results are not sent. Null input returns at once, and a
        /// null SessionProtocol sends nothing.
        /// </summary>
        public virtual void Order(IEnumerable<AstmPatientRecord> patientsOrders)
        {

            if (patientsOrders == null)
            {
                return;
            }
            try
            {
                if (SessionProtocol != null)
                {
                    var message = new AstmMessage();

                    message.AddRecord(CreateHeaderRecord());
                    var patientNo = 1;

                    foreach (var patient in patientsOrders)
                    {
                        patient.SectionNumber = patientNo;
                        message.AddRecord(patient);
                        if (patient.Orders != null)
                        {
                            var orderNo = 1;

                            foreach (var order in patient.Orders)
                            {
                                order.SectionNumber = orderNo;
                                message.AddRecord(order);
                                orderNo++;
                            }
                        }
                        patientNo++;
                    }
                    
                    message.AddRecord(CreateTerminationRecord());
                    // Send failures are logged and rethrown, like failures while building the
                    // message.
                    try
                    {
                        SessionProtocol.SendMessages(new[] { message });
                    }
                    catch (Exception ex)
                    {
                        ApplicationLogger.Log(ex);
                        throw;
                    }
                    
                    
                }
                
                
            }
            catch (Exception exception)
            {
                // Every failure, including a send failure already logged by the inner catch, is
                // logged and rethrown as a new Exception with the same message and the original as
                // inner exception.
                ApplicationLogger.Log(exception);
                throw new Exception(exception.Message, exception);
            }

        }

        

    }
}
