using System.Text;

namespace LISDataAccess.Enums
{
    // вынесено из TestRefValueResult. Для описания семантик в XAML
    /// <summary>
    /// Отображение семантики
    /// </summary>
    /// <remarks>Функции, которые можно объявить как методы в <see cref="TestRefValueResult"/>, 
    /// написаны как методы-расширения данного енумератора</remarks>
    public static class TestRefValueResultViewHelper
    {
        /// <summary>
        /// Псевдографическое представление семантики.
        /// </summary>
        public static string ToPseudoGraphic01(this TestRefValueResult value)
        {
            // Variant 1 currently shows the same output as variant 2.
            return ToPseudoGraphic02(value);
        }
        /// <summary>
        /// Псевдографическое представление семантики, вариант 2.
        /// </summary>
        public static string ToPseudoGraphic02(this TestRefValueResult value)
        {
            // Normal returns five spaces so that markers stay aligned in columns.
            if (value == TestRefValueResult.Normal)
                return "     ";
            StringBuilder result = new StringBuilder();
            // The outer markers are four characters wide while the others are five; any value not
            // listed yields an empty string.
            switch (value)
            {
                case TestRefValueResult.OutLeft:
                    return "<<*  ";
                case TestRefValueResult.CriticalLeft:
                    return "<*   ";
                case TestRefValueResult.Normal:
                    return "     ";
                case TestRefValueResult.CriticalRight:
                    return "   *>";
                case TestRefValueResult.OutRight:
                    return "  *>>";
                case TestRefValueResult.FarLeft:
                    return "<<<*";
                case TestRefValueResult.FarRight:
                    return "*>>>";
            }
            return result.ToString();
        }
    }
}
