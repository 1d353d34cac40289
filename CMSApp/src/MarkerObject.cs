/*
 * Holds a marker id string together with an integer index.
 */
using Android.Views;
using Android.Widget;

namespace CMSApp
{
	public class MarkerObject
	{

		public MarkerObject () 
		{

		}

		public string MarkerId { get; set; }
		public int IndexId { get; set; }

	}


}
