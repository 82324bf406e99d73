using System.Text;

namespace DriverUtils
{
	/// <summary>
	/// What every driver's settings hold for the session protocol: the encoding it reads and writes
	/// text with. It stays null until an encoding is chosen, and the protocol keeps its own then.
	/// </summary>
	public abstract class DriverSettings
	{
		public Encoding Encoding { get; set; }
	}
}
