/*
 * Shared storage, parsing and output for ASTM records. A record is a type letter plus a string
 * array in which, by default, slot 0 holds the sequence number and named fields start at slot 1.
 * Subclasses add indexers keyed by enum over GetValue and SetValue. ParceLine splits a
 * '|'-separated line into the array, and ToString joins it back with a trailing carriage return.
 */
#region

using System;
using System.Linq;
using System.Text;
using AstmLib.Defines;

#endregion

namespace AstmLib.Records
{
    public class AstmRecordBase
    {
        protected char typeChar;
        /// <summary>
        /// This stays null after the single-argument constructor, so subclasses that use it must
        /// allocate the array themselves.
        /// </summary>
        protected string[] fields;
        public int VisibleRecords { get; set; }


        /// <summary>
        /// Returns the live array, so writes made through it change the record.
        /// </summary>
        public string[] Fields
        {
            get { return fields; }
        }

        public int SectionNumber
        {
            get
            {
                // Gives -1 when there is no array, no slot, or slot 0 is not an integer. The
                // setter does nothing in the first two cases.
                if (fields != null && fields.Length > 0)
                {
                    int result;
                    if (!Int32.TryParse(fields[0], out result))
                    {
                        return -1;
                    }
                    return result;
                }
                return -1;
            }
            set
            {

                if (fields != null && fields.Length > 0)
                {
                   fields[0] =  value.ToString();
                }
            }
        }
        protected AstmRecordBase(char typeChar)
        {
            this.typeChar = typeChar;
            VisibleRecords = 0;
            
        }

        protected AstmRecordBase(int fieldsCount, char typeChar): this(typeChar)
        {
            // One extra slot at the front holds the sequence number.
            fields = new string[fieldsCount + 1];
            VisibleRecords = 0;
        }

        protected virtual string GetValue(int index)
        {
            // Index 0 maps to fields[1], and unset fields read as an empty string.
            return fields[index + 1] ?? "";
        }

        protected virtual void SetValue(int index, string value)
        {
            fields[index + 1] = value;
        }

        public void ClearFields()
        {
            for (var i = 0; i < fields.Length; i++)
            {
                fields[i] = null;
            }
        }


        public virtual void ParceLine(string data)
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
                        // For example, "R|1|^^^GLU|5.2" gives fields[0] "1", fields[1] "^^^GLU"
                        // and fields[2] "5.2", so the first named field reads "^^^GLU". Parsing
                        // stops when no '|' remains or every slot is filled. Exceptions, such as
                        // those from an empty or null line, are swallowed and leave the fields
                        // cleared.
                        data = data.Substring(2);
                        var complete = false;

                        for (var i = 0; !complete && i < fields.Length; i++)
                        {
                            var index = data.IndexOf("|");

                            string s;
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
                            catch(Exception)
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
                // Every slot is written, so trailing empty fields still produce bars. A
                // VisibleRecords value above zero limits output to that many slots, counting the
                // sequence slot, so 1 gives "R|1\r".
                stringBuilder.AppendFormat("|{0}", field);
                recordsCounter++;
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
