/*
 * Shared base for session protocols over an IHardwareLevel. Start attaches readMessage and the
 * start and stop handlers to the level. Subclasses parse incoming bytes under the cs lock into
 * messagesReceiveBuffer, and callers take messages out with ReadMessage after MessageReceived.
 * CurrentState starts as Inactive, its default value, and follows the level's started and stopped
 * events.
 */
using DriverUtils.PhysicalLayer;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Text;

namespace DriverUtils.SessionLayer
{
	public abstract class SessionLayerProtocol<TReceiverMessage> : ISessionLayerProtocol<TReceiverMessage>
		where TReceiverMessage : class
	{
		protected SessionLayerProtocol(Encoding encoding)
		{
			this.encoding = encoding;
		}

		protected Encoding encoding;
		public Encoding Encoding
		{
			get { return encoding; }
			set { encoding = value; }
		}

		protected IHardwareLevel hardware;
		protected State CurrentState;

		public event Action OnStarted;
		public event Action OnStoped;



		public void TestReadMessage(List<byte[]> data)
		{
			foreach(var d in data)
			{
				// Feeds each array whole, as if the level had delivered it as one chunk.
				readMessage(d, d.Length);
			}
		}


		protected enum State
		{
			Inactive,
			Idle,
			ReceiveStart,
			Receive,
			ReceiveComplete,
			SendStart,
			Sending,
			/// <summary>
			/// All frames have been written at once; the one ACK that follows ends the exchange.
			/// </summary>
			WaitForAck
		}

		private void GoActive()
		{
			CurrentState = State.Idle;
			raiseOnStarted();
		}

		private void raiseOnStarted()
		{
			if (OnStarted != null)
				OnStarted();
		}

		protected void GoInactive()
		{
			CurrentState = State.Inactive;
			raiseOnStoped();
		}

		private void raiseOnStoped()
		{
			if (OnStoped != null)
				OnStoped();
		}

		public event Action MessageReceived;

		protected void notifyMessageReceived()
		{
			if (MessageReceived != null)
				MessageReceived();
		}

		public virtual void Stop()
		{
			if (hardware != null)
				hardware.Stop();
		}

		protected readonly object cs = new object();

		protected readonly Queue<TReceiverMessage> messagesReceiveBuffer = new Queue<TReceiverMessage>();

		public TReceiverMessage ReadMessage()
		{
			lock (cs)
			{
				// Returns null rather than throwing when nothing is queued.
				if (messagesReceiveBuffer.Count == 0) return null;
				return messagesReceiveBuffer.Dequeue();
			}
		}

		public int MessagesAvailable()
		{
			// Reads the count without taking cs.
			return messagesReceiveBuffer.Count;
		}

		protected abstract void Reset();

		protected abstract void readMessage(byte[] data, int len);

		public ProtocolPhysicalLayer PhysicalLayer
		{
			get { return ProtocolPhysicalLayer.TcpIp; }
		}

		public bool AreSettingsChanged(ApplicationSettingsBase settings)
		{
			return false;
		}

		public virtual void Start(IHardwareLevel initializedHardwareLevel, bool ping)
		{
			// Reset is called before the new level is attached, so anything it clears is cleared
			// before new bytes can arrive.
			Reset();
			if (hardware != null)
			{
				// Handlers on an earlier level are removed first, so that level no longer feeds
				// this protocol after being replaced.
				hardware.OnReadBytes -= readMessage;
				hardware.OnStarted -= GoActive;
				hardware.OnStoped -= GoInactive;
			}
			hardware = initializedHardwareLevel;
			hardware.OnReadBytes += readMessage;
			hardware.OnStarted += GoActive;
			hardware.OnStoped += GoInactive;
			// Started last, after the handlers are attached, so OnStarted and the first
			// OnReadBytes reach this protocol.
			hardware.Start();
		}
	}
}
