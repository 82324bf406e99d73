/*
 * Holds the ASTM control characters as char constants. For the four that the session sends, it
 * also holds one-byte arrays ready to write. Each array holds the byte value of its matching char,
 * so the two classes stay in step.
 */
#region

using System;

#endregion

namespace AstmLib.Defines
{
    public class AstmChars
    {
        public const char cSOH = '\x1';
        public const char cENQ = '\x5';
        public const char cEOT = '\x4';
        public const char cACK = '\x6';
        public const char cNAK = '\x15';


        public const char cSTX = '\x2';
        public const char cETX = '\x3';
        public const char cETB = '\x17';
        public const char cDEL = '\x7F';

        public const char cCR = '\r';
        public const char cLF = '\n';


    }
    public class AstmMessages
    {
        public static readonly byte[] EOT = { Convert.ToByte(AstmChars.cEOT) };
        public static readonly byte[] ACK = { Convert.ToByte(AstmChars.cACK) };
        public static readonly byte[] NAK = { Convert.ToByte(AstmChars.cNAK) };
        public static readonly byte[] ENQ = { Convert.ToByte(AstmChars.cENQ) };

    }
}
