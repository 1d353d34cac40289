/*
 * Shows a "More" list of app sections, tinted with the configured AppColor3, and opens the
 * activity for whichever row is tapped. OnCreate builds the list once with a MoreListAdapter and
 * wires both the item click handler and this activity as touch listener. OnResume brings the
 * settings action button back in line with ActivityHelper.HasSettings and clears any row
 * selection. A click turns the row's item into an intent, checks that it can start, adds section
 * extras, and either starts it directly or hands it to the login flow. OnTouch clears the checked
 * row when the finger lifts, so no row stays highlighted.
 */
#region Using Directives

using System;

using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Velrivel.CMSApi;


#endregion

namespace CMSApp
{
    [Activity (Label = "MoreActivity", Theme = "@style/CustomTheme")]			
	public class MoreActivity : BaseActivityV2, View.IOnTouchListener
	{
        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetView(Resource.Layout.MoreActivity);
            
			ActivityHelper.ShowPushMessage(Base);

            FrameLayout container = FindViewById<FrameLayout>(Resource.Id.MoreContainer);
            // The container and the list get the same AppColor3 background, so the area below the
            // last row matches the rows.
            container.SetBackgroundDrawable(new ColorDrawable(Helper.GetColorForString(Configuration.I.GetValue("AppColor3"))));

            ListView listView = FindViewById<ListView>(Resource.Id.MoreListView);
            listView.SetBackgroundDrawable(new ColorDrawable(Helper.GetColorForString(Configuration.I.GetValue("AppColor3"))));
            // OnTouch below runs for every touch on the list and still passes the event to the
            // list's own handling.
            listView.SetOnTouchListener(this);

            FeedbackHelper.SetListviewSelector(listView);
            
			MoreListAdapter listAdapter = new MoreListAdapter(BaseAsActivity);
            listView.Adapter = listAdapter;
            listView.TextFilterEnabled = true; // some prefiltering

            // A click listener handles clicks on any location in the view
            listView.ItemClick += HandleItemClick;

            TextView footerView = FindViewById<TextView>(Resource.Id.MoreListViewFooter);
            // The footer is part of the layout but is always hidden on this screen.
            footerView.Visibility = ViewStates.Gone;

            // The settings button only appears when settings exist; OnResume repeats this check in
            // case that has changed.
            if (ActivityHelper.HasSettings())
            {
                TitleBar.ShowActionButton_Settings();
            }

            FeedbackHelper.ClearListviewSelection(listView);
        }

		public override void OnResume()
        {
            ListView listView = FindViewById<ListView>(Resource.Id.MoreListView);

            if (ActivityHelper.HasSettings())
            {
                // The button is only toggled when its current visibility differs from the wanted
                // one.
                if(!TitleBar.IsActionButtonVisible_Settings())
                {
                    TitleBar.ShowActionButton_Settings();
                }
            }
            else
            {
                if(TitleBar.IsActionButtonVisible_Settings())
                {
                    TitleBar.HideActionButton_Settings();
                }
            }

            // ClearChoices followed by RequestLayout redraws the list without any checked row when
            // the screen returns.
            listView.ClearChoices();
            listView.RequestLayout();

           	base.OnResume();
        }

        void HandleItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            ListView listView = FindViewById<ListView>(Resource.Id.MoreListView);
            // The cast relies on the adapter set in OnCreate being a MoreListAdapter.
            var item = (listView.Adapter as MoreListAdapter).GetItemAtPosition(e.Position);

            var sectionActivityIntent = ActivityHelper.ConvertToActivityIntent(Base,
                                                                               ActivityHelper.GetIntent(item.SectionType,
                                                                                                        item, Base));

            // A null intent means no activity maps to this section type, so the tap is silently
            // ignored.
            if (sectionActivityIntent == null)
            {
                return;
            }

            string error;
            // When the intent cannot be started, the reason comes back in error and is shown as a
            // short toast instead.
            if (!ActivityHelper.CanStartActivity(sectionActivityIntent, Base, out error))
            {
                Toast.MakeText(Base, error, ToastLength.Short).Show();
                return;
            }

            // The started activity reads SectionId to find its section; the two flags are passed
            // as the strings "1" and "0", not as booleans.
            sectionActivityIntent.PutExtra("SectionId", item.Id);

            sectionActivityIntent.PutExtra("CustomTitle", "1");
            sectionActivityIntent.PutExtra("StartedFromActivityGroup", "0"); 

            // The login path takes over the fully prepared intent, and the return keeps the
            // activity from also being started directly.
            if (AccountIntegrationHelper.ShouldLogin(Base, item))
            {
                AccountIntegrationHelper.StartActivityTroughLogin(Base, sectionActivityIntent, item);
                return;
            }

            StartActivity(sectionActivityIntent);
        }

        #region IOnTouchListener implementation
        public bool OnTouch(View v, MotionEvent e)
        {
            // The view's own handler runs first, so scrolling and ItemClick still work.
            bool handled =  v.OnTouchEvent(e);
            ListView listView = FindViewById<ListView>(Resource.Id.MoreListView);

            // On finger lift the checked row is cleared and the event is always reported as
            // handled.
            if(e.Action == MotionEventActions.Up)
            {
                listView.ClearChoices();
                listView.RequestLayout();

                handled = true;
            }

            return handled;
        }  
        #endregion
       
    }
}
