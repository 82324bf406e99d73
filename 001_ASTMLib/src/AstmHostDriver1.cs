/*
 * Host driver whose outgoing header leaves sender name, receiver id, access password and timestamp
 * empty, sets processing id "P" and version "1", and keeps the \^& delimiter definition. Incoming
 * headers are still checked against the configured ids.
 */
using AstmLib;
using AstmLib.Records;
using DriverUtils.SessionLayer;

namespace ASTMLib
{
    public class AstmHostDriver1<TSessionProtocol> : AstmHostDriver<TSessionProtocol, AstmSettings>
        where TSessionProtocol : class, IBiSessionLayerProtocol<AstmMessage, AstmMessage>, new()
    {
        protected override AstmHeaderRecord CreateHeaderRecord()
        {
            return new AstmHeaderRecord
                       {
                           [AstmHeaderRecordFields.DelimiterDefinition] = @"\^&",
                           [AstmHeaderRecordFields.SenderName] = "",
                           [AstmHeaderRecordFields.ReceiverId] = "",
                           [AstmHeaderRecordFields.AccessPassword] = "",
                           [AstmHeaderRecordFields.ProcessingId] = "P",
                           [AstmHeaderRecordFields.DateTime] = "",
                           [AstmHeaderRecordFields.VersionNo] = "1",
                       };
        }
    }
}
