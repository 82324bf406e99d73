/*
 * Result-input payload: the directive lines to show and the ids of tests that are read-only.
 */
using System.Collections.Generic;
using LISDataAccess.Entities.ResultInputEntities;

namespace LISDataAccess.DataProviders.ResultInputProviders
{
    public class GetForInputData
    {
        public IEnumerable<ResultInputDirectiveLine> DirLines {get;set;}
        public long[] ReadOnlyTestsId { get; set; }
    }
}
