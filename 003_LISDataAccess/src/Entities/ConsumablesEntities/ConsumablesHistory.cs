/*
 * Holds consumables history records and the types for reporting on them. A history entry records
 * one operation on a lot, with date, amount, measure unit and the giving and taking persons. The
 * report subclass adds total and unit cost. AmountAndCost and MonthConsumablesData carry a monthly
 * summary of begin, end, debit and credit figures. A static event lets any listener learn that
 * history has changed.
 */
using System;
using LISDataAccess.Entities.Base;
using LISDataAccess.Entities.PersonEntities;

namespace LISDataAccess.Entities.ConsumablesEntities
{
    public class ConsumablesHistory : BasicEntity, IConsumableHistory
    {
        /// <summary>
        /// Static event, so each subscriber stays referenced until it unsubscribes.
        /// </summary>
        public static event EventHandler UpdateHistoryNeed;

        public static void RaiseUpdateHistoryNeed(object sender)
        {
            // Safe with no subscribers. ConsumablesLot.SaveNewAmount raises it after logging a
            // correction.
            UpdateHistoryNeed?.Invoke(sender, new EventArgs());
        }
        
        public DateTime Date { get; set; }       
        public ConsumablesHistoryOperation Operation { get; set; }      
        /// <summary>
        /// Nullable. ConsumablesLot sets it to true for entries made by amount corrections.
        /// </summary>
        public bool? Correction { get; set; }       
        public long IdLot { get; set; }        
        public string ConsumablesName { get; set; }        
        public decimal Amount { get; set; }

        public long IdMeasureUnit { get; set; }    
        public string MeasureUnit { get; set; }

        public PersonMini GivePerson { get; set; }
        public PersonMini TakePerson { get; set; }
    }

    public class ConsumablesHistoryReport : ConsumablesHistory
    {
        public decimal Cost { get; set; }
        public decimal? UnitCost { get; set; }
    }
    
    public class AmountAndCost
    {
        public decimal Amount { get; set; }
        public decimal Cost { get; set; }
    }
    
    public class MonthConsumablesData
    {
        public string Number { get; set; }
        public string Name { get; set; }
        public string MeasureUnit { get; set; }
        public string Dealer { get; set; }
        public AmountAndCost Begin { get; set; }
        public AmountAndCost End { get; set; }
        public AmountAndCost Debit { get; set; }
        public AmountAndCost Credit { get; set; }

        /// <summary>
        /// Creates all four totals up front so callers can add to them without null checks.
        /// </summary>
        public MonthConsumablesData()
        {
            Begin = new AmountAndCost();
            End = new AmountAndCost();
            Debit = new AmountAndCost();
            Credit = new AmountAndCost();
        }
    }
}
