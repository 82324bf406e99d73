/*
 * Result record ('R') holding a sequence slot plus the fields of AstmResultRecordFields, read and
 * written by enum key. Order records hold these in their Results list.
 */
#region

using System;
using AstmLib.Defines;

#endregion

namespace AstmLib.Records
{
    public class AstmResultRecord : AstmRecordBase
    {
        public static void Register()
        {
            AstmRecordsFactory.Register<AstmResultRecord>(RecordChars.R);
        }
        public AstmResultRecord()
            : base(Enum.GetValues(typeof(AstmResultRecordFields)).Length, RecordChars.R)
        {
        }

        public string this[AstmResultRecordFields key]
        {
            get { return GetValue((int)key); }
            set { SetValue((int)key, value); }
        }

    }
}
