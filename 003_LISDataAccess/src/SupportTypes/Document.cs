/*
 * Pairs an optional document type with its data and formats them as one display string.
 */
using System;
using LISDataAccess.Converters;
using LISDataAccess.Enums;

namespace LISDataAccess.SupportTypes
{
	public class Document : IDocument
	{
		public DocumentType? Type { get; set; }
		public string Data { get; set; }

		public string DocumentString { get { return this.ToString(); } }

		public override string ToString()
		{
			// A missing type or Other shows only the data; otherwise the converted type name
			// appears, followed by ": " and the data when present.
			if (Type == null || Type == DocumentType.Other) return Data;
			if (Data == null) return DocumentTypeEnumConverter.Instance.ConvertTo(Type, typeof (string)) as string;
			return DocumentTypeEnumConverter.Instance.ConvertTo(Type, typeof (string)) + ": " + Data;
		}
	}
}
