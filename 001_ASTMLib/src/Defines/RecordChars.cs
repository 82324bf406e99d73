/*
 * Letters that open each record line. The record classes register under them so that
 * AstmRecordsFactory can pick a class from a line's first character.
 */
namespace AstmLib.Defines
{
    public class RecordChars
    {
		public const char C = 'C';
        public const char H = 'H';
        public const char O = 'O';
        public const char P = 'P';
        public const char Q = 'Q';
        public const char R = 'R';
        public const char L = 'L';
        public const char M = 'M';
        public const char T = 'T';
        public const char U = 'U';
        public const char I = 'I';
    }
}
