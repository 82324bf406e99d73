/*
 * Base for commands sent to a host. It keeps the owner and command string, and lets subclasses
 * supply parameters, which are empty by default.
 */
namespace DriverUtils.PresentationLayer.Host
{
	public abstract class HostCommand<T>
	{
		protected readonly T owner;
		protected readonly string cmd;

		public T Owner => owner;

		public abstract string Command { get; }

		protected virtual string getCommandParams()
		{
			return "";
		}

		protected HostCommand(string command, T commandOwner)
		{
			cmd = command;
			owner = commandOwner;
		}
	}
}
