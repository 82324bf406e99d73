/*
 * Validation outcome for a directive: an overall result code plus one code per sample, each sample
 * identified by an optional id and a barcode.
 */
using LISDataAccess.Enums;

namespace LISDataAccess.DataProviders.SanbacProviders
{
    public class SanbacDirectiveValidationInfo
    {
        public ValidationResultCode DirectiveValidationCode { get; set; }

        public SanbacSampleValidationInfo[] SampleValidationInfo { get; set; }
    }

    public class SanbacSampleValidationInfo
    {
        public long? Id { get; set; }

        public string Barcode { get; set; }

        public ValidationResultCode Code { get; set; }
    }
}
