/*
 * Describes a directive received from outside, with an external barcode, its own
 * ExternalDirectiveLine list created empty and a receiving flag. The constructor marks it as
 * external.
 */
using System.Collections.ObjectModel;

namespace LISDataAccess.Entities.PreanaliticEntities
{
    public class ExternalDirective : DirectiveBase
    {
        public string ExternalBarcode { get; set; }
        public ObservableCollection<ExternalDirectiveLine> DirectiveLines { get; set; }
        public bool ForRecieving { get; set; }
        public ExternalDirective()
        {
            IsExternal = true;
            DirectiveLines = new ObservableCollection<ExternalDirectiveLine>();
        }
    }
}
