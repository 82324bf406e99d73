/*
 * Holds one process-wide ISimpleLogger and forwards static logging calls to it. An Initialize
 * overload either stores a logger the caller passes in or builds a TextFileLogger in a Logs folder
 * beside the application base directory. Until one of them runs, every forwarding method does
 * nothing, because each checks for a null instance. Create builds separate file loggers that are
 * returned to the caller and never stored in the shared field.
 */
using System;
using System.IO;

namespace CommonLib
{
	public static class ApplicationLogger
	{
		private static ISimpleLogger _instance;
		public static ISimpleLogger Logger
		{
			get { return _instance; }
		}

		public static void Initialize(ISimpleLogger loggerInstance)
		{
			_instance = loggerInstance;
		}

		/// <summary>
		/// Default setup writes to Logs\Applogs.txt under the application base directory. The
		/// folder is created first because the file logger only appends to the file. If any step
		/// throws, the shared logger is reset to null so later calls stay silent, and the exception
		/// is rethrown.
		/// </summary>
		public static void Initialize(LogLevel maxlevel)
		{
			try
			{
				string logDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs");
				if (!Directory.Exists(logDir))
				{
					Directory.CreateDirectory(logDir);
				}
				Initialize(maxlevel, Path.Combine(logDir, "Applogs.txt"));
			}
			catch (Exception)
			{
				_instance = null;
				throw;
			}
		}

		/// <summary>
		/// The opening line is written at Information level, so a logger built with maxlevel Error
		/// or Warning filters it out.
		/// </summary>
		public static void Initialize(LogLevel maxlevel, string path)
		{
			_instance = new TextFileLogger(path, maxlevel);
			_instance.Log("log created");
		}

		public static ISimpleLogger Create(LogLevel maxlevel, string fileName, bool recreate)
		{
			string logDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs");
			if (!Directory.Exists(logDir))
			{
				Directory.CreateDirectory(logDir);
			}
			return Create(maxlevel, logDir, fileName, recreate);
		}

		/// <summary>
		/// With recreate set, the old file is deleted first, so the new logger starts an empty
		/// file; otherwise records are appended to whatever the file already holds.
		/// </summary>
		public static ISimpleLogger Create(LogLevel maxlevel, string logDir, string fileName, bool recreate)
		{
			string filePath = Path.Combine(logDir, fileName);
			if (recreate)
			{
				File.Delete(filePath);
			}
			ISimpleLogger res = new TextFileLogger(filePath, maxlevel);
			res.Log("log created");
			return res;
		}

		public static void Log(string contents)
		{
			if (_instance != null)
			{
				_instance.Log(contents);
			}
		}

		public static void Log(string contents, params object[] args)
		{
			if (_instance != null)
			{
				_instance.Warning(String.Format(contents, args));
			}
		}

		public static void Log(Exception contents)
		{
			if (_instance != null)
			{
				_instance.Log(contents);
			}
		}

		public static void Log(string label, Exception contents)
		{
			if (_instance != null)
			{
				_instance.Log(label, contents);
			}
		}

		public static void Warning(string contents)
		{
			if (_instance != null)
			{
				_instance.Warning(contents);
			}
		}

		public static void Warning(string contents, params object[] args)
		{
			if (_instance != null)
			{
				_instance.Warning(String.Format(contents, args));
			}
		}

		public static void Error(string contents)
		{
			if (_instance != null)
			{
				_instance.Error(contents);
			}
		}

		public static void Error(string contents, params object[] args)
		{
			if (_instance != null)
			{
				_instance.Error(String.Format(contents, args));
			}
		}

		public static void Information(string contents)
		{
			if (_instance != null)
			{
				_instance.Information(contents);
			}
		}

		public static void Information(string contents, params object[] args)
		{
			if (_instance != null)
			{
				_instance.Information(String.Format(contents, args));
			}
		}

		public static void Debug(string contents)
		{
			if (_instance != null)
			{
				_instance.Debug(contents);
			}
		}

		public static void Debug(string contents, params object[] args)
		{
			if (_instance != null)
			{
				_instance.Debug(String.Format(contents, args));
			}
		}
	}
}
