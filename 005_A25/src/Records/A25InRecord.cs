/*
 * Result record read from one received line and registered under the In header.
 */
using System.Collections.Generic;

namespace A25.Records
{
    public class A25InRecord : A25Record
    {
        public static void Register()
        {
            A25RecordFactory.Register<A25InRecord>("In");
        }

        public A25InRecord() : base("In") { }

        /// <summary>
        /// Fields are taken in order: patient id, test id, sample type, result, units, then an
        /// optional date. For example, a queue of S1, GLU, SER, 5.2, mmol/l fills the first five
        /// fields and leaves Date null. Fewer than five fields make Dequeue throw
        /// InvalidOperationException.
        /// </summary>
        public override void ReadData(Queue<string> cmd)
        {
            PatientId = cmd.Dequeue();
            TestId = cmd.Dequeue();
            SampleType = cmd.Dequeue();
            Result = cmd.Dequeue();
            Units = cmd.Dequeue();
            if (cmd.Count > 0)
                Date = cmd.Dequeue();
        }

		public string PatientId { get; set; }
		public string TestId { get; set; }
		public string SampleType { get; set; }
		public string Result { get; set; }
		public string Units { get; private set; }
        public string Date { get; private set; }
    }
}
