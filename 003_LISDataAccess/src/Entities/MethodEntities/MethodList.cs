using LISDataAccess.Entities.Base;

namespace LISDataAccess.Entities.MethodEntities
{
    /// <summary>
    /// Методика
    /// </summary>
    public class MethodList : NameDescriptionEntity, IMethod
    {
        #region DeviceGroupsCount

        /// <summary>
        /// Количество установленных групп тестов
        /// </summary>
        public int DeviceGroupsCount { get; set; }

        #endregion DeviceGroupsCount

        #region ResearchName

        /// <summary>
        /// Исследование
        /// </summary>
        public string ResearchName { get; set; }

        #endregion ResearchName

        #region FullName

        /// <summary>
        /// Полное имя (исследование - методика)
        /// </summary>
        public string FullName
        {
            // Null parts format as empty strings, so a method with no research shows as " - Name".
            get
            {
                return string.Format("{0} - {1}", ResearchName, Name);
            }
        }

        #endregion FullName

        #region DeviceGroups

        /// <summary>
        /// Группы тестов
        /// </summary>
        public string DeviceGroups { get; set; }

        #endregion DeviceGroups
    }
}
