/*
 * Result input control that can also be initialized from several directive lines at once.
 */
using System.Collections.Generic;

namespace LISDataAccess.Entities.ResultInputEntities
{
    public interface IMultiLineResultInputControl : IResultInputControl
    {
        void Initialize(IEnumerable<InputModuleDirectiveLine> item);
    }
}
