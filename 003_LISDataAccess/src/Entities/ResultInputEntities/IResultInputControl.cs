/*
 * Input control that takes a write-only presenter and is initialized with a directive line. It
 * reacts to applied test filters, reports errors, prepares through BeforeSave, and raises
 * RequestSave with a deferred callback that yields status infos.
 */
using System;
using System.Collections.Generic;

namespace LISDataAccess.Entities.ResultInputEntities
{
    public interface IResultInputControl
    {
        event Action<Func<IEnumerable<DirectiveLineStatusInfo>>> RequestSave;

        bool HaveErrors { get; }

        IResultInputPresenter Presenter { set; }

        void Initialize(InputModuleDirectiveLine item);

        void TestsFilterApplied(InputModuleDirectiveLine item);
    
        void BeforeSave();
    }
}
