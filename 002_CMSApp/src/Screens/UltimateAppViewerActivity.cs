using System.Collections.Generic;
using Android.OS;
using Android.Widget;

namespace CMSApp
{
	/// <summary>
	/// App viewer with editable modifiers: GetMods lists them ("key:NAME|type:TYPE", comma
	/// separated); each gets a field under the app code, filled with FillModefier(key).
	/// GetModValue gives the typed value of a field, GetModVal the value to use for it.
	/// </summary>
	public class UltimateAppViewerActivity : AppViewerActivity
	{
		readonly Dictionary<string, EditText> fields = new Dictionary<string, EditText> ();

		public override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			LinearLayout panel = FindViewById<LinearLayout> (Resource.Id.modpanel);
			foreach (string mod in (GetMods () ?? string.Empty).Split (',')) {
				string key = null;
				foreach (string part in mod.Split ('|'))
					if (part.StartsWith ("key:"))
						key = part.Substring (4);
				if (string.IsNullOrEmpty (key))
					continue;
				panel.AddView (new TextView (Base) { Text = key });
				var field = new EditText (Base) { Text = FillModefier (key) ?? string.Empty };
				panel.AddView (field);
				fields [key] = field;
			}
		}

		protected virtual string FillModefier (string Key)
		{
			return null;
		}

		protected virtual string GetModVal (string Key, string Val)
		{
			return Val;
		}

		protected virtual string GetMods ()
		{
			return string.Empty;
		}

		protected string GetModValue (string Key)
		{
			EditText field;
			return fields.TryGetValue (Key, out field) ? field.Text : string.Empty;
		}
	}
}
