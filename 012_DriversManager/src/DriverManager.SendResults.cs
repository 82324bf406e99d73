/*
 * Turns the raw results from each device driver into filled directive lines, saves them, and then
 * drops the finished lines from the in-memory request cache. For each device it loads that
 * driver's collation lists and its XML config element. Tube devices first check or fetch the
 * matching directive lines into `_requests`, then fill test values into them. Plate devices
 * instead fill the lines and calibrators of a cached rack order, cell by cell, and save each rack
 * on its own. Normal, control and BAC lines from all devices are each saved in one batch at the
 * end. Any line that is no longer InWork is then removed from every driver's cache.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;
using CommonLib;
using CompositionLib;
using DataAccessBase;
using DataAccessWeb;
using DriversBase;
using LISDataAccess.DataProviders;
using LISDataAccess.DataProviders.ResultInputProviders;
using LISDataAccess.Entities.DriverManagerEntities;
using LISDataAccess.Entities.PreanaliticEntities;
using LISDataAccess.Entities.ResultInputEntities;
using Utilities.Helpers;

namespace DriversManager
{
    public partial class DriverManager : Utilities.Helpers.InquiryHelper.IInquiryHolder
{
    /// <summary>
    /// Handles each driver's batch in turn. Plate racks are saved inside the loop. Lines bound for
    /// the batch saves collect in the lists below. Later devices in the same call can see what
    /// earlier devices added, because those lists live outside the loop.
    /// </summary>
    private void SendResults(Dictionary<IDeviceDriver, IEnumerable<DeviceDriverResult>> queues)
        {
            // Filled normal directive lines from every tube device, saved together by
            // `SaveDeviceResults` after the loop.
            var gResults = new List<WebDriverDirectiveLine>();
            // BAC lines built by `SetBacTestsValues`, saved together by `SaveBacResults` after the
            // loop.
            var gBacResults = new List<BacDriverDirectiveLine>();
            // Control lines, saved by `SaveControlDeviceResults`. Their Ids also keep these lines
            // out of the normal batch.
            var gQualityResults = new List<WebDriverDirectiveLine>();
            // Sample codes of results whose `OptionalData` equals `_qualityString`. Duplicates are
            // skipped when adding. The list is not cleared between devices.
            var ControlBarcodes = new List<string>();
            var oneTimeRequests = new List<WebDeviceOrder>();
            var successedLabCalibratorsDatagridWise = new Dictionary<IDeviceDriver, List<CalibratorSaveData>>();
            foreach (var dDes in queues)
            {
                var devWatch = Stopwatch.StartNew();
                // The driver's `Marker` is cast to `DeviceData`, which supplies the options,
                // system name and registration used below.
                var dev = (DeviceData)dDes.Key.Marker;
                var device = dDes.Key;
                XElement configElem;
                // `_doc` is read under the `_resultsQueueCS` lock. The result is the `Device`
                // element whose `SystemName` matches, or null if none does.
                lock (_resultsQueueCS)
                    configElem = _doc.Descendants("Device").FirstOrDefault(o => o.Attribute("SystemName").Value == dev.SystemName);

                List<DriverEnumValueCollation> enumList;
                // Collation tables are keyed by the parent driver registration. A driver with no
                // entry gets an empty list, so later lookups find nothing instead of failing.
                if (!_enumDict.TryGetValue(dev.ParentDriverRegistration, out enumList))
                    enumList = new List<DriverEnumValueCollation>();
                List<DriverMUCollation> muList;
                if (!_muDict.TryGetValue(dev.ParentDriverRegistration, out muList))
                    muList = new List<DriverMUCollation>();
                List<DriverTestCollation> testList;
                if (!_testsDict.TryGetValue(dev.ParentDriverRegistration, out testList))
                    testList = new List<DriverTestCollation>();

                List<DriverTestCollationSE> testSEList;
                if (!_testsDictSE.TryGetValue(dev.ParentDriverRegistration, out testSEList))
                    testSEList = new List<DriverTestCollationSE>();
                List<DriverBiomaterialTypeCollaction> bmList;
                if (!_bmDict.TryGetValue(dev.ParentDriverRegistration, out bmList))
                    bmList = new List<DriverBiomaterialTypeCollaction>();
                List<DriverAntibioticCollaction> antibioticList;
                if (!_antibioticDict.TryGetValue(dev.ParentDriverRegistration, out antibioticList))
                    antibioticList = new List<DriverAntibioticCollaction>();
                List<DriverBacterieCollaction> bacterieList;
                if (!_bacterieDict.TryGetValue(dev.ParentDriverRegistration, out bacterieList))
                    bacterieList = new List<DriverBacterieCollaction>();


                // Set only in the tube branch, to the config `Sample` element of the current
                // result. The plate branch never assigns it, so null is passed there.
                XElement samples = null;
                // Each raw result is wrapped so request state (`DoRequest`, `SampleRequests`,
                // `SuggestedBarcode`) can be attached to it.
                var resWork = dDes.Value.Select(o => new SampleDriverResults(o)).ToList();
                var valWatch = Stopwatch.StartNew();
                // Tube devices are matched by barcode. Plate devices, handled in the else branch,
                // are matched by rack name and cell.
                if (((DeviceData)dDes.Key.Marker).AddressType != DeviceAddressType.Plate)
                {
                    
                    // With `SuppressCalibratos`, results sharing a `SampleBarcode` are merged into
                    // the first one seen. For example, A(t1,t2), B(t3), A(t4) becomes A(t1,t2,t4)
                    // and B(t3), and the test codes are combined the same way.
                    if (dev.Options.Has(DeviceOptions.SuppressCalibratos))
                    {
                        var dSample = new Dictionary<string, SampleDriverResults>();
                        foreach (var r in resWork)
                        {
                            if (!dSample.ContainsKey(r.SampleBarcode))
                            {
                                ApplicationLogger.Information("Add sample");
                                dSample.Add(r.SampleBarcode, r);
                            }
                            else
                            {
                                var ssample = dSample[r.SampleBarcode];
                                var testResultsss = new List<DeviceDriverTestResult>();
                                testResultsss.AddRange(ssample.DeviceDriverResult.TestResults);
                                testResultsss.AddRange(r.DeviceDriverResult.TestResults);
                                ssample.DeviceDriverResult.TestResults = testResultsss;
                                ApplicationLogger.Information("Sample work test result count " + ssample.DeviceDriverResult.TestResults.Count());
                                var testCodesss = new List<string>();
                                testCodesss.AddRange(ssample.TestCodes);
                                testCodesss.AddRange(r.TestCodes);
                                ssample.TestCodes = testCodesss;
                                ApplicationLogger.Information("Sample work test codes count " + ssample.TestCodes.Count());
                                ApplicationLogger.Information("Sample from dictionary");
                                dSample[r.SampleBarcode] = ssample;
                            }
                        }
                        ApplicationLogger.Information("results in Dictionary " + dSample.Count());
                        // From here on `resWork` holds one merged entry per barcode.
                        resWork = dSample.Values.ToList();
                    }
                    // `CheckRequest` runs on every result before `DoRequest` is read below.
                    foreach (var r in resWork)
                    {
                        CheckRequest(r, dev, device, testList);
                    }
                    ApplicationLogger.Debug($"SendResults:\tcheck DriverRequests=\t{valWatch.ElapsedMilliseconds}\tms");
                    valWatch.Reset();
                    valWatch.Start();
                    // Distinct barcodes that need directive lines. `qBar` picks out the control
                    // results among them.
                    var tBar = resWork.Where(o => o.DoRequest).Select(o => o.SampleBarcode).Distinct().ToList();
                    var qBar = resWork.Where(o => o.DoRequest && o.DeviceDriverResult.OptionalData == _qualityString)
                        .Select(o => o.SampleBarcode).Distinct().ToList();
                    if (tBar.Any())
                    {
                        var webLines = new List<WebDriverDirectiveLine>();

                        // `withCreate` and `department` are passed to the provider. The department
                        // is `AutoCreateDirectiveIdDepartment` unless `dev.Lpu` has a value: with
                        // 5 and an Lpu of 7, 7 is used.
                        var withCreate = false;
                        if (dev.Options.Has(DeviceOptions.AutoCreateProbesDirectives))
                            withCreate = true;
                        var department = dev.AutoCreateDirectiveIdDepartment;
                        if (dev.Lpu != null)
                            department = dev.Lpu.Value;

                        if (qBar.Any())
                        {
                            // Control barcodes are taken out of `tBar` so they are fetched only
                            // through the quality query. With DoRequest barcodes 100 (normal) and
                            // 200 (control), 200 goes to the quality query and `tBar` becomes
                            // [100].
                            tBar = resWork.Where(o => o.DoRequest && o.DeviceDriverResult.OptionalData != _qualityString)
                                .Select(o => o.SampleBarcode).Distinct().ToList();
                            var qResult = _resultProvider.GetQualityDriverDirectiveLinesByBarcodes(dev.SystemName, qBar,
                                    withCreate, department)
                                .SelectMany(o => o.Lines).ToList();
                            if (qResult != null && qResult.Count > 0)
                            {
                                webLines.AddRange(qResult);
                            }
                        }


                        if (tBar.Any())
                        {
                            // Normal lines for the remaining barcodes. The `Lines` of every
                            // returned order are flattened into one list.
                            var sResult = _resultProvider.GetDriverDirectiveLinesByBarcodes(dev.SystemName, tBar,
                                    withCreate, department)
                                .SelectMany(o => o.Lines).ToList();
                            if (sResult != null && sResult.Count > 0)
                            {
                                webLines.AddRange(sResult);
                            }
                        }

                        if (webLines.Any())
                        {
                            // Fetched lines are stored in the `_requests` cache for this device.
                            // The per-result lookup below reads them from there.
                            _requests.AddDirectiveLines(device, webLines);
                            ApplicationLogger.Information("Querry lines count: " + webLines.Count);
                            // Any barcode that came back as a `RequestedBarcode` is struck from
                            // `tBar`. What is left has no directive line yet.
                            var gotBarcodes = webLines.Select(r => r.RequestedBarcode).ToList();
                            tBar = tBar.Where(o => !gotBarcodes.Contains(o)).ToList();
                        }

                        if (tBar.Any())
                        {
                            ApplicationLogger.Information("We have MISSED Barcodes! count: " + tBar.Count);

                            // Only with `NotMatchedToFirstPrasedFileLine` are missing barcodes
                            // given new directives. Without it they stay unmatched and are only
                            // logged.
                            if (dev.Options.Has(DeviceOptions.NotMatchedToFirstPrasedFileLine))
                            {
                                foreach (var bar in tBar)
                                {
                                    // `res1` is the first result with this barcode, and later ones
                                    // append their test results to it. `tBar` comes from
                                    // `resWork`, so at least one result matches.
                                    SampleDriverResults res1 = null;
                                    var i = 0;
                                    foreach (var r in resWork.Where(o => o.SampleBarcode == bar))
                                    {
                                        i++;
                                        if (i == 1)
                                        {
                                            res1 = r;
                                        }
                                        else if (res1 != null)
                                        {
                                            res1.DeviceDriverResult.TestResults = res1.DeviceDriverResult.TestResults.Concat(r.DeviceDriverResult.TestResults);
                                            ApplicationLogger.Information("Tests count " + res1.DeviceDriverResult.TestResults.Count());
                                        }
                                    }

                                    // A failure to create one directive is logged and the loop
                                    // goes on to the next barcode.
                                    try
                                    {
                                        CreateDirective(res1, res1.DeviceDriverResult.TestResults, testSEList, bmList, dev);
                                    }
                                    catch (Exception ex)
                                    {
                                        ApplicationLogger.Log("CreateDirective(driverResult", ex);
                                    }
                                }

                                // The missing barcodes are queried again so that newly created
                                // directives reach the cache before values are filled.
                                var webLinesFix = _resultProvider.GetDriverDirectiveLinesByBarcodes(dev.SystemName, tBar, withCreate, department)
                                    .SelectMany(o => o.Lines).ToList();
                                if (webLinesFix.Any())
                                {
                                    _requests.AddDirectiveLines(device, webLinesFix);
                                }
                            }
                        }
                    }

                    ApplicationLogger.Debug($"SendResults:\tfix DriverRequests=\t{valWatch.ElapsedMilliseconds}\tms");
                    valWatch.Reset();
                    valWatch.Start();
                    // Second pass: each result is bound to its cached requests under the
                    // `_requests` lock, then its values are filled.
                    foreach (var res in resWork)
                    {
                        lock (_requests)
                        {
                            string sampleCode = String.Empty;
                            IEnumerable<WebDriverDirectiveLine> sReq = null;
                            // A result with an empty `SampleBarcode` keeps an empty `sampleCode`
                            // and no requests. `SuggestedBarcode` wins over the driver's
                            // `SampleCode` when it is set.
                            if (!String.IsNullOrEmpty(res.SampleBarcode))
                            {
                                sampleCode = String.IsNullOrEmpty(res.SuggestedBarcode)
                                    ? res.DeviceDriverResult.SampleCode
                                    : res.SuggestedBarcode;
                                ApplicationLogger.Information("SAMPLE! " + sampleCode +
                                                               " DeviceDriverResult Sample: " + res.SampleCode +
                                                               " Suggest: " + res.SuggestedBarcode + ". Do Request " +
                                                               res.DoRequest);
                                // `sReq` is a deferred query over this device's cache. It matches
                                // on either the requested or the sample barcode.
                                if(res.DoRequest)
                                    sReq = _requests.GetDriverRequests(device).Where(o =>
                                        o.RequestedBarcode == sampleCode || o.SampleBarcode == sampleCode);
                                if (sReq != null && sReq.Any())
                                {
                                    ApplicationLogger.Information("Sample request count: " + sReq.Count());
                                }
                                else
                                {
                                    ApplicationLogger.Information("THERE IS NO SR FOR Barcode " + sampleCode);
                                }
                            }

                            // `SuppressCalibratos` fallback for a result with no request.
                            // Single-mode orders are loaded through `SendOrders`, with any
                            // exception only logged. Then the device's last cached line, and every
                            // line sharing its requested or sample barcode, becomes the result's
                            // request set.
                            if (dev.Options.Has(DeviceOptions.SuppressCalibratos))
                            {
                                if (sReq == null || sReq.Count() <= 0)
                                {
                                    ApplicationLogger.Information("try refresh single mode");
                                    try
                                    {
                                        SendOrders(DeviceWorkMode.Single, _resultProvider.GetOrderedDriverDirectiveLines,
                                            false);
                                    }
                                    catch (Exception ex)
                                    {
                                        ApplicationLogger.Information(
                                            "Send Results. Exception in GetOrderedDriverDirectiveLines");
                                        ApplicationLogger.Log(ex);
                                    }

                                    ApplicationLogger.Information("try single mode");
                                    if (_requests.GetDriverRequests(device).Any())
                                    {
                                        var lstt = _requests.GetDriverRequests(device).Last();
                                        sReq = _requests.GetDriverRequests(device).Where(o =>
                                            o.RequestedBarcode == lstt.RequestedBarcode ||
                                            o.SampleBarcode == lstt.SampleBarcode);
                                        if (sReq != null && sReq.Count() > 0)
                                        {
                                            ApplicationLogger.Information("Single mode found: " + sReq.Count());
                                        }
                                    }
                                }
                            }

                            // `ToArray` fixes the deferred query's content while the `_requests`
                            // lock is still held. A result that matched nothing keeps
                            // `SampleRequests` unset.
                            if (sReq != null)
                                res.SampleRequests = sReq.ToArray();


                            // The config `Sample` element whose `Code` equals `sampleCode` is
                            // passed to the value setters. If the device has no config element,
                            // this is skipped.
                            if (configElem != null)
                                lock (_resultsQueueCS)
                                    samples =
                                       configElem.Descendants("Sample")
                                            .FirstOrDefault(o => o.Attribute("Code").Value == sampleCode);
                        }

                        // BAC results take their own path and produce separate lines. Those lines
                        // are stamped with the parent driver's system name, not the device's.
                        if (res.DeviceDriverResult.BacResult != null && res.DeviceDriverResult.BacResult.Value)
                        {
                            // BAC RESULTS
                            var bacLines = SetBacTestsValues(res.DeviceDriverResult.TestResults, testList, dev,
                                res.SampleRequests, enumList, muList, antibioticList, bacterieList, samples,
                                configElem);

                            if (bacLines != null && bacLines.Count() > 0)
                            {
                                foreach (var l in bacLines)
                                    l.DriverSystemName = dev.ParentDriverRegistration.SystemName;
                                gBacResults.AddRange(bacLines);
                            }
                        }
                        else
                        {
                            // Control and normal results are filled the same way. Control sample
                            // codes are also recorded for the control batch below.
                            if (res.DeviceDriverResult.OptionalData == _qualityString)
                            {
                                SetTestsValues(res.DeviceDriverResult.TestResults, testList, dev, res.SampleRequests,
                                    enumList, muList, antibioticList, samples, configElem);
                                if (!ControlBarcodes.Contains(res.DeviceDriverResult.SampleCode))
                                    ControlBarcodes.Add(res.DeviceDriverResult.SampleCode);
                            }
                            else
                            {
                                SetTestsValues(res.DeviceDriverResult.TestResults, testList, dev, res.SampleRequests,
                                    enumList, muList, antibioticList, samples, configElem);
                                }
                        }
                    }

                    ApplicationLogger.Debug(
                        $"SendResults:\tSetTestsValues first SetTestsValues=\t{valWatch.ElapsedMilliseconds}\tms");

                    valWatch.Reset();
                    valWatch.Start();

                    // After filling, the batches are built from the cache itself. A line goes in
                    // only if at least one test is filled, valid and changed.
                    var oLines = new List<WebDriverDirectiveLine>();
                    
                    //RESAVE for requests
                    if (ControlBarcodes != null && ControlBarcodes.Count() > 0)
                    {
                        // Cached lines whose `RequestedBarcode` is a recorded control code become
                        // control lines.
                        var qResult = _requests.GetDriverRequests(device).Where(o => ControlBarcodes.Contains(o.RequestedBarcode) && o.Tests.Any(t => t.IsFilled && t.IsValid && t.IsChanged)).Cast<WebDriverDirectiveLine>();
                        if (qResult != null)
                        {
                            ApplicationLogger.Information("QQ lines count " + qResult.Count());
                        }
                        else
                        {
                            ApplicationLogger.Information("QQ lines is null");
                        }


                        foreach (var l in qResult)
                            l.DriverSystemName = dev.ParentDriverRegistration.SystemName;
                        gQualityResults.AddRange(qResult);
                    }

                    // When control lines exist, their Ids are excluded so a line is never saved as
                    // both control and normal. `gQualityResults` includes lines from earlier
                    // devices in this call.
                    if (gQualityResults != null && gQualityResults.Count() > 0)
                    {
                        var qLines = gQualityResults.Select(o => o.Id).ToList();
                        var rResult = _requests.GetDriverRequests(device).Where(o =>
                                !qLines.Contains(o.Id) &&
                                o.Tests.Any(t => t.IsFilled && t.IsValid && t.IsChanged))
                            .Cast<WebDriverDirectiveLine>();
                        if (rResult != null && rResult.Any())
                        {
                            oLines.AddRange(rResult);
                        }
                    }
                    else
                    {
                        // With no control lines, every changed line in this device's cache joins
                        // the normal batch.
                        var rResult = _requests.GetDriverRequests(device).Where(o =>
                                o.Tests.Any(t => t.IsFilled && t.IsValid && t.IsChanged))
                            .Cast<WebDriverDirectiveLine>();
                        if (rResult != null && rResult.Any())
                        {
                            oLines.AddRange(rResult);
                        }
                    }

                    // Every line is stamped with the parent driver registration's system name
                    // before saving.
                    foreach (var l in oLines)
                        l.DriverSystemName = dev.ParentDriverRegistration.SystemName;
                    gResults.AddRange(oLines);


                    ApplicationLogger.Debug($"SendResults:\tDevice Total = {devWatch.ElapsedMilliseconds} ms");
                }
                else if (((DeviceData)dDes.Key.Marker).AddressType == DeviceAddressType.Plate)
                {
                    ApplicationLogger.Information("BY SAMPLE POSITION");
                    // Results are grouped by `RackName`. Each rack is matched to a cached put
                    // order and saved separately.
                    var putBar = resWork.Select(o => o.DeviceDriverResult.RackName).Distinct().ToList();
                    foreach (var putName in putBar)
                    {
                        var sam = resWork.Where(o => o.DeviceDriverResult.RackName == putName).ToList();
                        // Normally the put order with the same rack name is used. With
                        // `SuppressCalibratos`, the device's first cached put order is used
                        // whatever its name.
                        var order = _requests.GetDriverPutOrdersRequests(device).Where(o => o.RackName == putName)
                            .FirstOrDefault();
                        if (dev.Options.Has(DeviceOptions.SuppressCalibratos))
                        {
                            order = _requests.GetDriverPutOrdersRequests(device).FirstOrDefault();
                        }

                        // A rack with no order, or an order with an empty `RackName`, is skipped
                        // and nothing is saved for it.
                        if (order == null || string.IsNullOrEmpty(order.RackName))
                        {
                            ApplicationLogger.Information("No information about PUT No " + putName);
                            continue;
                        }

                        foreach (var s in sam)
                        {
                            var numCol = s.DeviceDriverResult.NumCol;
                            var numRow = s.DeviceDriverResult.NumRow;
                            // A cell needs both a column and a row to be matched to an order line
                            // or calibrator.
                            if (numCol == null || numRow == null)
                            {
                                ApplicationLogger.Information("Cell in PUT without Row or Col" + putName);
                                continue;
                            }

                            // For example, a result at column 2, row 3 fills the order lines at
                            // (2,3). Only the first of them gets the rack name, but all are passed
                            // to `SetTestsValues`.
                            var webOrder = order.Lines.Where(o => o.NumCol == numCol && o.NumRow == numRow).ToList();
                            if (webOrder != null && webOrder.Count() > 0)
                            {
                                webOrder[0].RackName = order.RackName;
                                SetTestsValues(s.DeviceDriverResult.TestResults, testList, dev, webOrder, enumList,
                                    muList, antibioticList, samples, configElem);


                            }
                            else
                            {
                                // With no line at that cell, a calibrator at the same position is
                                // looked for instead.
                                var controls =
                                    order.Calibrators.Where(o => o.NumCol == numCol && o.NumRow == numRow).ToList();
                                if (controls != null && controls.Count() > 0)
                                {
                                    var contr1 = controls[0];
                                    // A temporary line is built with one empty value per test code
                                    // that maps to a collation whose `SystemEntityId` is above -1.
                                    // Unmapped codes are left out.
                                    var newWebOrder = new WebDriverDirectiveLine();
                                    foreach (DeviceDriverTestResult test in s.DeviceDriverResult.TestResults)
                                    {
                                        var tRes = testList.Where(o => o.Code == test.TestCode).FirstOrDefault();
                                        if(tRes != null && tRes.SystemEntityId > -1)
                                        {
                                            var wValue = new WebTestResultValue();
                                            wValue.TestId = tRes.SystemEntityId;
                                            newWebOrder.Tests.Add(wValue);
                                        }
                                    }

                                    // If no test mapped, the calibrator is left unchanged.
                                    // Otherwise `SetTestsValues` fills the temporary line, and its
                                    // values become the first calibrator's `Results`.
                                    if (newWebOrder.Tests.Count() > 0)
                                    {

                                    
                                    var webOrderForCalibrator = new WebDriverDirectiveLine[] {newWebOrder};
                                    SetTestsValues(s.DeviceDriverResult.TestResults, testList, dev,
                                            webOrderForCalibrator,
                                            enumList,
                                            muList, antibioticList, samples, configElem);
                                        var ress = new List<WebTestResultValue>();
                                        ress.AddRange(newWebOrder.Tests);
                                    contr1.Results = ress;
                                    }
                                } else
                                {
                                    string numC = numCol.HasValue ? numCol.Value.ToString() : "No numCol";
                                    string numR = numRow.HasValue ? numRow.Value.ToString() : "No numRow";
                                    ApplicationLogger.Information(
                                        "There is no line or control in the PUT No " + putName + "position " +
                                        numC + "-" + numR);
                                }
                            }
                        }

                        // Each rack is saved on its own. A save failure is logged and the next
                        // rack is still handled.
                        try
                        {
                            // The rack is saved under the SystemName of the device that sent it.
                            _resultManager.SavePutResults(order,
                                dev.SystemName);
                            // In `SuppressCalibratos` mode the saved order is taken out of the
                            // put-order cache, so the next rack does not pick it up again as the
                            // first order.
                            if (dev.Options.Has(DeviceOptions.SuppressCalibratos))
                            {
                                _requests.RemovePutOrders(dDes.Key, new WebDeviceOrder[] {order});
                            }
                        }
                        catch (Exception ex)
                        {
                            ApplicationLogger.Information(
                                "Error while saving Put results - on SavePutResults call for " + putName);
                            ApplicationLogger.Error("Message: " + ex.Message);
                        }
                    }

                }
            }
            // The batch saves below are not wrapped in try/catch. An exception leaves
            // `SendResults` and skips the saves that come after it.
            if (gResults.Count > 0)
            {
                var saveWatch = Stopwatch.StartNew();
                foreach (var gRes in gResults)
                {
                    ApplicationLogger.Information("Saving " + gRes.SampleBarcode);
                }

                // One save covers the normal lines of all devices. Any line that comes back in a
                // status other than InWork is finished and taken out of every driver's
                // cache.
                var saveResults = _resultManager.SaveDeviceResults(gResults);
                
                lock (_requests)
                {
                    // The Ids returned with a status other than InWork are collected. Those lines
                    // are removed from every driver's cache, not only the devices that sent them.
                    var sGood = saveResults.Where(o => o.Status != DirectiveLineStatus.InWork)
                        .Select(o => o.Id).ToList();
                    foreach (var p in _requests.GetAllDriversRequests())
                    {
                        var sResults = p.Value.Where(o => sGood.Contains(o.Id))
                            .ToArray();
                        _requests.RemoveDirectiveLines(p.Key, sResults);
                    }
                }

                ApplicationLogger.Debug($" SendResults SaveDeviceResults = {saveWatch.ElapsedMilliseconds} ms");
                saveWatch.Reset();
                saveWatch.Start();
            }

            // Control lines are saved through their own call, with the same cleanup of finished
            // Ids across all drivers.
            if(gQualityResults.Count > 0)
            {
                var saveWatch = Stopwatch.StartNew();
                foreach (var gRes in gQualityResults)
                {
                    ApplicationLogger.Information("Saving QQ " + gRes.SampleBarcode);
                }

                // `SaveControlDeviceResults` returns line statuses. Only lines no longer InWork
                // leave the cache.
                var saveResults = _resultManager.SaveControlDeviceResults(gQualityResults);

                lock (_requests)
                {
                    var sGood = saveResults.Where(o => o.Status != DirectiveLineStatus.InWork).Select(o => o.Id)
                        .ToList();
                    foreach (var p in _requests.GetAllDriversRequests())
                    {
                        var sResults = p.Value.Where(o => sGood.Contains(o.Id))
                            .ToArray();
                        _requests.RemoveDirectiveLines(p.Key, sResults);
                    }
                }

                ApplicationLogger.Debug($" SendResults SaveDeviceResults = {saveWatch.ElapsedMilliseconds} ms");
                saveWatch.Reset();
                saveWatch.Start();
            }

            // BAC lines are saved last.
            if (gBacResults.Count > 0)
            {
                ApplicationLogger.Debug(" Sending BAC RESULTS");
                // As in the two blocks above, the cleanup runs under the _requests lock.
                var saveResults = _resultManager.SaveBacResults(gBacResults);
                // Finished Ids are worked out before the lock is taken, because they depend only
                // on the save's return value.
                var sGood = saveResults.Where(o => o.Status != DirectiveLineStatus.InWork).Select(o => o.Id)
                    .ToList();

                lock (_requests)
                {
                    foreach (var p in _requests.GetAllDriversRequests())
                    {
                        var sResults = p.Value.Where(o => sGood.Contains(o.Id))
                            .ToArray();
                        _requests.RemoveDirectiveLines(p.Key, sResults);
                    }
                }
            }
            
        }
    }
}
