/*
 * An external lab with an observable collection of directive line orders and two counters that
 * raise change notifications. The counters are plain stored values and are not computed from
 * Orders. Setting OrdersCount also resets SelectedOrdersCount to the same total, so assign
 * OrdersCount first and SelectedOrdersCount afterwards, or the selection count is overwritten.
 */
using LISDataAccess.Entities.Base;
using System.Collections.ObjectModel;

namespace LISDataAccess.Entities.ExternalLabEntities
{
    /// <summary>
    /// Сущность внешней лаборатории
    /// </summary>
    public class ExternalLabOrder : NameEntity
    {
        #region Orders

        /// <summary>
        /// Заказы
        /// </summary>
        public ObservableCollection<DirectiveLineOrder> Orders { get; set; }

        #endregion

        #region SelectedOrdersCount

        private int selectedOrdersCount;
        /// <summary>
        /// Выбранных заказов
        /// </summary>
        public int SelectedOrdersCount
        {
            get
            {
                return selectedOrdersCount;
            }
            set
            {
                // The notification is raised only when the value actually changes.
                if (selectedOrdersCount != value)
                {
                    selectedOrdersCount = value;
                    this.OnPropertyChanged(o => this.SelectedOrdersCount);
                }
            }
        }

        #endregion

        #region OrdersCount

        private int ordersCount;
        /// <summary>
        /// Всего заказов
        /// </summary>
        public int OrdersCount
        {
            get
            {
                return ordersCount;
            }
            set
            {
                if (ordersCount != value)
                {
                    ordersCount = value;
                    // Example: changing OrdersCount from 3 to 5 sets SelectedOrdersCount to 5 and
                    // raises its notification before the one for OrdersCount. Assigning the same
                    // total leaves the selection count untouched.
                    this.SelectedOrdersCount = value;
                    this.OnPropertyChanged(o => this.OrdersCount);
                }
            }
        }

        #endregion
    }
}
