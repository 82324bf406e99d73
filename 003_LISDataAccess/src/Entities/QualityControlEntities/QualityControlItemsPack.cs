/*
 * A pack groups quality-control items under a name; the list class carries the summary fields
 * (creation time and method and test names) that the pack inherits.
 */
using System.Collections.ObjectModel;
using LISDataAccess.DataProviders.QualityControlProviders;

namespace LISDataAccess.Entities.QualityControlEntities
{
    public class QualityControlItemsPack : QualityControlItemsPackList, IQualityControlItemsPack
    {
        public ObservableCollection<QualityControlItem> Items { get; private set; }

        public QualityControlItemsPack()
        {
            // New packs get a default name from the current local time, formatted year-month-day
            // hour:minute.
            Name = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm");
            Items = new ObservableCollection<QualityControlItem>();
        }
    }

    public class QualityControlItemsPackList : Base.NameEntity, IQualityControlItemsPackList
    {
        public System.DateTime CreatedOn { get; set; }

        public string[] Methods { get; set; }
        public string[] Tests { get; set; }
    }
}
