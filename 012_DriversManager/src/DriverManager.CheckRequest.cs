/*
 * Matches a sample reported by a device driver against that driver's pending requests and decides
 * whether a new request is needed for it. The key is the suggested barcode or else the sample
 * code, with the device name appended under ComplexCode. Matching requests are stored on the
 * sentence, and DoRequest is set when none match or when a test's collations find no directive
 * result in them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using CommonLib;
using DataAccessWeb;
using DriversBase;
using LISDataAccess.Entities;
using LISDataAccess.Entities.DriverManagerEntities;
using Utilities;
using Utilities.Helpers;

namespace DriversManager
{
    public partial class DriverManager : Utilities.Helpers.InquiryHelper.IInquiryHolder
    {
        private void CheckRequest(DriverSentence sampleDriverResults, DeviceData dev,
            IDeviceDriver driver,
            List<DriverTestCollation> driverTestCollations)
        {
            // All steps run under the lock on _requests, which every GetDriverRequests call below
            // reads.
            lock (_requests)
            {
                // A null or empty SuggestedBarcode falls back to SampleCode.
                var sampleCode = string.IsNullOrEmpty(sampleDriverResults.SuggestedBarcode)
                    ? sampleDriverResults.SampleCode
                    : sampleDriverResults.SuggestedBarcode;
                
                // With ComplexCode, code 123 on device A becomes 123A, which is written back to
                // SuggestedBarcode and used for matching.
                if (dev.Options.Has(DeviceOptions.ComplexCode))
                {
                    sampleDriverResults.SuggestedBarcode = sampleCode;
                    sampleDriverResults.SuggestedBarcode = $"{sampleDriverResults.SuggestedBarcode}{dev.Name}";
                    sampleCode = sampleDriverResults.SuggestedBarcode;
                }

                // A request matches on either its requested or its sample barcode. The query is
                // deferred and runs when Any or ToArray enumerates it.
                var req = _requests.GetDriverRequests(driver).Where(o =>
                    o.RequestedBarcode == sampleCode || o.SampleBarcode == sampleCode);

                var fallbackUsed = false;

                    if (dev.Options.Has(DeviceOptions.SearchByRequestedBarcodeInstedOfSampleIfNotFound))
                        if (req == null || !req.Any())
                            if (_requests.GetDriverRequests(driver).Any())
                            {
                                // When nothing matched, the driver's last request is taken, and
                                // every request sharing its requested or sample barcode is
                                // attached instead.
                                var ssr = _requests.GetDriverRequests(driver).Last();
                                var r = _requests.GetDriverRequests(driver).Where(o =>
                                    o.RequestedBarcode == (ssr.RequestedBarcode) ||
                                    o.SampleBarcode == (ssr.SampleBarcode));
                                if (r != null && r.Count() > 0)
                                    sampleDriverResults.SampleRequests = r.ToArray();
                                fallbackUsed = true;
                            }

                // The direct match is stored only when the fallback did not run.
                if (!fallbackUsed && req != null)
                    sampleDriverResults.SampleRequests = req.ToArray();

                // No attached requests means the sample must be requested.
                sampleDriverResults.DoRequest = (sampleDriverResults.SampleRequests.Count == 0);

                if (!sampleDriverResults.DoRequest)
                {
                    foreach (var tCode in sampleDriverResults.TestCodes)
                    {
                        var collations = driverTestCollations.GetCollationsByDevice(tCode, dev.SystemName)
                            .ToArray();

                        // A test that has collations for this device but gets no directive result
                        // from the attached requests forces a request, and checking stops at the
                        // first such test. With the fallback option set, this branch is never
                        // taken.
                        if ((collations.Any() &&
                             !ExtractDirectiveLineTestResultByCollations(sampleDriverResults.SampleRequests, collations)
                                 .Any()) && !dev.Options.Has(DeviceOptions.SearchByRequestedBarcodeInstedOfSampleIfNotFound))
                        {
                            sampleDriverResults.DoRequest = true;
                            return;
                        }
                    }
                }
            }
        }
    }
}
