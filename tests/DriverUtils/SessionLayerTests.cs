/*
 * Runs a unidirectional and a bidirectional STX/ETX session protocol side by side on one
 * FakeHardware. Both subscribe to the same hardware, so each Feed reaches both of them, and each
 * protocol queues the complete frames until the test drains them.
 */
using System.Collections.Generic;
using DriverUtils.PresentationLayer;
using DriverUtils.SessionLayer;
using Xunit;

namespace Tests.DriverUtils
{
    /// <summary>
    /// The simple STX/ETX session protocols over a hardware level fed by the test.
    /// </summary>
    public class SessionLayerTests
    {
        public class TextMessage : SimpleMessage
        {
            /// <summary>
            /// Holds the frame's text exactly as received, so assertions compare raw frame
            /// contents.
            /// </summary>
            public string Text;
            public override void ParseString(string dataString) { Text = dataString; }
        }

        /// <summary>
        /// A bidirectional protocol of the same frames; it sends nothing.
        /// </summary>
        private class SimpleBiDirectional : SimpleBiDirectionalSessionProtocol<TextMessage, string>
        {
            /// <summary>
            /// Consumes the STX by advancing i, while IsEOT only inspects the byte at i.
            /// </summary>
            protected override bool IsLineBind(byte[] bytes, ref int i) { return bytes[i++] == 2; }
            protected override bool IsEOT(byte[] bytes, int i) { return bytes[i] == 3; }
            protected override void Ping() { }
            protected override void Reset() { }
            protected override void StartSending() { }
            protected override string[] MakeFrames(string[] messages, bool isMakeFramesByMessages) { return messages; }
        }

        private static List<string> Received(ISessionLayerProtocol<TextMessage> protocol)
        {
            var texts = new List<string>();
            // ReadMessage returns null once the queue is empty, which ends the drain.
            for (var m = protocol.ReadMessage(); m != null; m = protocol.ReadMessage())
                texts.Add(m.Text);
            return texts;
        }

        [Fact]
        public void FramesSharingAChunk_OrAfterOtherBytes_AreEachReceived()
        {
            Wait.EnsureLogger();
            var uni = new SimpleUniDirectionalSessionProtocol<TextMessage>();
            var bi = new SimpleBiDirectional();
            var hw = new FakeHardware();
            uni.Start(hw, false);
            bi.Start(hw, false);

            // Chunk one holds A and B whole, a CR LF between frames and an unfinished C; the
            // second Feed completes it, giving CD.
            hw.Feed("\x02" + "A\x03\x02" + "B\x03\r\n\x02" + "C");
            hw.Feed("D\x03");

            Assert.Equal(new[] { "A", "B", "CD" }, Received(uni));
            Assert.Equal(new[] { "A", "B", "CD" }, Received(bi));
        }
    }
}
