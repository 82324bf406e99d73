/*
 * Receives framed messages in chunks and sends prepared frames. readMessage answers pings, then
 * drives a state machine: in Idle it waits for the start marker, and in Receive it cuts the byte
 * stream into frames at segment ends and hands them to one framed message. At the message end it
 * queues the result and raises MessageReceived. Subclasses define the three markers. Frame state
 * lives in fields, so a message may span any number of chunks.
 */
using DriverUtils.PhysicalLayer;
using DriverUtils.PresentationLayer;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DriverUtils.SessionLayer
{
	public abstract class HL7LikeSessionProtocol<TFramedMessage, TReceiverMessage, TReceiverRecord, TSenderMessage> : BiDirectionalSessionLayerProtocol<TReceiverMessage, TSenderMessage>
		where TFramedMessage : FramedMessage<TReceiverRecord, TReceiverMessage>, new()
		where TReceiverMessage : Message<TReceiverRecord>, new()
		where TReceiverRecord : class
	{
		protected HL7LikeSessionProtocol(Encoding encoding) : base(encoding) { }

		protected TFramedMessage mes;
		protected List<byte> frameToReceive;

		protected int sendCounter;
		protected byte[] bytesToSend;

		public override void Start(IHardwareLevel initializedHardwareLevel, bool ping = true)
		{
			// Always passes false for ping, whatever the caller asked.
			base.Start(initializedHardwareLevel, false);
		}

		protected abstract bool IsMessageEnd(byte[] bytes, int i);

		protected abstract bool IsMessageSegmentEnd(byte[] bytes, int i);

		protected abstract bool IsStartOfMessage(byte[] bytes, ref int i);

		protected override void readMessage(byte[] bytes, int len)
		{
			lock (cs)
			{
				var sw = System.Diagnostics.Stopwatch.StartNew();
				System.Diagnostics.Stopwatch swAll= System.Diagnostics.Stopwatch.StartNew();
				// Data that arrives before OnStarted still counts: the protocol moves to Idle so
				// the start marker can be found.
				if (CurrentState == State.Inactive)
				{
					CurrentState = State.Idle;
				}

				// A chunk that starts with byte 2 and is either one byte long or has 0 as its
				// second byte counts as a ping. It is answered with a single byte 2 and is not
				// parsed. The chunk is the first len bytes: a level may hand a longer, reused buffer.
				if (bytes != null && len > 0 && bytes[0] == 2)
				{
					if (len > 1 && bytes[1] == 0 || 1 == len)
					{
						this.hardware.Write(new byte[] {2});
						CommonLib.ApplicationLogger.Information("Ping");
						return;
					}
				}

				if (encoding == null)
				{
					encoding = System.Text.Encoding.ASCII;
				}

				// Logs the chunk decoded by every installed encoding before parsing.
				foreach(var info in Encoding.GetEncodings())
				{
                    CommonLib.ApplicationLogger.Information(info.Name+" "+info.DisplayName+" "+info.CodePage.ToString());
                    CommonLib.ApplicationLogger.Information(info.GetEncoding().GetString(bytes, 0, len));
                }

                string framesString = encoding.GetString(bytes, 0, len);

                var log = CommonLib.ApplicationLogger.Logger;

                for (int i = 0; i < len; i++)
                {
                    if (CurrentState == State.Idle && IsStartOfMessage(bytes, ref i))
                    {
                        // The framed message is created only when none exists, so one object, with
                        // the encoding of that moment, is reused for every later message.
                        if (mes == null)
                            mes = new TFramedMessage() { Encoding = encoding };

                        frameToReceive = new List<byte>();
						CurrentState = State.Receive;
                    }

                    if (CurrentState == State.Receive)
                    {
                        // Continues from the index after the start marker. For a chunk that ends
                        // mid-message, the state stays Receive, so the next chunk continues here
                        // from index 0.
                        for(;i<len;++i)
                        {
                            if (IsMessageSegmentEnd(bytes, i))
                            {
                                 // The segment-end byte itself is still added below after Clear,
                                 // so it opens the next frame. With a segment end at index 5 and
                                 // the message end at 9, one frame ends at byte 4 and the next
                                 // holds bytes 5 to 8.
                                 mes.AddFrame(frameToReceive.ToArray());
                                 frameToReceive.Clear();
                            }
                            else
                            if (IsMessageEnd(bytes, i))
                            {
                                 if (frameToReceive != null)
                                 {
                                     mes.AddFrame(frameToReceive.ToArray());
                                     frameToReceive.Clear();
                                 }

                                 CurrentState = State.Idle;

                                 CommonLib.ApplicationLogger.Debug(String.Format("read message: {0}ms",sw.ElapsedMilliseconds));
                                 sw.Stop();

                                 messagesReceiveBuffer.Enqueue(mes.Message);
                                 notifyMessageReceived();
                                 CommonLib.ApplicationLogger.Debug(String.Format("Total time : {0}ms", swAll.ElapsedMilliseconds));
                                 swAll.Stop();
                                 // Leaves the inner loop without adding the end byte. The outer
                                 // loop's increment then steps past it, and the next bytes are
                                 // checked for a new start marker.
                                 break;
                            }
                            frameToReceive.Add(bytes[i]);
                        }
                        
                    }
                }
            }
            
        }

        protected override void Ping()
        {}

        protected override void Reset()
        {}

		protected override  void StartSending()
		{

            if (framesToSend != null && framesToSend.Count > 0)
            {
                CurrentState = State.Sending;
            }

			if (CurrentState == State.Sending)
			{
				try
				{
					var log = CommonLib.ApplicationLogger.Logger;

					sendCounter = 0;
					// Only the first entry of framesToSend is written by this call.
					bytesToSend = framesToSend[sendCounter];

					string bytesString = "";

					for (int i = 0; i < bytesToSend.Length; i++)
					{
						bytesString += " " + bytesToSend[i];
					}

					var stringTosend = encoding.GetString(bytesToSend);

					log.Information(string.Format("Sended bytes: {0}", bytesString));
					log.Information("Sended string " + stringTosend);

					hardware.Write(bytesToSend);

					// Success and failure both end in Idle with isSending cleared, so a failed
					// write doesn't hold up later sends.
					isSending = false;
					CurrentState = State.Idle;
				}
				catch (Exception e)
				{
					CommonLib.ApplicationLogger.Log(string.Format("Exception in HL7LikeSessionProtocol.StartSending(): {0}", e));
					isSending = false;
					CurrentState = State.Idle;
				}
			}
		}
	}
}
