/*
 * A consumables lot with observable number, dates, comment and consumable name, plus unit cost and
 * amounts. The remaining Amount is not stored: it is derived from StartAmount minus
 * WriteOffTotalAmount. NeedSaveAfterNextChange is a one-shot switch: while it is set, the next
 * property notification or Amount assignment saves the lot through IConsumableLotManager, and the
 * switch is then cleared even if the save throws.
 */
using System;
using System.ComponentModel.DataAnnotations;
using LISDataAccess.DataProviders.ConsumableProviders;
using LISDataAccess.Entities.Base;
using LISDataAccess.Entities.CorporationEntities;

namespace LISDataAccess.Entities.ConsumablesEntities
{
    public class ConsumablesLot : BasicEntity, IConsumableLot, IConsumableLotWriteOfAmount
    {
        private string _number;
        public string Number
        {
            get => _number;
            set
            {
                _number = value;
                OnPropertyChanged(o => Number);
            }
        }

        private DateTime _entryDate;
        public DateTime EntryDate
        {
            get => _entryDate;
            set
            {
                _entryDate = value;
                OnPropertyChanged(o => EntryDate);
            }
        }

        private DateTime? _expirationDate;
        public DateTime? ExpirationDate
        {
            get => _expirationDate;
            set
            {
                _expirationDate = value;
                OnPropertyChanged(o => ExpirationDate);
            }
        }

        public long IdConsumable { get; set; }

        /// <summary>
        /// Reads null while Consumables is null. Setting it creates an empty Consumables first and
        /// then stores the name there.
        /// </summary>
        public string ConsumableName
        {
            get => Consumables?.Name;
            set
            {
                if (Consumables == null)
                    Consumables = new Consumables();
                Consumables.Name = value;
                OnPropertyChanged(o => ConsumableName);
            }
        }

        public string Tags { get; set; }
        public Consumables Consumables { get; set; }
        public long IdMeasureUnit { get; set; }
        public string MeasureUnit { get; set; }

        private string _comment;
        public string Comment
        {
            get => _comment;
            set
            {
                _comment = value;
                OnPropertyChanged(o => Comment);
            }
        }
        
        public decimal UnitCost { get; set; }
        public decimal StartAmount { get; set; }

        public decimal WriteOffTotalAmount { get; set; }

        /// <summary>
        /// Remaining amount. For example, StartAmount 10 and WriteOffTotalAmount 3 give 7.
        /// </summary>
        public decimal Amount
        {
            get => StartAmount - WriteOffTotalAmount;
            set
            {
                // An assignment only has an effect through SaveNewAmount: it needs a non-negative
                // value that differs from the current Amount while the save switch is set.
                // Otherwise the value is not stored and only notifications are raised.
                if (value >= decimal.Zero && value != Amount && NeedSaveAfterNextChange)
                {
                    try
                    {
                        SaveNewAmount(value);
                    }
                    finally
                    {
                        // Cleared before the notifications below, so the override does not save
                        // the lot a second time. If the value was rejected, the switch is still
                        // set and the Amount notification saves the unchanged lot once.
                        NeedSaveAfterNextChange = false;
                    }
                }
                OnPropertyChanged(o => Amount);
                OnPropertyChanged(o => Cost);
            }
        }

        /// <summary>
        /// Derived on each read, for example UnitCost 2.5 × Amount 4 = 10.
        /// </summary>
        public decimal Cost => UnitCost * Amount;
        public long? IdDealer { get; set; }
        public CorporationList Dealer { get; set; }
        public bool NeedSaveAfterNextChange { get; set; }

        protected override void OnPropertyChanged(System.Linq.Expressions.Expression<Func<object, object>> property)
        {
            base.OnPropertyChanged(property);
            // Any notifying setter triggers this save when the switch is set, not only Amount.
            if (NeedSaveAfterNextChange)
            {
                try
                {
                    DataAccess.GetDataProvider<IConsumableLotManager>().Save(this);
                }
                finally
                {
                    NeedSaveAfterNextChange = false;
                }
            }
        }

        public void SaveNewAmount(decimal newAmount)
        {
            // Example: Amount 7 set to 5 gives a difference of -2, WriteOffTotalAmount rises from
            // 3 to 5, and a WriteOff of 2 is logged.
            var difference = newAmount - Amount;
            // Raising the amount lowers the write-off total. For example, 5 set to 8 gives a
            // difference of 3, the total drops from 5 to 2, and an Entry of 3 is logged.
            WriteOffTotalAmount -= difference;
            // The lot is saved before its history entry, so a failing lot save logs nothing.
            DataAccess.GetDataProvider<IConsumableLotManager>().Save(this);
            var item = new ConsumablesHistory
            {
                IdLot = Id,
                IdMeasureUnit = IdMeasureUnit,
                Amount = difference > 0 ? difference : -difference,
                Operation = difference > 0 ? ConsumablesHistoryOperation.Entry : ConsumablesHistoryOperation.WriteOff,
                Correction = true,
                Date = DateTime.Now.Date
            };
            DataAccess.GetDataProvider<IConsumablesHistoryManager>().Save(item);
            ConsumablesHistory.RaiseUpdateHistoryNeed(this);
        }
    }

    /// <summary>
    /// Minimal lot form that carries just the id and the write-off total.
    /// </summary>
    public class ConsumablesLotWriteOffAmount : BasicEntity, IConsumableLotWriteOfAmount
    {
        public decimal WriteOffTotalAmount { get; set; }
    }
}
