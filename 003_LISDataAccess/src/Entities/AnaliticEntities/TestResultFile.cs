using LISDataAccess.Entities.Base;
using DataAccessBase;
using LISDataAccess.Entities.PreanaliticEntities;
using LISDataAccess.Entities.ResourceEntities;
using LISDataAccess.Entities.ResultTypeEntities;
using LISDataAccess.Entities;

namespace LISDataAccess.Entities.AnaliticEntities
{
    /// <summary>
    /// Файл резульатов вычислений
    /// </summary>
    public class TestResultFile : BasicEntity, ITestResultFile
    {
        #region Свойства
        /// <summary>
        /// Ресурс с файлом
        /// </summary>
        public Resource ResourceFile { get; set; }
        #endregion

        #region Конструктор
        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public TestResultFile()
        {
            // A new result file always starts with an empty Resource instance, so ResourceFile is
            // not null right after construction.
            ResourceFile = new Resource();
        }
        #endregion

    }
}
