/*
 * ASTM message whose text form holds one record per line. The string is split on CR and LF with
 * empty pieces dropped, and each piece becomes a record through AstmRecordsFactory.CreateRecord.
 */
using AstmLib;
using AstmLib.Records;
using DriverUtils.PresentationLayer;
using System;

namespace ASTMLib
{
    public class AstmMessage : Message<AstmRecordBase>
    {
        /// <summary>
        /// Create new message.
        /// </summary>
        public AstmMessage()
        {

        }

        /// <summary>
        /// Create new message.
        /// </summary>
        /// <param name="messageString">String representation of message.</param>
        public AstmMessage(string messageString) : base(messageString)
        {

        }

        protected override string[] splitString(string messageString)
        {
            return messageString.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        protected override AstmRecordBase createRecord(string recordString)
        {
            return AstmRecordsFactory.CreateRecord(recordString);
        }
    }
}
