using CommonLib;

using DriverUtils.PhysicalLayer;
using DriverUtils.PresentationLayer;

using System.Collections.Generic;
using System.Text;

namespace DriverUtils.SessionLayer
{
	/// <summary>
	/// Receives STX/ETX-style messages through the abstract IsLineBind and IsEOT. Each completed
	/// frame is decoded and passed to TReceiverMessage.ParseString.
	/// </summary>
	public abstract class SimpleBiDirectionalSessionProtocol<TReceiverMessage, TSenderMessage> : BiDirectionalSessionLayerProtocol<TReceiverMessage, TSenderMessage>
		where TReceiverMessage : SimpleMessage, new()
		where TSenderMessage : class
	{
		protected SimpleBiDirectionalSessionProtocol(Encoding encoding) : base(encoding) { }

		protected SimpleBiDirectionalSessionProtocol() : base(Encoding.ASCII) { }

		protected List<byte> frameToReceive;

		protected int sendCounter;
		protected byte[] bytesToSend;

		private readonly ISimpleLogger _log = ApplicationLogger.Logger;

		/// <summary>
		/// The ping argument is ignored, and the base always starts with ping false.
		/// </summary>
		public override void Start(IHardwareLevel initializedHardwareLevel, bool ping = true)
		{
			base.Start(initializedHardwareLevel, false);
		}

		protected abstract bool IsLineBind(byte[] bytes, ref int i);

		protected abstract bool IsEOT(byte[] bytes, int i);

		/// <summary>
		/// The start marker is looked for only while Idle, from the chunk start and after each
		/// frame's end. Bytes up to IsEOT build up in frameToReceive across chunks.
		/// </summary>
		protected override void readMessage(byte[] bytes, int len)
		{
			lock (cs)
			{
				var i = 0;

				// Logs the whole array, not just the first len bytes.
				ApplicationLogger.Information(encoding.GetString(bytes));

				// A chunk may hold several frames, and bytes before a frame: it is read on while a pass
				// takes bytes from it and some are left.
				int start;
				do
				{
					start = i;
					if (CurrentState == State.Idle && IsLineBind(bytes, ref i))
					{
						CurrentState = State.Receive;
						frameToReceive = new List<byte>();
					}

					if (CurrentState == State.Receive)
					{
						for (; i < len; i++)
						{
							if (IsEOT(bytes, i))
							{
								CurrentState = State.ReceiveComplete;
								i++;
								break;
							}

							frameToReceive.Add(bytes[i]);
						}
					}

					if (CurrentState == State.ReceiveComplete)
					{
						// Goes back to Idle before parsing, so a failure in ParseString does not leave
						// the protocol stuck in ReceiveComplete.
						CurrentState = State.Idle;

						var bytesReceived = frameToReceive.ToArray();
						var stringReceived = Encoding.GetString(bytesReceived);

						_log.Debug(stringReceived);

						var m = new TReceiverMessage();

						m.ParseString(stringReceived);

						messagesReceiveBuffer.Enqueue(m);
						notifyMessageReceived();
					}
				}
				while (i < len && i > start);
			}
		}
	}
}
