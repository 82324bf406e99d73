/*
 * Writes, and later reads back, rotating log files that hold one XML record per line. Logger
 * appends each record through LogRecord.ToString and, under a lock, rotates the file before every
 * write. TypedRecordLog.Load reads such a file line by line and turns every non-empty line into a
 * record of the chosen type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace CommonLib.Logger
{
	public class TypedRecordLog<TRecord> where TRecord : LogRecord, new()
	{
		private List<TRecord> records = new List<TRecord>();
		public List<TRecord> Records
		{
			get
			{
				return this.records;
			}
			set
			{
				this.records = value;
			}
		}

		/// <summary>
		/// Returns null when the file does not exist or cannot be opened. Any exception, including
		/// a line that is not well-formed XML, is swallowed. If it happens after reading began, the
		/// records parsed so far are returned.
		/// </summary>
		public static TypedRecordLog<TRecord> Load(string fileName)
		{
			TypedRecordLog<TRecord> log = null;
			try
			{
				if (File.Exists(fileName))
				{
					using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
					{
						log = new TypedRecordLog<TRecord>();
						StreamReader sr = new StreamReader(fs);
						while (!sr.EndOfStream)
						{
							string s = sr.ReadLine();
							if (!string.IsNullOrEmpty(s))
							{
								XElement logRecord = XElement.Load(new StringReader(s));
								if (logRecord != null)
								{
									TRecord record = new TRecord();
									record.Load(logRecord);
									log.Records.Add(record);
								}
							}
						}
					}
				}
			}
			catch (Exception)
			{
			}
			return log;
		}
	}

	public class Log : TypedRecordLog<LogRecord>
	{
	}

	public class Logger
	{
		public string Filename { get; private set; }
		public long FileLimitSize { get; set; }
		public long FilesLimitCount { get; set; }

		public int ExceptionRecordType { get; set; }

		private readonly object cs = new object();

		public Logger(string path, int exceptionRecordType)
		{
			FileLimitSize = 1024*1024; // 1 Mb;
			FilesLimitCount = 10;
			this.Filename = path;
			this.ExceptionRecordType = exceptionRecordType;
		}

		/// <summary>
		/// Rotates the log once it grows past FileLimitSize: the current file is renamed with a
		/// timestamp suffix, and the next append starts a new one. If more matching .log files than
		/// FilesLimitCount then exist, they are ordered by creation time, oldest first, and the
		/// oldest half is deleted. With the default limit of 10 and 11 files, 11 / 2 = 5 are
		/// removed.
		/// </summary>
		private void StartLog()
		{
			// Set Limits to Log File. :
			FileInfo fi = new FileInfo(this.Filename);
			if (fi.Directory != null && fi.Exists && fi.Length > FileLimitSize)
			{
				File.Move(Filename, Path.Combine(fi.Directory.FullName, String.Format("{0}{1}.log", Path.GetFileNameWithoutExtension(Filename), DateTime.Now.ToString("ddMMyyhhmmss"))));
				Object[] files = Directory.GetFiles(fi.Directory.FullName, Path.GetFileNameWithoutExtension(Filename) + "*.log");
				if (files.Length > FilesLimitCount)
				{
					// Сортируем файлы по дате их реального создания. По возрастанию.
					for (int ind1 = 0; ind1 < files.Length; ind1++)
					{
						// Selection-sort step: finds the earliest-created file from ind1 onward
						// and swaps it into position ind1.
						int ind = ind1;
						DateTime dt = File.GetCreationTime((string)files[ind1]);
						for (int j = ind1; j < files.Length; j++)
						{
							DateTime dt1 = File.GetCreationTime((string)files[j]);
							if (dt > dt1)
							{
								ind = j;
								dt = dt1;
							}
						}
						if (ind != ind1)
						{
							Object tmp = files[ind1];
							files[ind1] = files[ind];
							files[ind] = tmp;
						}
					}

					for (int ind1 = 0; ind1 < files.Length / 2; ind1++)
						File.Delete((string)files[ind1]);
				}
			}
		}

		private void AppendLogRecord(string message, string additionalInfo, int recordType)
		{
			LogRecord record = new LogRecord(recordType, message, additionalInfo);
			File.AppendAllText(Filename, record.ToString());
		}

		public void Log(string message, string additionalInfo, int recordType)
		{
			lock (cs)
			{
				this.StartLog();
				this.AppendLogRecord(message, additionalInfo, recordType);
			}
		}

		public void Log(Exception contents)
		{
			lock (cs)
			{
				this.StartLog();
				Exception ex = contents;
				// Walks the InnerException chain and writes one record per exception, outermost
				// first, each with its message and stack trace.
				do
				{
					this.AppendLogRecord(ex.Message, ex.StackTrace, ExceptionRecordType);
					ex = ex.InnerException;
				}
				while (ex != null);
			}
		}
	}
}
