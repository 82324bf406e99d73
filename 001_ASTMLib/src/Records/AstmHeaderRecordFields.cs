/*
 * Header field positions. Because AstmHeaderRecord indexes without an offset, each value is the
 * fields array index itself, with DelimiterDefinition at 0.
 */
#region Used namespaces

using System.ComponentModel;

#endregion

namespace AstmLib.Records
{
	[TypeConverter(typeof(Defines.LocalizedEnumConverter))]
	public enum AstmHeaderRecordFields: int
    {
        DelimiterDefinition = 0,
        MessageControlId,
        AccessPassword,
        SenderName,
        SenderStreetAddress,
        ReservedField,
        SenderTelephoneNumber,
        CharacteristicsOfSender,
        ReceiverId,
        Comment,
        ProcessingId,
        VersionNo,
        DateTime
    }
}
