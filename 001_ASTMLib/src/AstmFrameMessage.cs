/*
 * Frames outgoing ASTM text and reassembles incoming frames into records. MakeFrames cuts each
 * string into bodies of at most 240 characters and wraps each as STX, frame number, body, ETB or
 * ETX, two hex checksum digits, CR and LF, numbering frames from a static counter shared by all
 * calls. AddFrame takes one received frame, checks its layout and checksum, and buffers
 * intermediate ETB bodies. On an ETX frame it splits the buffered text on CR and LF and hands each
 * parsed record to PutRecord. Instance fields carry a multi-frame message between calls, so one
 * message's frames must reach the same instance in order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using AstmLib.Records;
using DriverUtils.SessionLayer;
using AstmLib.Defines;

namespace ASTMLib
{
    public class AstmFrameMessage : FramedMessage<AstmRecordBase, AstmMessage>
    {
        /// <summary>
        /// Seven characters of framing surround a full 240-character body: STX, frame number,
        /// terminator, two checksum digits, CR and LF.
        /// </summary>
        public const int MaxFrameLength = 247;
        public const int MaxFrameBodyLength = 240;

        /// <summary>
        /// Set after an ETX frame so that the next AddFrame call first advances the frame counter.
        /// </summary>
        private bool isComplete;
        // frame number
        private int FnCurrent = 1;
        // number byte of the last accepted ETB frame of the message being built, or -1
        private int lastFn = -1;
        /// <summary>
        /// Text of the bodies received so far for the current message; cleared only after an ETX
        /// frame.
        /// </summary>
        private StringBuilder messageString = new StringBuilder();

        /// <summary>
        /// Static, so the frame number continues across calls and instances. After 1..7 it wraps to
        /// 0, and only ClearFrameNumber sets it back to 1.
        /// </summary>
        private static int MakeFramesFN = 1;

        /// <summary>
        /// Each input string is framed separately. A 500-character string gives 500 / 240 + 1 = 3
        /// frames with bodies of 240, 240 and 20 characters, the first two ending in ETB and the
        /// last in ETX. A length that is an exact multiple of 240 ends with an ETX frame whose body
        /// is empty.
        /// </summary>
        public static string[] MakeFrames(string[] data, bool isMakeFramesByMessages, Encoding encoding)
        {
            if (isMakeFramesByMessages)
            {
                List<string> result = new List<string>(data.Length);
                for (int i = 0; i < data.Length; i++)
                {
                    string[] results = new string[data[i].Length / MaxFrameBodyLength + 1];
                    for (int r = 0; r < results.Length; r++)
                    {
                        if (r < results.Length - 1)
                        {
                            results[r] = MakeFramesFN + data[i].Substring(r * MaxFrameBodyLength, MaxFrameBodyLength) +
                                         AstmChars.cETB;
                        }
                        else
                        {
                            results[r] = MakeFramesFN + data[i].Substring(r * MaxFrameBodyLength,
                                                                          data[i].Length - r * MaxFrameBodyLength) +
                                         AstmChars.cETX;
                        }
                        // The checksum covers the frame number digit, the body and the terminator
                        // but not STX. It is their byte sum modulo 256, printed as two uppercase
                        // hex digits.
                        int checksum = checkSum(results[r]);
                        string checkstring = string.Format("{0:X2}", checksum);
                        results[r] = AstmChars.cSTX + results[r] + checkstring + "\r\n";
                        result.Add(results[r]);
                        MakeFramesFN++;
                        if (MakeFramesFN == 8)
                        {
                            MakeFramesFN = 0;
                        }
                    }
                }
                return result.ToArray();
            }
            else
            {
                // This branch encodes each chunk with the given encoding and puts each resulting
                // byte into the frame as one character. A character that encodes to several bytes
                // therefore becomes several frame characters; the split into 240-character chunks
                // happens before encoding.
                List<string> result = new List<string>(data.Length);
                for (int i = 0; i < data.Length; i++)
                {
                    string[] results = new string[data[i].Length / MaxFrameBodyLength + 1];
                    for (int r = 0; r < results.Length; r++)
                    {
                        if (r < results.Length - 1)
                        {
                            byte[] b = encoding.GetBytes(data[i].Substring(r * MaxFrameBodyLength, MaxFrameBodyLength));
                            StringBuilder sb = new StringBuilder();
                            foreach (byte t in b)
                            {
                                sb.Append((char) t);
                            }
                            results[r] = MakeFramesFN + sb.ToString() +
                                         AstmChars.cETB;
                        }
                        else
                        {
                            byte[] b =
                                encoding.GetBytes(data[i].Substring(r * MaxFrameBodyLength,
                                                                    data[i].Length - r * MaxFrameBodyLength));
                            StringBuilder sb = new StringBuilder();
                            foreach (byte t in b)
                            {
                                sb.Append((char) t);
                            }
                            results[r] = MakeFramesFN + sb.ToString() +
                                         AstmChars.cETX;
                        }
                        int checksum = checkSum(results[r]);
                        string checkstring = string.Format("{0:X2}", checksum);
                        results[r] = AstmChars.cSTX + results[r] + checkstring + "\r\n";
                        result.Add(results[r]);
                        MakeFramesFN++;
                        if (MakeFramesFN == 8)
                        {
                            MakeFramesFN = 0;
                        }
                    }
                }
                return result.ToArray();
            }
        }

        /// <summary>
        /// Byte 0 is taken as the frame number and counts in the checksum. The body runs to the
        /// first ETX or ETB, followed by two hex checksum characters, CR and LF.
        /// </summary>
        public override FrameCheckResult AddFrame(byte[] frameBytes)
        {
            // A previous call finished a message, so this frame starts a new one.
            if (isComplete)
            {
                nextMessage();
            }

            // frame number, terminator, two checksum characters, CR and LF
            if (frameBytes == null || frameBytes.Length < 6)
                return FrameCheckResult.CorruptedFrame;

            List<byte> message = new List<byte>();
            // Byte arithmetic wraps at 256, matching the two-digit field. For example, bytes
            // totalling 0x1FA leave 0xFA, so the frame must carry "FA".
            byte checkSum = frameBytes[0];

            int i = 1;
            // Stops at the first ETX or ETB, or five bytes before the end, which leaves room for
            // the terminator, two checksum characters, CR and LF.
            while (i < frameBytes.Length - 5 && frameBytes[i] != AstmChars.cETX && frameBytes[i] != AstmChars.cETB)
            {
                message.Add(frameBytes[i]);
                checkSum += frameBytes[i];
                i++;
            }

            char terminator = (char) frameBytes[i];
            checkSum += frameBytes[i];

            int checkSumValue;
            // The checksum field is parsed as hex in invariant culture; a non-hex pair rejects the
            // frame.
            if (!int.TryParse(new string(new[] {(char) frameBytes[i + 1], (char) frameBytes[i + 2]}), System.Globalization.NumberStyles.AllowHexSpecifier, System.Globalization.CultureInfo.InvariantCulture, out checkSumValue))
                return FrameCheckResult.CorruptedFrame;

            if (frameBytes[i + 3] != AstmChars.cCR)
                return FrameCheckResult.CorruptedFrame;

            if (frameBytes[i + 4] != AstmChars.cLF)
                return FrameCheckResult.CorruptedFrame;

            if (checkSumValue != checkSum)
                return FrameCheckResult.CorruptedFrame;

            // A repeat of the last accepted intermediate frame is acknowledged without
            // buffering its body again.
            if (lastFn >= 0 && frameBytes[0] == lastFn)
                return FrameCheckResult.IncompleteMessage;

            // Decoded with the instance's Encoding and appended. An ETB frame then remembers its
            // number, so an immediate repeat is ignored, and advances the frame counter.
            string m = Encoding.GetString(message.ToArray());
            messageString.Append(m);
            if (terminator == AstmChars.cETB)
            {
                isComplete = false;
                lastFn = frameBytes[0];
                nextFrame();
                return FrameCheckResult.IncompleteMessage;
            }
            if (terminator == AstmChars.cETX)
            {
                isComplete = true;
                lastFn = -1;

                // Text containing CR or LF holds several records, one per line, with empty lines
                // skipped; otherwise the whole text is one record. Records for which the factory
                // returns null are dropped.
                if (messageString.Length > 0)
                    if (messageString.ToString().Contains('\r'.ToString()) || messageString.ToString().Contains('\n'.ToString()))
                    {
                        foreach (var s in messageString.ToString().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            AstmRecordBase record = AstmRecordsFactory.CreateRecord(s);
                            if (record != null)
                                PutRecord(record);
                        }
                    }
                    else
                    {
                        AstmRecordBase record = AstmRecordsFactory.CreateRecord(messageString.ToString());
                        if (record != null)
                            PutRecord(record);
                    }
                messageString = new StringBuilder();
                return FrameCheckResult.CompleteMessage;
            }

            // Reached only when the scan stopped on a byte that is neither ETX nor ETB.
            return FrameCheckResult.CorruptedFrame;
        }

        /// <summary>
        /// Creates the inherited message only if none exists, so repeated calls keep the same
        /// instance.
        /// </summary>
        public void CreateMessage()
        {
            if (message == null)
            {
                message = new AstmMessage();
            }
        }

        /// <summary>
        /// Counts 1..7 and wraps to 0, the same cycle as MakeFramesFN.
        /// </summary>
        private void nextFrame()
        {
            FnCurrent++;
            if (FnCurrent == 8)
            {
                FnCurrent = 0;
            }
        }

        private void nextMessage()
        {
            nextFrame();
            isComplete = false;
        }

        /// <summary>
        /// Each character is truncated to a byte and the sum wraps modulo 256.
        /// </summary>
        private static byte checkSum(IEnumerable<char> packet)
        {
            byte sum = 0;
            foreach (char t in packet)
            {
                sum += (byte)t;
            }

            return sum;
        }

        /// <summary>
        /// Restarts outgoing numbering at 1 for all callers, since the counter is static.
        /// </summary>
        public static void ClearFrameNumber()
        {
            MakeFramesFN = 1;
        }
    }
}
