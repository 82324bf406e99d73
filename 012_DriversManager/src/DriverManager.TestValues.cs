/*
 * Turns one sample's device results into values on the LIS request lines for that sample, and into
 * bacteriology directive lines. SetTestsValues maps each device test code through the device's
 * collations to the request tests it feeds, adding a blank test to the first request when none
 * exists yet. It converts enum, unit and bacteria values to system ids and hands the result to
 * each test's TrySetValueFromURV. Under the _resultsQueueCS lock it then prunes the saved XML
 * results queue: applied results are removed, failed ones get Error children, and empty Sample and
 * Device elements go with them before _doc is saved. SetBacTestsValues instead folds a sample's
 * results into one BacDriverDirectiveLine with one BacTestResultValue per microorganism.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using CommonLib;
using CompositionLib;
using DataAccessWeb.ResultsService;
using DriversBase;
using DriversBase.Bacteria;
using DriversManager.Localization;
using LISDataAccess.Entities;
using LISDataAccess.Entities.BacteriaEntities.AntibioticEntities;
using LISDataAccess.Entities.DriverManagerEntities;
using LISDataAccess.Entities.ResultInputEntities;
using LISDataAccess.Entities.ResultTypeEntities.Bacteria;
using Utilities;
using Utilities.Helpers;
using Utilities.XmlParsing;
using Antibiotic = DataAccessWeb.ResultsService.Antibiotic;
using BacteriaValueData = LISDataAccess.Entities.ResultTypeEntities.Bacteria.BacteriaValueData;
using AntibioticValue = LISDataAccess.Entities.ResultTypeEntities.Bacteria.AntibioticValue;
using AntibioticReactionPower = DriversBase.AntibioticReactionPower;

namespace DriversManager
{
    public partial class DriverManager : Utilities.Helpers.InquiryHelper.IInquiryHolder
    {
        /// <summary>
        /// Pairs a sample barcode with the device test results read for it.
        /// </summary>
        private class SampleResults
        {
            public string Barcode { get; set; }
            public IEnumerable<DeviceDriverTestResult> Results { get; set; }

            public SampleResults(string barcode, List<DeviceDriverTestResult> results)
            {
                Barcode = barcode;
                Results = results;
            }
        }

        /// <summary>
        /// Base for per-sample items: whether a request should be made, the codes that identify the
        /// sample, its request lines and its test codes.
        /// </summary>
        private class DriverSentence
        {
            public bool DoRequest { get; set; }
            public string SuggestedBarcode { get; set; }
            public string SampleCode { get; set; }

            /// <summary>
            /// Example: SuggestedBarcode "" and SampleCode "A1" give "A1"; any non-empty suggested
            /// barcode wins over the sample code.
            /// </summary>
            public string SampleBarcode => (string.IsNullOrEmpty(SuggestedBarcode))
                                              ? SampleCode
                                              : SuggestedBarcode;

            public ICollection<DataAccessWeb.WebDriverDirectiveLine> SampleRequests { get; set; }
            public ICollection<string> TestCodes { get; set; }
        }

        /// <summary>
        /// Wraps one DeviceDriverResult and fills SampleCode and TestCodes from it when
        /// constructed.
        /// </summary>
        private class SampleDriverResults : DriverSentence
        {
            private readonly DeviceDriverResult _deviceDriverResult;

            public SampleDriverResults(DeviceDriverResult deviceDriverResult)
            {
                _deviceDriverResult = deviceDriverResult;
                SampleCode = deviceDriverResult.SampleCode;
                // TestCodes is a new list built here, so test results added to the device result
                // later do not appear in it.
                TestCodes = _deviceDriverResult.TestResults.Select(o => o.TestCode).ToList();
            }

            public DeviceDriverResult DeviceDriverResult => _deviceDriverResult;

            public override string ToString()
            {
                return DeviceDriverResult.SampleCode;
            }
        }

        /// <summary>
        /// Research id paired with a research method id; two instances are equal when both ids
        /// match.
        /// </summary>
        private class ResearchAndMethod
        {
            public long ResearchId { get; set; }
            public long ResearchMethodId { get; set; }

            public override bool Equals(object obj)
            {
                ResearchAndMethod other = obj as ResearchAndMethod;
                return other != null && (other.ResearchId == ResearchId && other.ResearchMethodId == ResearchMethodId);
            }
        }

        /// <summary>
        /// Links one request test value to the directive line and method it came from, so matches
        /// can be grouped by line and then by method.
        /// </summary>
        private class DirectiveLineTestResult
        {
            public long IdDirectiveLine { get; set; }
            public long IdMethod { get; set; }
            public DataAccessWeb.WebTestResultValue TestResult { get; set; }

            public DirectiveLineTestResult(long idDirectiveLine, DataAccessWeb.WebTestResultValue testResult, long idMethod)
            {
                IdDirectiveLine = idDirectiveLine;
                TestResult = testResult;
                IdMethod = idMethod;
            }
        }

        /// <summary>
        /// Applies each device test result to the matching tests in samplerequests, then updates
        /// the results XML and drops directive lines reported as having no results. elmSample and
        /// elmDevice are this sample's and its device's queue elements; when elmSample is null the
        /// XML step is skipped.
        /// </summary>
        private void SetTestsValues(IEnumerable<DeviceDriverTestResult> testResults,
            List<DriverTestCollation> driverTestCollations, DeviceData dev,
            ICollection<DataAccessWeb.WebDriverDirectiveLine> samplerequests, List<DriverEnumValueCollation> driverEnumsCollations, List<DriverMUCollation> driverMUCollations, List<DriverAntibioticCollaction> driverAntibioticCollactions,
            XElement elmSample, XElement elmDevice)
        {
            // An empty request list is only logged; the loop still runs, and results that find no
            // line are skipped further down.
            if (!samplerequests.Any())
            {
                ApplicationLogger.Error("dev.name = {0}, samplerequests==0 ", dev.Name);
            }
            foreach (var testResult in testResults)
            {
                // Finds the request tests mapped to this device test code through the device's
                // test collations.
                var directiveLineTestResult = ExtractDirectiveLineTestResultByCollations(samplerequests,
                    CollationsHelper.GetCollationsByDevice(driverTestCollations, testResult.TestCode,
                        dev.SystemName));
                // No request line holds this test yet, so a blank test is appended to the first
                // request of the sample. This only happens when a method collation exists
                // (methodid > 0) and the sample has at least one request.
                if (directiveLineTestResult == null || directiveLineTestResult.Count <= 0)
                {
                    long methodid = -1;
                    var methodArray = CollationsHelper.GetCollationsByDevice(driverTestCollations,
                     testResult.TestCode, dev.SystemName);
                    if (methodArray != null && methodArray.Length > 0)
                    {
                        // When a device code has several collations, only the first one's
                        // SystemEntityId is used as the test id.
                        methodid = methodArray.FirstOrDefault().SystemEntityId;
                    }
                    long muid = 0;
                    var muArray = CollationsHelper.GetCollationsByDevice(driverMUCollations,
                        testResult.TestCode, dev.SystemName);
                    if (muArray != null && muArray.Length > 0)
                    {
                        // A unit collation for the test code gives the blank test a default unit;
                        // without one MuId stays 0.
                        muid = muArray.FirstOrDefault().SystemEntityId;
                    }
                    if (methodid > 0 && samplerequests.Any())
                    {
                        int resultData = 0;
                        // ResultTypeData becomes 6 rather than 0 when the device comment contains
                        // the _fileInResult marker.
                        if (testResult.Comments != null && testResult.Comments.Contains(_fileInResult))
                        {
                            resultData = 6;
                        }
                        // samplerequests.Any() in the condition above keeps FirstOrDefault from
                        // returning null here.
                        samplerequests.FirstOrDefault().Tests.Add(
                            new DataAccessWeb.WebTestResultValue()
                            {
                                TestId = methodid,
                                ResultTypeData = resultData,
                                MuId = muid,
                                Value = string.Empty,
                                IsChanged = false,
                                IsFilled = false
                            });
                        // Runs the lookup again so the test just added is found by the same
                        // collation path as existing ones.
                        directiveLineTestResult = ExtractDirectiveLineTestResultByCollations(samplerequests,
                            CollationsHelper.GetCollationsByDevice(driverTestCollations, testResult.TestCode,
                                dev.SystemName));
                    }
                }

                // Keyed by directive line id, and only the first method group of each directive
                // line is taken.
                var directiveLineIdList = new Dictionary<long, List<DataAccessWeb.WebTestResultValue>>();
                var unknow = false;
                foreach (var group in directiveLineTestResult.ToLookup(o => o.IdDirectiveLine))
                {
                    foreach (var directiveGroup in group.ToLookup(o => o.IdMethod))
                    {
                        directiveLineIdList.Add(group.Key,
                            directiveGroup.Select(o => o.TestResult).ToList());
                        unknow = true;
                        break;
                    }
                    // Every group adds an entry, so unknow is true from the first group on, and a
                    // group whose directive line id is 0 ends the scan once it has been added;
                    // groups after it are ignored.
                    if (unknow && group.Key == 0)
                        break;
                }

                // A test code with no matching request line, even after the blank-test step, sets
                // no value and leaves the XML untouched.
                if (directiveLineIdList.Count == 0) continue;

                // noresults collects directive line ids whose no-results test received the
                // configured no-results enum value.
                var noresults = new List<long>();
                // resValue is created once per device result and reused for every matched test, so
                // a MeasureUnit set for one test stays set for the tests after it.
                UnifiedResultValue resValue = new UnifiedResultValue();
                // Gathers every error text for this device result; it decides below whether its
                // Result elements are removed or marked.
                List<string> _liststringset = new List<string>();
                foreach (var directiveLine in directiveLineIdList)
                {
                    foreach (var test in directiveLine.Value)
                    {
                        string errorText = String.Empty;
                        if (test.TestId == _isNoResultsTestId)
                        {
                            DriverEnumValueCollation[] varcol = CollationsHelper.GetCollationsByDevice(
                                driverEnumsCollations, testResult.Value, dev.SystemName);
                            // Only an unambiguous match counts: exactly one enum collation for the
                            // value, with an id equal to _isNoResultsEnumId. The test still gets
                            // its value below.
                            if (varcol.Length == 1 && _isNoResultsEnumId == varcol[0].SystemEntityId)
                            {
                                noresults.Add(directiveLine.Key);
                            }

                            ApplicationLogger.Information("HERE WAS DRIVER MANAGER NO RESULT BREAK!!!");
                        }
                        // The raw device value is the default; the switch replaces it for enum and
                        // bacteria types.
                        resValue.Value = testResult.Value;

                        switch (test.ResultTypeData)
                        {
                            case (int)DataAccessWeb.ComboBoxItemValueTypeEnum.Enum:
                                if (string.IsNullOrEmpty(testResult.Value))
                                {
                                    errorText = DriverManagerRes.UnknownEnumCode;
                                    break;
                                }

                                // Example: device value "P" with one enum collation gives that
                                // collation's system id; two collations for "P" are told apart by
                                // a collation TestCode equal to this result's TestCode.
                                DriverEnumValueCollation[] enums = CollationsHelper.GetCollationsByDevice(driverEnumsCollations, testResult.Value, dev.SystemName);
                                if (enums.Length == 1)
                                {
                                    resValue.Value = enums[0].SystemEntityId.ToString();
                                }
                                else
                                {
                                    bool findresult = false;
                                    foreach (var enumCollation in enums)
                                    {
                                        if (!String.IsNullOrEmpty(enumCollation.TestCode) && enumCollation.TestCode == testResult.TestCode)
                                        {
                                            findresult = true;
                                            resValue.Value = enumCollation.SystemEntityId.ToString();
                                            break;
                                        }
                                    }

                                    // With no match the raw value is kept, but the error text
                                    // means TrySetValueFromURV is not called for this test.
                                    if (!findresult)
                                    {
                                        resValue.Value = testResult.Value;
                                        errorText = string.Format(DriverManagerRes.UnsetCollationBeetweenEnums, testResult.Value, testResult.TestCode);
                                    }
                                }
                                break;
                            case (int)DataAccessWeb.ComboBoxItemValueTypeEnum.MU:
                                // A missing unit code is looked up as "-", so a collation for "-"
                                // can supply a default unit.
                                if (String.IsNullOrEmpty(testResult.MUCode))
                                    testResult.MUCode = "-";

                                ApplicationLogger.Information("MU is " + testResult.MUCode);
                                ApplicationLogger.Information("Driver Collations count " + driverMUCollations.Count);
                                DriverMUCollation[] muarray = CollationsHelper.GetCollationsByDevice(driverMUCollations,
                                    testResult.MUCode,dev.SystemName);
                                if(muarray==null)
                                    ApplicationLogger.Information("No Collations for device!"+dev.SystemName);
                                ApplicationLogger.Information("MU collations count=" + muarray.Length);
                                // "0" stands for no unit collation; otherwise the first
                                // collation's system id is used.
                                resValue.MeasureUnit = (muarray.Length < 1) ? "0" : muarray[0].SystemEntityId.ToString();
                                break;
                            case (int)DataAccessWeb.ComboBoxItemValueTypeEnum.Bacteria:
                                if (string.IsNullOrEmpty(testResult.Value))
                                {
                                    errorText = DriverManagerRes.EmptyBacteriaValue;
                                }
                                else
                                {
                                    try
                                    {
                                        // The value is device bacteria XML; it is re-serialized as
                                        // the system bacteria type with antibiotic names
                                        // translated.
                                        DriversBase.Bacteria.BacteriaValueData devicevalue =
                                            XmlShugar.GetXmlData<DriversBase.Bacteria.BacteriaValueData>(testResult.Value);

                                        var value = new BacteriaValueData
                                        {
                                            BacteriaPower = devicevalue.BacteriaPower,
                                            Antibiotics = new List<AntibioticValue>()
                                        };

                                        foreach (var antibiotic in devicevalue.Antibiotics)
                                        {

                                            // Antibiotics are matched by collation Code against
                                            // the device name; a match takes the system
                                            // AntibioticName and keeps MIC, an unmatched one keeps
                                            // its device name and drops MIC.
                                            var coll = driverAntibioticCollactions.FirstOrDefault(o=> o.Code == antibiotic.Name);
                                            if (coll != null)
                                            {
                                                // The reaction is cast by numeric value from the
                                                // driver enum to the system enum.
                                                value.Antibiotics.Add(new AntibioticValue()
                                                {
                                                    Name = coll.AntibioticName,
                                                    Reaction = (LISDataAccess.Entities.BacteriaEntities.AntibioticEntities.AntibioticReactionPower)antibiotic.Reaction,
                                                    MIC = antibiotic.MIC
                                                });
                                            }
                                            else
                                            {
                                                value.Antibiotics.Add(new AntibioticValue()
                                                {
                                                    Name = antibiotic.Name,
                                                    Reaction = (LISDataAccess.Entities.BacteriaEntities.AntibioticEntities.AntibioticReactionPower)antibiotic.Reaction
                                                });
                                            }
                                        }

                                        resValue.Value = XmlShugar.GetXmlFromData(value);
                                    }
                                    catch (Exception ex)
                                    {
                                        // Any parse or mapping failure becomes an
                                        // InvalidBacteriaValue error for this test instead of
                                        // stopping the loop.
                                        ApplicationLogger.Log(ex);
                                        errorText =
                                            string.Format(DriverManagerRes.InvalidBacteriaValue, testResult.Value);
                                    }
                                }
                                break;
                        }

                        // The value is applied only when conversion produced no error; any text
                        // returned by TrySetValueFromURV is then handled like a conversion error.
                        if (string.IsNullOrEmpty(errorText))
                        {
                            errorText = test.TrySetValueFromURV(resValue);
                        }

                        if (!String.IsNullOrEmpty(errorText))
                        {
                            // Collected errors keep this result's XML elements in the queue.
                            _liststringset.Add(errorText);
                            ApplicationLogger.Error(DriverManagerRes.TestSetValueError, testResult.TestCode, test.TestId.ToString(), errorText);
                        }
                    }
                }

                // The results XML is shared queue state, so the edits and the save happen under
                // _resultsQueueCS.
                lock (_resultsQueueCS)
                {
                    if (elmSample!=null)
                    {
                        // Every Result element of this sample with this device test code is
                        // handled, so duplicate elements are treated alike.
                        XElement[] testresults = elmSample.Descendants("Result").Where(el => testResult.TestCode == el.Attribute(DriversConst.TestCodeAttribute).Value).ToArray();
                        foreach (var elm in testresults)
                        {
                            if (_liststringset.Count > 0)
                            {
                                foreach (var txt in _liststringset)
                                {
                                    // AddFirst puts each Error before the earlier ones: errors "a"
                                    // then "b" leave Error b above Error a.
                                    elm.AddFirst(new XElement("Error", new XAttribute("Text", txt)));
                                }
                            }
                            else
                            {
                                // A result applied without errors leaves the queue.
                                if (elm != null && elmSample != null)
                                    elm.Remove();
                            }
                        }

                        // A sample with no Result elements left is removed, and its device element
                        // goes too when no Sample remains, so the file keeps only pending results.
                        if (elmSample != null && !elmSample.Descendants("Result").Any())
                        {
                            if (elmSample != null)
                                elmSample.Remove();
                            if (elmDevice != null && !elmDevice.Descendants("Sample").Any())
                            {
                                elmDevice.Remove();
                            }
                        }

                        // The file is saved after each device result, still inside the lock.
                        _doc.Save(_xmlResultsFile);
                    }
                }

                if (noresults.Count > 0)
                {
                    // Directive lines marked as having no results are removed from every driver's
                    // request set, not only this device's.
                    foreach (var reqs in _requests.GetAllDriversRequests())
                    {
                        var dirids = reqs.Value.Where(o => noresults.Contains(o.Id)).ToArray();
                        _requests.RemoveDirectiveLines(reqs.Key, dirids);
                    }
                }
            }
        }

        /// <summary>
        /// Returns an empty list when no request line matches the device's bacteriology collations.
        /// Otherwise it returns one BacDriverDirectiveLine built from the first matching line, with
        /// BacTests holding one entry per microorganism found.
        /// </summary>
        private List<DataAccessWeb.BacDriverDirectiveLine> SetBacTestsValues(IEnumerable<DeviceDriverTestResult> testResults,
                   List<DriverTestCollation> driverTestCollations, DeviceData dev,
                   ICollection<DataAccessWeb.WebDriverDirectiveLine> samplerequests, List<DriverEnumValueCollation> driverEnumsCollations, List<DriverMUCollation> driverMUCollations, List<DriverAntibioticCollaction> driverAntibioticCollactions,
                   List<DriverBacterieCollaction> driverBacterieCollactions, XElement elmSample, XElement elmDevice)
        {
            List<DataAccessWeb.BacDriverDirectiveLine> result = new List<DataAccessWeb.BacDriverDirectiveLine>();

            if (!samplerequests.Any())
            {
                ApplicationLogger.Error("dev.name = {0}, samplerequests==0 ", dev.Name);
                // With no requests each result is only logged; processing continues and the lookup
                // below then usually finds nothing.
                foreach (var deviceDriverTestResult in testResults)
                {
                    ApplicationLogger.Information("testCode = {0}, result.MUCode = {1}, result.Value = {2}", 
                        deviceDriverTestResult.TestCode, deviceDriverTestResult.MUCode, deviceDriverTestResult.Value);
                }
            }

            // Unlike SetTestsValues, the lookup is by device with the flag set to true, not per
            // test code.
            ICollection<DataAccessWeb.WebDriverDirectiveLine> directiveLineTestResult = ExtractBacDirectiveLineTestResultByCollations(samplerequests,
                        CollationsHelper.GetCollationsByDevice(driverTestCollations, dev.SystemName, true));
            if (directiveLineTestResult == null || directiveLineTestResult.Count <= 0)
            {
                return result;
            }

            DataAccessWeb.BacDriverDirectiveLine _directive = new DataAccessWeb.BacDriverDirectiveLine(directiveLineTestResult.ToArray()[0]);
            _directive.BacTests = new List<BacTestResultValue>();
            // _newTest accumulates the current microorganism; every Specified flag starts false so
            // unset fields are sent as not specified.
            var _newTest = new DataAccessWeb.ResultsService.BacTestResultValue();
            _newTest.exponentSpecified = false;
            _newTest.isresultSpecified = false;
            _newTest.microorganismSpecified = false;
            _newTest.nresultSpecified = false;

            foreach (var deviceDriverTestResult in testResults)
            {
                string errorText = string.Empty;
                // Results not flagged BacTest only set the growth flag on the current accumulator
                // and are then skipped.
                if(!(deviceDriverTestResult.BacTest.HasValue && deviceDriverTestResult.BacTest.Value == true))
                {
                    // Example: test code "bc1" with value "neg" sets isresult 0 and "Positive"
                    // sets 1; NEG is checked first, so a value containing both gives 0. Other
                    // codes or empty values change nothing.
                    if (deviceDriverTestResult.TestCode.ToUpper().Contains("BC")
                         && !String.IsNullOrEmpty(deviceDriverTestResult.Value))
                    {
                        if (deviceDriverTestResult.Value.ToUpper().Contains("NEG"))
                        {
                            _newTest.isresultSpecified = true;
                            _newTest.isresult = 0;

                        }
                        else if (deviceDriverTestResult.Value.ToUpper().Contains("POS"))
                        {
                            _newTest.isresultSpecified = true;
                            _newTest.isresult = 1;
                        }
                    }
                     
                    continue;
                }

                // A further bacteria result starts a new entry. Trace: results [BC "NEG", bac X,
                // bac Y] give isresult 0, then X sets microorganism and isresult 1, Y pushes a
                // clone of X and fills a fresh entry, and the add after the loop leaves BacTests
                // [X, Y].
                if (_newTest.microorganismSpecified)
                {
                    _directive.BacTests.Add(_newTest.Clone());
                    _newTest = new DataAccessWeb.ResultsService.BacTestResultValue();
                    _newTest.exponentSpecified = false;
                    _newTest.isresultSpecified = false;
                    _newTest.microorganismSpecified = false;
                    _newTest.nresultSpecified = false;
                }

                if (string.IsNullOrEmpty(deviceDriverTestResult.Value))
                {
                    errorText = DriverManagerRes.EmptyBacteriaValue;
                }
                else
                {
                    try
                    {
                        DriversBase.Bacteria.BacteriaValueData devicevalue =
                            XmlShugar.GetXmlData<DriversBase.Bacteria.BacteriaValueData>(deviceDriverTestResult.Value);


                        // The microorganism is looked up by the result's TestCode, not its value;
                        // without a collation the entry gets no microorganism and the next
                        // bacteria result does not push it.
                        DriverBacterieCollaction bacterie = driverBacterieCollactions.FirstOrDefault(o => o.Code == deviceDriverTestResult.TestCode);
                        if (bacterie != null)
                        {
                            _newTest.microorganism = bacterie.SystemEntityId;
                            _newTest.microorganismSpecified = true;
                            _newTest.isresultSpecified = true;
                            _newTest.isresult = 1;
                        }

                        if (devicevalue.Antibiotics != null && devicevalue.Antibiotics.Count > 0)
                        {
                            List<Antibiotic> antibiotics= new List<Antibiotic>();
                            foreach (var antibiotic in devicevalue.Antibiotics)
                            {
                                long antibioticid = 0;
                                ApplicationLogger.Information("antibiotic " + antibiotic.Name +" Reaction "+ antibiotic.Reaction.ToString()+" MIC "+antibiotic.MIC);
                                // Antibiotics with no collation are left out here, unlike in
                                // SetTestsValues.
                                DriverAntibioticCollaction coll = driverAntibioticCollactions.FirstOrDefault(o => o.Code == antibiotic.Name);
                                if (coll != null)
                                {

                                    Antibiotic antibiot = new Antibiotic();
                                    antibiot.antibiotic = coll.SystemEntityId;
                                    antibiot.diffSpecified = false;

                                    if (antibiotic.MIC != null)
                                    {
                                       
                                        // Decimal commas become dots in the text sent as
                                        // micstring.
                                        antibiot.micstring = antibiotic.MIC;

                                        if (antibiot.micstring.Contains(","))
                                        {
                                            antibiot.micstring = antibiot.micstring.Replace(",", ".");
                                        }

                                        // Comparison signs are stripped only for the numeric
                                        // check; micstring keeps them. Example: "<=0,5" gives
                                        // micstring "<=0.5", checks "0.5" and is kept, while "abc"
                                        // leaves micstring empty. Trying both separators lets the
                                        // check pass whichever one the current culture uses.
                                        string _mictemp = antibiot.micstring;
                                        _mictemp = _mictemp.Replace(">", "").Replace("<", "").Replace("=", "");
                                        double _temduble = 0;
                                        if(!double.TryParse(_mictemp, out _temduble)
                                            && !double.TryParse(_mictemp.Replace('.', ','), out _temduble))
                                        {
                                            antibiot.micstring = "";
                                        }


                                        // mic is filled only when the original MIC text is a whole
                                        // number, e.g. "8" but not "0.5" or "<=8".
                                        if (long.TryParse(antibiotic.MIC, out antibioticid))
                                        {
                                            antibiot.mic = antibioticid;
                                            antibiot.micSpecified = true;
                                        }


                                    }
                                    else
                                    {
                                        antibiot.micSpecified = false;
                                    }

                                    switch (antibiotic.Reaction)
                                    {
                                        case AntibioticReactionPower.S:
                                            antibiot.sir = 1;
                                            antibiot.sirSpecified = true;
                                            break;
                                        case AntibioticReactionPower.I:
                                            antibiot.sir = 2;
                                            antibiot.sirSpecified = true;
                                            break;
                                        case AntibioticReactionPower.R:
                                            antibiot.sir = 3;
                                            antibiot.sirSpecified = true;
                                            break;
                                        default:
                                            antibiot.sirSpecified = false;
                                            break;
                                    }

                                    antibiotics.Add(antibiot);

                                }
                            }

                            // antibiotics is set only when at least one antibiotic had a
                            // collation.
                            if (antibiotics.Count > 0)
                                _newTest.antibiotics = antibiotics.ToArray();
                        }


                    }
                    catch (Exception ex)
                    {
                        // A malformed value is logged and noted in errorText; the loop goes on
                        // with the next result.
                        ApplicationLogger.Log(ex);
                        errorText = string.Format(DriverManagerRes.InvalidBacteriaValue, deviceDriverTestResult.Value);
                    }
                }

                
            }
            // The last accumulator is always added, so a matching line yields at least one
            // BacTestResultValue even when no microorganism was found.
            _directive.BacTests.Add(_newTest);
            result.Add(_directive);

            return result;
        }
    }
}
