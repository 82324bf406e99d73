/*
 * Header record ('H'). Unlike the other records, it stores its fields without a leading sequence
 * slot: fields is sized to the enum exactly, and GetValue and SetValue index it directly. Parsing
 * and output follow the same pattern as AstmRecordBase, so fields[0] receives the delimiter
 * definition.
 */
#region

using System;
using System.Text;
using AstmLib.Defines;

#endregion

namespace AstmLib.Records
{
    public class AstmHeaderRecord : AstmRecordBase
    {
        public static void Register()
        {
            AstmRecordsFactory.Register<AstmHeaderRecord>(RecordChars.H);
        }

        public AstmHeaderRecord()
            : base(RecordChars.H)
        {
            // There is no +1 here, so DelimiterDefinition sits at fields[0], and SectionNumber on
            // a header parses the delimiter text and normally gives -1.
            fields = new string[Enum.GetValues(typeof(AstmHeaderRecordFields)).Length];
        }

        public string this[AstmHeaderRecordFields key]
        {
            get { return GetValue((int)key); }
            set { SetValue((int)key, value); }
        }

        protected override string GetValue(int index)
        {
            return fields[index] ?? "";
        }

        protected override void SetValue(int index, string value)
        {
            fields[index] = value;
        }

        public override void ParceLine(string data)
        {
            try
            {
                ClearFields();
                if (data[0] == typeChar)
                {
                    if (data.Length < 3)
                    {
                        return;
                    }
                    // Skipping two characters drops the type letter and the first bar. For
                    // "H|\^&|||Host", fields[0] becomes "\^&", fields[1] and fields[2] are empty,
                    // and fields[3] is "Host".
                    data = data.Substring(2);
                    var complete = false;

                    // The loop ends when no bar remains or every slot is filled, and any text past
                    // the last slot is dropped. An empty or null line throws inside the try and
                    // leaves the fields cleared.
                    for (var i = 0; !complete && i < fields.Length; i++)
                    {
                        string s;
                        var index = data.IndexOf("|");
                        if (index >= 0)
                        {
                            s = index == 0 ? "" : data.Substring(0, index);
                            if (index < data.Length)
                            {
                                data = data.Substring(index + 1);
                            }
                            else
                            {
                                complete = true;
                            }
                        }
                        else
                        {
                            s = data;
                            complete = true;
                        }
                        try
                        {
                            fields[i] = s;
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
            }
            catch (Exception)
            {


            }



        }

        public override string ToString()
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.Append(typeChar);
            var recordsCounter = 0;
            foreach (var field in fields)
            {
                stringBuilder.AppendFormat("|{0}", field);
                recordsCounter++;
                // A VisibleRecords value above zero caps how many fields are written: with 2,
                // fields "\^&","1",... give "H|\^&|1\r". Null fields print as nothing between
                // bars.
                if (VisibleRecords > 0 && VisibleRecords <= recordsCounter)
                {
                    break;
                }
            }
            stringBuilder.Append('\r');
            return stringBuilder.ToString();
        }


    }
}
