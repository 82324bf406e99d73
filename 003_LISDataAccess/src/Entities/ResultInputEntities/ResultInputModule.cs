/*
 * One input module: its type text, an optional shared settings id with a version, and a test list
 * created empty that callers fill in place.
 */
using System.Collections.Generic;
using LISDataAccess.Entities.Base;
using LISDataAccess.Entities.ResultTypeEntities;

namespace LISDataAccess.Entities.ResultInputEntities
{
    public class ResultInputModule : BasicEntity
    {
        public string ModuleType { get; set; }

        public long? IdModuleSettings { get; set; }

        public int ModuleSettingsVersion { get; set; }

        public List<ITestResultTypeValue> Tests { get; private set; }

        public ResultInputModule()
        {
            Tests = new List<ITestResultTypeValue>();
        }
    }
}
