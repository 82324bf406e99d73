/*
 * Order record ('O') with field access by key, a TestCode shortcut into the universal test ID, and
 * a Results list for the result records tied to the order.
 */
#region

using System;
using System.Collections.Generic;
using AstmLib.Defines;

#endregion

namespace AstmLib.Records
{
    public class AstmOrderRecord : AstmRecordBase
    {
        public static void Register()
        {
            AstmRecordsFactory.Register<AstmOrderRecord>(RecordChars.O);
        }
        public AstmOrderRecord()
            : base(Enum.GetValues(typeof(AstmOrderRecordFields)).Length, RecordChars.O)
        {

        }

        public string this[AstmOrderRecordFields key]
        {
            get { return GetValue((int)key); }
            set { SetValue((int)key, value); }
        }



        public string TestCode
        {
            get
            {
                // TestCode is the fourth '^' component, so "^^^GLU" gives "GLU". An empty ID, or
                // one with fewer than four components, gives an empty string.
                var id = this[AstmOrderRecordFields.UniversalTestId];
                if (!String.IsNullOrEmpty(id))
                {
                    var parts = id.Split('^');
                    if (parts.Length > 3)
                    {
                        return parts[3];
                    }
                }
                return "";
            }
        }

        public List<AstmResultRecord> Results { get; set; }
    }
}
