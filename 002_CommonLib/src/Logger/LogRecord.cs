/*
 * Holds one log entry (type, message, extra text and creation time) and converts it to and from a
 * single-line XML element with one attribute per field. ToString produces the text that Logger
 * appends, and Load restores the fields from an element read back by TypedRecordLog.
 */
using System;
using System.Xml.Linq;

namespace CommonLib.Logger
{
	public class LogRecord
	{
		protected int recordType;
		protected string message;
		protected string additionalInfo;
		private DateTime time;

		public int RecordType
		{
			get
			{
				return this.recordType;
			}
			set
			{
				this.recordType = value;
			}
		}

		public string Message
		{
			get
			{
				return this.message;
			}
			set
			{
				this.message = value;
			}
		}

		public string AdditionalInfo
		{
			get
			{
				return this.additionalInfo;
			}
			set
			{
				this.additionalInfo = value;
			}
		}

		public DateTime Time
		{
			get
			{
				return time;
			}
			set
			{
				time = value;
			}
		}

		public LogRecord(int type, string message, string additionalInfo)
			: this()
		{
			this.recordType = type;
			this.message = message;
			this.additionalInfo = additionalInfo;
		}

		public LogRecord()
		{
			this.time = DateTime.Now;
		}

		public override string ToString()
		{
			try
			{
				// Создали элемент:
				XElement xml = new XElement(@"LogRecord");

				// Добавили атрибуты:
				xml.Add(new XAttribute(@"RecordType", recordType));

				xml.Add(new XAttribute(@"Message", message ?? ""));

				xml.Add(new XAttribute(@"AdditionalInfo", additionalInfo ?? ""));

				xml.Add(new XAttribute(@"Time", time));


				// The trailing newline keeps one record per line, which the line-by-line reader
				// depends on.
				return String.Format("{0}\n", xml.ToString());
			}
			catch (Exception)
			{
			}

			// Any serialization failure yields an empty string, so nothing is appended for that
			// record.
			return "";
		}

		/// <summary>
		/// Missing attributes leave the current values in place. A RecordType or Time that is
		/// present but cannot be parsed becomes 0 or DateTime.MinValue, because TryParse assigns
		/// its default on failure.
		/// </summary>
		public void Load(XElement element)
		{
			XAttribute attr = element.Attribute(@"RecordType");
			if (attr != null)
			{
				Int32.TryParse(attr.Value, out recordType);
			}

			attr = element.Attribute(@"Message");
			if (attr != null)
			{
				message = attr.Value;
			}

			attr = element.Attribute(@"AdditionalInfo");
			if (attr != null)
			{
				additionalInfo = attr.Value;
			}

			attr = element.Attribute(@"Time");
			if (attr != null)
			{
				DateTime.TryParse(attr.Value, out time);
			}
		}
	}
}
