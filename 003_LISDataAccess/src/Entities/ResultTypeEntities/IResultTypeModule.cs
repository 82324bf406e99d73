using System.Data;
using LISDataAccess.Entities.ResultInputEntities;
using LISDataAccess.Enums;
using DataAccessBase;

namespace LISDataAccess.Entities.ResultTypeEntities
{
    /// <summary>
    /// Plug-in for one result type: editing, parsing, intervals and display.
    /// </summary>
    public interface IResultTypeModule
    {
        string Name { get; }
        ResultType Type { get; }

        /// <summary>
        /// Whether this type may be used in test reference values.
        /// </summary>
        bool CanBeUsedInTestRefValues { get; }
        /// <summary>
        /// Whether this type may be used in method test limits.
        /// </summary>
        bool CanBeUsedInMethodTestLimitValues { get; }

        /// <summary>
        /// Adds this type's extra print data to the data set for one test result.
        /// </summary>
        void ExtractAdditionalData4Print(DataSet ds, long idTestResult, string value);

		IResultTypeEditControl CreateEditControl(IResultTypeEntity entity);

        /// <summary>
        /// Конвертация из единого представления результата
        /// </summary>
        /// <param name="value">данные единого представления результат</param>
        /// <param name="resultHolder">холдер результата, в который будет установлен результат</param>
        /// <returns>текстовое представление нераспознанного остатка</returns>
        string TryParseFromURV(UnifiedResultValue value, IResultTypeValue resultHolder);

        /// <summary>
        /// Созадние нового интервала
        /// </summary>
        /// <param name="resultTypeData">результат источника</param>
        /// <param name="idRefChar">Id характеристики</param>
        /// <returns>новый интервал</returns>
        IResultTypeIntervalValue CreateIntervalValue(IResultTypeData resultTypeData, long? idRefChar);

        /// <summary>
        /// Turns a raw value into its display text; extra parameters depend on the module.
        /// </summary>
        string ConvertToDisplayValue(object value, params object[] parameters);
    }
}
