/*
 * Payment category row for table views. Setting Code raises PropertyChanged every time, even when
 * the new value equals the old one.
 */
using LISDataAccess.Entities.Base;
using Utilities.Helpers;

namespace LISDataAccess.Entities.PaymentCategoryEntities
{
    /// <summary>
    /// Категория оплаты(представление в таблицы)
    /// </summary>
    public class PaymentCategoryList : NameEntity
    {
        private string _code;

        /// <summary>
        /// Код
        /// </summary>
        public string Code
        {
            get { return _code; }
            set
            {
                _code = value;
                OnPropertyChanged(o => Code);
            }
        }
    }
}
