/*
 * Turns ASTM records from an analyzer into the host program's result and request objects, and
 * turns the program's order lines into ASTM patient and order records. The constructor subscribes
 * to the host driver's query and patient-results events. Incoming results pass through overridable
 * Parce* hooks and are then grouped into one result per specimen and biomaterial. Outgoing orders
 * are built patient by patient, and StartOrdersCreation, FillOrderTestCode and
 * EndOrdersRegstration share a list that drops duplicate test codes within one order line. The
 * record fields that hold the specimen, biomaterial, patient ID and extra data are set from
 * outside through public properties.
 */
using System;
using System.Collections.Generic;
using ASTMLib;
using AstmLib;
using AstmLib.Records;
using CommonLib;
using DriversBase;
using System.Linq;
using DriverUtils;

namespace AstmDriver
{
    /// <summary>
    /// Fixes the settings type to AstmDriverSettings for drivers that need no settings subclass.
    /// </summary>
    public abstract class AstmDriverBase<TASTMDriver> : AstmDriverBase<TASTMDriver, AstmDriverSettings>
        where TASTMDriver : class, IAstmHostDriver<AstmSettings>, new()
    {
    }

    public class AstmDriverBase<TASTMDriver, TAstmDriveSettings> : DeviceDriverBaseEx<TASTMDriver, AstmSettings, TAstmDriveSettings>, IAstmDriverBase<TAstmDriveSettings>
        where TASTMDriver : class, IAstmHostDriver<AstmSettings>, new()
        where TAstmDriveSettings : AstmDriverSettings
    {
        /// <summary>
        /// Holds the test codes already added for the current order line; it is non-null only
        /// between StartOrdersCreation and EndOrdersRegstration.
        /// </summary>
        List<string> _ordersMethodics;

        /// <summary>
        /// Subscribes once per instance, so each driver receives its own host driver's queries and
        /// results from the moment it is constructed.
        /// </summary>
        protected AstmDriverBase()
        {
            HostDriver.QueryReceived += QueryReceived;
            HostDriver.PatientResultsReceived += PatientResultsReceived;
        }

        /// <summary>
        /// Gets results by rewriting each order through ParceOrders, grouping the orders, mapping
        /// each group to a DeviceDriverResult, and passing the whole array to SaveResults in a
        /// single call.
        /// </summary>
        protected virtual void PatientResultsReceived(AstmPatientRecord patient)
        {
            foreach (var order in patient.Orders)
            {
                ApplicationLogger.Information(order.ToString());
                ApplicationLogger.Information("specimen: " + SpecimenIDField.ToString());
                ApplicationLogger.Information("int spec: " + ((int)SpecimenIDField).ToString());
                ApplicationLogger.Information("Before parceing order:" + order[SpecimenIDField]);
            }

            // Runs before grouping, so an override that changes the specimen or biomaterial field
            // changes how results are grouped.
            patient.Orders = patient.Orders.Select(order => ParceOrders(order, patient)).ToList();

            foreach (var order in patient.Orders)
            {
                ApplicationLogger.Information("After parceing order:" + order[SpecimenIDField]);
            }

            // Orders with equal values in SpecimenIDField and BiomaterialIDField form one result,
            // and their results are merged into one list; null results from ParceResult are
            // dropped, so a group can end up with no test results.
            var results = patient.Orders.GroupBy(o => new { SpecimenId = o[SpecimenIDField], BiomaterialID = o[BiomaterialIDField] })
                .Select(orders =>
                    new DeviceDriverResult
                    {
                        Patient = ParcePatient(patient),

                        ResultDate = DateTime.Now,

                        SampleCode = ParceSampleId(orders.Key.SpecimenId),

                        BMCode = ParceBiomaterialCode(orders.Key.BiomaterialID),

                        OptionalData = ParceOptionalData(patient),

                        TestResults = orders
                            .SelectMany(o => o.Results.Select(ParceResult).Where(res => res != null))
                            .ToList()
                    })
                .ToArray();

            foreach (var order in results)
            {
                ApplicationLogger.Information("Order result: " + order.SampleCode);
            }

            SaveResults(this, results);
        }

        protected virtual AstmOrderRecord ParceOrders(AstmOrderRecord order, AstmPatientRecord patient)
        {
            return order;
        }

        protected string ParceBiomaterialCode(string biomaterialId)
        {
            return biomaterialId;
        }

        protected string ParceOptionalData(AstmPatientRecord patient)
        {
            return patient[AdditionalPatientDataField];
        }

        /// <summary>
        /// Keeps the first caret-separated component, or the second one if the first is empty. For
        /// example, "S1^X" gives "S1", "^ABC^1" gives "ABC", and "S1" stays "S1".
        /// </summary>
        protected virtual string ParceSampleId(string sampleId)
        {
            string id = sampleId;
            if(sampleId.Contains("^"))
            {
                id = sampleId.Substring(0, sampleId.IndexOf("^"));
                if (string.IsNullOrEmpty(id))
                {
                    id = sampleId.Substring(sampleId.IndexOf("^") + 1);
                    if (id.Contains("^"))
                    {
                        id = id.Substring(0, id.IndexOf("^"));
                    }
                }
            }

            return id;
        }

        /// <summary>
        /// Maps surname, name and second surname to Name1, Name2 and ThirdName, and uses the
        /// laboratory-assigned ID as the code regardless of PatientIDField.
        /// </summary>
        protected virtual DeviceDriverPatientInfo ParcePatient(AstmPatientRecord patient)
        {
            return new DeviceDriverPatientInfo
            {
                Name1 = patient.Surname,
                Name2 = patient.Name,
                ThirdName = patient.SecondSurname,
                Code = patient[AstmPatientRecordFields.LaboratoryAssignedPatientID],
            };
        }

        /// <summary>
        /// Removes every "^^^" from the universal test ID, so "^^^GLU" becomes "GLU"; any later
        /// components stay in the code.
        /// </summary>
        protected virtual DeviceDriverTestResult ParceResult(AstmResultRecord result)
        {
            return new DeviceDriverTestResult
            {
                TestCode = result[AstmResultRecordFields.UniversalTestID].Replace("^^^", ""),
                Value = result[AstmResultRecordFields.Data],
                MUCode = result[AstmResultRecordFields.Units]
            };
        }

        /// <summary>
        /// Requests the directive lines only when ParceQuery returns a request list; a null result
        /// means the query is not answered.
        /// </summary>
        void QueryReceived(AstmQueryRecord requested)
        {
            var request = ParceQuery(requested);
            if (request != null)
                GivemeDirectiveLines(this, request);
        }

        /// <summary>
        /// Answers "ALL", an open-ended range, or a range with equal start and end with one request
        /// for the starting ID. Any other range, such as "100" to "200", returns null.
        /// </summary>
        protected virtual IEnumerable<DeviceDriverRequest> ParceQuery(AstmQueryRecord requested)
        {
            string startSample = requested[AstmQueryRecordFields.StartingRangeId];
            string endSample = requested[AstmQueryRecordFields.EndingRangeId];
            if (startSample == "ALL" || string.IsNullOrEmpty(endSample) || startSample == endSample)
                return new[] {new DeviceDriverRequest
                {
                    SampleBarcode = startSample,                   
                }};
            return null;
        }

        /// <summary>
        /// These five properties name the ASTM fields the driver reads and writes;
        /// CreateDeviceDriver sets them from the customized settings or from the embedded config.
        /// </summary>
        public AstmPatientRecordFields PatientIDField { get; set; }

        public AstmPatientRecordFields AdditionalPatientDataField { get; set; }

        public AstmOrderRecordFields BiomaterialIDField { get; set; }

        public AstmOrderRecordFields SpecimenIDField { get; set; }

        public AstmOrderRecordFields AdditionalOrderDataField { get; set; }

        /// <summary>
        /// Sorts the lines by patient ID, starts a new patient record whenever the ID changes, adds
        /// one order per accepted test code, and sends all patients to the host driver in one call.
        /// </summary>
        public override void Order(IEnumerable<DeviceDriverOrderLine> dirLines, bool rackMode)
        {
            var patientsOrders = new List<AstmPatientRecord>();
            long? currentPatientId = null;
            AstmPatientRecord currentPatientRec=null;
            // The default comparer sorts null IDs first, so lines that share an ID are adjacent
            // and consecutive equal IDs end up in one patient record.
            foreach (var line in dirLines.OrderBy(o => o.PatientId))
            {
                // A line with no patient ID always gets its own record with no demographic fields,
                // even when it follows another line without an ID.
                if (currentPatientId != line.PatientId || !line.PatientId.HasValue)
                {
                    currentPatientId = line.PatientId;
                    currentPatientRec = new AstmPatientRecord { Orders = new List<AstmOrderRecord>() };
                    patientsOrders.Add(currentPatientRec);
                    if (currentPatientId.HasValue)
                    {
                        // Patient names are joined as last^first^middle components, with empty
                        // parts kept, so "A", "", "C" gives "A^^C".
                        currentPatientRec[AstmPatientRecordFields.PatientName] = string.Format("{0}^{1}^{2}", line.PatientName1, line.PatientName2, line.PatientName3);
                        currentPatientRec[PatientIDField] = line.PatientId.ToString();
                        if (line.PatientBirthDate.HasValue)
                            currentPatientRec[AstmPatientRecordFields.BirthDate] =
                                AstmHelper.ConvertDateToAstmFormat(line.PatientBirthDate);

                        switch (line.PatientSex)
                        {
                            case Sex.Male: currentPatientRec[AstmPatientRecordFields.PatientSex] = "M"; break;
                            case Sex.Female: currentPatientRec[AstmPatientRecordFields.PatientSex] = "F"; break;
                        }
                    }
                }

                // Starts a fresh duplicate list for each line, so the same test code may appear
                // again in the next line's orders.
                StartOrdersCreation();
                // A line with null test codes adds no orders, but its patient record has already
                // been created.
                foreach (var testCode in line.TestCodes ?? Enumerable.Empty<string>())
                {
                    var order = new AstmOrderRecord();
                    // A test code that was already used in this line is skipped, and no order is
                    // added for it.
                    if (FillOrderTestCode(order,testCode))
                    {

                        order[AstmOrderRecordFields.SpecimenId] = line.SampleBarcode;

                        order[AstmOrderRecordFields.CollectionDate] = AstmHelper.ConvertDateToAstmFormat(line.SamplingDateTime);
                        order[AstmOrderRecordFields.OrderedDate] = AstmHelper.ConvertDateToAstmFormat(line.OrderedDate);

                        order[AstmOrderRecordFields.SpecimenDescriptor] = line.BiomaterialCode;

                        order[AstmOrderRecordFields.OrderingPhysician] = line.SenderInfo;
                        order[AstmOrderRecordFields.PhysicianPhoneNum] = line.SenderOrganization;
                        order[AstmOrderRecordFields.ReportTypes] = line.LisUserField;

                        currentPatientRec.Orders.Add(order);
                    }
                }
                EndOrdersRegstration();
            }
            // Patients whose lines added no orders are still sent, with an empty order list.
            HostDriver.Order(patientsOrders);
        }

        protected virtual void StartOrdersCreation()
        {
            _ordersMethodics = new List<string>();
        }

        /// <summary>
        /// Uses only the part before the first caret as the key and writes it back as "^^^key". For
        /// example, "GLU^1" and then "GLU^2" give one order "^^^GLU" and a false result for the
        /// second code. The shared list must already be created.
        /// </summary>
        protected virtual bool FillOrderTestCode(AstmOrderRecord order, string testCode)
        {
            var array = testCode.Split('^');
            if(!_ordersMethodics.Contains(array[0]))
            {
                _ordersMethodics.Add(array[0]);
                order[AstmOrderRecordFields.UniversalTestId] = String.Format("^^^{0}", array[0]);
                return true;
            }
            return false;
        }

        protected virtual void EndOrdersRegstration()
        {
            _ordersMethodics = null;
        }

        public override void QueryResults(IEnumerable<DeviceDriverOrderLine> dirLines)
        {
            // Sends one sample request for each distinct barcode, in the order the barcodes first
            // appear.
            foreach (var sampleBarcode in dirLines.Select(o => o.SampleBarcode).Distinct()) 
                HostDriver.RequestSample(sampleBarcode);     
        }

        /// <summary>
        /// Exposes the base settings under the specific settings type, which CreateDeviceDriver
        /// uses after it casts the driver to this interface.
        /// </summary>
        TAstmDriveSettings IAstmDriverBase<TAstmDriveSettings>.DriverSettings
        {
            get { return base.DriverSettings; }
        }
    }

    /// <summary>
    /// Cuts the test code at the first caret left after "^^^" is removed, so "^^^GLU^1" gives
    /// "GLU".
    /// </summary>
    public class AstmDriverBaseCommonResultParse<TASTMDriver>: AstmDriverBase<TASTMDriver, AstmDriverSettings> where TASTMDriver : class, IAstmHostDriver<AstmSettings>, new()
    {
        protected override DeviceDriverTestResult ParceResult(AstmResultRecord result)
        {
            var key = result[AstmResultRecordFields.UniversalTestID].Replace("^^^", "");
            if (key.Contains("^"))
            {
                key = key.Substring(0, key.IndexOf("^"));
            }

            return new DeviceDriverTestResult
            {
                TestCode = key,
                Value = result[AstmResultRecordFields.Data],
                MUCode = result[AstmResultRecordFields.Units]
            };
        }
    }

    public abstract class AstmDriverBaseCommonResultParseEx<TASTMDriver> :
        AstmDriverBaseCommonResultParse<TASTMDriver> where TASTMDriver : class, IAstmHostDriver<AstmSettings>, new()
    {
        /// <summary>
        /// Returns null for results in RLU units or with the value Reactive or Nonreactive;
        /// PatientResultsReceived then leaves those results out.
        /// </summary>
        protected override DeviceDriverTestResult ParceResult(AstmResultRecord result)
        {
            var res = base.ParceResult(result);

            if (res.MUCode == "RLU")
            {
                return null;
            }

            if (res.Value == "Nonreactive" || res.Value == "Reactive")
            {
                return null;
            }

            return res;
        }
    }
}
