/*
 * Converts nullable dates to ASTM date (yyyyMMdd) or date-time (yyyyMMddHHmmss) text, returning
 * null for null input, and parses such text back into a DateTime.
 */
using System;

namespace AstmLib
{
    public static class AstmHelper
    {
        public static string ConvertDateToAstmFormat( DateTime? date )
        {
            if ( date != null )
            {
                return string.Format( "{0:yyyyMMdd}", date );
            }

            return null;
        }

        public static string ConvertDateTimeToAstmFormat( DateTime? date )
        {
            if ( date != null )
            {
                return string.Format( "{0:yyyyMMddHHmmss}", date );
            }

            return null;
        }

        /// <summary>
        /// The first 8 characters are year, month and day, and text longer than 8 must carry hour,
        /// minute and second in the next 6. Null or empty text returns false with
        /// default(DateTime). int.Parse throws on non-digits, and Substring throws on text shorter
        /// than the fields it reads.
        /// </summary>
        public static bool ConvertDateTimeToString( string dateString, out DateTime date )
        {
            if ( !string.IsNullOrEmpty( dateString ) )
            {
                var year = int.Parse( dateString.Substring( 0, 4 ) );
                var month = int.Parse( dateString.Substring( 4, 2 ) );
                var day = int.Parse( dateString.Substring( 6, 2 ) );
                if ( dateString.Length > 8 )
                {
                    var hour = int.Parse( dateString.Substring( 8, 2 ) );
                    var minute = int.Parse( dateString.Substring( 10, 2 ) );
                    var second = int.Parse( dateString.Substring( 12, 2 ) );

                    date = new DateTime( year, month, day, hour, minute, second );
                }
                else
                {
                    date = new DateTime( year, month, day );
                }
                return true;
            }
            date = default(DateTime);
            return false;
        }
    }
}
