/*
 * Comment record ('C'): a sequence slot plus the fields of AstmCommentRecordFields, read and
 * written by enum key through the base class's offset of one.
 */
using System;
using AstmLib.Defines;

namespace AstmLib.Records
{
	public class AstmCommentRecord: AstmRecordBase
	{
		
		public static void Register()
		{
			AstmRecordsFactory.Register<AstmCommentRecord>(RecordChars.C);
		}

		public AstmCommentRecord()
				:base(Enum.GetValues(typeof(AstmCommentRecordFields)).Length, RecordChars.C)
		{
			
		}

		public string this[AstmCommentRecordFields key]
		{
			get { return GetValue((int)key); }
			set { SetValue((int)key,value); }
		}
	}
}
