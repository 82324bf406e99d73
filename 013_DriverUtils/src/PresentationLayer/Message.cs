/*
 * A message parsed into records. The string constructor splits the text and keeps each record that
 * createRecord doesn't return as null, and MoveNext and Current walk the records through one
 * stored list enumerator.
 */
using System.Collections.Generic;
using System.Text;

namespace DriverUtils.PresentationLayer
{
	public abstract class Message<TRecord>
		where TRecord : class
	{
		protected readonly List<TRecord> Records = new List<TRecord>();

		protected abstract string[] splitString(string messageString);

		protected abstract TRecord createRecord(string recordString);

		public int RecordsCount => Records.Count;

		protected Message() { }

		protected Message(string messageString)
		{
			// These abstract calls run before the derived constructor body, so they can't rely on
			// state that body sets.
			var recordStrings = splitString(messageString);
			foreach (var recordString in recordStrings)
			{
				var record = createRecord(recordString);
				if (record != null)
					Records.Add(record);
			}
			EnumeratorIsValid = true;
			Enumerator = Records.GetEnumerator();
		}

		public void AddRecord(TRecord record)
		{
			// AddRecord marks the enumerator stale so the next MoveNext starts over. With records
			// A and B, MoveNext gives A; after AddRecord(C), MoveNext gives A again.
			EnumeratorIsValid = false;
			Records.Add(record);
		}

		public override string ToString()
		{
			var message = new StringBuilder();
			foreach (var record in Records)
				message.Append(record.ToString());

			return message.ToString();
		}


		private bool EnumeratorIsValid;
		private List<TRecord>.Enumerator Enumerator;

		private void InitEnumerator()
		{
			if (!EnumeratorIsValid)
			{
				EnumeratorIsValid = true;
				Enumerator = Records.GetEnumerator();
			}
		}

		public bool MoveNext()
		{
			InitEnumerator();
			return Enumerator.MoveNext();
		}

		public TRecord Current
		{
			get
			{
				InitEnumerator();
				return Enumerator.Current;
			}
		}
	}
}
