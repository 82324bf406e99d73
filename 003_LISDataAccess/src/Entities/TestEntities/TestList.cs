/*
 * A named, described test list with a plain Code property that raises no notifications.
 */
using LISDataAccess.Entities.Base;

namespace LISDataAccess.Entities.TestEntities
{
  public class TestList : NameDescriptionEntity, ITestCode, ITestName, ITest
  {
    public string Code { get; set; }
  }
}
