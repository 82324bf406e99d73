using System.Text;
using AstmLib;
using DriverUtils.SessionLayer;

namespace ASTMLib
{
    /// <summary>
    /// Session variant where ETX or ETB ends a message and nothing is sent afterwards.
    /// </summary>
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
            return bytes[i] == 0x3 || bytes[i] == 0x17;
        }

        protected override bool IsStartOfMessage(byte[] bytes, ref int i)
        {
            return bytes[i++] == 0x2;
        }

        protected override void sendOnMessageEnd()
        {
        }

        /// <summary>
        /// Unlike the other variants, a two-byte input counts as an ENQ if either byte is 0x05.
        /// </summary>
        protected override bool IsLineBind(byte[] bytes)
        {
            if (bytes.Length == 2)
                return bytes[1] == 0x05 || bytes[0] == 0x05;
            return bytes[0] == 0x05;
        }
    }
}
