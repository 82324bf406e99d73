/*
 * The ordinary directive: DirectiveBase header data plus its own DirectiveLine list and reference
 * values, both created empty.
 */
using System.Collections.ObjectModel;
using LISDataAccess.Entities.AnaliticEntities;
using LISDataAccess.Entities.CorporationEntities;
using LISDataAccess.Entities.ResultTypeEntities;
using Utilities.Helpers;

namespace LISDataAccess.Entities.PreanaliticEntities
{
    public class Directive : DirectiveBase
    {
        public ObservableCollection<DirectiveLine> DirectiveLines { get; set; }
        /// <summary>
        /// The setter is private, so callers change the contents of this collection rather than
        /// replacing it.
        /// </summary>
        public ObservableCollection<IRefCharResultTypeValue> RefCharValues { get; private set; }

        public bool IsDraft { get; set; }

        public Directive()
        {
            DirectiveLines = new ObservableCollection<DirectiveLine>();
            RefCharValues = new ObservableCollection<IRefCharResultTypeValue>();
        }

    }
}
