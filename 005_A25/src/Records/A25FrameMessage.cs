/*
 * Turns each received frame into one record and stores it in the message. The frame is decoded
 * with the windows-1251 code page and given the In header, so the factory always builds a result
 * record. Every frame reports the message complete.
 */
using System;
using System.Text;
using A25.Records;
using DriverUtils.SessionLayer;

namespace A25.Records
{
    public class A25FrameMessage : FramedMessage<A25Record, A25Message>
    {
        public override FrameCheckResult AddFrame(byte[] frameBytes)
        {
            string lis = "";
            try
            {
                lis = Encoding.GetEncoding("windows-1251")
                       .GetString(frameBytes);

                lis = "In\t" + lis;
                A25Record rec = A25RecordFactory.CreateRecord(lis);
                PutRecord(rec);
                return FrameCheckResult.MessageComplete;
            }
            catch (Exception e)
            {
                // A line with fewer than five fields makes ReadData throw, and ends here as
                // malformed, with its decoded text logged.
                CommonLib.ApplicationLogger.Log(e);
                CommonLib.ApplicationLogger.Log(lis);
                return FrameCheckResult.MessageMalformed;
            }
        }
    }
}
