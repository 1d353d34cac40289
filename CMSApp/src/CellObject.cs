/*
 * Plain holder that pairs an Android view with a name string.
 */
using Android.Views;

namespace CMSApp
{
	public class CellObject
	{
		public CellObject ()
		{
		}
		
		public View CellView { get; set; }
		public string Name { get; set; }
	}
}
