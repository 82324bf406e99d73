namespace ASTMLib.Defines
{
    /// <summary>
    /// States of the ASTM exchange that a session protocol sets itself. The numbers continue those
    /// of SessionLayerProtocol.State (Inactive 0, Idle 1, ... Sending 6), which AstmLikeSessionProtocol
    /// keeps in its int CurrentState.
    /// </summary>
    public static class ASTMSessionState
    {
        /// <summary>
        /// All frames are written; the next ACK ends the exchange with EOT.
        /// </summary>
        public const int WAIT_FOR_ACK = 7;
    }
}
