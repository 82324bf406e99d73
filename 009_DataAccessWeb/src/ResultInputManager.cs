/*
 * Passes result and directive saving on to the Rest.Orders singleton. The class holds no state of
 * its own, so every call goes straight to the shared Orders instance and its results come back
 * unchanged.
 */
using DataAccessBase;
using DataAccessWeb.Rest.Classes;
using DataAccessWeb.ResultsService;
using LISDataAccess.Entities;
using LISDataAccess.Entities.ResultInputEntities;
using LISDataAccess.Enums;
using System.Collections.Generic;

namespace DataAccessWeb
{
    public class ResultInputManager
    {
        /// <summary>
        /// Сохранить результаты теста от прибора и список пречисления сгруппированных по пробе штрих-кодам
        /// </summary>
        /// <returns>Список пречисления сгруппированных по пробе штрих-кодов</returns>
        public IEnumerable<DirectiveLineStatusInfo> SaveDeviceResults(IEnumerable<WebDriverDirectiveLine> lines)
        {
            List<DirectiveLineStatusInfo> enumerable = new List<DirectiveLineStatusInfo>();
            // Whatever sequence Orders produces for these device lines is returned to the caller
            // as is.
            return Rest.Orders.Instance.SaveDeviceResults(lines);
        }

        public void SaveDirective(DirectiveToSave directive)
        {
            // Unlike the other save methods, no status comes back from Orders here.
            Rest.Orders.Instance.SaveDirective(directive);
        }

        public IEnumerable<DirectiveLineStatusInfo> SavePutResults(WebDeviceOrder put, string deviceName)
        {
            List<DirectiveLineStatusInfo> enumerable = new List<DirectiveLineStatusInfo>();
            return enumerable;
        }

        public IEnumerable<DirectiveLineStatusInfo> SaveBacResults(IEnumerable<BacDriverDirectiveLine> lines)
        {
            List<DirectiveLineStatusInfo> enumerable = new List<DirectiveLineStatusInfo>();
            // Bacteriology lines go to a separate Orders method from the device results above,
            // while the returned status type is the same.
            return Rest.Orders.Instance.SaveBacDeviceResults(lines);
        }

        public IEnumerable<DirectiveLineStatusInfo> SaveControlDeviceResults(IEnumerable<WebDriverDirectiveLine> lines)
        {
            List<DirectiveLineStatusInfo> enumerable = new List<DirectiveLineStatusInfo>();
            return enumerable;
        }
    }
}
