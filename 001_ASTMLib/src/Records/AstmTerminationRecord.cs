/*
 * Termination record ('L'). It uses the base constructor that takes only the type, then allocates
 * one slot more than the enum has, which gives the same layout as the other records. For example,
 * "L|1|N" parses to sequence "1" and TerminationCode "N".
 */
#region

using System;
using AstmLib.Defines;

#endregion

namespace AstmLib.Records
{
    public class AstmTerminationRecord : AstmRecordBase
    {
        public static void Register()
        {
            AstmRecordsFactory.Register<AstmTerminationRecord>(RecordChars.L);
        }

        public AstmTerminationRecord()
            : base(RecordChars.L)
        {
            fields = new string[Enum.GetValues(typeof(AstmTerminationRecordFields)).Length + 1];
        }

        public string this[AstmTerminationRecordFields key]
        {
            get { return GetValue((int)key); }
            set { SetValue((int)key, value); }
        }



    }
}
