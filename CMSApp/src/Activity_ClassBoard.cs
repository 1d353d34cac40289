/*
 * Shows a class board of categories for the app section named by the SectionId intent extra.
 * OnCreate sets up the layout, fonts and title, and may show a social-login prompt. It then calls
 * LoadControls, which asks the web service for category items asynchronously. The completion
 * handler turns each item into a Category and filters the list: first by Bool1, then by the
 * selected branch when the app uses branches, then through UsersGroupsModel. It either binds a
 * ClassBoardAdapter to the list and hides the logo, or shows the empty-state text.
 */
namespace CMSApp
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    using Android.App;
    using Android.Content;
    using Android.Graphics;
    using Android.OS;
    using Android.Text.Method;
    using Android.Views;
    using Android.Widget;
    using Android.Support.V4.Content;
    using Android.Support.V4.Content.Res;
    using Velrivel.CMSApi;
    using Velrivel.CMSApi.MobileCMSWebservice;
    using Velrivel.Core.PCL;
    using Velrivel.InBeacon;
    using MobileCMS_DTO;
    using MobileCMS_DTO.GenericObjects;
    using MobileCMS_DTO.Helpers;
    using MobileCMS_DTO.Objects;
    using static Android.Resource;
    using Android.Runtime;
    using Velrivel.Forms;

    [Activity(Label = "ClassBoardActivity")]
    public class Activity_ClassBoard : BaseVelrivelActivity
    {
        /// <summary>
        /// Resolved once in OnCreate from the SectionId extra; its Name becomes the title and it is
        /// handed to ClassBoardAdapter.
        /// </summary>
        private AppSection AppSection { get; set; }

        /// <summary>
        /// Typefaces are loaded once from bundled font assets in OnCreate.
        /// </summary>
        private Typeface typeface_KalamBold;

        private Typeface typeface_KalamRegular;

        private Typeface typeface_SourceSansPro_Regular;

        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // The layout must be set before any FindViewById call below, or those lookups find
            // nothing.
            SetView(Resource.Layout.View_ClassBoard_Main, InitArguments.SidemarginsAutomatic);

            var logoImage = this.FindViewById<LinearLayout>(Resource.Id.lineLay_ClassBoard_Logo);
            // The logo stays visible while items load and is hidden in LoadControls only once a
            // non-empty list is bound.
            logoImage.Visibility = ViewStates.Visible;

            typeface_KalamBold = Typeface.CreateFromAsset(Base.Assets, "fonts/Kalam-Bold.ttf");
            typeface_KalamRegular = Typeface.CreateFromAsset(Base.Assets, "fonts/Kalam-Regular.ttf");
            typeface_SourceSansPro_Regular = Typeface.CreateFromAsset(Base.Assets, "fonts/SourceSansPro-Regular.ttf");

            // AppSection.Name is read two lines later, so this lookup has to return a section for
            // the given SectionId.
            AppSection = Configuration.I.GetAppSection(Intent.GetStringExtra("SectionId"));

            var title = this.FindViewById<TextView>(Resource.Id.txtView_ClassBoard_Title);
            title.Text = AppSection.Name;
            title.Typeface = typeface_KalamBold;

            // A missing or empty setting is treated as "0", so only an explicit other value such
            // as "1" skips the login prompt.
            var skipSocialLogin = Velrivel.CMSApi.Configuration.I.GetValue("ClassBoardSkipSocialLogin");
            if (skipSocialLogin == null || skipSocialLogin == string.Empty)
                skipSocialLogin = 0.ToString();

            // The prompt appears only when skipping is off, the app uses combined groups and no
            // social login is stored yet.
            if (skipSocialLogin == 0.ToString() && Configuration.I.GetValue_Bool("AppUseCombinedGroups") && !Account.HasSocialLoginStored(Base))
            {
                // Yes opens SocialLoginActivity with the CustomTitle and WaitTillDone extras; No
                // finishes this activity.
                AlertDialog alert = new AlertDialog.Builder(Base).Create();
                alert.SetMessage(GetString(Resource.String.account_login_before_message));

                alert.SetButton(GetString(Resource.String.account_login_before_yes),
                    (sender, e) =>
                    {
                        Intent intent = new Intent(Base, typeof(SocialLoginActivity));
                        intent.PutExtra("CustomTitle", "1");
                        intent.PutExtra("WaitTillDone", "1");
                        this.StartActivity(intent);
                    });

                alert.SetButton2(GetString(Resource.String.account_login_before_no),
                    (sender, e) =>
                    {
                        Finish();
                    });

                // The dialog cannot be dismissed with back, so the user must pick one of the two
                // buttons.
                alert.SetCancelable(false);

                alert.StyleAndShowDialog();
            }

            // Loading starts whether or not the dialog was shown; the dialog does not block it.
            LoadControls();
        }

        private void LoadControls()
        {
            var webservice = Helper.GetWebService();
            // The handler is attached before the asynchronous request at the end of this method,
            // so the completion event reaches it.
            webservice.GetContribContentItemsCompleted +=
                (sender, args) =>
                {
                    // On a service error only a toast is shown; the list is not bound and the logo
                    // stays visible.
                    if (args.Error != null)
                    {
                        Toast.MakeText(Base, GetString(Resource.String.error_unknown), ToastLength.Long).Show();
                        return;
                    }

                    // A null or zero-length result shows the empty-state text and stops here.
                    if ((args.Result == null) || (args.Result.Length == 0))
                    {
                        var empty = this.FindViewById<TextView>(Resource.Id.txtView_ClassBoard_Empty);
                        empty.Text = "Geen items gevonden";
                        return;
                    }

                    if (args.Result.Count() > 0)
                    {
                        var categories = new List<Category>();

                        foreach (var result in args.Result)
                        {
                            // Each item carries a serialized Category; the item's id is copied
                            // into ContribId so filtering and the adapter can refer to the group.
                            var category =
                                ObjectSerializer.DeserializeObject<Category>(result.ContribContentObject);

                            category.ContribId = result.id;

                            // Categories with Bool1 set are left out before any branch filtering.
                            if (!category.Bool1)
                            {
                                categories.Add(category);
                            }
                        }

                        // Sorting happens before the removals below, which keep the remaining
                        // order.
                        categories = categories.OrderBy(x => x.Name).ToList();
                        Console.Write(categories);
                        // Remove groups that contain another branch
                        if (Helper.AppHasBranches(Configuration.I.AppConfig.SubscriptionTypeValue))
                        {
                            // Removals are collected first and applied after the loop, because
                            // removing from categories while enumerating it would throw.
                            var groupsToRemove = new List<Category>();

                            foreach (var category in categories)
                            {
                                if (category.Bool1)
                                {
                                    groupsToRemove.Add(category);
                                    continue;
                                }

                                // Check if category contains other branch then user has selected
                                var connectedBranchItems =
                                    category.ContribConnections.FindAll(x => x.ContentType == ContentType.Branch);

                                if (connectedBranchItems.Count > 0)
                                {

                                    // Only the first branch connection is examined here; if its
                                    // ContribId is 999 the category is kept whatever branch is
                                    // selected.
                                    if (connectedBranchItems.First().ContribId == 999)
                                    {
                                        // Allways include
                                        continue;
                                    }
                                }

                                // Otherwise a category survives only if one of its branch
                                // connections matches the selected branch. For example, with
                                // connections to branches 4 and 7, it is kept when 7 is selected
                                // and removed when 5 is.
                                var connectedBranchItemsSelected = category.ContribConnections.FindAll(
                                    x =>
                                        x.ContentType == ContentType.Branch &&
                                        x.ContribId.Equals(Configuration.I.SelectedBranch.ContribId));

                                // It does not contain selected branch
                                if (connectedBranchItemsSelected.Count < 1)
                                {
                                    groupsToRemove.Add(category);
                                }
                            }


                            foreach (var category in groupsToRemove)
                            {
                                categories.Remove(category);
                            }
                        }

                        Console.Write(categories);
                        // The branch-filtered list goes through UsersGroupsModel.I.FilterGroups,
                        // and that result decides between showing the list and the empty text.
                        categories = UsersGroupsModel.I.FilterGroups(categories);


                        if (categories.Count > 0)
                        {
                            var logo = this.FindViewById<LinearLayout>(Resource.Id.lineLay_ClassBoard_Logo);
                            // The logo is hidden only when there is a list to show in its place.
                            logo.Visibility = ViewStates.Gone;

                            ListView lstList = this.FindViewById<ListView>(Resource.Id.lstList_ClassBoard);
                            lstList.Adapter = new ClassBoardAdapter(this, categories, AppSection);
                        }
                        else
                        {
                            var empty = this.FindViewById<TextView>(Resource.Id.txtView_ClassBoard_Empty);
                            empty.Text = "Geen items gevonden";
                        }
                    }
                };

            // Requests Category content for the configured AppId; the results arrive in the
            // handler attached above.
            webservice.GetContribContentItemsAsync(ContentType.Category, Configuration.I.AppConfig.AppId);
        }

    }
}
