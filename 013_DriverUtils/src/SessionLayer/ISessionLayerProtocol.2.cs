using System.Text;

namespace DriverUtils.SessionLayer
{
	/// <summary>
	/// Session protocol that produces messages of type TReceiverMessage for callers to poll.
	/// </summary>
	public interface ISessionLayerProtocol<TReceiverMessage> : ISessionLayerProtocol
		where TReceiverMessage : class
	{
		Encoding Encoding { get; set; }

		/// <summary>
		/// Returns null when no message is queued.
		/// </summary>
		TReceiverMessage ReadMessage();

		int MessagesAvailable();
	}
}
