/*
 * Runs the periodic inquiry cycle for the started device drivers. A timer callback counts ticks,
 * sends pending orders on a fixed cadence and hands queued results on for saving on every tick.
 * Orders and result queries are fetched in one batch from the result provider for all matching
 * drivers, then split by each device's system name while _requests is locked. Results reported by
 * a driver are mirrored into an XML document, which is written to _xmlResultsFile, and are queued
 * per driver under _resultsQueueCS. SaveResults later empties those queues and passes the batches
 * to SendResults. CreateDirective builds a directive from a sample's results and the device's test
 * collations, then saves it through the result manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DriversBase;
using Utilities.Helpers;
using DataAccessBase;
using System.Xml.Linq;
using CommonLib;
using DataAccessWeb;
using DataAccessWeb.Rest;
using DataAccessWeb.Rest.Classes;
using Utilities;
using Wintellect.PowerCollections;
using System.Diagnostics;
using Condition = System.Linq.Expressions.ExpressionType;

using LISDataAccess.Entities.DriverManagerEntities;
using LISDataAccess.Entities;
using LISDataAccess.Entities.PreanaliticEntities;
using LISDataAccess.Entities.PersonEntities;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.IO.Compression;
using System.Collections.ObjectModel;
using DirectiveLine = DataAccessWeb.Rest.Classes.DirectiveLine;

namespace DriversManager
{
    public partial class DriverManager : Utilities.Helpers.InquiryHelper.IInquiryHolder
    {
        #region IInquiryHolder

        /// <summary>
        /// Called on each timer tick. Orders go out when the counter reaches 60 on entry. Setting
        /// the counter to -1 and then incrementing it back to 0 means the next send happens on the
        /// 61st later call (entry values 0 through 60).
        /// </summary>
        public void OnInquiryTimerElapsed(System.Timers.ElapsedEventArgs elapsedEventArgs)
        {
            if (_inquiryTicks >= 60)
            {
                _inquiryTicks = -1; //блокировка действия повторным запуском (устанавливается в 0 в конце
                this.SendOrders(); //высылаем заказы

            }

            // _pingTicks only cycles between 0 and 40 here; nothing else in this method reads it.
            if (_pingTicks >= 40)
            {
                _pingTicks = 0;
            }
            this._inquiryTicks++;
            _pingTicks++;
            // Results are handed on every tick, no matter whether orders were sent on this tick.
            this.SaveResults();
        }


        #endregion



        /// <summary>
        /// Asks every started driver for results. It uses the same _requests lock as SendOrders, so
        /// the two batches cannot run at the same time.
        /// </summary>
        private void QueryResults()
        {
            lock (_requests)
            {
                try
                {
                    // With no started drivers, the provider is not called at all.
                    if (_startedDeviceDrivers.Count == 0) return;
                    // One provider call covers all started drivers, keyed by system name. Each
                    // device below takes only the lines whose DeviceSystemName equals its own.
                    var allCodes = _resultProvider.GetResultsQueryDriverDirectiveLines(_startedDeviceDrivers.Select(o => ((DeviceData)o.Marker).SystemName));
                    foreach (var device in _startedDeviceDrivers)
                    {
                        // The per-device try means an exception for one device is logged and the
                        // loop goes on to the next device.
                        try
                        {
                            foreach (var requestdata in allCodes.Where(o => o.DeviceSystemName == ((DeviceData)device.Marker).SystemName))
                            {
                                // The delegate is the action SendRequestToDevice applies to the
                                // driver; here that action is asking the driver to query results
                                // for the given lines.
                                SendRequestToDevice(device, requestdata, delegate(IDeviceDriver d, IEnumerable<DeviceDriverOrderLine> requestdata1)
                                {
                                    d.QueryResults(requestdata1);
                                });
                            }
                        }
                        catch (Exception exception)
                        {
                            ApplicationLogger.Information("Exception in GetResults BUT AFTER GET RESULTS!!!!");
                            ApplicationLogger.Log(exception);
                        }
                    }
                }
                catch (Exception exception)
                {
                    ApplicationLogger.Information("Exception in GetResultsQuerry");
                    ApplicationLogger.Log(exception);
                }
            }
        }

        private void SendOrders()
        {
            lock (_requests)
            {
                try
                {
                    // Rack-oriented devices are served before all the others, in the same locked
                    // section.
                    SendOrders(true);
                    SendOrders(false);
                }
                catch (Exception exception)
                {
                    ApplicationLogger.Log(exception);
                }
            }
        }

        /// <summary>
        /// Fills put orders with generated values and saves them. It only works on the first
        /// started driver, so at least one driver must be started or First throws.
        /// </summary>
        private void TestPutResults()
        {
            var putOrders = _requests.GetDriverPutOrdersRequests(_startedDeviceDrivers.First());
            var testVal = 1;
            foreach (var putOrder in putOrders)
            {
                // Only put orders with this exact rack name are changed and saved; all others are
                // skipped.
                if (putOrder.RackName != "#1130") continue;
                foreach (var directiveLine in putOrder.Lines)
                {
                    // Each line gets its order's rack name, so the saved lines carry the rack they
                    // came from.
                    directiveLine.RackName = putOrder.RackName;
                    // A single running counter, starting at 1, numbers every matching test across
                    // all lines and calibrators. For example, two matching line tests get 1 and 2,
                    // and the next calibrator value starts at 3.
                    foreach (var test in directiveLine.Tests)
                    {
                        if (test.TestId != 68880918) continue;
                        test.Value = testVal.ToString();
                        test.doubleValue = testVal;
                        test.MuId = 7055089; testVal++;
                    }
                }
                // Each calibrator first has its matching results renumbered. Its Results are then
                // replaced by a list holding one new value, so the renumbered entries are dropped.
                foreach (var calibrator in putOrder.Calibrators)
                {
                    foreach (var test in calibrator.Results)
                    {
                        if (test.TestId != 68880918) continue;
                        test.Value = testVal.ToString();
                        test.doubleValue = testVal;
                        test.MuId = 7055089; testVal++;
                    }
                    var test1 = new WebTestResultValue();
                    test1.Value = testVal.ToString();
                    test1.TestId = 68880918;
                    test1.doubleValue = testVal;
                    test1.MuId = 7055089; testVal++;
                    var testsList = new List<WebTestResultValue>();
                    testsList.Add(test1);
                    calibrator.Results = testsList;
                }
                // Saves are tagged with the first driver's system name, the same driver whose
                // requests were read.
                this._resultManager.SavePutResults(
                    putOrder, ((DeviceData)_startedDeviceDrivers.First().Marker).SystemName);
            }
        }



        /// <summary>
        /// SystemOrder and AutoRequest modes are tried separately, so a failure fetching one kind of line
        /// does not stop the other.
        /// </summary>
        private void SendOrders(bool forRackOriented)
        {
            try
            {
                // Each mode passes its own provider method as the getter. Everything else about
                // selection and dispatch is shared.
                SendOrders(DeviceWorkMode.SystemOrder, _resultProvider.GetOrderedDriverDirectiveLines, forRackOriented);
            }
            catch (Exception exception)
            {
                ApplicationLogger.Information("Exception in GetOrderedDriverDirectiveLines"); ApplicationLogger.Log(exception);
            }
            try
            {
                SendOrders(DeviceWorkMode.AutoRequest, _resultProvider.GetAutoOrderedDriverDirectiveLines, forRackOriented);
            }
            catch (Exception exception)
            {
                ApplicationLogger.Information("Exception in GetAutoOrderedDriverDirectiveLines"); ApplicationLogger.Log(exception);
            }
        }

        /// <summary>
        /// Picks the started drivers whose work mode matches and whose address type matches the
        /// rack flag: with forRackOriented true only ByRackBarcode devices, otherwise every
        /// other address type.
        /// </summary>
        private void SendOrders(DeviceWorkMode workmode, GetDriverDirectiveLinesDelegate getter, bool forRackOriented)
        {
            // Example: a device in SystemOrder mode with ByRackBarcode addressing is picked only
            // in the SystemOrder pass with forRackOriented true. The same device in AutoRequest
            // mode is picked only in the AutoRequest pass.
            var devices = _startedDeviceDrivers.Select(devicedata => new { devicedata, deviceData = (DeviceData)devicedata.Marker })
                .Where(c => (c.deviceData.WorkMode == workmode
                    && ((!forRackOriented && c.deviceData.AddressType != DeviceAddressType.ByRackBarcode) 
                    || (forRackOriented && c.deviceData.AddressType == DeviceAddressType.ByRackBarcode))))
                .Select(c => c.devicedata)
                .ToArray();
            // If no device matches, the getter is never called, so the provider is not queried for
            // an empty set.
            if (devices.Length == 0) return;
            // The rack flag is passed to the getter as well, so the provider can return lines of
            // the matching kind.
            var allcodes = getter.Invoke(devices.Select(o => ((DeviceData)o.Marker).SystemName), forRackOriented);

            foreach (var device in devices)
            {
                // Lines are matched to devices by system name. Lines for names not in the selected
                // set are ignored.
                foreach (var requestdata in allcodes.Where(o => o.DeviceSystemName == ((DeviceData)device.Marker).SystemName))
                {
                    SendOrderToDevice(device, requestdata);
                }
            }
        }


        /// <summary>
        /// Handles results reported by a driver. Under _resultsQueueCS it updates the XML mirror
        /// and queues every non-null sample result for SaveResults.
        /// </summary>
        private void OnGetDriverResults(IDeviceDriver device, IEnumerable<DeviceDriverResult> deviceResults)
        {
            lock (_resultsQueueCS)
            {

                try
                {
                    // The driver must already have a queue in _resultsToSave; entries are never
                    // added here.
                    var queue = _resultsToSave[device];
                    var devData = (DeviceData)device.Marker;

                    // There is one Device element per system name. A new one is inserted as the
                    // first child of the root.
                    var xdev = _doc.Descendants("Device").FirstOrDefault(o => o.Attribute("SystemName").Value == devData.SystemName);
                    if (xdev == null)
                    {
                        xdev = new XElement("Device",
                            new XAttribute("SystemName", devData.SystemName),
                            new XAttribute("Name", devData.Name));
                        _doc.Root.AddFirst(xdev);
                    }

                    foreach (var sampleResults in deviceResults)
                    {
                        // Null entries are neither written to XML nor queued.
                        if (sampleResults == null) continue;
                        // Results without a sample code skip the XML mirror but are still queued
                        // below.
                        if (sampleResults.SampleCode != null)
                        {
                            XElement xSample;
                            xSample = xdev.Descendants("Sample").FirstOrDefault(o => o.Attribute("Code").Value == sampleResults.SampleCode);
                            if (xSample == null)
                            {
                                xSample = new XElement("Sample",
                                    new XAttribute("Code", DmXmlHelper.CheckStringForXml(sampleResults.SampleCode))
                                    );
                                xdev.AddFirst(xSample);
                            }


                            foreach (var testResult in sampleResults.TestResults)
                            {
                                // A result whose comments include _fileInResult is left out of the
                                // XML. Its sample is still queued.
                                if (testResult.Comments != null && testResult.Comments.Count() > 0 && testResult.Comments.Contains(this._fileInResult))
                                    continue;

                                var xRes = xSample.Descendants("Result").FirstOrDefault(o => o.Attribute("TestCode").Value == testResult.TestCode);
                                // The first result for a test code adds a Result element. Later
                                // results for the same code overwrite MUCode and Value in place,
                                // so the file keeps only the latest value per test. Null fields
                                // are stored as empty strings.
                                if (xRes == null)
                                    xSample.AddFirst(new XElement("Result",
                                                                  new XAttribute("TestCode",
                                                                                 DmXmlHelper.CheckStringForXml(testResult.TestCode) ?? ""),
                                                                  new XAttribute("MUCode",
                                                                                 DmXmlHelper.CheckStringForXml(testResult.MUCode) ?? ""),
                                                                  new XAttribute("Value",
                                                                                 DmXmlHelper.CheckStringForXml(testResult.Value) ?? "")));
                                else
                                {
                                    xRes.Attribute("MUCode").Value = DmXmlHelper.CheckStringForXml(testResult.MUCode) ?? "";
                                    xRes.Attribute("Value").Value = DmXmlHelper.CheckStringForXml(testResult.Value) ?? "";
                                }
                            }
                            // A Sample element that ends up with no Result children is removed,
                            // for example when every result for a new sample was skipped.
                            if (xSample != null && !xSample.Descendants("Result").Any())
                                if (xSample != null)
                                    xSample.Remove();
                        }

                        // The whole sample result is queued, including any skipped test results,
                        // so saving does not depend on the XML filter.
                        queue.Enqueue(sampleResults);
                    }


                    // The full document is rewritten once per reported batch, not once per result.
                    _doc.Save(_xmlResultsFile);
                }
                catch (Exception exception)
                {
                    // If an exception occurs, samples queued before it stay queued, and the file
                    // is not saved for this batch.
                    ApplicationLogger.Log(exception);
                }
            }
        }

        /// <summary>
        /// Runs on every timer tick. _saveResultsCS lets only one save run at a time. The queue
        /// lock is taken inside it, so locks are taken in the order _saveResultsCS, then
        /// _resultsQueueCS.
        /// </summary>
        private void SaveResults()
        {
            lock (_saveResultsCS)
            {
                try
                {
                    var results = new Dictionary<IDeviceDriver, IEnumerable<DeviceDriverResult>>();

                    // Queues are emptied under the queue lock only. The slow SendResults call runs
                    // after that lock is released, so drivers can keep reporting meanwhile.
                    lock (_resultsQueueCS)
                    {
                        var enqueues = _resultsToSave.Where(o => o.Value.Count > 0);
                        foreach (var queue in enqueues)
                        {
                            // The array is sized from the count before dequeuing. Because
                            // OnGetDriverResults needs the same lock to enqueue, that count cannot
                            // change while the loop runs.
                            var buf = new DeviceDriverResult[queue.Value.Count];
                            results.Add(queue.Key, buf);

                            int i = 0;
                            while (queue.Value.Count != 0)
                            {
                                buf[i++] = queue.Value.Dequeue();
                            }
                        }
                    }

                    // Only calls taking over 500 ms are logged, so normal ticks leave no timing
                    // entries.
                    Stopwatch watch1 = Stopwatch.StartNew();

                    SendResults(results);
                    if (watch1.ElapsedMilliseconds > 500)
                    {
                        ApplicationLogger.Debug(string.Format(" total for SendResults = {0} ms", watch1.ElapsedMilliseconds));
                    }
                }
                catch (Exception exception)
                {
                    ApplicationLogger.Log(exception);
                }
            }
        }

        /// <summary>
        /// Builds one directive from a sample's results and the device's test collations. It saves
        /// the directive only if all required fields are present, and passes any save failure on to
        /// the caller.
        /// </summary>
        private void CreateDirective(SampleDriverResults deviceDriverResult, IEnumerable<DeviceDriverTestResult> unsavedResults, IEnumerable<DriverTestCollationSE> driverTestCollations4DirectiveCreation, IList<DriverBiomaterialTypeCollaction> driverBMCollactions, DeviceData dev)
        {
            long biomaterialId = 0;

            // The biomaterial comes from the first collation whose Code matches the result's
            // BMCode.
            if (!string.IsNullOrEmpty(deviceDriverResult.DeviceDriverResult.BMCode))
            {
                var collation = driverBMCollactions.Where(o => o.Code == deviceDriverResult.DeviceDriverResult.BMCode).ToArray();
                if (collation.Length > 0)
                {
                    biomaterialId = collation[0].SystemEntityId;
                }
            }
            // If nothing matched, the first collation overall is used. With an empty list the id
            // stays 0.
            if (biomaterialId == 0)
            {
                if (driverBMCollactions.Count > 0)
                    biomaterialId = driverBMCollactions[0].SystemEntityId;
            }
            var directiveTosave = new List<DirectiveToSave>();
            

            // Only collations for this device are considered. The last argument of
            // GetCollationsByDevice is passed as true.
            var testList = CollationsHelper.GetCollationsByDevice(driverTestCollations4DirectiveCreation, dev.SystemName, true);
            ApplicationLogger.Information("all tests for autoCreation " + testList.Count());
            
            var codes = unsavedResults.Select(o => o.TestCode);
            var relCollationsAll = testList.Where(o => codes.Contains(o.Code)).ToList();
            // Pairs are made distinct on both id and code. Two codes mapped to one SystemEntityId
            // still give two entries, so that id is added to Tests twice.
            var relCollations = relCollationsAll.Select(rc => new { rc.SystemEntityId, rc.Code }).Distinct().ToList();
            ApplicationLogger.Information("autoCreation strong collations " + relCollations.Count());
            DirectiveToSave directiveToSave = new DirectiveToSave();
            directiveToSave.Tests = new List<Int64>();
            directiveTosave.Add(directiveToSave);
            foreach (var name_id in relCollations)
            {
                ApplicationLogger.Information("test1 code " + name_id.Code + " id " + name_id.SystemEntityId);
                directiveToSave.Tests.Add(name_id.SystemEntityId);
            }
            // Collects the codes of collations whose SystemEntityId was already added, so those
            // collations can be dropped from relCollationsAll.
            var collationsToRemove = relCollationsAll.Join(relCollations,
                 c => c.SystemEntityId,
                 rm => rm.SystemEntityId,
                (c, rm) => c.Code).Distinct().ToList();
            foreach (var relCollation in relCollationsAll.Where(o => collationsToRemove.Contains(o.Code)).ToList())
            {
                relCollationsAll.Remove(relCollation);
            }
            while (relCollationsAll.Select(c => new { c.SystemEntityId, c.Code }).Distinct().ToList().Count != 0)
            {
                foreach (var name_id in relCollations)
                {
                    ApplicationLogger.Information("test2 code " + name_id.Code + " id " + name_id.SystemEntityId);
                    directiveToSave.Tests.Add(name_id.SystemEntityId);
                }
                 collationsToRemove = relCollationsAll.Join(relCollations,
                 c => c.SystemEntityId,
                 rm => rm.SystemEntityId,
                (c, rm) => c.Code).Distinct().ToList();
                foreach (var relCollation in relCollationsAll.Where(o => collationsToRemove.Contains(o.Code)).ToList())
                {
                    relCollationsAll.Remove(relCollation);
                }    
            }

            var calib = new DirectivePersonAD();
            PersonCreationData creationData = null;
            // Person data is only prepared when the patient has a non-empty code. The device's
            // Name1, Name2 and ThirdName go to LastName, FirstName and Patronymic, in
            // that order, and any sex other than male or female becomes Undefined.
            if (deviceDriverResult.DeviceDriverResult.Patient != null &&
                !string.IsNullOrEmpty(deviceDriverResult.DeviceDriverResult.Patient.Code))
            {
                var person = new PersonCreateInfo
                {
                    LastName = deviceDriverResult.DeviceDriverResult.Patient.Name1,
                    FirstName = deviceDriverResult.DeviceDriverResult.Patient.Name2,
                    Patronymic = deviceDriverResult.DeviceDriverResult.Patient.ThirdName,
                    ExternalId = deviceDriverResult.DeviceDriverResult.Patient.Code,
                    Birthday = deviceDriverResult.DeviceDriverResult.Patient.BirthDate,
                    Sex = deviceDriverResult.DeviceDriverResult.Patient.Sex == DriversBase.Sex.Male
                              ? LISDataAccess.Enums.Sex.Male
                              : (deviceDriverResult.DeviceDriverResult.Patient.Sex == DriversBase.Sex.Female
                                     ? LISDataAccess.Enums.Sex.Female
                                     : LISDataAccess.Enums.Sex.Undefined)
                };
                if (creationData != null)
                {
                    calib.Id = creationData.Id;
                }
            }

            // The sample barcode comes from the wrapper, not from the device result.
            string barcode = deviceDriverResult.SampleBarcode;
            ApplicationLogger.Log("samplebarcode = {0}", barcode);
            directiveToSave.SampleBarcode = barcode;
            directiveToSave.IdBiomaterial = biomaterialId;

            directiveToSave.DeviceSystemName = dev.SystemName;

            // IdDevice is set only for devices in _startedDevices. Otherwise it keeps its default
            // value from DirectiveToSave.
            if (_startedDevices.ContainsKey(dev.SystemName))
            {
                directiveToSave.IdDevice = _startedDevices[dev.SystemName];
            }
            try
            {
                // If a device id of -1 or below, an empty barcode or no tests is found, nothing is
                // saved and no error is raised.
                if (directiveToSave.IdBiomaterial.HasValue &&
                        directiveToSave.IdDevice > -1 &&
                        !string.IsNullOrEmpty(directiveToSave.SampleBarcode) &&
                        directiveToSave.Tests != null && directiveToSave.Tests.Count() > 0)
                {
                    _resultManager.SaveDirective(directiveToSave);
                }
            }
            catch (Exception ex)
            {
                // The error is logged with the device name and barcode, then rethrown so the
                // caller sees the failure.
                ApplicationLogger.Error(Localization.DriverManagerRes.ErrorCreateDirective, dev.Name, directiveToSave.SampleBarcode);
                ApplicationLogger.Log(ex);
                throw;
            }
        }





    }
}
