/*
 * Picker screen that shows a list of strings and returns the one the user taps to whichever
 * activity started it. The "ChooseType" extra decides the source of the list: "day" and "month"
 * build it from string resources, while the other known types deserialize a List<string> from the
 * "Data" extra. Tapping an item sets an Ok result carrying "SelectedValue" and the same
 * "ChooseType", then finishes. The caller therefore has to start this screen for a result and can
 * use the returned ChooseType to tell which picker answered.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Velrivel.Core.PCL;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.Json;
using MobileCMS_DTO.Objects;
using MobileCMS_DTO;
using MobileCMS_DTO.Helpers;
using Velrivel.CMSApi;

namespace CMSApp
{
    [Activity(Label = "GenericChooseActivity")]
    public class GenericChooseActivity : BaseVelrivelActivity
    {
        /// <summary>
        /// Read once in OnCreate and echoed back in the result intent by HandleItemClick.
        /// </summary>
        string choosetype;

        public GenericChooseActivity():base(){}

        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetView(Resource.Layout.myGenericListLayout);

            // The caller must pass this extra: if it is missing, choosetype is null and the first
            // Equals call below throws a NullReferenceException.
            choosetype = Intent.GetStringExtra("ChooseType");

            TextView headerFilterLabel = this.FindViewById<TextView>(Resource.Id.textView_Generic_HeaderFilter);
            headerFilterLabel.Visibility = ViewStates.Gone;

            ListView listview = (ListView)FindViewById(Resource.Id.listview_Generic_ListView);

            // Starts empty; a ChooseType that matches none of the checks below leaves the ListView
            // with no adapter at all.
            List<string> itemTitles = new List<string>();

            // Each check compares the exact, case-sensitive string, and they are separate ifs
            // rather than else-ifs, so every check runs even after one has matched.
            if (choosetype.Equals("day"))
            {
                //**Names
                itemTitles.Add(GetString(Resource.String.calendar_day));
                // Eight entries in all: the leading calendar_day string comes first, so tapping
                // position 0 returns that string, and position 3 returns calendar_day3.
                itemTitles.Add(GetString(Resource.String.calendar_day1));
                itemTitles.Add(GetString(Resource.String.calendar_day2));
                itemTitles.Add(GetString(Resource.String.calendar_day3));
                itemTitles.Add(GetString(Resource.String.calendar_day4));
                itemTitles.Add(GetString(Resource.String.calendar_day5));
                itemTitles.Add(GetString(Resource.String.calendar_day6));
                itemTitles.Add(GetString(Resource.String.calendar_day7));
                listview.Adapter = new GenericListAdapter(this.BaseAsActivity, itemTitles, Resource.Layout.myGenericListViewItem);
            }

            if (choosetype.Equals("month"))
            {
                //**Names
                itemTitles.Add(GetString(Resource.String.calendar_month));
                // Thirteen entries: the leading calendar_month string at position 0, followed by
                // the twelve months at positions 1 to 12.
                itemTitles.Add(GetString(Resource.String.calendar_month1));
                itemTitles.Add(GetString(Resource.String.calendar_month2));
                itemTitles.Add(GetString(Resource.String.calendar_month3));
                itemTitles.Add(GetString(Resource.String.calendar_month4));
                itemTitles.Add(GetString(Resource.String.calendar_month5));
                itemTitles.Add(GetString(Resource.String.calendar_month6));
                itemTitles.Add(GetString(Resource.String.calendar_month7));
                itemTitles.Add(GetString(Resource.String.calendar_month8));
                itemTitles.Add(GetString(Resource.String.calendar_month9));
                itemTitles.Add(GetString(Resource.String.calendar_month10));
                itemTitles.Add(GetString(Resource.String.calendar_month11));
                itemTitles.Add(GetString(Resource.String.calendar_month12));
                listview.Adapter = new GenericListAdapter(this.BaseAsActivity, itemTitles, Resource.Layout.myGenericListViewItem);
            }


            if (choosetype.Equals("category"))
            {
                //**Names
                itemTitles = MobileCMS_DTO.Helpers.ObjectSerializer.DeserializeObject<List<string>>(Intent.GetStringExtra("Data"));
                listview.Adapter = new GenericListAdapter(this.BaseAsActivity, itemTitles, Resource.Layout.myGenericListViewItem);
            }

            if (choosetype.Equals("training"))
            {
                itemTitles = MobileCMS_DTO.Helpers.ObjectSerializer.DeserializeObject<List<string>>(Intent.GetStringExtra("Data"));
                listview.Adapter = new GenericListAdapter(this.BaseAsActivity, itemTitles, Resource.Layout.myGenericListViewItem);
            }

            if (choosetype.Equals("branch"))
            {
                itemTitles = MobileCMS_DTO.Helpers.ObjectSerializer.DeserializeObject<List<string>>(Intent.GetStringExtra("Data"));
                listview.Adapter = new GenericListAdapter(this.BaseAsActivity, itemTitles, Resource.Layout.myGenericListViewItem);
            }            
            
            
            if (choosetype.Equals("function"))
            {
                itemTitles = MobileCMS_DTO.Helpers.ObjectSerializer.DeserializeObject<List<string>>(Intent.GetStringExtra("Data"));
                listview.Adapter = new GenericListAdapter(this.BaseAsActivity, itemTitles, Resource.Layout.myGenericListViewItem);
            }

            if (choosetype.Equals("region"))
            {
                itemTitles = MobileCMS_DTO.Helpers.ObjectSerializer.DeserializeObject<List<string>>(Intent.GetStringExtra("Data"));
                listview.Adapter = new GenericListAdapter(this.BaseAsActivity, itemTitles, Resource.Layout.myGenericListViewItem);
            }
            
            if (choosetype.Equals("schedule"))
            {
                itemTitles = MobileCMS_DTO.Helpers.ObjectSerializer.DeserializeObject<List<string>>(Intent.GetStringExtra("Data"));
                listview.Adapter = new GenericListAdapter(this.BaseAsActivity, itemTitles, Resource.Layout.myGenericListViewItem);
            }            
            

            if (choosetype.Equals("branch"))
            {
                itemTitles = MobileCMS_DTO.Helpers.ObjectSerializer.DeserializeObject<List<string>>(Intent.GetStringExtra("Data"));
                listview.Adapter = new GenericListAdapter(this.BaseAsActivity, itemTitles, Resource.Layout.myGenericListViewItem);
            }

            //**Filter
            listview.TextFilterEnabled = true;

            //**Feedback-delegates
            FeedbackHelper.SetListviewSelector(listview);
            // A single handler serves every ChooseType, because it reads the tapped text back from
            // the adapter instead of from itemTitles.
            listview.ItemClick += HandleItemClick;

            // Shows the title bar's phone, mail and web buttons only where the title bar decides
            // they are needed.
            TitleBar.ShowActionButtons_TelMailWeb_IfNeeded();
        }

        public override void OnResume()
        {
            base.OnResume();

            ListView listview = (ListView)FindViewById(Resource.Id.listview_Generic_ListView);
            // Attaches the click handler again on every resume; HandleItemClick detaches one
            // subscription after finishing the activity.
            listview.ItemClick += HandleItemClick;
        }

        void HandleItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            ListView listview = (ListView)FindViewById(Resource.Id.listview_Generic_ListView);
            Intent returnIntent = new Intent();
            // The position of the tapped row indexes into the adapter's strings, so the returned
            // value is the visible text, for example a month name, not an id.
            returnIntent.PutExtra("SelectedValue", (listview.Adapter as GenericListAdapter).GetItemString(e.Position));
            returnIntent.PutExtra("ChooseType", choosetype);
            // The result must be set before Finish, so that the starting activity receives it in
            // OnActivityResult along with the Ok code.
            SetResult(Result.Ok, returnIntent);
            Finish();

            //***Avoid multipel calls already when starting a new Activity***
            listview.ItemClick -= HandleItemClick;

            //**Feedback
            FeedbackHelper.ClearListviewSelection(listview);
        }

    }
}
