using CommonLib;

using DriverUtils.PresentationLayer;

using System.Collections.Generic;
using System.Text;

namespace DriverUtils.SessionLayer
{
	/// <summary>
	/// Receive-only protocol. By default a frame starts with byte 2 and ends with byte 3.
	/// </summary>
	public class SimpleUniDirectionalSessionProtocol<TReceiverMessage> : UniDirectionalSessionProtocol<TReceiverMessage>
		where TReceiverMessage : SimpleMessage, new()
	{
		public SimpleUniDirectionalSessionProtocol(Encoding encoding) : base(encoding) { }
		public SimpleUniDirectionalSessionProtocol() : base(Encoding.ASCII) { }

		protected List<byte> frameToReceive;

		private readonly ISimpleLogger _log = ApplicationLogger.Logger;

		protected override void readMessage(byte[] bytes, int len)
		{
			// Same receive rules as the bidirectional version. The marker is looked for only while
			// Idle, and the end byte is excluded from the frame.
			lock (cs)
			{
				var i = 0;

				// A null encoding is logged as ASCII. The decode below uses Encoding as it is set.
				if (encoding != null)
					ApplicationLogger.Information(encoding.GetString(bytes));
				else
					ApplicationLogger.Information(Encoding.ASCII.GetString(bytes));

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
						CurrentState = State.Idle;

						var stringReceived = Encoding.GetString(frameToReceive.ToArray());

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

		protected virtual bool IsLineBind(byte[] bytes, ref int i)
		{
			// Always advances i, so the start byte is skipped even when it does not match.
			return bytes[i++] == 2;
		}

		protected virtual bool IsEOT(byte[] bytes, int i)
		{
			// The end byte is never added to the frame.
			return bytes[i] == 3;
		}
	}
}
