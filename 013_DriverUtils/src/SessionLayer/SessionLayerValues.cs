/*
 * Lists the names of all encodings the platform provides, rebuilt on each read.
 */
using System;
using System.Linq;
using System.Text;

namespace DriverUtils.SessionLayer
{
	public class SessionLayerValues
	{
		public static Array Encodings
		{
			get
			{
				return Encoding.GetEncodings().Select(o=>o.Name).ToArray();
			}
		}
	}
}
