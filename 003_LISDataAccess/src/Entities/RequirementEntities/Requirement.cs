/*
 * Named requirement entity that can be created empty or with its name.
 */
namespace LISDataAccess.Entities.RequirementEntities {
	#region + Using +

	using Base;

	#endregion

	public class Requirement : NameEntity, IRequirement {
		public Requirement() {
		}

		public Requirement(string name) {
			Name = name;
		}
	}
}
