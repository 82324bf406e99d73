using System;
using System.Configuration;
using DriverUtils.PhysicalLayer;


namespace DriverUtils.SessionLayer
{
	public enum FrameCheckResult
	{
		/// <summary>
		/// The numeric values are explicit, so casts from int stay stable.
		/// </summary>
		Bad = 0, Ok = 1, CompleteOk = 2,
    }

    public interface ISessionLayerProtocol<out TReceiverMessage>
		where TReceiverMessage : class
	{
		#region Properties
		System.Text.Encoding Encoding { set; }
		#endregion
		#region Events
		event Action OnStarted;
		event Action OnStoped;
		#endregion

		ProtocolPhysicalLayer PhysicalLayer { get; }
		// Ping - отправить пинг
		void Start(IHardwareLevel initializedHardwareLevel, bool ping = true);
		event Action MessageReceived;
		void Stop();
		TReceiverMessage ReadMessage();
        /// <summary>
        /// Count of received messages that ReadMessage can still return.
        /// </summary>
        int MessagesAvailable();

        bool AreSettingsChanged(ApplicationSettingsBase settings);
	}

	public interface IBiSessionLayerProtocol<TReceiverMessage, TSenderMessage> : ISessionLayerProtocol<TReceiverMessage>
		where TReceiverMessage : class
	{
		/// <summary>
		/// This redeclares Start, which hides the base member for callers using this interface.
		/// </summary>
		void Start(IHardwareLevel initializedHardwareLevel, bool ping = true);
        void SendMessages(TSenderMessage[] messages);
        void SendMessageStrings(string[] message);
    }
}
