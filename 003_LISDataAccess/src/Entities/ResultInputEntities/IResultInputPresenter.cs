/*
 * Presenter for one input type, identified by a type string and a name. It creates the matching
 * IResultInputControl and handles settings as strings. It supplies default common settings, says
 * whether settings can be edited, creates an edit view model, validates settings against
 * associated tests, and picks research tests for auto-assignment.
 */
using System.Collections.Generic;
using LISDataAccess.Entities.TestEntities;

namespace LISDataAccess.Entities.ResultInputEntities
{
    public interface IResultInputPresenter
    {
        string InputType { get; }

        IResultInputControl Create();
    
        string Name { get; }

        bool CanEditSettings { get; }

        string GetDefaultCommonSettings();

        IResultInputEditSettingsViewModel CreateEditSettingsViewModel(string settings, IEnumerable<Test> associatedTests);

        string Validate(string settings, IEnumerable<Test> associatedTests);

        IEnumerable<ResearchTest> GetTest4AutoAssign(IEnumerable<ResearchTest> researchTests);
    }
}
