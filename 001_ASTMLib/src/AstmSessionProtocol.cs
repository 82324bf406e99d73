/*
 * Adapts the generic ASTM-like session layer to ASTM control characters. It tells the base class
 * which single bytes mean enquiry, acknowledge, negative acknowledge, end of transmission and
 * frame start or end, and which bytes to send back. Outgoing records become strings, and
 * AstmFrameMessage cuts them into frames after its frame counter is reset.
 */
#region

using System.Linq;
using System.Text;
using ASTMLib;
using AstmLib.Defines;
using AstmLib.Records;
using CommonLib;
using DriverUtils.SessionLayer;

#endregion

namespace AstmLib
{
    public class AstmSessionProtocol : AstmLikeSessionProtocol<AstmFrameMessage, AstmMessage, AstmRecordBase, AstmMessage>
    {
        
        public AstmSessionProtocol(Encoding encoding) : base(encoding)
        {
        }

        public AstmSessionProtocol() : this(Encoding.ASCII)
        {
        }

        protected override void Ping()
        {
            // A ping and the start of a send both open with the same ENQ byte.
            hardware.Write(AstmMessages.ENQ);
        }


        protected override void StartSending()
        {
            hardware.Write(AstmMessages.ENQ);
        }

        protected override string[] MakeFrames(AstmMessage[] messages, bool isMakeFramesByMessages)
        {
            // Frame numbering restarts for every batch, so each send starts from the first number
            // again instead of continuing from the previous transmission.
            AstmFrameMessage.ClearFrameNumber();
            return AstmFrameMessage.MakeFrames(
                (from messageItem  in messages select (messageItem.ToString())).ToArray(), 
                isMakeFramesByMessages, encoding
           );
        }

        protected override byte[] GetACKOnNextFrame(AstmFrameMessage framedMessage)
        {
            return AstmMessages.ACK;
        }

        protected override byte[] GetNAK()
        {
            return AstmMessages.NAK;
        }

        protected override int getMessageTailCounter()
        {
            return 5;
        }

        protected override bool IsMessageEnd(byte[] bytes, int i)
        {
            // A frame also counts as ended once the index reaches 243, even when no ETX or ETB has
            // been seen.
            return bytes[i] == AstmChars.cETX || bytes[i] == AstmChars.cETB || i == 243;
        }

        protected override bool IsStartOfMessage(byte[] bytes, ref int i)
        {
            // Only the first byte is tested for STX, and the index moves forward one byte whether
            // or not the test passes.
            i++;
            return bytes[0] == AstmChars.cSTX;
        }

        protected override void sendOnMessageEnd()
        {
        }

        protected override bool IsEOT(byte[] bytes, int i)
        {
            // Like the other single-byte tests here, this looks only at the first byte and ignores
            // i.
            return bytes[0] == AstmChars.cEOT;
        }

        protected override bool IsPing(byte[] bytes)
        {
            // A ping reply and an ACK are recognised by the same ACK byte.
            return bytes[0] == AstmChars.cACK;
        }

        protected override byte[] GetLineBindOK()
        {
            return AstmMessages.ACK;
        }

        protected override bool IsLineBind(byte[] bytes)
        {
            return bytes[0] == AstmChars.cENQ;
        }

        protected override byte[] GetEOT()
        {
            return AstmMessages.EOT;
        }

        protected override bool IsACK(byte[] bytes)
        {
            return bytes[0] == AstmChars.cACK;
        }
        protected override bool IsNAK(byte[] bytes)
        {
            return bytes[0] == AstmChars.cNAK;
        }

        protected override bool IsEnquiry(byte[] bytes)
        {
            return bytes[0] == AstmChars.cENQ;
        }




    }
}
