/*
 * Builds device order lines from a web order and passes them to a send delegate supplied by the
 * caller. The device's address type picks one of two paths. For non-bidirectional devices, each
 * line is recorded as a directive line in _requests. For bidirectional devices, the whole order is
 * stored as a put order keyed by rack name, replacing any stored order with the same name, and
 * calibrator lines are appended. Both paths can transliterate patient names through the shared
 * _translator, map test ids to device codes through _testsDict and biomaterial through _bmDict,
 * and log an error instead of sending when _testsDict has no entry for the driver registration.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CommonLib;
using DataAccessWeb;
using DriversBase;
using Utilities.Helpers;
using Utilities.Utils;
using Sex = LISDataAccess.Enums.Sex;

namespace DriversManager
{
    public partial class DriverManager : Utilities.Helpers.InquiryHelper.IInquiryHolder
    {
        /// <summary>
        /// Calls sendRequest at most once per call, with every line built from orderData, and never
        /// calls it when the registration has no test collation. driver.Marker must be a
        /// DeviceData, or the cast below throws InvalidCastException.
        /// </summary>
        private void SendRequestToDevice(IDeviceDriver driver, WebDeviceOrder orderData, Action<IDeviceDriver, IEnumerable<DeviceDriverOrderLine>> sendRequest)
        {
            var dev = (DeviceData)driver.Marker;

            // Only the Bidirect address type takes the put-order path further down; every other
            // address type takes the directive-line path.
            var isBidirectional = false;
            if (dev.AddressType == DeviceAddressType.Bidirect)
            {
                isBidirectional = true;
            }
            // ForceRepeatRequest makes either path clear what is stored for this driver before
            // recording the order again, so lines that were already recorded are re-added.
            var forceRepeatRequest = false;
            if (dev.Options.Has(DeviceOptions.ForceRepeatRequest))
            {
                forceRepeatRequest = true;
            }

            ApplicationLogger.Information("SendRequestToDevice by driver {0}", dev.Name);

            // translit is a local copy of the registration flag, so turning it off below affects
            // only this call.
            var translit = dev.ParentDriverRegistration.DriverRegistration.Translit;

            #region transliting

            // The translator is created once and kept in a field, so the dictionary file is read
            // only on the first call that needs transliteration; later calls find _translator
            // non-null and skip this block.
            if (translit && _translator == null)
            {
                _translator = new Transliterator();

                // The dictionary is looked up next to the application's base directory, not the
                // current working directory.
                var dictionaryPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dictionary.xml");
                if (System.IO.File.Exists(dictionaryPath))
                {
                    var xmlReader = new System.Xml.XmlTextReader(dictionaryPath);
                    // A null XmlResolver stops the reader from fetching external DTDs or entities
                    // referenced by the file.
                    xmlReader.XmlResolver = null;

                    var dict = new Dictionary<string, string>();

                    while (xmlReader.Read())
                    {
                        // Only elements named letter are used; each supplies one source-to-dest
                        // pair through its attributes.
                        if (xmlReader.NodeType == System.Xml.XmlNodeType.Element && xmlReader.LocalName == "letter")
                        {
                            // Dictionary.Add throws on a duplicate or missing source attribute, so
                            // every letter element needs a distinct source value.
                            dict.Add(xmlReader.GetAttribute("source"), xmlReader.GetAttribute("dest"));
                        }
                    }

                    _translator.SelectDictionary(dict);
                }
                else
                {
                    // Without the dictionary file, names in this call are sent as they are.
                    translit = false;
                }
            }

            #endregion

            if (!isBidirectional)
            {
                if (forceRepeatRequest)
                {
                    // The directive lines are cleared before the lookup below, so a forced request
                    // starts from an empty list even if the collation check later fails.
                    _requests.RemoveDirectiveLines(driver);
                }
                var directiveLines = _requests.GetDriverRequests(driver);

                if (_testsDict.TryGetValue(dev.ParentDriverRegistration, out var testsDictValue))
                {
                    var deviceOrderLines = new List<DeviceDriverOrderLine>();

                    foreach (var line in orderData.Lines)
                    {
                        // A line is stored only if no stored line has the same Id and Position,
                        // unless a repeat is forced. For example, with (Id 5, Position 2) already
                        // stored, an incoming (5, 2) is not stored again but (5, 3) is. The line
                        // is built and sent either way.
                        if (directiveLines.FirstOrDefault(o => o.Id == line.Id && o.Position == line.Position) == null || forceRepeatRequest)
                            _requests.AddDirectiveLine(driver, line);

                        // Department fields are always sent as empty strings.
                        var patientDepartment = string.Empty;
                        var patientDepartmentId = string.Empty;

                        // Sex maps Male to Male and Undefined to Unknown; every other value
                        // becomes Female.
                        var orderLine = new DeviceDriverOrderLine
                        {
                            LineId = line.Id,
                            PatientName1 = translit ? _translator.Translit(line.PatientName1) : line.PatientName1,
                            PatientName2 = translit ? _translator.Translit(line.PatientName2) : line.PatientName2,
                            PatientName3 = translit ? _translator.Translit(line.PatientName3) : line.PatientName3,
                            PatientSex = line.PatientSex == Sex.Male ? DriversBase.Sex.Male : (line.PatientSex == Sex.Undefined ? DriversBase.Sex.Unknown : DriversBase.Sex.Female),
                            PatientAge = line.PatientAge,
                            PatientBirthDate = line.PatientBirthDate,
                            PatientId = line.PatientId,
                            PatientDepartment = patientDepartment,
                            PatientDepartmentId = patientDepartmentId,
                            PatientExtId = line.PatientExtId,
                            SampleBarcode = line.RequestedBarcode,
                            TestCodes = new List<string>(),
                            SamplingDateTime = line.SamplingDateTime,
                            OrderedDate = line.OrderedDate,
                            SenderInfo = line.SenderInfo,
                            SenderOrganization = line.SenderOrganization,
                            Position = line.Position,
                            RackName = orderData.RackName,
                            RackDimensions = orderData.RackDimensions,
                            RackId = orderData.Id.ToString(),
                            RackTypeCode = (int)orderData.RackType,
                            LisUserField = line.CreatorSharedId.ToString(),
                            AlternativeBarcode = line.AlternativeBarcode
                        };

                        // The test card name and code are copied only when both TestCardSettings
                        // and its TestCard are present.
                        if (line.TestCardSettings != null && line.TestCardSettings.TestCard != null)
                        {
                            orderLine.TestCardName = line.TestCardSettings.TestCard.Name;
                            orderLine.TestCardCode = line.TestCardSettings.TestCard.Code;
                        }

                        // The check runs on the names after transliteration, so a line with all
                        // three names null or empty gets the placeholder name.
                        if (string.IsNullOrEmpty(orderLine.PatientName1) && string.IsNullOrEmpty(orderLine.PatientName2) && string.IsNullOrEmpty(orderLine.PatientName3))
                        {
                            orderLine.PatientName1 = "Anonymous";
                        }

                        if (!orderLine.PatientId.HasValue)
                        {
                            // -1 stands for a missing patient id, because the device line carries
                            // a nullable id that this code always fills.
                            orderLine.PatientId = -1;
                        }


                        // Tracks test ids already handled for this line, so each TestId adds at
                        // most one code even if the test is listed twice.
                        var addedTestIds = new List<long>();
                        foreach (var test in line.Tests)
                        {
                            if (addedTestIds.Contains(test.TestId))
                                continue;
                            addedTestIds.Add(test.TestId);

                            var testCollation = testsDictValue.Where(o => o.SystemEntityId == test.TestId).ToArray();
                            var testCollationForDevice = testCollation.Where(o => o.DeviceSystemName == dev.SystemName).ToArray();
                            var idMethod = line.IdMethod;
                            // Collation rows for this device win over generic ones. Among the
                            // device rows, the row for the line's method is tried first, then the
                            // row with no method. Generic rows (no DeviceId) are used only when
                            // the device has no rows for this test. For example, with rows {device
                            // A, method 3, "X"} and {no device, no method, "Y"}, device A with
                            // method 3 gets "X", but with method 4 it gets nothing, because "Y" is
                            // never reached.
                            var specifiedTest = testCollationForDevice.Length > 0
                                              ? testCollationForDevice.FirstOrDefault(o => o.MethodId == idMethod) ??
                                                testCollationForDevice.FirstOrDefault(o => o.MethodId == null)
                                              : (testCollation.FirstOrDefault(o => o.DeviceId == null && o.MethodId == idMethod) ??
                                                testCollation.FirstOrDefault(o => o.DeviceId == null && o.MethodId == null));

                            // A test with no matching collation row is left out without any log
                            // entry.
                            if (specifiedTest != null)
                            {
                                ((IList)orderLine.TestCodes).Add(specifiedTest.Code);
                            }
                        }

                        // Добавляем биоматериал

                        if (_bmDict.TryGetValue(dev.ParentDriverRegistration, out var bmDictValue))
                        {
                            // Candidates are the biomaterial rows for the line's biomaterial type.
                            // Rows for the line's method are preferred, and rows with no method
                            // are the fallback.
                            var specificBm = bmDictValue.Where(o => o.SystemEntityId == line.IdBiomaterialType).ToArray();
                            var specificBmAndMethod = specificBm.Where(o => o.MethodId == line.IdMethod).ToArray();

                            if (specificBmAndMethod.Length == 0)
                            {
                                specificBmAndMethod = specificBm.Where(o => o.MethodId == null).ToArray();
                            }

                            // A code is set only when exactly one candidate remains. If there are
                            // zero or several, for example two method-less rows for the same type,
                            // BiomaterialCode is left unset.
                            if (specificBmAndMethod.Length == 1)
                            {
                                orderLine.BiomaterialCode = specificBmAndMethod[0].Code;
                            }
                        }

                        deviceOrderLines.Add(orderLine);
                    }

                    // The delegate receives the full list in the order of orderData.Lines, and can
                    // receive an empty list if the order has no lines.
                    sendRequest(driver, deviceOrderLines);
                }
                else
                {
                    // Nothing is sent or recorded here, because the tests collation decides which
                    // codes the device understands.
                    ApplicationLogger.Error(Localization.DriverManagerRes.UnknownCollationBeetweenTests, dev.ParentDriverRegistration.SystemName, dev.SystemName);
                }
            }
            else
            {
                if (forceRepeatRequest)
                {
                    // A forced request drops every stored put order for this driver, not just the
                    // one for this rack.
                    _requests.RemovePutOrders(driver);
                }
                var putOrders = _requests.GetDriverPutOrdersRequests(driver);

                if (_testsDict.TryGetValue(dev.ParentDriverRegistration, out var testsDictValue))
                {
                    var deviceOrderLines = new List<DeviceDriverOrderLine>();

                    // Stored put orders are matched to the incoming order only by RackName.
                    var rackOrder = putOrders.FirstOrDefault(o => o.RackName == orderData.RackName);
                    var newRack = false;
                    if (rackOrder == null)
                    {
                        // After adding, the order is read back from _requests, so rackOrder is the
                        // stored instance rather than the local orderData.
                        _requests.AddPutOrder(driver, orderData);
                        rackOrder = _requests.GetDriverPutOrdersRequests(driver).FirstOrDefault(o => o.RackName == orderData.RackName);

                        // For a new rack, the stored order already holds all of its lines, so the
                        // per-line append below is skipped.
                        newRack = true;
                    }
                    else
                    {
                        // An existing order for the same rack is replaced by the incoming one and
                        // then read back, so later appends go to the stored copy.
                        _requests.RemovePutOrders(driver, new[] { rackOrder });
                        _requests.AddPutOrder(driver, orderData);
                        rackOrder = _requests.GetDriverPutOrdersRequests(driver).FirstOrDefault(o => o.RackName == orderData.RackName);
                    }

                    foreach (var line in orderData.Lines)
                    {
                        // A stored line matches when its Id is equal and its NumCol and NumRow are
                        // either null or equal to the incoming values. A null position on the
                        // stored line matches any position. Only lines with no match are appended.
                        if (!newRack &&
                            rackOrder.Lines.FirstOrDefault(o => o.Id == line.Id && (o.NumCol == null || o.NumCol == line.NumCol) && (o.NumRow == null || o.NumRow == line.NumRow)) == null)
                        {
                            // An empty Lines collection is swapped for a fresh list, so the Add
                            // below has a mutable target.
                            if (rackOrder.Lines == null || rackOrder.Lines.Count() == 0)
                            {
                                rackOrder.Lines = new List<WebDriverDirectiveLine>();
                            }
                            else
                            {
                                // Arrays and read-only collections reject IList.Add, so their
                                // contents are copied into a List first.
                                if (((IList)rackOrder.Lines).IsFixedSize || ((IList)rackOrder.Lines).IsReadOnly)
                                {
                                    var buffer = new List<WebDriverDirectiveLine>();
                                    buffer.AddRange(rackOrder.Lines);
                                    rackOrder.Lines = buffer;
                                }
                            }


                            ((IList)rackOrder.Lines).Add(line);
                        }

                        // This line is built the same way as on the directive path, except that it
                        // adds NumCol and NumRow, with 0 in place of a null value.
                        var patientDepartment = string.Empty;
                        var patientDepartmentId = string.Empty;

                        var orderLine = new DeviceDriverOrderLine
                        {
                            LineId = line.Id,
                            PatientName1 = translit ? _translator.Translit(line.PatientName1) : line.PatientName1,
                            PatientName2 = translit ? _translator.Translit(line.PatientName2) : line.PatientName2,
                            PatientName3 = translit ? _translator.Translit(line.PatientName3) : line.PatientName3,
                            PatientSex = line.PatientSex == Sex.Male ? DriversBase.Sex.Male : (line.PatientSex == Sex.Undefined ? DriversBase.Sex.Unknown : DriversBase.Sex.Female),
                            PatientAge = line.PatientAge,
                            PatientBirthDate = line.PatientBirthDate,
                            PatientId = line.PatientId,
                            PatientDepartment = patientDepartment,
                            PatientDepartmentId = patientDepartmentId,
                            PatientExtId = line.PatientExtId,
                            SampleBarcode = line.RequestedBarcode,
                            TestCodes = new List<string>(),
                            SamplingDateTime = line.SamplingDateTime,
                            OrderedDate = line.OrderedDate,
                            SenderInfo = line.SenderInfo,
                            SenderOrganization = line.SenderOrganization,
                            Position = line.Position,
                            NumCol = line.NumCol ?? 0,
                            NumRow = line.NumRow ?? 0,
                            RackName = orderData.RackName,
                            RackDimensions = orderData.RackDimensions,
                            RackId = orderData.Id.ToString(),
                            RackTypeCode = (int)orderData.RackType,
                            LisUserField = line.CreatorSharedId.ToString(),
                            AlternativeBarcode = line.AlternativeBarcode
                        };

                        if (line.TestCardSettings != null && line.TestCardSettings.TestCard != null)
                        {
                            orderLine.TestCardName = line.TestCardSettings.TestCard.Name;
                            orderLine.TestCardCode = line.TestCardSettings.TestCard.Code;
                        }

                        if (string.IsNullOrEmpty(orderLine.PatientName1) && string.IsNullOrEmpty(orderLine.PatientName2) && string.IsNullOrEmpty(orderLine.PatientName3))
                        {
                            orderLine.PatientName1 = "Anonymous";
                        }

                        if (!orderLine.PatientId.HasValue)
                        {
                            orderLine.PatientId = -1;
                        }


                        var addedTestIds = new List<long>();
                        // Test codes are resolved with the same device-first, method-first
                        // precedence as on the directive path.
                        foreach (var test in line.Tests)
                        {
                            if (addedTestIds.Contains(test.TestId))
                                continue;
                            addedTestIds.Add(test.TestId);

                            var testCollation = testsDictValue.Where(o => o.SystemEntityId == test.TestId).ToArray();
                            var testCollationForDevice = testCollation.Where(o => o.DeviceSystemName == dev.SystemName).ToArray();
                            var idMethod = line.IdMethod;
                            var specifiedTest = testCollationForDevice.Length > 0
                                              ? testCollationForDevice.FirstOrDefault(o => o.MethodId == idMethod) ??
                                                testCollationForDevice.FirstOrDefault(o => o.MethodId == null)
                                              : (testCollation.FirstOrDefault(o => o.DeviceId == null && o.MethodId == idMethod) ??
                                                testCollation.FirstOrDefault(o => o.DeviceId == null && o.MethodId == null));

                            if (specifiedTest != null)
                            {
                                ((IList)orderLine.TestCodes).Add(specifiedTest.Code);
                            }
                        }

                        // Добавляем биоматериал

                        if (_bmDict.TryGetValue(dev.ParentDriverRegistration, out var bmDictValue))
                        {
                            var specificBm = bmDictValue.Where(o => o.SystemEntityId == line.IdBiomaterialType).ToArray();
                            var specificBmAndMethod = specificBm.Where(o => o.MethodId == line.IdMethod).ToArray();

                            if (specificBmAndMethod.Length == 0)
                            {
                                specificBmAndMethod = specificBm.Where(o => o.MethodId == null).ToArray();
                            }

                            if (specificBmAndMethod.Length == 1)
                            {
                                orderLine.BiomaterialCode = specificBmAndMethod[0].Code;
                            }
                        }

                        deviceOrderLines.Add(orderLine);
                    }

                    // Calibrators follow the patient lines in the same request. They carry LineId
                    // 0, a rack position and no patient data.
                    foreach (var calibrator in orderData.Calibrators)
                    {
                        var orderLine = new DeviceDriverOrderLine
                        {
                            LineId = 0,
                            TestCodes = new List<string>(),
                            NumCol = calibrator.NumCol,
                            NumRow = calibrator.NumRow,
                            RackName = orderData.RackName,
                            RackDimensions = orderData.RackDimensions,
                            RackId = orderData.Id.ToString(),
                            RackTypeCode = (int)orderData.RackType
                        };

                        // A calibrator with no results sends its VarName directly as its only test
                        // code, without looking it up in the collation.
                        if (calibrator.Results == null || calibrator.Results.Count() == 0)
                        {
                            ((IList)orderLine.TestCodes).Add(calibrator.VarName);
                        }

                        // A null Results collection is treated as empty here, matching the null
                        // check above.
                        foreach (var calibratorVar in calibrator.Results ?? Enumerable.Empty<WebTestResultValue>())
                        {
                            var idEntity = calibratorVar.TestId;
                            var testCollation = testsDictValue.Where(o => o.SystemEntityId == idEntity).ToArray();
                            var testCollationForDevice = testCollation.Where(o => o.DeviceSystemName == dev.SystemName).ToArray();
                            // Calibrator results ignore the method. The first row for this device
                            // is used, or, when the device has no rows, the first row with no
                            // DeviceId.
                            var specifiedTest = testCollationForDevice.Length > 0
                                              ? testCollationForDevice.FirstOrDefault()
                                              : testCollation.FirstOrDefault(o => o.DeviceId == null);
                            if (specifiedTest != null)
                                ((IList)orderLine.TestCodes).Add(specifiedTest.Code);

                        }

                        deviceOrderLines.Add(orderLine);
                    }

                    // Patient lines and calibrator lines are sent together in a single call,
                    // patient lines first.
                    sendRequest(driver, deviceOrderLines);
                }
                else
                {
                    // A collation is required here as well; without one, nothing is sent, even
                    // though the put order was already stored above.
                    ApplicationLogger.Error(Localization.DriverManagerRes.UnknownCollationBeetweenTests, dev.ParentDriverRegistration.SystemName, dev.SystemName);
                }
            }
        }
    }
}
