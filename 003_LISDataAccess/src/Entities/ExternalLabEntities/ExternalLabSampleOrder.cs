using System.Collections.ObjectModel;
using Utilities.Helpers;

using LISDataAccess.Entities.Base;

namespace LISDataAccess.Entities.ExternalLabEntities
{
    /// <summary>
    /// Пробирка в заказе для внешней лабы
    /// </summary>
    public class ExternalLabSampleOrder : BasicEntity, DataAccessBase.IBarcodableEntity
    {
        /// <summary>
        /// ID External laboratory
        /// </summary>
        public long IdExternalLab { get; set; }

        /// <summary>
        /// External Lab Name
        /// </summary>
        public string ExternalLabName { get; set; }

        /// <summary>
        /// Barcode
        /// </summary>
        public string Barcode { get; set; }

        /// <summary>
        /// Orders
        /// </summary>
        public ObservableCollection<SampleOrder> SampleOrders { get; private set; }

        /// <summary>
        /// .ctor
        /// </summary>
        public ExternalLabSampleOrder()
        {
            // The collection is created here and is never null.
            this.SampleOrders = new ObservableCollection<SampleOrder>();
        }
    }
}
