/*
 * Sits between the A25 driver and the session protocol. Each incoming message is scanned for
 * result records, which are passed on as one list through ResultsReceived. Outgoing out records
 * are packed into a single message and sent. Settings supply DeviceID before the base
 * initialization runs.
 */
using DriverUtils;
using DriverUtils.SessionLayer;
using System;
using System.Collections.Generic;
using DriverUtils.PhysicalLayer;
using A25.Records;

namespace A25
{
    public class A25HostDriver : Driver<A25Record, A25Message, A25Message, A25SessionProtocol, A25DriverSettings>
    {
        public const string DeviceSoftwareRevision = "v0.0.04.07";

        public int DeviceID { private get; set; }

        /// <summary>
        /// Registers both record types with the factory, so received lines parse as result records;
        /// unregistered lines come back as null and are dropped.
        /// </summary>
        public A25HostDriver()
        {
            A25InRecord.Register();
            A25OutRecord.Register();
        }

        protected override void ProcessMessage(A25Message message)
        {
            // Records of other types in the message are ignored; a message with no result records
            // raises nothing.
            List<A25InRecord> recordsIn = new List<A25InRecord>();

            while (message.MoveNext())
            {
                A25Record record = message.Current;
                if (record is A25InRecord)
                {
                    recordsIn.Add((A25InRecord)record);
                }
            }

            if (recordsIn.Count > 0)
            {
                raiseResultsReceived(recordsIn);
            }
        }

        public void Order(IEnumerable<A25OutRecord> programms)
        {
            // Every record of the call goes into one message, and that message is sent even when
            // the collection is empty.
            List<A25Message> messages = new List<A25Message>();

            A25Message msg = new A25Message();
            messages.Add(msg);
            foreach (A25OutRecord rec in programms)
            {
                msg.AddRecord(rec);
            }

            SendMessage(messages.ToArray());
        }

        public event Action HostSetup;
        internal void raiseHostSetup()
        {
            if (HostSetup != null)
                HostSetup();
        }

        public event Action<IEnumerable<string>> SamplesRequested;
        public void raiseSamplesRequested(IEnumerable<string> requestedSamples)
        {
            if (SamplesRequested != null)
                SamplesRequested(requestedSamples);
        }

        public event Action<List<A25InRecord>> ResultsReceived;
        public void raiseResultsReceived(List<A25InRecord> result)
        {
            if (ResultsReceived != null)
                ResultsReceived(result);
        }

        /// <summary>
        /// Gives public access to the protected SendMessage.
        /// </summary>
        public void SendMessagePublic(A25Message[] messages)
        {
            SendMessage(messages);
        }

        public override void Initialize(A25DriverSettings settings)
        {
            // DeviceID is copied before base.Initialize, so it is already set while the base setup
            // runs.
            DeviceID = settings.DeviceID;
            base.Initialize(settings);
        }
    }
}
