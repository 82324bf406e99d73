/*
 * Contract for a host-side driver. It raises events when a query or patient results arrive, and it
 * accepts orders to send and sample requests by barcode.
 */
using System.Collections.Generic;
using AstmLib.Records;
using DriverUtils;
using DriverUtils.PresentationLayer;

namespace AstmLib
{
    public interface IAstmHostDriver<in TAstmSettings> : IHostDriver<TAstmSettings> 
        where  TAstmSettings: DriverSettingsBase, IAstmSettings
    {
        event System.Action<AstmQueryRecord> QueryReceived;
        event System.Action<AstmPatientRecord> PatientResultsReceived;

        void Order(IEnumerable<AstmPatientRecord> patientsOrders);
        void RequestSample(string barcode);

    }
}
