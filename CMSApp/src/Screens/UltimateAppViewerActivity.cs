using System.Collections.Generic;
using Android.OS;
using Android.Widget;

namespace CMSApp
{
	/// <summary>
	/// App viewer with editable modifiers: GetMods lists them ("key:NAME|type:TYPE", comma
	/// separated), read by InAppActivity's LoadModifiers; each gets a field under the app code,
	/// filled with FillModefier(key). When the app is started, InAppActivity takes the fields' values
	/// (GetModValue) as the modifiers' values and GetModVal as the value to put in the configuration.
	/// </summary>
	public class UltimateAppViewerActivity : AppViewerActivity
	{
		readonly Dictionary<string, EditText> fields = new Dictionary<string, EditText> ();

		public override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			LinearLayout panel = FindViewById<LinearLayout> (Resource.Id.modpanel);
			InAppActivity.LoadModifiers (GetMods (), key => {
				panel.AddView (new TextView (Base) { Text = key });
				var field = new EditText (Base) { Text = FillModefier (key) ?? string.Empty };
				panel.AddView (field);
				fields [key] = field;
				return field.Text;
			});
		}

		internal string Mods => GetMods ();
		internal string FieldValue (string Key) => GetModValue (Key);
		internal string ModVal (string Key, string Val) => GetModVal (Key, Val);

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
