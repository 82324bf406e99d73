using System.Linq.Expressions;
using DataAccessBase;
using LISDataAccess.Entities.Base;
using Utilities.Helpers;

namespace LISDataAccess.Entities.ResultTypeEntities.Enum
{
    /// <summary>
    /// Значение результата типа "перечислимый", привязанного к характеристике типа <see cref="RefChar"/>,
    /// </summary>
    public class EnumRefCharResultTypeValue : EnumResultTypeValue, IRefCharResultTypeValue
    {
        /// <summary>Имя системной характеристики</summary>
        public string SystemName { get; private set; }

        /// <summary>Указывает, что "привязанные" характеристики типа могут изменяться в зависимости от времени взятия пробы для тестирования</summary>
        public bool IsDependsOnCaptureTime { get; set; }

        public override bool IsNotOriginalValue
        {
            get
            {
                // While an intermediate value is set, the comparison is against that value and not
                // the saved original.
                if (IsIntermediateValueSet)
                {
                    return !Equals(ResultValue, IntermediateValue);
                }

                return !Equals(ResultValue, OriginalResultValue);
            }
        }

        /// <summary>
        /// Сравнивает текущее значение результата и значение, установленное после выполнения пересчета
        /// <see cref="EnumResultTypeLayoutData.BindableRefVals"/>
        /// </summary>
        public bool IsEqualsToIntermediateValue
        {
            get
            {
                // Without an intermediate value this is always false, even if the values would
                // match.
                if (!IsIntermediateValueSet) return false;
                return Equals(ResultValue, IntermediateValue);
            }
        }

        /// <summary>Временное для хранения значение</summary>
        EnumValueEx IntermediateValue { get; set; }

        /// <summary>Указывает, что <see cref="IntermediateValue"/> установлен</summary>
        bool IsIntermediateValueSet { get; set; }

        ///<summary>Создает экземпляр класса</summary>
        public EnumRefCharResultTypeValue(long id, long idRefChar, string refCharName, string refCharSystemName, bool isDependsOnCaptureTime, EnumValueEx value, EnumResultType data)
            : base(id, idRefChar, refCharName, value, data)
        {
            SystemName = refCharSystemName;
            IsDependsOnCaptureTime = isDependsOnCaptureTime;
        }

        /// <summary>
        /// Устанавливает <see cref="IsIntermediateValueSet"/> = true,
        /// с последующим присвоением типу результата Default значения.
        /// </summary>
        public void SetIntermediateValue()
        {
            if (!IsIntermediateValueSet)
            {
                // The result is recorded as intermediate, then cleared. Repeated calls do nothing
                // until ResetIntermediateValue is called.
                IntermediateValue = ResultValue;
                ResultValue = null;
                IsIntermediateValueSet = true;
            }
        }

        /// <summary>
        /// Устанавливает <see cref="IsIntermediateValueSet"/> в false
        /// </summary>
        /// <remarks>Использовать ТОЛЬКО для <see cref="EnumResultTypeLayoutData.BindableRefVals"/></remarks>
        public void ResetIntermediateValue()
        {
            // Only the flag is cleared. The stored intermediate value stays but is no longer used.
            IsIntermediateValueSet = false;
        }
    }
}
