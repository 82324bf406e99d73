/*
 * Builds the set of command handlers by reflection, creating one instance of each concrete
 * CommandHandler<T> subclass in the given assemblies and passing the owner to its constructor.
 */
using System.Collections.Generic;
using System.Reflection;

using System.Linq;

namespace DriverUtils.PresentationLayer.Device
{
	public abstract class CommandInterpreter<T>
	{
		protected readonly IEnumerable<CommandHandler<T>> commands;

		protected CommandInterpreter(Assembly commandAssembly, T owner)
			: this(new Assembly[] { commandAssembly }, owner) { }

		protected CommandInterpreter(IEnumerable<Assembly> commandAssemblies, T owner)
		{
			// Activator needs a public constructor taking just the owner; a handler without one
			// throws MissingMethodException here.
			var commandHandlers = from assembly in commandAssemblies
			                      from type in assembly.GetTypes()
			                      where !type.IsAbstract && type.IsSubclassOf(typeof (CommandHandler<T>))
			                      select (CommandHandler<T>) System.Activator.CreateInstance(
				                      type, new object[] {owner});
			// ToArray runs the query once, so handlers are created here and not again on each
			// enumeration.
			commands = commandHandlers.ToArray();
		}
	}
}
