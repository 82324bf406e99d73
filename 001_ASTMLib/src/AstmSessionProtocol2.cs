/*
 * Session protocol variant in which STX starts a message, either ETX or ETB ends one, and nothing
 * is written at message end. ENQ detection matches AstmSessionProtocol1, and the parameterless
 * constructor uses ASCII.
 */
using AstmLib;
using DriverUtils.SessionLayer;
using System.Text;
using AstmLib.Defines;

namespace ASTMLib
{
    public class AstmSessionProtocol2 : AstmSessionProtocol
    {
        public AstmSessionProtocol2(Encoding encoding) : base(encoding)
        {
        }

        public AstmSessionProtocol2() : this(Encoding.ASCII)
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

        /// <summary>
        /// Empty, so this variant sends no EOT after a message.
        /// </summary>
        protected override void sendOnMessageEnd()
        {
        }

        protected override bool IsLineBind(byte[] bytes)
        {
            if (bytes.Length == 2)
                return bytes[1] == AstmChars.cENQ;
            return bytes[0] == AstmChars.cENQ;
        }
    }
}
