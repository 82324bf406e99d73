/*
 * Base for messages parsed from a single string.
 */
using System;

namespace DriverUtils.PresentationLayer
{
	public abstract class SimpleMessage
	{
		public abstract void ParseString(string dataString);

		public static string TrimEndToDouble(string value)
		{
			value = value.Trim();
			bool Ok = false;
			while (!Ok && value.Length > 0)
			{
				Ok = true;
				char c = value[value.Length - 1];
				// Keeps digits, '.' and uppercase 'F' at the end. For "12.5 kg" the g, the k and
				// the space are dropped, giving "12.5"; "abc" gives an empty string.
				if (c != '.' && !Char.IsDigit(c) && c!='F')
				{
					Ok = false;
					value = value.Substring(0,value.Length-1);
				}
			}
			return value;
		}

	}
}
