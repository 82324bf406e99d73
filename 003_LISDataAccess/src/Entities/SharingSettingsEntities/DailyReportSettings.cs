using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace LISDataAccess.Entities.SharingSettingsEntities
{
    /// <summary>
    /// Настройки окна "Суточный отчет"
    /// </summary>
    public class DailyReportSettings: GRMTWorkplaceSettings
    {
      /// <summary>
      /// Ид подразделения
      /// </summary>
      public long IdDepartment { set; get; }
      /// <summary>
      /// Шаблон отчета
      /// </summary>
      public string ReportTemplate { set; get; }
      /// <summary>
      /// Фильтровать результаты по подразделениям
      /// </summary>
      public bool FilterByDepartment { set; get; }
      /// <summary>
      /// Группировать заявки по подразделениям
      /// </summary>
      public bool GroupByDepartment { set; get; }
      /// <summary>
      /// Группировать по дополнительному полю добавочной группировки 1
      /// </summary>
      public bool GroupByAdditionalData00 { get; set; }
      /// <summary>
      /// Группировать по дополнительному полю добавочной группировки 2
      /// </summary>
      public bool GroupByAdditionalData01 { get; set; }
      /// <summary>
      /// Группировать заявки по пользователям уровня "Выполнил"
      /// </summary>
      public bool GroupByUser { get; set; }
      /// <summary>
      /// Группировать по дате доставки
      /// </summary>
      public GroupByDateKind GroupByDate { get; set; }

      /// <summary>
      /// Filter levels run from broadest to narrowest: research groups, researches, methods, tests.
      /// </summary>
      public DailyReportSettings()
      {
        // The array holds the very list instances from the base constructors, so replacing a list
        // property afterwards leaves FilterLevels pointing at the old list.
        FilterLevels = new System.Collections.IList[]
        {
          FilterByResearchGroups, FilterByResearches, FilterByMethods, FilterByTests
        };
      }
    }
}
