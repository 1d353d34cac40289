/*
 * Builds chat group rows, each showing a name, a description and a switch. The switch is on when
 * the group's ContribId appears in the semicolon-separated UserPushSettings.ChatGroupsEnabled
 * string. Each Category's ContribConnection1 mirrors that state, 1 for enabled and 0 for not.
 * Toggling flips it, rebuilds the string from all items and saves the settings at once. Tapping
 * the row opens ChatBoxActivity for that group.
 */
namespace CMSApp
{
    using System.Collections.Generic;
    using System.Linq;
    using Android.App;
    using Android.Content;
    using Android.Graphics;
    using Android.Graphics.Drawables;
    using Android.OS;
    using Android.Provider;
    using Android.Support.V7.Widget;
    using Android.Views;
    using Android.Widget;
    using Velrivel.CMSApi;
    using MobileCMS_DTO;
    using MobileCMS_DTO.GenericObjects;
    using MobileCMS_DTO.Objects;

    public class ChatListAdapter : BaseAdapter
    {
        private BaseActivityV2 context;
        private List<Category> items;
        /// <summary>
        /// Passed on to ChatBoxActivity so the chat opens within the same section.
        /// </summary>
        private string sectionId;

        public ChatListAdapter(BaseActivityV2 context, List<Category> items,string sectionId)
        {
            this.context = context;
            this.items = items;
            this.sectionId = sectionId;
 
        }

        public override int Count
        {
            get { return items.Count(); }
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return position;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {


            var inflater = context.LayoutInflater;
            // A fresh view is inflated on every call and convertView is ignored, so handlers are
            // only ever attached to new views.
            var v = this.context.BaseAsActivity.InflateAndApplyAppconfigColors(Resource.Layout.List_Chat_GroupitemV2, parent, false);


            TextView name = v.FindViewById<TextView>(Resource.Id.txt_Chat_Groupitem_V2_Name);
            name.SetText(items[position].Name, TextView.BufferType.Normal);

            TextView description = v.FindViewById<TextView>(Resource.Id.txt_Chat_Groupitem_V2_Description);
            description.SetText(items[position].Description, TextView.BufferType.Normal);

            SwitchCompat toggleButton = v.FindViewById<SwitchCompat>(Resource.Id.btnChatGroup_V2);

            var userPushSettings = Configuration.I.UserPushSettings;

            var concatGroups = Configuration.I.UserPushSettings.ChatGroupsEnabled;
            // When no groups are stored, the switch and ContribConnection1 keep their existing
            // values.
            if(!string.IsNullOrEmpty(concatGroups))
            {
                var splittedGruops = concatGroups.Split(';');

                // For example, "3;8;" splits into "3", "8" and an empty entry; group 8 is enabled,
                // and the empty entry matches no id.
                var groupIsEnabled = splittedGruops.Contains(items[position].ContribId.ToString());

                toggleButton.Checked = groupIsEnabled;
                // Setting Checked here does not raise the handler, because CheckedChange is
                // attached further down on this fresh view.
                items[position].ContribConnection1 = groupIsEnabled ? 1 : 0;
            }

            LinearLayout wrapper = v.FindViewById<LinearLayout>(Resource.Id.wrapper_Chat_Groupitem_V2);
            wrapper.Click += (sender, e) =>
            {
                Intent intent = new Intent(context.Base, typeof(ChatBoxActivity));
                intent.PutExtra("CustomTitle", "1");
                intent.PutExtra("SectionId", this.sectionId);
                // The group's ContribId and Name identify the chat to open.
                intent.PutExtra("CategoryContribId", items[position].ContribId);
                intent.PutExtra("CategoryName", items[position].Name);
                context.StartActivity(intent);

            };

            toggleButton.StyleSwitch();
            toggleButton.CheckedChange += (sender, e) =>
            {
                // Flips 0 to 1 and 1 to 0, since (x + 1) & 1 keeps only the lowest bit.
                items[position].ContribConnection1 = (items[position].ContribConnection1 + 1) & 1;

                var newConcatGroups = string.Empty;
                // The string is rebuilt from every item in list order, with a trailing ';' after
                // each, e.g. groups 3 and 8 active give "3;8;".
                foreach (Category g in items)
                {
                    if (g.ContribConnection1 == 1) //Is active group
                    {
                        newConcatGroups += g.ContribId.ToString() + ";";
                    }
                }

                

                toggleButton.StyleSwitch();
                Configuration.I.UserPushSettings.ChatGroupsEnabled = newConcatGroups;
                // Saved on every toggle, so the stored string always matches the last change.
                Configuration.I.SaveUserPushSettings();
            };

            return v;
        }
    }
}
