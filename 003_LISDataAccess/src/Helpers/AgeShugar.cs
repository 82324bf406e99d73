/*
 * Turns an age in days into a number and unit for display: CalcAge picks a unit by size from the
 * provider's age units, converts and floors the number, and the AgeToString overloads format that
 * pair as text. Ages within 0.05 of zero yield null throughout.
 */
using System;
using LISDataAccess.Entities.MeasureUnitEntities;
using Wintellect.PowerCollections;

namespace LISDataAccess.Helpers
{
    public static class AgeShugar
    {
        /// <summary>
        /// Высчитывает оптимальную единицу измерения возраста
        /// </summary>
        /// <param name="ageL">Возраст в днях</param>
        /// <returns>возвр null если возраст равен 0, возвр пару возраст,оптимальная_единица_измерения</returns>
         public static Pair<double,MeasureUnitCoefficient> CalcAge(double ageL)
        {
            // Если возраст == 0, ничего не делаем.
            if (Math.Abs(ageL - 0) < 0.05)
                return null;
            IMeasureUnitHelperDP muHelper = DataAccess.GetDataProvider<IMeasureUnitHelperDP>();
            var ageUnits = muHelper.GetAgeUnits();
            MeasureUnitCoefficient metric;
            // Bands are in input days: below 14, negatives included, keeps the input unit; 14 up
            // to 70 and 70 up to 730 pick the second and third units; 730 or more picks the
            // fourth. For example, 100 falls in the third band.
            if (ageL < 14)
                metric = ageUnits["{6E3C6B99-6BD1-4312-A0D3-AB9D4B6C4FB6}"];
            else if (ageL >= 14 && ageL < 70)
                metric = ageUnits["{D9C5606E-CBFA-4FDB-85BA-763C24F2D56E}"];
            else if (ageL >= 70 && ageL < 730)
                metric = ageUnits["{3F737EC8-60E6-4BC7-B284-56D2B53EA735}"];
            else
                metric = ageUnits["{BE4D47FC-8183-43D8-B423-AA73606C6012}"];
            // Only a unit other than the input one triggers conversion, so an age of 10 stays 10
            // unfloored, while larger ages are rounded down to whole units.
            if (metric.Id != ageUnits["{6E3C6B99-6BD1-4312-A0D3-AB9D4B6C4FB6}"].Id)
            {
                var v  = muHelper.Convert(ageL, ageUnits["{6E3C6B99-6BD1-4312-A0D3-AB9D4B6C4FB6}"], metric);
                ageL = Math.Floor(v);
            }
            return new Pair<double, MeasureUnitCoefficient>(ageL, metric);
        }

         /// <summary>
         /// Переводим возраст пациента в строку "возраст {единица_измерения}"
         /// </summary>
         /// <param name="ageInDays"></param>
         /// <returns></returns>
         public static string AgeToString(string ageInDays)
         {
             double days;
             // Unparsable text returns null, the same as a near-zero age.
             if (double.TryParse(ageInDays, out days))
             {
                 var metric = CalcAge(days);
                 if (metric == null)
                     return null;
                 return metric.First + " " + metric.Second.Name;
             }
             return null;
         }


         public static string AgeToString(double ageInDays)
         {
             var metric = CalcAge(ageInDays);
             if (metric == null)
                 return null;
             return metric.First + " " + metric.Second.Name;
         
         }
    }
}
