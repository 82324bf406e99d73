/*
 * Adds no members to NameEntity; TestCard extends it with card data.
 */
using LISDataAccess.Entities.Base;

namespace LISDataAccess.Entities.TestCardEntities
{
  public class TestCardLite : NameEntity
  {
  }
}
