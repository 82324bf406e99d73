/*
 * Implements the A25 link layer on an ASTM-like base protocol. The base class drives the exchange
 * and calls these overrides to recognise control bytes, answer frames and build frames to send.
 * Non-file levels use a handshake with line bids, alternating acknowledgements and EOT. The
 * file-system level reads a whole file as one message and writes no line bid. IsLineBind keeps
 * state between calls, so an EOT and a bid byte that arrive in separate reads are still
 * recognised.
 */
using System.Linq;
using System.Text;
using System.Collections.Generic;
using DriverUtils.SessionLayer;
using DriverUtils.PresentationLayer;
using DriverUtils.PhysicalLayer;
using DriverUtils.PhysicalLayer.FileSystem;
using A25.Records;
using CommonLib;
namespace A25
{
    public class A25SessionProtocol : AstmLikeSessionProtocol<A25FrameMessage, A25Message, A25Record, A25Message>
    {
        #region Constants
        private const byte LB = 0x01;
        private const byte LBO = 0x02;
        private const byte Enquiry = 0x05; //<ENQ>(INQUIRE), sent by Instrument to query Host status.
        private const byte ACK0 = 0x06; //<ACK0>(POSITIVE ACK), Receiver to Sender, for even-frames-count part of the message
        private const byte ACK1 = 0x03; //<ACK1>(POSITIVE COMPLEMENTARY), Receiver to Sender, for odd-frames-count part of the message
        private const byte NAK = 0x15;
        private const byte EOT = 0x04;
        #endregion Constants

        private bool EOTalready = false;

        private ISimpleLogger _log = ApplicationLogger.Logger;
        //Let's initialize session layer protocol with ASCII-encoding
        public A25SessionProtocol(Encoding encoding) : base(encoding) { }
        public A25SessionProtocol() : base(Encoding.ASCII) { }

        #region Implement abstract methods
        protected override byte[] GetACKOnNextFrame(A25FrameMessage framedMessage)
        {
            // The acknowledgement alternates with the frame count: an even count such as 4 is
            // answered with ACK0, and an odd count such as 3 with ACK1.
            byte sym = (framedMessage.FramesCount % 2) == 0 ? ACK0 : ACK1;
            return new byte[1] { sym };
        }

        protected override byte[] GetNAK()
        {
            return new byte[1] { NAK };
        }

        protected override int getMessageTailCounter()
        {
            return 3;
        }

        protected override bool IsMessageEnd(byte[] bytes, int currentPosition)
        {
            return bytes[currentPosition] == 0x30;
        }

        protected override bool IsStartOfMessage(byte[] bytes, ref int i)
        {
            byte b = bytes[i];
            // A message starts at the LB byte or at the same byte that IsMessageEnd treats as the
            // end.
            return (b == 0x01 || b == 0x30);
        }

        protected override void sendOnMessageEnd()
        {
        }

        protected override bool IsEOT(byte[] bytes, int i)
        {
            // Only the first byte of the buffer is tested, whatever position is passed.
            return bytes[0] == EOT;
        }

        protected override bool IsPing(byte[] bytes)
        {
            // The tested value equals ACK0, so a buffer starting with ACK0 passes both this check
            // and IsACK.
            return bytes[0] == 0x06;
        }

        protected override byte[] GetLineBindOK()
        {
            return new byte[] { ACK0 };
        }


        protected override bool IsLineBind(byte[] bytes)
        {
            // A one-byte read can hold only part of a bid. An EOT is remembered in EOTalready, and
            // a later single LB or LBO byte then counts as a line bid and clears the flag. For
            // example, reads of EOT and then LB return false and then true, while LB with no EOT
            // before it returns false.
            if (bytes.Length<2)
            {
                if (bytes[0] == EOT)
                    EOTalready = true;
                if ((bytes[0] == LB || bytes[0] == LBO) && EOTalready)
                {
                    EOTalready = false;
                    return true;
                }
                else
                    return false;
            }

            // Two or more bytes form a bid when the first is EOT and the second is LB or LBO; the
            // flag is left unchanged.
            return bytes[0] == EOT && (bytes[1] == LB || bytes[1] == LBO);
        }

        private static readonly byte[] LineBid = new byte[] { EOT, LB };

        protected override byte[] GetEOT()
        {
            return new byte[] { EOT };

        }

        protected override bool IsACK(byte[] bytes)
        {
            byte b = bytes[0];
            return b == ACK0 || b == ACK1;
        }

        protected override bool IsNAK(byte[] bytes)
        {
            return bytes[0] == NAK;
        }

        protected override bool IsEnquiry(byte[] bytes)
        {
            return bytes[0] == Enquiry;
        }

        protected override void Ping()
        {
            // Pinging sends the same EOT plus 0x01 sequence that a line bid is recognised by.
            // A file level takes no handshake, so nothing is written into the worklist file.
            if (!(hardware is FileSystemHardwareLevel))
                hardware.Write(LineBid);
        }

        /// <summary>
        /// A file from the file-system level arrives whole and holds no handshake bytes: each of its
        /// lines is one frame, and the file gives one message. Other levels use the handshake.
        /// </summary>
        protected override void readMessage(byte[] bytes, int len)
        {
            if (!(hardware is FileSystemHardwareLevel))
            {
                base.readMessage(bytes, len);
                return;
            }

            lock (cs)
            {
                A25FrameMessage fileMessage = new A25FrameMessage();
                int lineStart = 0;
                // Running the loop up to i == len lets a last line with no line break still become
                // a frame. The i == len test comes first, so bytes[len] is never read. For
                // example, A, CR, LF, B gives the frames A and B.
                for (int i = 0; i <= len; i++)
                {
                    // A line ends at CR, LF or the end of the file; empty lines are skipped.
                    if (i == len || bytes[i] == 0x0D || bytes[i] == 0x0A)
                    {
                        if (i > lineStart)
                            fileMessage.AddFrame(bytes.Skip(lineStart).Take(i - lineStart).ToArray());
                        lineStart = i + 1;
                    }
                }
                // If no frame produced a message, nothing is queued and no notification is raised.
                if (fileMessage.Message != null)
                {
                    messagesReceiveBuffer.Enqueue(fileMessage.Message);
                    notifyMessageReceived();
                }
            }
        }
        bool needNull = false;
        /// <summary>
        /// Frames are written inside MakeFrames, so nothing is done here.
        /// </summary>
        protected override void StartSending()
        {
            
        }

        protected override string[] MakeFrames(A25Message[] data, bool isMakeFramesByMessages)
        {
            List<string> msgs = new List<string>();
            foreach (A25Message msg in data)
            {
                ApplicationLogger.Information("FrameToSend: " + msg.ToString());
                msgs.Add(msg.ToString());
            }
            string[] ret = msgs.ToArray();
            framesToSend = new List<byte[]>();

            int i = 0;

            foreach (string s in ret)
            {
                // Each char is cast to a byte, which keeps only its low 8 bits, so the protocol's
                // Encoding is not used here.
                byte[] sendBuffer = new byte[s.Length];
                for (int j = 0; j < sendBuffer.Length; j++)
                    sendBuffer[j] = (byte)s[j];
                framesToSend.Add(sendBuffer);
                ++i;
                ApplicationLogger.Information("Frames: " + i.ToString());
            }

            sendCounter = 0;

            // All frames are written one after another in a single loop, with no acknowledgement
            // awaited between them.
            if (framesToSend != null)
                    if (framesToSend.Count > 0)
                        do
                        {
                            bytesToSend = framesToSend[sendCounter];
                            hardware.Write(bytesToSend);
                            sendCounter++;
                        } while (sendCounter < framesToSend.Count);

            framesToSend.Clear();

            isSending = false;
            CurrentState = 1;
            return data.Select(o => o.ToString()).ToArray();
        }
        #endregion Implement abstract methods
    }
}
