/*
 * Abstract base for result type data that names its ResultType and states whether GetDefaultValue
 * may be called. ResultTypeValueBase checks that flag before asking for the default.
 */
using System.Linq.Expressions;

using DataAccessBase;
using LISDataAccess.Enums;

namespace LISDataAccess.Entities.ResultTypeEntities
{
    public abstract class ResultTypeDataBase<T> : BasicEntityErrorInfo, IResultTypeData<T>
    {
        public abstract ResultType Type { get; }
		
        public abstract bool HasDefaultValue { get; }

        protected ResultTypeDataBase() { }
		
        public abstract T GetDefaultValue();
    }
}
