/*
 * Connects the host driver's HL7 events to the device-driver base class. The constructor
 * subscribes to sample requests and patient results, and each handler turns HL7 segments into
 * driver objects before passing them to base methods. Results arrive as a map of patient (PID) to
 * order (OBR) to observations (OBX). Queries arrive as a map of QRD to QRF, and each QRD becomes
 * one request carrying its query ID as the barcode. Orders go the other way and are handed to the
 * host driver unchanged, while the virtual Parce* methods let derived drivers choose which HL7
 * field fills each value.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Xml.Schema;
using DriversBase;
using HL7Lib;
using HL7Lib.Properties;
using HL7Lib.Segments;
using DriverUtils;
using DriverUtils.PhysicalLayer;
using DriverUtils.PresentationLayer;

namespace HL7Driver
{
  public abstract class HL7Driver<THL7Driver> : DeviceDriverBaseEx<THL7Driver, HL7Settings, HL7DriverSettings>, IDisposable
    where THL7Driver : class, IHL7HostDriver, IHostDriver<HL7Settings>, new()
  {
    public HL7Driver()
    {
      HostDriver.SamplesRequested += SamplesRequested;
      HostDriver.PatientResultsReceived += PatientResultReceived;
    }

    protected virtual void PatientResultReceived(Dictionary<PIDSegment, Dictionary<OBRSegment, List<OBXSegment>>> result)
    {
      // A patient with no OBR entries still causes a SaveResults call, with an empty array.
      foreach (PIDSegment patient in result.Keys)
      {
        List<DeviceDriverResult> driverResults = new List<DeviceDriverResult>();
        Dictionary<OBRSegment, List<OBXSegment>> sampleTestResults = result[patient];
        foreach (OBRSegment sample in sampleTestResults.Keys)
        {
          // Patient and optional data are parsed again from the same PID for every order.
          // ResultDate is the local time of parsing, not a time taken from the message.
          DeviceDriverResult driverResult = new DeviceDriverResult
          {
            Patient = ParcePatient(patient),
            BMCode = ParceBiomaterialCode(sample),
            ResultDate = DateTime.Now,
            OptionalData = ParceOptionalData(patient),
            SampleCode = ParceSampleId(sample)
          };
          List<OBXSegment> testResults = sampleTestResults[sample];
          List<DeviceDriverTestResult> deviceDriverTestResults = new List<DeviceDriverTestResult>();
          foreach (OBXSegment testResult in testResults)
          {
            // Each OBX becomes one test result, in list order, and an order with no OBX gets an
            // empty TestResults list.
            deviceDriverTestResults.Add(ParceResult(testResult));
          }
          driverResult.TestResults = deviceDriverTestResults;
          driverResults.Add(driverResult);
        }

        // Results are saved once per patient, so one message with three patients produces three
        // SaveResults calls.
        SaveResults(this, driverResults.ToArray());
      }
    }

    protected virtual DeviceDriverPatientInfo ParcePatient(PIDSegment patient)
    {
      return new DeviceDriverPatientInfo
      {
        Name1 = patient[PID.PatientName],
        Code = patient[PID.PatientInternalID]
      };
    }


    protected string ParceBiomaterialCode(OBRSegment obr)
    {
      return obr[OBR.UniversalServiceID];
    }

    protected string ParceOptionalData(PIDSegment patient)
    {
      return patient[PID.PatientAddress];
    }

    protected virtual string ParceSampleId(OBRSegment obr)
    {
      return obr[OBR.FillerOrderNumber];
    }

    protected virtual DeviceDriverTestResult ParceResult(OBXSegment result)
    {
      DeviceDriverTestResult deviceDriverTestResult= new DeviceDriverTestResult
      {
        TestCode = result[OBX.ObservationIdentifier].Replace("^^^", ""),
        Value = result[OBX.ObservationResults],
        MUCode = result[OBX.Units]
      };

      return deviceDriverTestResult;
    }

    protected virtual string ParceBarcode(QRDSegment qrd)
    {
      return qrd[QRD.QueryID];
    }

    protected virtual IEnumerable<DeviceDriverRequest> ParceQuery(Dictionary<QRDSegment, QRFSegment> requestedSamples)
    {
      // ToList runs ParceBarcode for each entry right away. The QRF value of each pair is not read
      // here.
      return requestedSamples.Select(requstedSample => new DeviceDriverRequest()
      {
        SampleBarcode = ParceBarcode(requstedSample.Key)
      }).ToList();
    }

    private void SamplesRequested(Dictionary<QRDSegment, QRFSegment> requestedSamples)
    {
       var sampleRequests = ParceQuery(requestedSamples);
       // The base ParceQuery always returns a list, possibly empty, so this check matters only for
       // overrides that return null.
       if (sampleRequests != null)
       {
         GivemeDirectiveLines(this,sampleRequests);
       }
    }

    /// <summary>
    /// Отправка заказа на анализатор
    /// </summary>
    /// <param name="dirLines">Строки заказа</param>
    public override void Order(IEnumerable<DeviceDriverOrderLine> dirLines, bool rackMode)
    {
      // Only the order lines reach the host driver, and rackMode plays no part in this path.
      HostDriver.Order(dirLines);
    }

    public override void QueryResults(IEnumerable<DeviceDriverOrderLine> dirLines)
    {
    }

    void IDisposable.Dispose()
    {
      // The explicit interface method sends IDisposable.Dispose to the base class's Dispose.
      base.Dispose();
    }
  }
}
