/*
 * A named filter node; Children nests further items to form a tree.
 */
using System.Collections.Generic;

namespace LISDataAccess.SupportTypes.Workplace
{
	public class FilterItem
	{
		public long Id { get; set; }
		public string Name { get; set; }
		public IList<FilterItem> Children { get; set; }
	}
}
