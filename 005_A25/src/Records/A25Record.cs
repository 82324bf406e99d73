/*
 * Base for A25 records: subclasses supply a header, read their fields from a queue and render
 * those fields as text for sending.
 */
using System.Collections.Generic;
using System;

namespace A25.Records
{
    public abstract class A25Record
    {
        protected readonly string recordHeader;
        public virtual void ReadData(Queue<string> data) { }
        public virtual void Process(A25HostDriver hostDriver, Func<A25Record> getNext) { }

        protected virtual string getCommandParams()
        {
            return "";
        }

        protected A25Record(string header)
        {
            recordHeader = header;
        }

        public override string ToString()
        {
            string t = getCommandParams();
            // The parameters are wrapped in a \n\r pair on both sides, and the header is not
            // included.
            string body = string.Format("{0}{1}{2}", "\n\r", t, "\n\r");

            return string.Format("{0}", body);
        }

        public DateTime GetDateTime(Queue<string> cmd)
        {
            // Takes two fields from the queue and parses them, joined, as day, month, two-digit
            // year, hour, minute and second; text not in that form throws FormatException.
            return DateTime.ParseExact(cmd.Dequeue() + cmd.Dequeue(), "ddMMyyHHmmss", System.Globalization.CultureInfo.CurrentCulture);
        }
    }
}
