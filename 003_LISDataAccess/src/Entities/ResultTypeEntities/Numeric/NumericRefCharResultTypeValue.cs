/*
 * Numeric result value tied to a reference characteristic, carrying its system name and whether it
 * depends on capture time. It can set the current result aside as an intermediate value and clear
 * it, after which "changed" and "equal" are judged against that intermediate value rather than
 * against the original result. ResetIntermediateValue only lowers the flag, so the stored value
 * stays but is ignored until the next SetIntermediateValue replaces it.
 */
using Utilities.Helpers;

namespace LISDataAccess.Entities.ResultTypeEntities.Numeric
{
    public class NumericRefCharResultTypeValue : NumericResultTypeValue,IRefCharResultTypeValue
    {
        #region IRefChar
        public string SystemName
        {
            get; private set;
        }
        public bool IsDependsOnCaptureTime { get; set; }

        #endregion

        #region Properties
        /// <summary>
        /// While an intermediate value is set, the result counts as changed if it differs from that
        /// value; otherwise the comparison is with the original result.
        /// </summary>
        public override bool IsNotOriginalValue
        {
            get
            {
                if (IsIntermediateValueSet)
                {
                    return !Equals(ResultValue, IntermediateValue);
                }
                return !Equals(ResultValue, OriginalResultValue);
            }
        }
        #endregion

        #region IntermediateValue
        public bool IsEqualsToIntermediateValue
        {
            get
            {
                // Without an intermediate value this is false, even when the result equals the
                // original. Example: result 5 is set aside, the result becomes null, and this
                // stays false until 5 is entered again.
                if (!IsIntermediateValueSet)
                {
                    return false;
                }
                return Equals(ResultValue, IntermediateValue);
            }
        }

        private NumericValue IntermediateValue { get; set; }
        private bool IsIntermediateValueSet { get; set; }
        #endregion

        #region Construction
        public NumericRefCharResultTypeValue(long id, long idRefChar, string refCharName,string refCharSystemName, bool isDependsOnCaptureTime, NumericValue value, NumericResultType data)
            : base(id, idRefChar, refCharName, value, data)
        {
            SystemName = refCharSystemName;
            IsDependsOnCaptureTime = isDependsOnCaptureTime;
        }
        #endregion

        #region Intermediate Values

        /// <summary>
        /// The current value is recorded as the intermediate value, then cleared. The method has
        /// an effect only once until the reset below.
        /// </summary>
        public void SetIntermediateValue()
        {
            if (!IsIntermediateValueSet)
            {
                IntermediateValue = ResultValue;
                ResultValue = null;
                IsIntermediateValueSet = true;
            }
        }

        public void ResetIntermediateValue()
        {
            // IntermediateValue is kept but no longer consulted; a later SetIntermediateValue
            // overwrites it with the then current result.
            IsIntermediateValueSet = false;
        }

        #endregion
    }
}
