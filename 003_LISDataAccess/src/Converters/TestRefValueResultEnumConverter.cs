/*
 * Renders a TestRefValueResult as a five-slot marker string, with one slot each for OutLeft,
 * CriticalLeft, Normal, CriticalRight and OutRight.
 */
using LISDataAccess.Enums;
using Utilities.Converters;

namespace LISDataAccess.Converters
{
    public class TestRefValueResultEnumConverter : BasicEnumConverter<TestRefValueResultEnumConverter, TestRefValueResult>
    {
        public override string ConvertToString(TestRefValueResult value)
        {
            // Any value whose integer is 5 or more gets no marker and yields an empty string.
            if ((int)value >= 5)
            {
                return string.Empty;
            }
            return $"{GetSymbol(value, TestRefValueResult.OutLeft)}/{GetSymbol(value, TestRefValueResult.CriticalLeft)}{GetSymbol(value, TestRefValueResult.Normal)}{GetSymbol(value, TestRefValueResult.CriticalRight)}/{GetSymbol(value, TestRefValueResult.OutRight)}";
        }

        private static string GetSymbol(TestRefValueResult valueToConvert, TestRefValueResult valueToCompare)
        {
            return valueToConvert == valueToCompare ? "*" : "-";
        }
    }
}
