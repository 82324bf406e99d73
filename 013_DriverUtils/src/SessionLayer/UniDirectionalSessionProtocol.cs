/*
 * Receive-only base for session protocols, defaulting to ASCII; its Reset has nothing to clear.
 */
using DriverUtils.PhysicalLayer;
using System.Text;

namespace DriverUtils.SessionLayer
{
	public abstract class UniDirectionalSessionProtocol<TReceiverMessage> : SessionLayerProtocol<TReceiverMessage>
		where TReceiverMessage : class
	{
		protected UniDirectionalSessionProtocol() : this(Encoding.ASCII) { }

		protected UniDirectionalSessionProtocol(Encoding encoding) : base(encoding) { }

		protected override void Reset() { }
	}
}
