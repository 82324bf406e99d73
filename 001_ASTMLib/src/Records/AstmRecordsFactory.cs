/*
 * A static registry that maps a record type letter to a record class. Each record class's Register
 * must run before lines of that type can be built.
 */
using AstmLib.Records;
using CommonLib;
using DriverUtils;

namespace AstmLib.Records
{
    public class AstmRecordsFactory
    {

        private static readonly SimpleFactory<AstmRecordBase,char> factory = 
            new SimpleFactory<AstmRecordBase,char>();

        public static void Register<T>(char entitySign) where T : AstmRecordBase, new()
        {
            factory.Register<T>(entitySign);
        }
        public static AstmRecordBase Create(char entityChar)
        {
            return factory.Create(entityChar);
        }

        public static AstmRecordBase CreateRecord(string recordString)
        {
            // Picks the class from the first character and parses the whole line into it. When
            // nothing is created, it logs a warning and returns null. An empty string throws here.
            var result = Create(recordString[0]);
            if (result != null)
            {
                result.ParceLine(recordString);
            }
            else
            {
                ApplicationLogger.Warning("unknown record type {0}",recordString);
            }
            return result;
        }
    }
}
