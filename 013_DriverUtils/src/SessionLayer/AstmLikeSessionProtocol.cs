using CommonLib;

using DriverUtils.PresentationLayer;

using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DriverUtils.SessionLayer
{
	/// <summary>
	/// Base for protocols with the ASTM E1381 low-level exchange. Receiving: a line bid (ENQ) is
	/// granted, each frame is checked by TFramedMessage and answered with ACK or NAK, and the end of
	/// transmission (EOT) hands the message up. Sending: StartSending bids for the line, each ACK
	/// brings the next frame, a NAK the same frame again, and EOT follows the last one. When both
	/// sides bid at once the device has priority: its message is received first, ours follows.
	/// The byte patterns come from the abstract checks, which look at the start of each chunk.
	/// </summary>
	public abstract class AstmLikeSessionProtocol<TFramedMessage, TReceiverMessage, TReceiverRecord, TSenderMessage> : BiDirectionalSessionLayerProtocol<TReceiverMessage, TSenderMessage>
		where TFramedMessage : FramedMessage<TReceiverRecord, TReceiverMessage>, new()
		where TReceiverMessage : Message<TReceiverRecord>, new()
		where TReceiverRecord : class
	{
		/// <summary>
		/// E1381 gives up a frame after six refused tries.
		/// </summary>
		private const int MaxFrameTries = 6;

		protected AstmLikeSessionProtocol(Encoding encoding) : base(encoding) { }

		protected TFramedMessage mes;
		protected List<byte> frameToReceive;
		private int frameTailLeft;

		protected int sendCounter;
		protected byte[] bytesToSend;
		private int frameTries;

		/// <summary>
		/// Transfers asked for while an earlier one waits for the line or is being sent; each goes
		/// after the EOT of the one before.
		/// </summary>
		private readonly Queue<string[]> laterTransfers = new Queue<string[]>();

		/// <summary>
		/// The state as a number, so subclasses can name states of their own (State values first,
		/// then State.WaitForAck = 7).
		/// </summary>
		protected new int CurrentState
		{
			get { return (int)base.CurrentState; }
			set { base.CurrentState = (State)value; }
		}

		protected abstract byte[] GetACKOnNextFrame(TFramedMessage framedMessage);
		protected abstract byte[] GetNAK();
		/// <summary>
		/// Bytes of a frame from its end marker on, the marker included.
		/// </summary>
		protected abstract int getMessageTailCounter();
		protected abstract bool IsMessageEnd(byte[] bytes, int i);
		/// <summary>
		/// May advance i past the start marker; the frame is collected from the new index on.
		/// </summary>
		protected abstract bool IsStartOfMessage(byte[] bytes, ref int i);
		/// <summary>
		/// Called when a received message has ended, before it is handed up.
		/// </summary>
		protected abstract void sendOnMessageEnd();
		protected abstract bool IsEOT(byte[] bytes, int i);
		/// <summary>
		/// The peer's answer to Ping while the line is idle.
		/// </summary>
		protected abstract bool IsPing(byte[] bytes);
		protected abstract byte[] GetLineBindOK();
		protected abstract bool IsLineBind(byte[] bytes);
		protected abstract byte[] GetEOT();
		protected abstract bool IsACK(byte[] bytes);
		protected abstract bool IsNAK(byte[] bytes);
		protected abstract bool IsEnquiry(byte[] bytes);

		protected override void Reset()
		{
			mes = null;
			frameToReceive = null;
			framesToSend.Clear();
			laterTransfers.Clear();
			isSending = false;
			sendCounter = 0;
		}

		protected override void queueFrames(string[] frames)
		{
			if (framesToSend.Count > 0)
				laterTransfers.Enqueue(frames);
			else
				base.queueFrames(frames);
		}

		/// <summary>
		/// Frames from MakeFrames hold one byte a char (the text is already encoded there).
		/// </summary>
		protected override byte[] GetFrameBytes(string frame)
		{
			return frame.Select(c => (byte)c).ToArray();
		}

		/// <summary>
		/// Runs under cs for each chunk. The checks see an array of exactly len bytes, since a level
		/// may hand a reused, longer buffer.
		/// </summary>
		protected override void readMessage(byte[] bytes, int len)
		{
			lock (cs)
			{
				if (len <= 0)
					return;
				if (bytes.Length != len)
					bytes = bytes.Take(len).ToArray();

				if (CurrentState == (int)State.Inactive)
					CurrentState = (int)State.Idle;

				switch (base.CurrentState)
				{
					case State.Idle:
						if (IsLineBind(bytes))
							grantLine();
						else if (IsPing(bytes))
							// Our ping got the line: it is given back at once.
							hardware.Write(GetEOT());
						break;

					case State.Receive:
						receiveFrame(bytes);
						break;

					case State.SendStart:
						if (IsACK(bytes))
						{
							frameTries = 0;
							sendFrame();
						}
						else if (IsEnquiry(bytes))
						{
							// Contention: the device has priority; our frames wait for its EOT.
							grantLine();
						}
						else if (IsNAK(bytes))
						{
							// The device is busy; the frames are sent after its next message.
							CurrentState = (int)State.Idle;
						}
						break;

					case State.Sending:
						if (IsACK(bytes))
						{
							sendCounter++;
							frameTries = 0;
							if (sendCounter < framesToSend.Count)
								sendFrame();
							else
								endSending();
						}
						else if (IsNAK(bytes))
						{
							if (++frameTries < MaxFrameTries)
								sendFrame();
							else
							{
								ApplicationLogger.Error("Frame {0} refused {1} times, sending aborted", sendCounter, frameTries);
								endSending();
							}
						}
						break;

					case State.WaitForAck:
						if (IsACK(bytes))
							endSending();
						break;
				}
			}
		}

		private void grantLine()
		{
			hardware.Write(GetLineBindOK());
			mes = new TFramedMessage() { Encoding = encoding };
			frameToReceive = null;
			CurrentState = (int)State.Receive;
		}

		/// <summary>
		/// A chunk outside a frame is checked for EOT and for a frame start; a frame may span
		/// several chunks and ends getMessageTailCounter bytes after its end marker.
		/// </summary>
		private void receiveFrame(byte[] bytes)
		{
			int i = 0;
			if (frameToReceive == null)
			{
				if (IsEOT(bytes, 0))
				{
					endReceiving();
					return;
				}
				if (!IsStartOfMessage(bytes, ref i))
					return;
				frameToReceive = new List<byte>();
				frameTailLeft = 0;
			}

			for (; i < bytes.Length; i++)
			{
				frameToReceive.Add(bytes[i]);
				if (frameTailLeft == 0 && IsMessageEnd(bytes, i))
					frameTailLeft = getMessageTailCounter();
				if (frameTailLeft > 0 && --frameTailLeft == 0)
				{
					var frame = frameToReceive.ToArray();
					frameToReceive = null;
					if (mes.AddFrame(frame) == FrameCheckResult.Bad)
					{
						ApplicationLogger.Warning("Frame refused: {0}", Encoding.ASCII.GetString(frame));
						hardware.Write(GetNAK());
					}
					else
					{
						mes.FramesCount++;
						hardware.Write(GetACKOnNextFrame(mes));
					}
					return;
				}
			}
		}

		private void endReceiving()
		{
			CurrentState = (int)State.Idle;
			sendOnMessageEnd();

			var message = mes.Message;
			mes = null;
			if (message != null)
			{
				messagesReceiveBuffer.Enqueue(message);
				notifyMessageReceived();
			}

			// Frames held back while the device had the line.
			if (isSending && CurrentState == (int)State.Idle)
				BeginSending();
		}

		/// <summary>
		/// While the device holds the line the frames stay queued; they go after its EOT.
		/// </summary>
		protected override void BeginSending()
		{
			if (CurrentState != (int)State.Idle && CurrentState != (int)State.Inactive)
				return;
			if (framesToSend.Count == 0)
			{
				isSending = false;
				return;
			}

			sendCounter = 0;
			CurrentState = (int)State.SendStart;
			StartSending();
		}

		private void sendFrame()
		{
			bytesToSend = framesToSend[sendCounter];
			CurrentState = (int)State.Sending;
			hardware.Write(bytesToSend);
		}

		private void endSending()
		{
			hardware.Write(GetEOT());
			framesToSend.Clear();
			isSending = false;
			CurrentState = (int)State.Idle;
			if (laterTransfers.Count > 0)
				SendMessageStrings(laterTransfers.Dequeue());
		}
	}
}
