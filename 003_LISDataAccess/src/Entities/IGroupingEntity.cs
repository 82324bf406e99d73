/*
 * Coded basic entity placed in a tree. It holds a group tag, a parent link and a list of children,
 * and a method copies header data from another grouping entity.
 */
using DataAccessBase;
using LISDataAccess.Entities.Base;
using System.Collections.Generic;

namespace LISDataAccess.Entities
{
	public interface IGroupingEntity : ICodedEntity, IBasicEntity
	{
		GroupingTag GroupTag { get; set; }
		List<IGroupingEntity> Children { get; set; }
		IGroupingEntity Parent { get; set; }

		void CopyGroupHeader<T>(T from) where T: IGroupingEntity;
	}
}
