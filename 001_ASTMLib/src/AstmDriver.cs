/*
 * Shared base of the ASTM drivers. It keeps the sender id, receiver id and access password taken
 * from the settings and checks each incoming message's header against them. It then walks the
 * remaining records until a termination record, raising QueryReceived and CommentReceived. The
 * walk calls the virtual ProcessRecord, which subclasses override to consume runs of records; the
 * moved flag tells the walk that Current already points at an unhandled record. Outgoing requests
 * are built from CreateHeaderRecord and CreateTerminationRecord, and Initialize must run first
 * because the three ids start out null.
 */
using System;
using AstmLib.Records;
using DriverUtils;
using DriverUtils.SessionLayer;
using CommonLib;
using DriverUtils.PresentationLayer;

namespace AstmLib
{
    public class AstmDriver<TSessionProtocol, TAstmSettings> : Driver<ASTMLib.AstmMessage, ASTMLib.AstmMessage, TSessionProtocol, TAstmSettings>
        where TSessionProtocol : class, IBiSessionLayerProtocol<ASTMLib.AstmMessage, ASTMLib.AstmMessage>, new()
        where TAstmSettings : DriverSettingsBase, IAstmSettings, new()
    {
        private string _senderId;
        private string _receiverId;
        private string _accessPassword;

        #region Constructor(s)

        /// <summary>
        /// Registration happens in the constructor, so it has run before this driver processes or
        /// builds any message.
        /// </summary>
        public AstmDriver()
            : base()
        {
            AstmHeaderRecord.Register();
            AstmCommentRecord.Register();
            AstmTerminationRecord.Register();
            AstmQueryRecord.Register();
            AstmOrderRecord.Register();
            AstmPatientRecord.Register();
            AstmResultRecord.Register();
        }

        #endregion

        #region Properties

        public string SenderId
        {
            get { return _senderId; }
        }

        public string ReceiverId
        {
            get { return _receiverId; }
        }

        public string AccessPassword
        {
            get { return _accessPassword; }
        }

        #endregion
        
        public event Action<AstmCommentRecord> CommentReceived;

        public event Action<AstmQueryRecord> QueryReceived;

        #region Driver Settings

        /// <summary>
        /// Copies the three ids before handing the settings to the base Initialize. Later changes
        /// to the settings object are therefore not seen by the header check or by
        /// CreateHeaderRecord.
        /// </summary>
        public override void Initialize( TAstmSettings settings )
        {
            _receiverId = settings.ReceiverId;
            _senderId = settings.SenderId;
            _accessPassword = settings.AccessPassword;
            base.Initialize( settings );
        }

        #endregion

        #region Processing messages

        /// <summary>
        /// The first record must be a header whose sender name, with trailing CR removed, equals
        /// the configured receiver id, and whose access password equals the configured password.
        /// Otherwise an error is logged and the whole message is dropped. A message whose first
        /// record is not a header is ignored without logging.
        /// </summary>
        protected override void ProcessMessage( ASTMLib.AstmMessage message )
        {
            if ( message.MoveNext() )
            {
                AstmHeaderRecord headerRecord = message.Current as AstmHeaderRecord;
                if ( headerRecord != null )
                {
                    string displaySenderName =
                        headerRecord [ AstmHeaderRecordFields.SenderName ].TrimEnd( '\r' );

                    if ( displaySenderName != _receiverId
                         || headerRecord [ AstmHeaderRecordFields.AccessPassword ] != _accessPassword )
                    {
                        ApplicationLogger.Error( "Incorrect _receiverId or _accessPassword password, should be {0} ", _receiverId);
                        return;
                    }

                    // Each pass first advances to the next record. A termination record stops
                    // processing even if records follow it.
                    while ( message.MoveNext() )
                    {
                        bool moved;

                        if (message.Current is AstmTerminationRecord)
                        {
                            return;
                        }

                        // ProcessRecord may advance the message itself. When it sets moved, the
                        // record it stopped on is Current but not yet handled, so it is dispatched
                        // again here without calling MoveNext. For P, O, Q the patient handler
                        // consumes O and stops on Q with moved true, and the second pass raises
                        // QueryReceived for Q.
                        do 
                        {
                            // Reset before every call because the flag is passed by reference and
                            // the handlers only ever set it to true.
                            moved = false;
                            ProcessRecord(message, ref moved);
                        } 
                        while (moved) ;
                        
                    }
                }
            }
        }

        /// <summary>
        /// Queries go to QueryReceived and comments to CommentReceived. Any other record type is
        /// ignored with moved left false, so the walk advances past it.
        /// </summary>
        protected virtual void ProcessRecord(ASTMLib.AstmMessage message, ref bool moved)
        {
            var queryRecord = message.Current as AstmQueryRecord;
            if (queryRecord != null)
            {
                if (QueryReceived != null)
                {
                    QueryReceived(queryRecord);
                }                
            }
            else
            {
                var commentRecord = message.Current as AstmCommentRecord;
                if (commentRecord != null)
                {
                    if (CommentReceived != null)
                    {
                        CommentReceived(commentRecord);
                    }
                }
            }
        }

        #endregion

        #region Sending Messages

        /// <summary>
        /// Builds a header and a query whose starting and ending range ids both hold the barcode.
        /// Unlike RequestAllSamples, it adds no termination record and goes through SendMessage
        /// rather than SessionProtocol.
        /// </summary>
        public virtual void RequestSample(string barcode)
        {
            ASTMLib.AstmMessage request = new ASTMLib.AstmMessage();
            request.AddRecord(CreateHeaderRecord());

            var queryRecord = new AstmQueryRecord();
            queryRecord[AstmQueryRecordFields.StartingRangeId] = barcode;
            queryRecord[AstmQueryRecordFields.EndingRangeId] = barcode;

            request.AddRecord(queryRecord);

            SendMessage(request);
        }

        /// <summary>
        /// Asks for every sample by putting "ALL" in the starting range id. Nothing is sent when
        /// SessionProtocol is null. A send failure is only logged, while a failure while building
        /// the message is logged and rethrown wrapped in a new Exception.
        /// </summary>
        public virtual void RequestAllSamples()
        {
            try
            {
                if (SessionProtocol != null)
                {
                    ASTMLib.AstmMessage request = new ASTMLib.AstmMessage();

                    request.AddRecord( CreateHeaderRecord() );

                    var queryRecord = new AstmQueryRecord();
                    queryRecord[ AstmQueryRecordFields.StartingRangeId ] = "ALL";
                    request.AddRecord( queryRecord );
                    request.AddRecord( CreateTerminationRecord() );
                    try
                    {
                        SessionProtocol.SendMessages(new[] { request });
                    }
                    catch (Exception ex)
                    {
                        ApplicationLogger.Log(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                ApplicationLogger.Log(ex);
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Answers a query with no data: an empty patient record, and one order that echoes the
        /// query's starting range id as specimen id and its universal test id with report type
        /// "QY". A termination record with code "N" follows, and all three carry sequence number 1.
        /// </summary>
        public void SendEmptyReplyForQuery( AstmQueryRecord queryRecord )
        {
            ASTMLib.AstmMessage request = new ASTMLib.AstmMessage();
            request.AddRecord(CreateHeaderRecord());

            AstmPatientRecord patient = new AstmPatientRecord();
            patient.SectionNumber = 1;
            request.AddRecord(patient);

            AstmOrderRecord order = new AstmOrderRecord();
            order.SectionNumber = 1;
            order[AstmOrderRecordFields.SpecimenId] = queryRecord[AstmQueryRecordFields.StartingRangeId];
            order[AstmOrderRecordFields.UniversalTestId] = queryRecord[AstmQueryRecordFields.UniversalTestId];
            order[AstmOrderRecordFields.ReportTypes] = "QY";
            request.AddRecord(order);

            AstmTerminationRecord termination = new AstmTerminationRecord();
            termination.SectionNumber = 1;
            termination[AstmTerminationRecordFields.TerminationCode] = "N";
            request.AddRecord(termination);

            SendMessage(request);
        }

        #endregion

        #region AstmHeaderRecords

        /// <summary>
        /// AstmHostDriver1 overrides this. Here the header gets the delimiter definition \^&amp;
        /// (verbatim string), the configured ids and password, processing id "P", and the current
        /// local time as yyyyMMddHHmmss.
        /// </summary>
        protected virtual AstmHeaderRecord CreateHeaderRecord()
        {
            var headerRecord = new AstmHeaderRecord();
            headerRecord[AstmHeaderRecordFields.DelimiterDefinition] = @"\^&";

            headerRecord[AstmHeaderRecordFields.SenderName] = _senderId;
            headerRecord[AstmHeaderRecordFields.ReceiverId] = _receiverId;
            headerRecord[AstmHeaderRecordFields.AccessPassword] = _accessPassword;
            headerRecord[AstmHeaderRecordFields.ProcessingId] = "P";
            headerRecord[AstmHeaderRecordFields.DateTime] = AstmHelper.ConvertDateTimeToAstmFormat(DateTime.Now);
            return headerRecord;
        }

        /// <summary>
        /// Termination code "N" with sequence number 1; used by RequestAllSamples, SendResults and
        /// Order.
        /// </summary>
        protected AstmTerminationRecord CreateTerminationRecord()
        {
            var rec = new AstmTerminationRecord();
            rec[AstmTerminationRecordFields.TerminationCode] = "N";
            rec.SectionNumber = 1;
            return rec;
        }

        #endregion

        /// <summary>
        /// Accepts exactly 8 characters as yyyyMMdd or 14 as yyyyMMddHHmmss. Any other length, or a
        /// part that int.TryParse rejects, yields null.
        /// </summary>
        public static DateTime? ConvertDateFromAstmFormat( string date )
        {
            if ( date.Length == 8 )
            {
                string year = date.Substring( 0, 4 );
                string month = date.Substring( 4, 2 );
                string day = date.Substring( 6, 2 );

                int yearI;
                int monthI;
                int dayI;

                if ( int.TryParse( year, out yearI )
                     && int.TryParse( month, out monthI )
                     && int.TryParse( day, out dayI ) )
                {
                    return new DateTime( yearI, monthI, dayI );
                }
            }
            else if ( date.Length == 14 )
            {
                string year = date.Substring( 0, 4 );
                string month = date.Substring( 4, 2 );
                string day = date.Substring( 6, 2 );
                string hour = date.Substring( 8, 2 );
                string min = date.Substring( 10, 2 );
                string sec = date.Substring( 12, 2 );

                int yearI;
                int monthI;
                int dayI;
                int hourI;
                int minI;
                int secI;

                if ( int.TryParse( year, out yearI )
                     && int.TryParse( month, out monthI )
                     && int.TryParse( day, out dayI )
                     && int.TryParse( hour, out hourI )
                     && int.TryParse( min, out minI )
                     && int.TryParse( sec, out secI ) )
                {
                    return new DateTime( yearI, monthI, dayI, hourI, minI, secI );
                }
            }

            return null;
        }
    }
}
