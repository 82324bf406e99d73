/*
 * Keeps one static factory that maps a header string to a record type. CreateRecord trims each
 * tab-separated piece, uses the first piece as the header and passes the rest to the new record's
 * ReadData. Types must be registered before their lines are parsed.
 */
using System.Collections.Generic;
using DriverUtils;
using System.Linq;

namespace A25.Records
{
    public class A25RecordFactory
    {
        static readonly SimpleFactory<A25Record, string> factory = new SimpleFactory<A25Record, string>();

        public static A25Record Create(string streamFunction) { return factory.Create(streamFunction); }

        public static void Register<T>(string streamFunction) where T : A25Record, new() { factory.Register<T>(streamFunction); }

        public static A25Record CreateRecord(string recordString)
        {
            // Unlike A25Message's split, empty pieces are kept here, so each tab marks a field
            // position.
            Queue<string> mystack = new Queue<string>(recordString.Split('\t').Select(o => o.Trim()));
            string l = mystack.Dequeue();
            A25Record rec = Create(l);
            // A null record is returned as it is, and no fields are read.
            if (rec != null)
            {
                rec.ReadData(mystack);
            }
            return rec;
        }
        }
}
