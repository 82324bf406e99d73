/*
 * A checkable entry whose IsChecked setter raises a change notification on every assignment, even
 * when the value stays the same.
 */
using Utilities.Helpers;

namespace LISDataAccess.SupportTypes
{
	public class CheckItem: NotifyPropertyChanged,  ICheckItem
	{
		public long Id { get; set; }
		public string Text { get; set; }
		private bool isChecked;
		public bool IsChecked
		{
			get
			{
				return isChecked;
			}
			set
			{
				isChecked = value;
				OnPropertyChanged(o=>IsChecked);
			}
		}		
	}
}
