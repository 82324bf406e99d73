/*
 * Message type for A25 records that splits message text on tabs and builds records through
 * A25RecordFactory.
 */
using DriverUtils.PresentationLayer;

namespace A25.Records
{
    public class A25Message : Message<A25Record>
    {
        public A25Message() { }

        public A25Message(string messagestring) : base(messagestring) { }

        protected override string[] splitString(string messageString)
        {
            // Empty pieces are dropped, so consecutive tabs produce no empty record strings.
            return messageString.Split(new string[] { "\t" }, System.StringSplitOptions.RemoveEmptyEntries);
        }

        protected override A25Record createRecord(string recordString)
        {
            return A25RecordFactory.CreateRecord(recordString);
        }
    }
}
