/*
 * Validation outcome holding a struct code and optional info; the result is valid when the code's
 * int value is zero.
 */
namespace DataAccessBase
{
    public class ValidationResult<T> where T : struct
    {
        public T Code { get; set; }
        public object ValidationInfo { get; set; }
        public bool IsValid { get { return (int)(object)Code == 0; } }
    }

    public class ValidationResult : ValidationResult<ValidationResultCode>
    {
    }
}
