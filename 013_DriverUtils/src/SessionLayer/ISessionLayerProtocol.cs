using DriverUtils.PhysicalLayer;
using System;
using System.Configuration;
using System.Text;

namespace DriverUtils.SessionLayer
{
	public enum FrameCheckResult
	{
		/// <summary>
		/// The numeric values are explicit, so casts from int stay stable.
		/// </summary>
		Bad = 0, Ok = 1, CompleteOk = 2,

		/// <summary>
		/// The names the framed messages return: Bad makes the protocol answer NAK, Ok accepts a
		/// frame of an unfinished message, CompleteOk a frame that completed its records.
		/// </summary>
		CorruptedFrame = Bad, Fail = Bad, MessageMalformed = Bad,
		IncompleteMessage = Ok, OK = Ok,
		CompleteMessage = CompleteOk, MessageComplete = CompleteOk,
	}

	/// <summary>
	/// Common contract of session protocols: start over an initialized hardware level, stop, and
	/// report lifecycle events.
	/// </summary>
	public interface ISessionLayerProtocol
	{
		event Action OnStarted;
		event Action OnStoped;

		ProtocolPhysicalLayer PhysicalLayer { get; }

		bool AreSettingsChanged(ApplicationSettingsBase settings);

		/// <summary>
		/// When ping is true, implementations may probe the peer on start. Some override it and
		/// always pass false.
		/// </summary>
		void Start(IHardwareLevel initializedHardwareLevel, bool ping);

		void Stop();
	}

	/// <summary>
	/// Session protocol that produces messages of type TReceiverMessage for callers to poll.
	/// </summary>
	public interface ISessionLayerProtocol<out TReceiverMessage> : ISessionLayerProtocol
		where TReceiverMessage : class
	{
		#region Properties
		Encoding Encoding { get; set; }
		#endregion

		event Action MessageReceived;

		/// <summary>
		/// Returns null when no message is queued.
		/// </summary>
		TReceiverMessage ReadMessage();

		/// <summary>
		/// Count of received messages that ReadMessage can still return.
		/// </summary>
		int MessagesAvailable();
	}

	public interface IBiSessionLayerProtocol<TReceiverMessage, TSenderMessage> : ISessionLayerProtocol<TReceiverMessage>
		where TReceiverMessage : class
	{
		/// <summary>
		/// This redeclares Start, which hides the base member for callers using this interface.
		/// </summary>
		// Ping - отправить пинг
		new void Start(IHardwareLevel initializedHardwareLevel, bool ping = true);
		void SendMessages(TSenderMessage[] messages);
		void SendMessageStrings(string[] message);
	}
}
