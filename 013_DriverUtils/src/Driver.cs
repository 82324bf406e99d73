using CommonLib;

using DriverUtils.PhysicalLayer;
using DriverUtils.PresentationLayer;
using DriverUtils.SessionLayer;

using System;

namespace DriverUtils
{
	/// <summary>
	/// Host-driver base: Start creates the session protocol over the given hardware level and hands
	/// each received message to ProcessMessage; SendMessage sends through it.
	/// </summary>
	public abstract class Driver<TReceiverMessage, TSenderMessage, TSessionProtocol, TSettings> : IHostDriver<TSettings>
		where TReceiverMessage : class
		where TSessionProtocol : class, IBiSessionLayerProtocol<TReceiverMessage, TSenderMessage>, new()
		where TSettings : DriverSettingsBase
	{
		private TSettings _settings;

		/// <summary>
		/// Null until Start.
		/// </summary>
		protected TSessionProtocol SessionProtocol { get; private set; }

		public bool IsStarted { get; private set; }

		public virtual void Initialize(TSettings settings)
		{
			_settings = settings;
		}

		/// <summary>
		/// The settings' encoding, when one is chosen, replaces the protocol's default.
		/// </summary>
		public virtual void Start(IHardwareLevel initializedLevel, bool doPing)
		{
			var sessionProtocol = new TSessionProtocol();
			if (_settings != null && _settings.Encoding != null)
				sessionProtocol.Encoding = _settings.Encoding;
			sessionProtocol.MessageReceived += onMessageReceived;
			sessionProtocol.OnStarted += () => ApplicationLogger.Information("{0}: connected", GetType().Name);
			sessionProtocol.OnStoped += () => ApplicationLogger.Information("{0}: disconnected", GetType().Name);
			SessionProtocol = sessionProtocol;

			sessionProtocol.Start(initializedLevel, doPing);
			IsStarted = true;
		}

		/// <summary>
		/// Safe before Start.
		/// </summary>
		public virtual void Stop()
		{
			if (SessionProtocol != null)
				SessionProtocol.Stop();
			IsStarted = false;
		}

		protected abstract void ProcessMessage(TReceiverMessage message);

		protected void SendMessage(params TSenderMessage[] messages)
		{
			SessionProtocol.SendMessages(messages);
		}

		/// <summary>
		/// A message that fails to process is logged and the next one is taken.
		/// </summary>
		private void onMessageReceived()
		{
			TReceiverMessage message;
			while ((message = SessionProtocol.ReadMessage()) != null)
			{
				try
				{
					ProcessMessage(message);
				}
				catch (Exception e)
				{
					ApplicationLogger.Log(e);
				}
			}
		}
	}

	/// <summary>
	/// Host driver whose messages are lists of TRecord.
	/// </summary>
	public abstract class Driver<TRecord, TReceiverMessage, TSenderMessage, TSessionProtocol, TSettings> : Driver<TReceiverMessage, TSenderMessage, TSessionProtocol, TSettings>
		where TRecord : class
		where TReceiverMessage : Message<TRecord>
		where TSessionProtocol : class, IBiSessionLayerProtocol<TReceiverMessage, TSenderMessage>, new()
		where TSettings : DriverSettingsBase
	{
	}
}
