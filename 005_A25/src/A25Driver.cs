/*
 * Connects the generic device-driver layer to the A25 host driver in both directions. Order turns
 * order lines into one out record per distinct test of each sample and passes them all to the host
 * driver in one call. Result records raised by the host are grouped by sample code into driver
 * results and saved as one batch. Barcode requests from the host become driver requests. The
 * RackMode field is shared by both directions: an order sent in rack mode turns on rack-position
 * parsing of the sample codes in later results.
 */
using System.Collections.Generic;
using System.Linq;
using DriversBase;
using System.Collections.Generic;
using A25.Records;

namespace A25
{
    public class A25Driver : DeviceDriverBase<A25HostDriver, A25DriverSettings>, System.IDisposable
    {
        private bool RackMode;

        public A25Driver()
        {
            RackMode = false;
            // Both handlers are attached in the constructor and stay attached for the driver's
            // lifetime.
            HostDriver.SamplesRequested += HostDriver_SamplesRequested;
            HostDriver.ResultsReceived += HostDriver_ResultsReceived;
        }

        /// <summary>
        /// Builds one DeviceDriverResult per distinct PatientId in the batch, adds each further
        /// record with that id as another test result, and saves everything in one SaveResults
        /// call.
        /// </summary>
        private void HostDriver_ResultsReceived(List<A25InRecord> result)
        {
            Dictionary<string, DeviceDriverResult> resultsBySampleCode = new Dictionary<string, DeviceDriverResult>();
            foreach (A25InRecord rec in result)
            {
                // A record whose id is already present adds a test result to that entry. A record
                // skipped in rack mode below was never added, so the next record with the same id
                // is treated as new again.
                if (resultsBySampleCode.ContainsKey(rec.PatientId))
                {
                    DeviceDriverResult re = resultsBySampleCode[rec.PatientId];
                    List<DeviceDriverTestResult> ll = new List<DeviceDriverTestResult>();
                    ll.AddRange(re.TestResults);
                    ll.Add(new DeviceDriverTestResult
                    {
                        MUCode = rec.Units,
                        TestCode = rec.TestId,
                        Value = rec.Result
                    });
                    re.TestResults = ll;
                }
                else
                {
                    DeviceDriverResult resRecord = new DeviceDriverResult
                    {
                        SampleCode = rec.PatientId,
                        TestResults = new List<DeviceDriverTestResult>
                        {
                            new DeviceDriverTestResult
                            {
                                MUCode = rec.Units,
                                TestCode = rec.TestId,
                                Value = rec.Result
                            }
                        }
                    };

                    if (RackMode)
                    {
                        // In rack mode the sample code holds its position as rack, column and row
                        // separated by '|'. For example, "R1|3|5" gives RackName "R1", NumCol 3
                        // and NumRow 5. A code with fewer than three parts is kept with no rack
                        // position.
                        string[] ts = rec.PatientId.Split('|');

                        if (ts != null && ts.Length >= 3)
                        {
                            string rackID = ts[0];
                            int column = -1;
                            int row = -1;

                            // TryParse writes 0 when a part does not parse, so "R1|x|5" is stored
                            // with column 0 rather than skipped.
                            int.TryParse(ts[1], out column);
                            int.TryParse(ts[2], out row);

                            // A negative column or row skips only this record; the rest of the
                            // batch is still grouped and saved.
                            if (column < 0 || row < 0)
                            {
                                continue;
                            }

                            resRecord.NumCol = column;
                            resRecord.NumRow = row;

                            resRecord.RackName = rackID;
                        }
                    }
                    resultsBySampleCode.Add(rec.PatientId, resRecord);
                }
            }

            // An empty batch, or one in which every record was skipped, saves nothing.
            if (resultsBySampleCode.Count > 0)
            {
                SaveResults(this, resultsBySampleCode.Values.ToArray());
            }
        }


        private void HostDriver_SamplesRequested(IEnumerable<string> requested)
        {
            // Each requested barcode becomes a request that carries only that barcode.
            GivemeDirectiveLines(this, requested.Select(o => new DeviceDriverRequest
            {
                SampleBarcode = o,
            }));
        }

        public override void Order(IEnumerable<DeviceDriverOrderLine> dirLines, bool rackMode)
        {
            // Only a true flag changes the field, so once any order is sent in rack mode, results
            // for this driver keep being parsed in rack mode.
            if (rackMode)
                RackMode = true;

            List<A25OutRecord> orders =
                                new List<A25OutRecord>();
            List<string> tests = new List<string>();
            string lastBarcode = "";
            // Sorting by barcode puts all lines of one sample next to each other. The test list is
            // reset only when the barcode changes, so a test code repeated across lines of the
            // same sample is ordered once. A null TestCodes list counts as empty.
            foreach (DeviceDriverOrderLine dirLine in dirLines.OrderBy(o => o.SampleBarcode))
            {
                if (!string.Equals(lastBarcode, dirLine.SampleBarcode))
                {
                    lastBarcode = dirLine.SampleBarcode;
                    tests = new List<string>();
                }
                foreach (string testCode in dirLine.TestCodes ?? Enumerable.Empty<string>())
                {
                    // Duplicates are checked on the whole code before any suffix is split off, so
                    // "GLU" and "GLU&&&L2" both produce records.
                    if (!tests.Contains(testCode))
                    {
                        tests.Add(testCode);
                        string testCodeOrig = testCode;
                        string patientLab = "";
                        CommonLib.ApplicationLogger.Information("Test " + testCodeOrig);

                        // A test code may carry a suffix after "&&&": "GLU&&&L2" is ordered as
                        // test "GLU" for patient id barcode plus "-L2". The split happens only
                        // when the separator is neither at the start nor at the end; otherwise the
                        // whole code is sent.
                        if (testCodeOrig.Contains("&&&")
                            && testCodeOrig.Length > testCodeOrig.IndexOf("&&&") + 3
                            && testCodeOrig.IndexOf("&&&") > 0)
                        {
                            patientLab = testCodeOrig.Substring(testCodeOrig.IndexOf("&&&") + 3);
                            testCodeOrig = testCodeOrig.Substring(0, testCodeOrig.IndexOf("&&&"));
                        }

                        string PatientID = dirLine.SampleBarcode;

                        if (!string.IsNullOrEmpty(patientLab))
                        {
                            PatientID = PatientID + "-" + patientLab;
                        }

                        A25OutRecord record = new A25OutRecord
                        {
                            ContainerType = "T15",
                            PatientId = PatientID,
                            ProbeClass = "N",
                            SampleType = dirLine.BiomaterialCode,
                            TestId = testCodeOrig
                        };
                        orders.Add(record);
                    }
                }
            };

            HostDriver.Order(orders);
        }
        /// <summary>
        /// No query is sent to the instrument here; results arrive through the host's
        /// ResultsReceived event.
        /// </summary>
        public override void QueryResults(IEnumerable<DeviceDriverOrderLine> dirLines)
        {
        }

        /// <summary>
        /// The explicit interface implementation forwards to the base class's Dispose.
        /// </summary>
        void System.IDisposable.Dispose()
        {
            base.Dispose();
        }
    }
}
