/*
 * Groups check items under an id and name; Items stays null until assigned.
 */
using System.Collections.Generic;

namespace LISDataAccess.SupportTypes
{
	public class CheckItemGroup : ICheckItemGroup
	{
		public long Id { get; set; }
		public string Name { get; set; }
		public IList<ICheckItem> Items { get; set; }
	}
}
