using CommonLib;

using DriverUtils.PhysicalLayer;

using System;
using System.Collections.Generic;
using System.Text;

namespace DriverUtils.SessionLayer
{
	/// <summary>
	/// Session protocol that also sends: outgoing messages are cut into frames by MakeFrames,
	/// queued in framesToSend and handed to StartSending, all under cs.
	/// </summary>
	public abstract class BiDirectionalSessionLayerProtocol<TReceiverMessage, TSenderMessage> : SessionLayerProtocol<TReceiverMessage>, IBiSessionLayerProtocol<TReceiverMessage, TSenderMessage>
		where TReceiverMessage : class
	{
		protected BiDirectionalSessionLayerProtocol(Encoding encoding) : base(encoding) { }

		protected List<byte[]> framesToSend = new List<byte[]>();

		/// <summary>
		/// Set before MakeFrames runs; a protocol that writes the frames itself there clears it, and
		/// then StartSending is not called.
		/// </summary>
		protected bool isSending;

		protected abstract void Ping();

		protected abstract void StartSending();

		protected abstract string[] MakeFrames(TSenderMessage[] messages, bool isMakeFramesByMessages);

		/// <summary>
		/// Pings the peer once the hardware has started, when asked to.
		/// </summary>
		public override void Start(IHardwareLevel initializedHardwareLevel, bool ping = true)
		{
			base.Start(initializedHardwareLevel, ping);
			if (ping)
			{
				try
				{
					Ping();
				}
				catch (Exception e)
				{
					ApplicationLogger.Log(string.Format("Ping failed: {0}", e));
				}
			}
		}

		public void SendMessages(TSenderMessage[] messages)
		{
			lock (cs)
			{
				isSending = true;
				queueFrames(MakeFrames(messages, false));
			}
		}

		/// <summary>
		/// Sends frames that are already made, one string a frame.
		/// </summary>
		public void SendMessageStrings(string[] message)
		{
			lock (cs)
			{
				isSending = true;
				queueFrames(message);
			}
		}

		protected virtual void queueFrames(string[] frames)
		{
			framesToSend.Clear();
			foreach (var frame in frames)
				framesToSend.Add(GetFrameBytes(frame));

			if (isSending)
				BeginSending();
		}

		/// <summary>
		/// The bytes of one frame string, in the protocol's encoding.
		/// </summary>
		protected virtual byte[] GetFrameBytes(string frame)
		{
			return (encoding ?? Encoding.ASCII).GetBytes(frame);
		}

		/// <summary>
		/// Called under cs once frames are queued. A protocol that has to wait for the line
		/// overrides it.
		/// </summary>
		protected virtual void BeginSending()
		{
			StartSending();
		}
	}
}
