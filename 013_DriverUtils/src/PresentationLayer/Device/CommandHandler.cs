/*
 * Base for a named command bound to an owner object. Subclasses parse their arguments from the
 * queue handed to Process, and ToString returns the command name.
 */
using System.Collections.Generic;

namespace DriverUtils.PresentationLayer.Device
{
	#region Comand

	public abstract class CommandHandler<T>
	{
		protected readonly string command;
		public string Command
		{
			get { return this.command; }
		}

		protected readonly T commandOwner;
		public T CommandOwner
		{
			get { return this.commandOwner; }
		}

		protected CommandHandler(string sCommand, T commandOwner)
		{
			this.command = sCommand;
			this.commandOwner = commandOwner;
		}

		public abstract void Process(Queue<string> cmd);

		public override string ToString()
		{
			return this.Command;
		}
	}
	#endregion
}
