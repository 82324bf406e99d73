/*
 * Like AstmSessionProtocol2, STX starts a message, ETX or ETB ends one, and nothing is sent at
 * message end. Here, however, a two-byte buffer counts as a link request when either of its bytes
 * is ENQ.
 */
using System.Text;
using AstmLib;
using DriverUtils.SessionLayer;
using AstmLib.Defines;

namespace ASTMLib
{
    public class AstmSessionProtocolVariation2 : AstmSessionProtocol
    {
        public AstmSessionProtocolVariation2(Encoding encoding) : base(encoding)
        {
        }

        public AstmSessionProtocolVariation2() : this(Encoding.ASCII)
        {
        }

        protected override bool IsMessageEnd(byte[] bytes, int i)
        {
            return bytes[i] == AstmChars.cETX || bytes[i] == AstmChars.cETB;
        }

        protected override bool IsStartOfMessage(byte[] bytes, ref int i)
        {
            return bytes[i++] == AstmChars.cSTX;
        }

        protected override void sendOnMessageEnd()
        {
        }

        /// <summary>
        /// ENQ in the first byte is accepted at any length, and ENQ in the second byte only when
        /// the buffer has exactly two bytes.
        /// </summary>
        protected override bool IsLineBind(byte[] bytes)
        {
            if (bytes.Length == 2)
                return bytes[1] == AstmChars.cENQ || bytes[0] == AstmChars.cENQ;
            return bytes[0] == AstmChars.cENQ;
        }
    }
}
