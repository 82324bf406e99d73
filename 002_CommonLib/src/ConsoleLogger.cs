/*
 * Writes each event that passes the base level filter to the console as one line, with no
 * timestamp or level.
 */
using System;

namespace CommonLib
{
	public class ConsoleLogger : SimpleLoggerBase
	{
		public ConsoleLogger(LogLevel maxLevel)
			: base(maxLevel)
		{
		}

		protected override void WriteEvent(string contents, LogLevel eventType)
		{
			Console.WriteLine(contents);
		}

		public override string GetLoggerInfo()
		{
			return String.Empty;
		}
	}
}
