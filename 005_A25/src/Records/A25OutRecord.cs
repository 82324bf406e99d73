/*
 * Order record sent to the instrument and registered under the OUT header.
 */
namespace A25.Records
{
    public class A25OutRecord : A25Record
    {
        public static void Register()
        {
            A25RecordFactory.Register<A25OutRecord>("OUT");
        }

        public A25OutRecord() : base("OUT") { }

        public string ProbeClass { get; set; }
        public string SampleType { get; set; }

        public string PatientId { get; set; }
        public string TestId { get; set; }
        public string ContainerType { get; set; }

        protected override string getCommandParams()
        {
            // Every field, the last one included, is followed by a tab. For example, N, SER,
            // S1-L2, GLU and T15 are written in that order, each ending in a tab. The header
            // itself is not written.
            return string.Format(
                "{0}{1}{2}{3}{4}",
                ProbeClass + "\t",
                SampleType + "\t",
                PatientId + "\t",
                TestId + "\t",
                ContainerType + "\t");
        }
    }
}
