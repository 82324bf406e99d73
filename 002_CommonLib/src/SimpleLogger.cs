/*
 * Provides the shared level filtering and exception formatting for the loggers, plus a file logger
 * that frames each event with a timestamp header and a dashed separator. SimpleLoggerBase routes
 * every public call to one private Log(string, LogLevel). That method drops events more verbose
 * than the configured maximum and passes the rest to the subclass's WriteEvent under one lock.
 * SimpleLogger's WriteEvent rotates the file when it is too large, then appends the header, the
 * text and the separator.
 */
using System;
using System.IO;
using System.Text;

namespace CommonLib
{
	public class SimpleLogger : SimpleLoggerBase
	{
		public string Filename { get; private set; }
		public long FileLimitSize { get; set; }
		public long FilesLimitCount { get; set; }

		public SimpleLogger(string path, LogLevel maxlevel)
			: base(maxlevel)
		{
			FileLimitSize = 1024 * 1024; // 1 Mb;
			FilesLimitCount = 10;
			this.Filename = path;
		}

		/// <summary>
		/// Past FileLimitSize, the file is renamed with a timestamp. When more matching .log files
		/// than FilesLimitCount then exist, the oldest half by creation time is deleted, so 11
		/// files with a limit of 10 loses 5. The header, such as the current time followed by " -
		/// Error:", is appended afterwards, so after a rotation it starts the fresh file.
		/// </summary>
		private void StartLog(LogLevel level)
		{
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
						int ind = ind1;
						DateTime dt = File.GetCreationTime((string) files[ind1]);
						for (int j = ind1; j < files.Length; j++)
						{
							DateTime dt1 = File.GetCreationTime((string) files[j]);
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

					for (int ind1 = 0; ind1 < files.Length/2; ind1++)
						File.Delete((string) files[ind1]);
				}
			}
			File.AppendAllText(Filename, String.Format("{0} - {1}:", DateTime.Now, level));
		}   

		private void EndLog()
		{
			File.AppendAllText(Filename, String.Format("\r\n-----------"));
		}

		public override string GetLoggerInfo()
		{
			return String.Empty;
		}

		protected override void WriteEvent(string contents, LogLevel level)
		{
			StartLog(level);
			File.AppendAllText(Filename, contents);
			EndLog();
		}
	}

	public abstract class SimpleLoggerBase: ISimpleLogger
	{
		private readonly LogLevel _maxLogLevel;

		protected abstract void WriteEvent(string contents, LogLevel eventType);
		public abstract string GetLoggerInfo();
		private readonly object _cs = new object();

		protected SimpleLoggerBase(LogLevel maxLevel)
		{
			_maxLogLevel = maxLevel;
		}
		
		/// <summary>
		/// The lock serialises writes coming from several threads. Example: with maximum
		/// Information (2), an Error (0) or a Warning (1) is written and a Debug (3) is dropped.
		/// </summary>
		private void Log(string contents, LogLevel eventType)
		{
			lock (_cs)
			{
				if (eventType <= _maxLogLevel)
					WriteEvent(contents, eventType);
			}		
		}

		#region ISimpleLogger Members

		public void Log(string contents)
		{
			Log(contents, LogLevel.Information);
		}

		public void Log(Exception contents)
		{
			Log(contents, LogLevel.Error);
		}

		public void Log(string label, Exception contents)
		{
			Log(label, contents, LogLevel.Error);
		}

		public void Log(Exception contents, LogLevel level)
		{
			Log(null, contents, level);
		}

		/// <summary>
		/// Builds one text block: the optional label, then each exception's message and stack
		/// trace. Every inner exception is indented one more tab and preceded by an
		/// "InnerException:" line. The whole block is then logged as a single event; taking the
		/// lock again inside works because a C# lock is re-entrant on the same thread.
		/// </summary>
		public void Log(string label, Exception contents, LogLevel level)
		{
			lock (_cs)
			{
				Int32 level_of_exception = 0;
				Exception ec = contents;
				// Do not do 'do-while' - it is reasonable for this logger :)
				StringBuilder sb =  new StringBuilder();
				// Здесь пишем лабел. Если он есть.
				if (!String.IsNullOrEmpty(label))
					sb.AppendLine(label);
				while (true)
				{
					String offset = new string('\t', level_of_exception);
					sb.Append(offset).AppendLine(ec.Message);
					sb.Append(offset).AppendLine(ec.StackTrace);
					ec = ec.InnerException;
					if (ec == null)
						break;
					sb.Append(offset).AppendLine("\tInnerException:");
					level_of_exception++;
				}
				Log(sb.ToString(), level);
			}
			
		}

		public void Warning(string contents)
		{
			Log(contents, LogLevel.Warning);
		}
		#endregion

		#region ISimpleLogger Members


		public void Error(string contents)
		{
			Log(contents, LogLevel.Error);
		}

		#endregion

		#region ISimpleLogger Members


		public void Information(string contents)
		{
			Log(contents, LogLevel.Information);
		}

		#endregion

		#region ISimpleLogger Members


		public void Debug(string contents)
		{
			Log(contents, LogLevel.Debug);
		}

		#endregion
	}
}
