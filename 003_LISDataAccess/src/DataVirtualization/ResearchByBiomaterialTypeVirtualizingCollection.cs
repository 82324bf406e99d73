/*
 * A virtualizing list of lite research records narrowed to one biomaterial type. The constructor
 * passes two constant filters to the base class: an id equality filter and the department filter.
 * It keeps the first one so that IdBiomaterialType reads and writes that filter's value.
 */
using System.Linq;
using DataAccessBase.DataFilters;
using DataAccessBase.DataVirtualization;
using LISDataAccess.DataProviders.ResearchProviders;
using LISDataAccess.Entities.ResearchEntities;

namespace LISDataAccess.DataVirtualization
{
    public class ResearchByBiomaterialTypeVirtualizingCollection :
        VirtualizingCollection<ResearchLite, IBiomaterialTypeResearchItemsProvider, long>
    {
        private readonly EqualsFilterValue<long> _filter;

        public ResearchByBiomaterialTypeVirtualizingCollection() : base(
            new IFilterValue[]
                {
                    new EqualsFilterValue<long>
                        {
                            PropertyName = "idBiomaterialType"
                        },
                    DataAccess.IsByDepartmentFilter
                })
        {
            // Assumes the equality filter is the first entry of ConstFilterData, in the order
            // given above.
            _filter = (EqualsFilterValue<long>)ItemsProvider.ConstFilterData.First();
        }

        public long IdBiomaterialType
        {
            get { return _filter.Value; }
            set { _filter.Value = value; }
        }
    }
}
