/*
 * A session variant that writes every prepared frame right after the ENQ, without waiting for a
 * go-ahead, and then waits for one ACK. Each received message end is answered with an ACK. The
 * constructors are protected, so only derived classes can create it.
 */
#region

using System.Text;
using ASTMLib;
using ASTMLib.Defines;
using AstmLib.Defines;
using CommonLib;
using DriverUtils.SessionLayer;

#endregion

namespace AstmLib
{
    public class AstmSessionProtocolNoFrames: AstmSessionProtocol
    {


        protected AstmSessionProtocolNoFrames(Encoding encoding)
            : base(encoding)
        {
        }

        protected AstmSessionProtocolNoFrames()
            : this(Encoding.GetEncoding("windows-1251"))
        {
        }


        protected override void StartSending()
        {
            base.StartSending();
            Send();
            CurrentState = ASTMSessionState.WAIT_FOR_ACK;
        }

        protected virtual void Send()
        {
            foreach (var frameToSend in framesToSend)
            {
                hardware.Write(frameToSend);
            }
        }

        protected AstmMessage CreateMessage(string fromstring)
        {
            return new AstmMessage(fromstring);
        }

        protected override void sendOnMessageEnd()
        {
            hardware.Write(GetACKOnNextFrame(null));
        }
    }
}
