/*
 * Consumable item with a number, barcode, measure unit, alarm days, storage conditions and a list
 * of method ids. Tags is stored as raw text; each assignment re-parses it through TagHelper into
 * TagList and raises notifications for Tags, TagList and TagText together.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LISDataAccess.Entities.Base;
using LISDataAccess.Entities.MethodEntities;
using LISDataAccess.Helpers;

namespace LISDataAccess.Entities.ConsumablesEntities
{
    public class Consumables : NameEntity, IConsumables
    {
        private string tags;

        public string Number { get; set; }
        public string Barcode { get; set; }
        public long IdMeasureUnit { get; set; }
        public string MeasureUnit { get; set; }

        public string Tags
        {
            get => tags;
            set
            {
                tags = value;
                TagList = TagHelper.GetTags(tags);
                OnPropertyChanged(o => Tags);
                OnPropertyChanged(o => TagList);
                OnPropertyChanged(o => TagText);
            }
        }

        /// <summary>
        /// Rebuilt only by the Tags setter, so it always matches the last assigned tag text.
        /// </summary>
        public List<string> TagList { get; private set; }

        public string TagText
        {
            get
            {
                if (TagList == null)
                    return null;

                var strbuild = new StringBuilder();

                foreach (var tag in TagList)
                    strbuild.AppendFormat(tag != TagList.Last() ? "{0}, " : "{0}", tag);

                return strbuild.ToString();
            }
        }

        public int? AlarmDays { get; set; }

        public List<long> MethodIds { get; set; }

        public Consumables()
        {
            // Starts with an empty method id list, so callers can add ids without a null check.
            MethodIds = new List<long>();
        }

        public string StorageConditions { get; set; }
    }
}
