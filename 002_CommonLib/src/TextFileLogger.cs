/*
 * Appends log events to a text file as one line each: timestamp, level, text and CRLF. StartLog
 * rotates the file when it exceeds FileLimitSize and writes the header. WriteToLog appends text
 * and swallows I/O errors, and WriteEvent calls these in order. TextFileLogger2 writes to the same
 * kind of file but adds only the raw text, with no header, rotation or line break.
 */
using System;
using System.IO;

namespace CommonLib
{
	public class TextFileLogger : SimpleLoggerBase
	{
		public string Filename { get; private set; }
		public long FileLimitSize { get; set; }
		public long FilesLimitCount { get; set; }

		public TextFileLogger(string path, LogLevel maxlevel)
			: base(maxlevel)
		{
			FileLimitSize = 1024 * 1024; // 1 Mb;
			FilesLimitCount = 10;
			this.Filename = path;
		}

		/// <summary>
		/// Rotation renames the oversized file with a timestamp suffix; when the matching .log
		/// files then exceed FilesLimitCount, the oldest half by creation time is deleted. Unlike
		/// WriteToLog, failures here propagate to the caller.
		/// </summary>
		protected void StartLog(LogLevel level)
		{
			//// 1. Check Size limit and rotate if needed:
			FileInfo fi = new FileInfo(this.Filename);
			if(fi.Directory != null && fi.Exists && fi.Length > FileLimitSize)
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

					for (int ind1 = 0; ind1 < files.Length/2; ind1++)
						File.Delete((string) files[ind1]);
				}
			}
			File.AppendAllText(Filename, String.Format("{0}\t{1}:\t", DateTime.Now, level));
		}   

		private void EndLog()
		{
			WriteToLog(String.Format("\r\n"));
		}
		
		protected override void WriteEvent(string contents, LogLevel level)
		{
			StartLog(level);
			WriteToLog(contents);
			EndLog();
		}

		/// <summary>
		/// Unlike the console logger, this reports the path of the target file.
		/// </summary>
		public override string GetLoggerInfo()
		{
			return Filename;
		}

		protected void WriteToLog(string logRecord)
		{
			try
			{
				File.AppendAllText(Filename, logRecord);
			}
			catch (Exception)
			{
			}
		}
	}

	public class TextFileLogger2 : TextFileLogger
	{
		public TextFileLogger2(string path, LogLevel maxlevel) : base(path, maxlevel)
		{
			FileLimitSize = 1024 * 1024; // 1 Mb;
			FilesLimitCount = 10;
		}

		protected override void WriteEvent(string contents, LogLevel level)
		{
			WriteToLog(contents);
		}
	}
}
