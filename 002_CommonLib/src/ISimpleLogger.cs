/*
 * Declares the logging calls shared by the file and console loggers and the severity scale; a
 * lower LogLevel value is more severe, and a logger admits its maximum level and everything
 * numerically below it.
 */
using System;

namespace CommonLib
{
	public interface ISimpleLogger
	{
		String GetLoggerInfo();
		void Log(string contents);
		void Log(Exception contents);
		void Log(string label, Exception contents);
		void Log(Exception contents, LogLevel level);
		void Log(string label, Exception contents, LogLevel level);
		void Warning(string contents);
		void Error(string contents);
		void Information(string contents);
		void Debug(string contents);
	}

	public enum LogLevel
	{
		Error = 0,
		Warning = 1,
		Information = 2,
		Debug = 3
	}
}
