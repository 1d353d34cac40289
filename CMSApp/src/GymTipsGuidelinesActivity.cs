/*
 * Lists nutrition guideline topics and opens the chosen one in a detail web view. OnCreate builds
 * datalist, and LoadControls binds its keys to the list in the same order, so a row position
 * indexes datalist directly. Item clicks are attached in OnResume and detached on each click, so a
 * burst of taps opens only one detail screen until this activity resumes. Entering logs a food
 * subsection visit.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;

using Velrivel.Core.Droid;
using Velrivel.CMSApi.MobileCMSWebservice;
using Velrivel.CMSApi;
using Velrivel.Core.PCL;

namespace CMSApp
{
    [Activity(Label = "GymTipsGuidelinesActivity")]
    public class GymTipsGuidelinesActivity : BaseVelrivelActivity
    {
        /// <summary>
        /// Pairs of a localized title (key) and a template name (value). It is filled once in
        /// OnCreate and read by LoadControls and HandleItemClick, so it must be filled before
        /// either runs.
        /// </summary>
        private List<MobileCMS_DTO.Objects.KeyValue> datalist;

        public override void OnEnter()
        {
            base.OnEnter();
            UsageStats.I.AddAppLogMessage(UsageStats.MESSAGE_SUBSECTIONENTER, SectionId, UsageStats.SUBSECTION_FOOD);
        }
        
        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);


            SetView(Resource.Layout.GymTipsListScreenTemplate);

            TextView txtNoCustomers = FindViewById<TextView>(Resource.Id.txtNoCustomers);
            // The empty-list label stays hidden because the list is always filled from fixed
            // resources.
            txtNoCustomers.Visibility = ViewStates.Gone;

            // The order of these twelve entries is the on-screen order; e.Position in
            // HandleItemClick relies on it.
            datalist = new List<MobileCMS_DTO.Objects.KeyValue>();
            datalist.Add(new MobileCMS_DTO.Objects.KeyValue(GetString(Resource.String.GymTips_ItemSnacks), GetString(Resource.String.GymTips_TemplateSnacks)));
            datalist.Add(new MobileCMS_DTO.Objects.KeyValue(GetString(Resource.String.GymTips_ItemFoodPreparation), GetString(Resource.String.GymTips_TemplateFoodPreparation)));
            datalist.Add(new MobileCMS_DTO.Objects.KeyValue(GetString(Resource.String.GymTips_ItemNutritionalMyths), GetString(Resource.String.GymTips_TemplateNutritionalMyths)));
            datalist.Add(new MobileCMS_DTO.Objects.KeyValue(GetString(Resource.String.GymTips_ItemIfYouDoNotLikeFood1), GetString(Resource.String.GymTips_TemplateIfYouDoNotLikeFood1)));
            datalist.Add(new MobileCMS_DTO.Objects.KeyValue(GetString(Resource.String.GymTips_ItemIfYouDoNotLikeFood2), GetString(Resource.String.GymTips_TemplateIfYouDoNotLikeFood2)));
            datalist.Add(new MobileCMS_DTO.Objects.KeyValue(GetString(Resource.String.GymTips_ItemEightyTwentyRule), GetString(Resource.String.GymTips_TemplateEightyTwentyRule)));
            datalist.Add(new MobileCMS_DTO.Objects.KeyValue(GetString(Resource.String.GymTips_ItemIfFeelingHungry), GetString(Resource.String.GymTips_TemplateIfFeelingHungry)));
            datalist.Add(new MobileCMS_DTO.Objects.KeyValue(GetString(Resource.String.GymTips_ItemWhenYouDoNotHaveMuchEnergy), GetString(Resource.String.GymTips_TemplateWhenYouDoNotHaveMuchEnergy)));		
            datalist.Add(new MobileCMS_DTO.Objects.KeyValue(GetString(Resource.String.GymTips_ItemPreWorkout), GetString(Resource.String.GymTips_TemplatePreWorkout)));
            datalist.Add(new MobileCMS_DTO.Objects.KeyValue(GetString(Resource.String.GymTips_ItemPostWorkout), GetString(Resource.String.GymTips_TemplatePostWorkout)));
            datalist.Add(new MobileCMS_DTO.Objects.KeyValue(GetString(Resource.String.GymTips_ItemIfYouTravelAbroadForBusiness), GetString(Resource.String.GymTips_TemplateIfYouTravelAbroadForBusiness)));
            datalist.Add(new MobileCMS_DTO.Objects.KeyValue(GetString(Resource.String.GymTips_ItemHowToGetStarted), GetString(Resource.String.GymTips_TemplateHowToGetStarted)));

            LoadControls();
            TitleBar.ShowActionButtons_TelMailWeb_IfNeeded();            
        }

        public override void OnResume()
        {
            base.OnResume();

            // wait until loading is done before allowing item clicks
            ListView lv = FindViewById<ListView>(Resource.Id.listDir);
            // Removing before adding keeps exactly one handler attached. OnResume runs on every
            // return to this screen, so without the removal each return would add another handler
            // and one tap would open several detail screens.
            lv.ItemClick -= HandleItemClick;
            lv.ItemClick += HandleItemClick;
        }

        void HandleItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Disallow more itemclicks until loading is done
            ListView lv = FindViewById<ListView>(Resource.Id.listDir);
            lv.ItemClick -= HandleItemClick;

            // The handler comes back only in the next OnResume, after the detail screen closes and
            // this activity resumes.
            Intent intentDetail = new Intent(base.Base, typeof(GymTipsGuidelinesDetailActivity));
            intentDetail.PutExtra("CustomTitle", "1");
            // The value is the template name that the detail activity passes to
            // ResourceHelper.ReadTemplateFile.
            intentDetail.PutExtra("Template", datalist[e.Position].Value);
            StartActivity(intentDetail);            


            FeedbackHelper.ClearListviewSelection(lv);
        }
		
		public void LoadControls()
		{
			ListView listDir = FindViewById<ListView>(Resource.Id.listDir);
			
			// Only the titles go to the adapter, in datalist order, so row positions stay aligned
			// with datalist entries.
			List<string> temp = new List<string>();
			foreach (MobileCMS_DTO.Objects.KeyValue item in datalist)
			{
				temp.Add(item.Key);
			}
			
			listDir.Adapter = new GenericListAdapter(base.BaseAsActivity, temp, Resource.Layout.ListItem_Greyed); 
            listDir.TextFilterEnabled = true;
            FeedbackHelper.SetListviewSelector(listDir);
		}
    }
}
