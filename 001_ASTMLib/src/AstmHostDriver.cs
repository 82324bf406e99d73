using DriverUtils.SessionLayer;

namespace AstmLib
{
    /// <summary>
    /// Host driver bound to AstmSettings as its settings type.
    /// </summary>
    public class AstmHostDriver<TSessionProtocol> : AstmHostDriver<TSessionProtocol, ASTMLib.AstmSettings> where TSessionProtocol : class, IBiSessionLayerProtocol<ASTMLib.AstmMessage, ASTMLib.AstmMessage>, new()
    {
        public AstmHostDriver() : base()
        {
        }
    }
}
