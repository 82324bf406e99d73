/*
 * Follows the same rules as AstmSessionProtocol1: a message starts at STX and ends at byte 0x03,
 * and EOT is written after each message. ENQ is checked at the second byte of a two-byte buffer,
 * otherwise at the first. The parameterless constructor passes ASCII straight to the base
 * constructor instead of going through the encoding constructor.
 */
using System.Text;
using AstmLib;
using DriverUtils.SessionLayer;
using AstmLib.Defines;

namespace ASTMLib
{
    public class AstmSessionProtocolVariation1 : AstmSessionProtocol
    {
        protected bool MessageStarted;

        public AstmSessionProtocolVariation1(Encoding encoding) : base(encoding)
        {
            
        }

        public AstmSessionProtocolVariation1() : base(Encoding.ASCII)
        {
            
        }

        protected override bool IsMessageEnd(byte[] bytes, int i)
        {
            return bytes[i] == 0x3;
        }

        protected override bool IsStartOfMessage(byte[] bytes, ref int i)
        {
            return bytes[i++] == AstmChars.cSTX;
        }

        /// <summary>
        /// Unlike IsStartOfMessage, this check leaves the index unchanged.
        /// </summary>
        protected bool IsMessageStart(byte[] bytes, int i)
        {
            return bytes[i] == AstmChars.cSTX;
        }

        protected override void sendOnMessageEnd()
        {
            hardware.Write(GetEOT());
        }

        protected override bool IsLineBind(byte[] bytes)
        {
            if (bytes.Length == 2)
                return bytes[1] == AstmChars.cENQ;
            return bytes[0] == AstmChars.cENQ;
        }
    }
}
