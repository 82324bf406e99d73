/*
 * Query record ('Q') holding a sequence slot plus the fields of AstmQueryRecordFields, read and
 * written by enum key.
 */
using System;
using AstmLib.Defines;

namespace AstmLib.Records
{
	public class AstmQueryRecord: AstmRecordBase
	{
		
		public static void Register()
		{
			AstmRecordsFactory.Register<AstmQueryRecord>(RecordChars.Q);
		}

	    public AstmQueryRecord()
			:base(Enum.GetValues(typeof(AstmQueryRecordFields)).Length, RecordChars.Q)
		{
			
		}

		public string this[AstmQueryRecordFields key]
		{
			get { return GetValue((int)key); }
			set { SetValue((int)key,value); }
		}
	}
}
