/*
 * Shows one class-board post passed in through the intent: its body, publish date, category and
 * first photo, plus two switchable panels listing likes and comments. OnCreate reads the section,
 * the serialized content object and the category from the intent, loads the fonts and the stored
 * social login, then calls LoadControls. LoadControls fills the views, picks the photo source,
 * styles the likes/comments toggle, starts the first like and comment fetches and attaches the tap
 * handlers. Each like or comment save is followed by a fresh fetch; its callback moves to the UI
 * thread and passes a newest-first list to FillLikeys or FillComments. LoadImage downloads the
 * photo asynchronously and shares the obj field with the image cache lookup.
 */
using System;
using System.Collections.Generic;
using System.Json;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MobileCMS_DTO.Helpers;
using MobileCMSServiceReference;
using Velrivel.CMSApi;
using MobileCMS_DTO.Objects;
using MobileCMS_DTO;
using Velrivel.CMSApi.MobileCMSWebservice;
using Android.Views.Animations;
using Android.Text;
using Android.Text.Method;
using Android.Graphics;
using Android.Provider;
using Velrivel.Core.PCL;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;
using Java.Security;
using Android.Support.V4.View;
using Android.Views.InputMethods;


namespace CMSApp
{
	[Activity (Label = "ClassBoardDetail")]			
	public class Activity_ClassBoardDetail : BaseVelrivelActivity
	{
		private AppSection section;
		private int contentId;
		/// <summary>
		/// Post being shown, deserialized from the ContentObject intent extra; its ContentId is
		/// passed as contentId on each like and comment fetch and save below.
		/// </summary>
		private ContentObject item;
		private string categoryName;
		/// <summary>
		/// Starts null; when it has a value, LoadControls turns it into an animation delay for the
		/// photo.
		/// </summary>
		DateTime? FirstGetItemCallTime;
		/// <summary>
		/// Cache entry from LoadImage's last lookup by image id; it is set to null for multi-image
		/// loads so a cached bitmap is not reused.
		/// </summary>
		ImageCacheObject obj;
		private Drawable imgNa;
		/// <summary>
		/// name, user and type hold the stored social login, read from preferences in OnCreate and
		/// again in OnResume; the like and send handlers read the user and type fields at tap time
		/// and send them with each save.
		/// </summary>
		private string name;
		private string user;
		private AccountType type;
		List<ContentAttributesObject> likeysList;
		List<ContentAttributesObject> commentsList;
		/// <summary>
		/// Bitmaps collected by LoadImage in multi-image mode; the first one is shown only after
		/// more than one has arrived.
		/// </summary>
		List<Bitmap> MultipleImagesList;
		/// <summary>
		/// Strings handed to LoadImage and DataHelper as image URLs: either non-empty contribution
		/// descriptions or the post's ImageLarge value.
		/// </summary>
		List<string> ImageDescriptionList;
		/// <summary>
		/// Image paths resolved from ImageDescriptionList, in the same order; the list is also
		/// written to preferences as ImageUrlListSerialized.
		/// </summary>
		List<string> ImagesUrlList;
		/// <summary>
		/// Set to 1 by a like tap and to 2 by a send tap made without a stored social login;
		/// OnResume resets 1 to 0.
		/// </summary>
		public int LastClicked = 0;

		Typeface typeface_KalamBold;
		Typeface typeface_KalamRegular;
		Typeface typeface_SourceSansPro_Regular;
		Typeface typeface_SourceSansPro_Bold;
		SectionStarter SectionStarter;

		/// <summary>
		/// Order matters: item, categoryName and the typefaces must be set before LoadControls,
		/// which dereferences item and assigns the typefaces to views.
		/// </summary>
		public override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			SetView (Resource.Layout.activity_ClassBoardDetail, InitArguments.SidemarginsAutomatic);

			section = Configuration.I.GetAppSection (Intent.GetStringExtra ("SectionId"));
			item = ObjectSerializer.DeserializeObject<ContentObject> (Intent.GetStringExtra ("ContentObject"));
			categoryName = Intent.GetStringExtra ("CategoryName");
			// With nothing stored, the name and user are empty strings and the type is -1 cast to
			// AccountType.
			var name = Velrivel.CMSApi.UserDataHelper.Prefs_GetString("current_social_name",string.Empty);
			var user = Velrivel.CMSApi.UserDataHelper.Prefs_GetString("current_social_user",string.Empty);
			var type = (AccountType)Velrivel.CMSApi.UserDataHelper.Prefs_GetInt("current_social_type",-1);
			typeface_KalamBold = Typeface.CreateFromAsset (this.Assets, "fonts/Kalam-Bold.ttf");
			typeface_KalamRegular = Typeface.CreateFromAsset (this.Assets, "fonts/Kalam-Regular.ttf");
			typeface_SourceSansPro_Regular = Typeface.CreateFromAsset (this.Assets, "fonts/SourceSansPro-Regular.ttf");
			typeface_SourceSansPro_Bold = Typeface.CreateFromAsset (this.Assets, "fonts/SourceSansPro-Bold.ttf");
			this.name = name;
			this.type = type;
			this.user = user;
			LoadControls ();
		}
		/// <summary>
		/// The handlers attached in LoadControls read the name, user and type fields when tapped,
		/// so reloading them here lets a login done in SocialLoginActivity take effect as soon as
		/// the user returns.
		/// </summary>
		public override void OnResume(){
			base.OnResume ();
			this.name = Velrivel.CMSApi.UserDataHelper.Prefs_GetString("current_social_name",string.Empty);
			this.user = Velrivel.CMSApi.UserDataHelper.Prefs_GetString("current_social_user",string.Empty);
			this.type = (AccountType)Velrivel.CMSApi.UserDataHelper.Prefs_GetInt("current_social_type",-1);
			if (LastClicked == 1) {
				LastClicked = 0;
			}
		}
		/// <summary>
		/// Called once from OnCreate; a second call would add the click handlers again, so one tap
		/// would run each action twice.
		/// </summary>
		private void LoadControls(){

			//Fab open form
			var fab = FindViewById (Resource.Id.btn_ClassBoardDetail_Fab) as ImageView;
			// Opens the GenericCarouselPage form modally, with an empty AppSection and the
			// CustomTitle extra.
			fab.Click += (object sender, EventArgs e) => {
				var formType = typeof(Velrivel.Forms.GenericCarouselPage);
				if (formType != null) {
					var formIntent = ActivityHelper.GetFormsIntent (Android.App.Application.Context, formType, new AppSection ());
					formIntent.PutExtra ("CustomTitle", "1");
					Configuration.I.MakeModal = true;
					this.StartActivity (formIntent);

				}

			};
			// This single instance serves all like and comment fetches and saves in this method;
			// the handlers below capture it.
			ContentAttributeData _contentAttributeData = new ContentAttributeData ();
			var detailTxt = this.FindViewById<TextView> (Resource.Id.lblContent); 
			detailTxt.SetText (item.Body, TextView.BufferType.Normal);
			var listContainer = this.FindViewById<ListView> (Resource.Id.commentListView);
			listContainer.Visibility = ViewStates.Gone;
			var datum = this.FindViewById<TextView> (Resource.Id.lblDate); 
			// Formatted with the current culture: full weekday, day, month name and year, then
			// 24-hour time without a leading zero, e.g. 9:05.
			datum.SetText (item.PublishDate.ToString ("dddd d MMMM yyyy"), TextView.BufferType.Normal);
			var time = this.FindViewById<TextView> (Resource.Id.lblTime); 
			time.SetText (item.PublishDate.ToString ("H:mm"), TextView.BufferType.Normal);
			datum.Typeface = typeface_KalamRegular;
			time.Typeface = typeface_KalamRegular;

			var categorytxt = this.FindViewById<TextView> (Resource.Id.lblCategory); 
			categorytxt.SetText (categoryName, TextView.BufferType.Normal); 
			categorytxt.Typeface = typeface_SourceSansPro_Bold;



			var LikeyImageView = this.FindViewById<ImageView> (Resource.Id.imgLikeStars); 
			LikeyImageView.SetImageResource (Resource.Drawable.likey_small); 
			LikeyImageView.SetColorFilter (Utils.GetAppColor6());

			var CommentImageView = this.FindViewById<ImageView> (Resource.Id.imgComments);
			CommentImageView.SetImageResource (Resource.Drawable.comment_icon);
			CommentImageView.SetColorFilter (Utils.GetAppColor6());

			var txt_Date = this.FindViewById<TextView> (Resource.Id.lbl_ClassBoardDetail_date);
			txt_Date.Typeface = typeface_KalamRegular;

			var SendButton = this.FindViewById<ImageButton> (Resource.Id.btn_ClassBoardDetail_Send);
			SendButton.SetImageResource (Resource.Drawable.Arrowhead_red_2);

			var LikeyTextView = this.FindViewById<TextView> (Resource.Id.lbl_0_likeys); 
			var ComentTextView = this.FindViewById<TextView> (Resource.Id.lbl_0_comments); 
			ComentTextView.Typeface = typeface_SourceSansPro_Bold;

			LikeyTextView.Typeface = typeface_SourceSansPro_Bold;

			var TextField = this.FindViewById<EditText> (Resource.Id.txt_ClassBoardDetail_Field_0_message); 
			TextField.Typeface = typeface_SourceSansPro_Regular;
			var CommentsListView = this.FindViewById<ListView> (Resource.Id.commentListView);
			var choice = FindViewById<RadioGroup> (Resource.Id.rg_ClassBoardDetail_choice);

			RadioButton reactions = choice.FindViewById<RadioButton> (Resource.Id.btn_ClassBoardDetail_Reactions);
			RadioButton likeys = choice.FindViewById<RadioButton> (Resource.Id.btn_ClassBoardDetail_Likeys);
			reactions.Typeface = typeface_SourceSansPro_Regular;
			likeys.Typeface = typeface_SourceSansPro_Regular;

			var delay = 0f;
			// The fab view and the start time give the extra delay added to the photo's fade-in
			// below.
			if (FirstGetItemCallTime != null)
				delay = FeedbackHelper.AnimateListItem (this.BaseAsActivity, this.FindViewById<ImageView> (Resource.Id.btn_ClassBoardDetail_Fab), 0, (DateTime)FirstGetItemCallTime);
			if (imgNa == null) imgNa = ResourceHelper.GetAssetImage_NA (this.BaseAsActivity);



			#region //Foto
			ImageDescriptionList = new List<string>();
			// At ApiLevel 10 or above with no large image, the photos come from the contribution
			// connections. Only descriptions equal to String.Empty are skipped, so a null
			// description is still added.
			if ((Configuration.I.AppConfig.ApiLevel >= 10) && String.IsNullOrEmpty(item.ImageLarge)){
				MultipleImagesList = new List<Bitmap>();
				ImagesUrlList = new List<string>();
				foreach (var dr in item.ContribConnections) {
					if (dr.Description != String.Empty) {
						ImageDescriptionList.Add (dr.Description);
					}
				}
			} else {
				ImagesUrlList = new List<string>();
				MultipleImagesList = new List<Bitmap>();
				if (!String.IsNullOrEmpty (item.ImageLarge)) {
					ImageDescriptionList.Add (item.ImageLarge);
				}
			}

				
				// With no entries, the multiple-images container is hidden and no image load
				// starts.
				if (ImageDescriptionList.Count > 0) {

					var imagesCounttxt = this.FindViewById<TextView> (Resource.Id.lblMultipleImages); 
					imagesCounttxt.Typeface = typeface_SourceSansPro_Regular;

					// The label counts the photos after the first: 1 entry leaves the text
					// unchanged, 2 gives "+ 1 foto", 5 gives "+ 4 foto's".
					var count = ImageDescriptionList.Count();
					Configuration.I.CurrentPhotoGalleryObject = item;
				if (count == 2) {
					imagesCounttxt.Text = "+ 1 foto";
				}

				if (count > 2) {
					imagesCounttxt.Text = "+ " + (count - 1).ToString () + " foto's";
				}
					
				foreach (string imageUrl in ImageDescriptionList) {
					// Only an entry equal to the first string is loaded, into the fab ImageView,
					// with the activity's hash code as cache id and multiImages true. A later
					// entry with the same string as the first would load again.
					if (ImageDescriptionList.First () == imageUrl) {
						LoadImage(true,imageUrl, this.BaseAsActivity, this, this.GetHashCode(), this.FindViewById<ImageView>(Resource.Id.btn_ClassBoardDetail_Fab), section, item, (delay + 0.1f), (Bitmap bm) => {});
					}

					var strImageUrl = DataHelper.GetImagePathMultipleImages (section, imageUrl);
					ImagesUrlList.Add (strImageUrl);

					// The whole list is rewritten to preferences after each addition, so the
					// stored value ends up holding all resolved paths.
					if(ImagesUrlList != null){
						UserDataHelper.Prefs_StartEdit();
						UserDataHelper.Prefs_PutString("ImageUrlListSerialized",ObjectSerializer.SerializeObject(ImagesUrlList));
						UserDataHelper.Prefs_EndEdit();
					}
				}
			} else {
				// Set the multiple images container to invisible
				var ImageContainer = this.FindViewById<RelativeLayout>(Resource.Id.btn_ClassBoardDetail_MultipleImagesLayout);
				ImageContainer.Visibility = ViewStates.Gone;
			}
			#endregion

			var commentsLayout = this.FindViewById<LinearLayout> (Resource.Id.layCommentList); 
			var likeLayout = this.FindViewById<LinearLayout> (Resource.Id.linearLayLikeList); 

			var btnLikeys = this.FindViewById<LinearLayout> (Resource.Id.btn_ClassBoardDetail_StarsLayout); 
			var commentBtnHasDisscussion = this.FindViewById<LinearLayout> (Resource.Id.btn_ClassBoardDetail_CommentLayout); 
			var hasDiscussionLayout = this.FindViewById<LinearLayout> (Resource.Id.hasdiscussionLayout);
			var btnText = this.FindViewById<ImageButton> (Resource.Id.btn_ClassBoardDetail_Send);
			Animation scaleAnimation = AnimationUtils.LoadAnimation (Base, Resource.Animation.like_animation);

			RadioButton reactionButton = this.FindViewById<RadioButton> (Resource.Id.btn_ClassBoardDetail_Reactions);
			RadioButton likeyButton = this.FindViewById<RadioButton> (Resource.Id.btn_ClassBoardDetail_Likeys);
			var hasDiscussionTxt = this.FindViewById<TextView> (Resource.Id.lbl_ClassBoardDetail_date);
			// Without replaced colors, the toggle keeps its default drawables and the taps change
			// only the text colors. The other branch tints the backgrounds with AppColor1, 3 and 4
			// and also repaints both segments on each tap.
			if (!AppViewerHelper.HasReplacedColors ()) {
				//If reactions are turned off
				if (!item.Bool1) {
					reactionButton.Visibility = ViewStates.Gone;
					ComentTextView.Visibility = ViewStates.Gone;
					CommentImageView.Visibility = ViewStates.Gone;
					hasDiscussionTxt.Text = "Reacties zijn uitgeschakeld";

					var Likeyimg = Resources.GetDrawable(Resource.Drawable.SegmentedControl_Right_Selected);
					likeyButton.Background = Likeyimg;
					likeyButton.Checked = true;
					likeLayout.Visibility = ViewStates.Visible;
					likeys.SetTextColor (Color.White);
					reactions.SetTextColor(Velrivel.CMSApi.Helper.GetColorForString(Velrivel.CMSApi.Configuration.I.GetValue("AppColor1")));
					commentsLayout.Visibility = ViewStates.Gone;
				}
				// The tapped segment's text gets AppColor3 and the other segment's text gets
				// AppColor1; only one of the two panels stays visible.
				reactions.Click += delegate
				{
					likeLayout.Visibility = ViewStates.Gone;
					reactions.SetTextColor(Velrivel.CMSApi.Helper.GetColorForString(Velrivel.CMSApi.Configuration.I.GetValue("AppColor3")));
					likeys.SetTextColor(Velrivel.CMSApi.Helper.GetColorForString(Velrivel.CMSApi.Configuration.I.GetValue("AppColor1")));
					commentsLayout.Visibility = ViewStates.Visible;
				};

				likeys.Click += delegate
				{
					likeLayout.Visibility = ViewStates.Visible;
					likeys.SetTextColor(Velrivel.CMSApi.Helper.GetColorForString(Velrivel.CMSApi.Configuration.I.GetValue("AppColor3")));
					reactions.SetTextColor(Velrivel.CMSApi.Helper.GetColorForString(Velrivel.CMSApi.Configuration.I.GetValue("AppColor1")));
					commentsLayout.Visibility = ViewStates.Gone;
				};


			} else if(AppViewerHelper.HasReplacedColors()){
				// One drawable is loaded, tinted with AppColor3 and set as the background of three
				// views.
				var appColor3Background = base.Resources.GetDrawable(Resource.Drawable.rectangle_filled_rounded);
				appColor3Background.SetColorFilter(Velrivel.CMSApi.Helper.GetColorForString(Velrivel.CMSApi.Configuration.I.GetValue("AppColor3")), PorterDuff.Mode.SrcIn);
				likeLayout.SetBackgroundDrawable(appColor3Background);
				btnLikeys.SetBackgroundDrawable(appColor3Background);
				commentsLayout.SetBackgroundDrawable(appColor3Background);

				var fieldBackground = base.Resources.GetDrawable(Resource.Drawable.rectangle_filled_rounded);
				fieldBackground.SetColorFilter(Velrivel.CMSApi.Helper.GetColorForString(Velrivel.CMSApi.Configuration.I.GetValue("AppColor4")), PorterDuff.Mode.SrcIn);
				TextField.SetBackgroundDrawable(fieldBackground);

				var sendArrowDrawable = base.Resources.GetDrawable(Resource.Drawable.Arrowhead_red_2);
				sendArrowDrawable.SetColorFilter(Velrivel.CMSApi.Helper.GetColorForString(Velrivel.CMSApi.Configuration.I.GetValue("AppColor1")), PorterDuff.Mode.SrcIn);
				btnText.SetBackgroundDrawable(sendArrowDrawable);

				var starDrawable = base.Resources.GetDrawable(Resource.Drawable.Sterdeel);
				starDrawable.SetColorFilter(Velrivel.CMSApi.Helper.GetColorForString(Velrivel.CMSApi.Configuration.I.GetValue("AppColor1")), PorterDuff.Mode.SrcIn);
				commentBtnHasDisscussion.SetBackgroundDrawable(starDrawable);

				var discussionBackground = base.Resources.GetDrawable(Resource.Drawable.rectangle_rounded);
				discussionBackground.SetColorFilter(Velrivel.CMSApi.Helper.GetColorForString(Velrivel.CMSApi.Configuration.I.GetValue("AppColor3")), PorterDuff.Mode.SrcIn);
				hasDiscussionLayout.SetBackgroundDrawable(discussionBackground);		

				var LikeyimgHelperDrawableSegment1 = Resources.GetDrawable(Resource.Drawable.SegmentedControl_Left);
				LikeyimgHelperDrawableSegment1.SetColorFilter  (Velrivel.CMSApi.Helper.GetColorForString(Velrivel.CMSApi.Configuration.I.GetValue("AppColor1")), PorterDuff.Mode.SrcIn);
				reactionButton.SetBackgroundDrawable(LikeyimgHelperDrawableSegment1);


				var LikeyimgHelperDrawableSegment2 = Resources.GetDrawable(Resource.Drawable.SegmentedControl_Right);
				LikeyimgHelperDrawableSegment2.SetColorFilter  (Velrivel.CMSApi.Helper.GetColorForString(Velrivel.CMSApi.Configuration.I.GetValue("AppColor3")), PorterDuff.Mode.SrcIn);
				likeyButton.SetBackgroundDrawable(LikeyimgHelperDrawableSegment2);

				//turned off reactions
				if (!item.Bool1) {
					reactionButton.Visibility = ViewStates.Gone;
					ComentTextView.Visibility = ViewStates.Gone;
					CommentImageView.Visibility = ViewStates.Gone;
					hasDiscussionTxt.Text = "Reacties zijn uitgeschakeld";

					var Likeyimg = Resources.GetDrawable(Resource.Drawable.SegmentedControl_Right_Selected);
					Likeyimg.SetColorFilter  (Velrivel.CMSApi.Helper.GetColorForString(Velrivel.CMSApi.Configuration.I.GetValue("AppColor1")), PorterDuff.Mode.SrcIn);
					likeyButton.SetBackgroundDrawable(Likeyimg);
					likeyButton.Checked = true;
					likeLayout.Visibility = ViewStates.Visible;
					likeys.SetTextColor (Color.White);
					reactions.SetTextColor(Velrivel.CMSApi.Helper.GetColorForString(Velrivel.CMSApi.Configuration.I.GetValue("AppColor1")));
					commentsLayout.Visibility = ViewStates.Gone;
				}
				// Besides the text colors, the reactions tap tints the left segment AppColor1 and
				// the right one AppColor3; the likes tap below swaps these tints.
				reactions.Click += delegate
				{
					likeLayout.Visibility = ViewStates.Gone;
					reactions.SetTextColor(Velrivel.CMSApi.Helper.GetColorForString(Velrivel.CMSApi.Configuration.I.GetValue("AppColor3")));
					likeys.SetTextColor(Velrivel.CMSApi.Helper.GetColorForString(Velrivel.CMSApi.Configuration.I.GetValue("AppColor1")));
					commentsLayout.Visibility = ViewStates.Visible;
					LikeyimgHelperDrawableSegment1.SetColorFilter  (Velrivel.CMSApi.Helper.GetColorForString(Velrivel.CMSApi.Configuration.I.GetValue("AppColor1")), PorterDuff.Mode.SrcIn);
					reactionButton.SetBackgroundDrawable(LikeyimgHelperDrawableSegment1);


					LikeyimgHelperDrawableSegment2.SetColorFilter  (Velrivel.CMSApi.Helper.GetColorForString(Velrivel.CMSApi.Configuration.I.GetValue("AppColor3")), PorterDuff.Mode.SrcIn);
					likeyButton.SetBackgroundDrawable(LikeyimgHelperDrawableSegment2);

				};

				likeys.Click += delegate
				{
					likeLayout.Visibility = ViewStates.Visible;
					likeys.SetTextColor(Velrivel.CMSApi.Helper.GetColorForString(Velrivel.CMSApi.Configuration.I.GetValue("AppColor3")));
					reactions.SetTextColor(Velrivel.CMSApi.Helper.GetColorForString(Velrivel.CMSApi.Configuration.I.GetValue("AppColor1")));
					commentsLayout.Visibility = ViewStates.Gone;
					LikeyimgHelperDrawableSegment1.SetColorFilter  (Velrivel.CMSApi.Helper.GetColorForString(Velrivel.CMSApi.Configuration.I.GetValue("AppColor3")), PorterDuff.Mode.SrcIn);
					reactionButton.SetBackgroundDrawable(LikeyimgHelperDrawableSegment1);


					LikeyimgHelperDrawableSegment2.SetColorFilter  (Velrivel.CMSApi.Helper.GetColorForString(Velrivel.CMSApi.Configuration.I.GetValue("AppColor1")), PorterDuff.Mode.SrcIn);
					likeyButton.SetBackgroundDrawable(LikeyimgHelperDrawableSegment2);
				};


			}

			// Without a stored social login, the tap only shows a dialog that can open
			// SocialLoginActivity. With a login, it flips the selected state and saves it.
			LikeyImageView.Click += delegate {
				if (!Account.HasSocialLoginStored(Base)) {
					LastClicked = 1;
					AlertDialog alert = new AlertDialog.Builder (this.Base).Create ();
					alert.SetMessage (Base.GetString(Resource.String.geeftjemen));
					alert.SetButton (Base.GetString(Resource.String.inloggen), ((s, ee) => {
						Intent socialLogintIntent = new Intent (this.Base, typeof(SocialLoginActivity)); 
						socialLogintIntent.PutExtra ("CustomTitle", "1");
						socialLogintIntent.PutExtra ("WaitTillDone", "1");
						this.Base.StartActivity (socialLogintIntent);
					}));
					alert.SetButton2 (Base.GetString(Resource.String.ikkomstraks), ((s, ee) => {
					}));
					DialogHelper.StyleAndShowDialog (alert);
				} else {
					if (LikeyImageView.Selected == false) {
						LikeyImageView.Selected = true;
					} else {
						LikeyImageView.Selected = false;
					}
					int currentNumber = 0;
					try {
						currentNumber = Convert.ToInt32 (LikeyTextView.Text);
						if (LikeyImageView.Selected) {
							currentNumber = currentNumber + 1;
						} else {
							currentNumber = currentNumber - 1;
							if (currentNumber < 0) {
								currentNumber = 0;
							}
						}
					} catch (Exception) {

					}
					// Saves the new Like value for this user, then fetches all likes again. The
					// count and the selection are rebuilt from that list rather than from the
					// local toggle. The scale animation plays in both cases, and the tint shows
					// the resulting state.
					_contentAttributeData.SaveAttribute (obj => {
						_contentAttributeData.GetAttributes ((list) =>
							{
								BaseAsActivity.RunOnUiThread (() => {
									list = list.OrderByDescending(it => it.AddDate).ToList();
									LikeyTextView.Text = list.FindAll (x => x.Like.GetValueOrDefault()).Count.ToString ();
									// The icon is selected only if the list holds a Like entry
									// whose username and social type match the current user and
									// type fields.
									LikeyImageView.Selected = list.FindAll (x => (x.Username.Equals(user) && x.UserSocialType.Equals((int)type) && x.Like.GetValueOrDefault())).Count > 0;
									FillLikeys (list);									
									if (LikeyImageView.Selected) {
										LikeyImageView.StartAnimation(scaleAnimation);
										LikeyImageView.SetColorFilter(Utils.GetAppColor1());
									} else {
										LikeyImageView.StartAnimation(scaleAnimation);
										LikeyImageView.SetColorFilter(Utils.GetAppColor6());
									}
								});

							}, Velrivel.Core.PCL.ContentAttributeType.Like, contentId: item.ContentId);
					}, Velrivel.Core.PCL.ContentAttributeType.Like, LikeyImageView.Selected, contentId: item.ContentId, 
						userName: user, userSocialType: (int)type);
				}
			};


			// First like fetch when the screen opens: it sets the count, the selected state and
			// tint, then fills the likes list.
			_contentAttributeData.GetAttributes ((list) =>
				{
					BaseAsActivity.RunOnUiThread (() => {
						list = list.OrderByDescending(it => it.AddDate).ToList();
						LikeyTextView.Text = list.FindAll (x => x.Like.GetValueOrDefault()).Count.ToString ();
						LikeyImageView.Selected = list.FindAll (x => (x.Username.Equals(user) && x.UserSocialType.Equals((int)type) && x.Like.GetValueOrDefault())).Count > 0;
						if (LikeyImageView.Selected) {
							LikeyImageView.SetColorFilter(Utils.GetAppColor1());
						}else {
							LikeyImageView.SetColorFilter(Utils.GetAppColor6());
						}


						FillLikeys (list);

					});
				}, Velrivel.Core.PCL.ContentAttributeType.Like, contentId: item.ContentId);

			// First comment fetch; the newest-first list goes to FillComments.
			_contentAttributeData.GetAttributes ((list) =>
				{
					BaseAsActivity.RunOnUiThread (() => {
						list = list.OrderByDescending(it => it.AddDate).ToList();
						FillComments (list);
					});
				}, Velrivel.Core.PCL.ContentAttributeType.Comment, contentId: item.ContentId);


			// Without a login, this shows the same dialog as the like tap; with one, it posts the
			// field's text as a comment.
			SendButton.Click += (a , b) => {
				if (!Account.HasSocialLoginStored(Base)) {
					LastClicked = 2;
					AlertDialog alert = new AlertDialog.Builder (this.Base).Create ();
					alert.SetMessage (Base.GetString(Resource.String.geeftjemen));
					alert.SetButton (Base.GetString(Resource.String.inloggen), ((s, ee) => {
						Intent socialLogintIntent = new Intent (this.Base, typeof(SocialLoginActivity)); 
						socialLogintIntent.PutExtra ("CustomTitle", "1");
						socialLogintIntent.PutExtra ("WaitTillDone", "1");
						this.Base.StartActivity (socialLogintIntent);
					}));
					alert.SetButton2 (Base.GetString(Resource.String.ikkomstraks), ((s, ee) => {
					}));
					DialogHelper.StyleAndShowDialog (alert);
				} else {
					// The button stays unclickable until FillComments runs after the refetch,
					// which blocks a second send while one is pending.
					SendButton.Clickable = false;

					// The text is percent-encoded with Uri.EscapeDataString before saving, and an
					// empty field is sent as well. After the refetch, the field is cleared and the
					// soft keyboard is hidden.
					_contentAttributeData.SaveAttribute (obj => {
						_contentAttributeData.GetAttributes ((list) =>
							{
								BaseAsActivity.RunOnUiThread (() => {
									list = list.OrderByDescending(it => it.AddDate).ToList();
									FillComments (list);
									TextField.Text = string.Empty; 
									InputMethodManager inputMethodManager = (InputMethodManager)Base.GetSystemService (Context.InputMethodService);
									inputMethodManager.HideSoftInputFromWindow (TextField.WindowToken, 0);
								});

							}, Velrivel.Core.PCL.ContentAttributeType.Comment, contentId: item.ContentId);
					}, Velrivel.Core.PCL.ContentAttributeType.Comment, 
						System.Uri.EscapeDataString(TextField.Text), contentId: item.ContentId, 
						userName: user, userSocialType: (int)type);
				}

			};
		}

		/// <summary>
		/// The count label shows all entries passed in, and the send button is made clickable
		/// again. The list view is shown only when the list is non-empty and is not hidden again
		/// here. A new adapter is built on each call, and the list height is then set through
		/// ViewHelpers.
		/// </summary>
		public void FillComments(List<ContentAttributesObject> list){
			ImageButton btnPlaatsReactie = this.FindViewById<ImageButton> (Resource.Id.btn_ClassBoardDetail_Send);
			btnPlaatsReactie.Clickable = true;
			var ComentTextView = this.FindViewById<TextView> (Resource.Id.lbl_0_comments);
			ComentTextView.Typeface = typeface_SourceSansPro_Bold;

			ComentTextView.Text = list.Count.ToString ();
			list = list.OrderByDescending (it => it.AddDate).ToList ();

			RunOnUiThread (() => {
				var CListView = this.FindViewById<ListView> (Resource.Id.commentListView);
				CListView.SetScrollContainer(false);
				if (list.Count != 0) {
					CListView.Visibility = ViewStates.Visible;
				}
				CListView.SetScrollContainer(false);
				CListView.Adapter = new ClassBoardComentsAdapter(BaseAsActivity, this.Section.Id, section, categoryName, Base, list);
				ViewHelpers.SetListViewHeightBasedOnChildrenClassBoard (Base, CListView); 
			});
		}

		/// <summary>
		/// Counts entries whose Like is true, then removes those with Like false from the caller's
		/// list, so entries with a null Like stay in the adapter. When Bool1 is true the panel
		/// visibility is left alone; otherwise an empty list shows the stars layout and a non-empty
		/// one shows the likes list.
		/// </summary>
		public void FillLikeys(List<ContentAttributesObject> list){
			var LikeyTextView = this.FindViewById<TextView> (Resource.Id.lbl_0_likeys);
			var likeListLayout = this.FindViewById<LinearLayout> (Resource.Id.linearLayLikeList);
			var starsLayout = this.FindViewById<LinearLayout> (Resource.Id.btn_ClassBoardDetail_StarsLayout);
			LikeyTextView.Typeface = typeface_SourceSansPro_Bold;
			LikeyTextView.Text = list.FindAll (x => x.Like.GetValueOrDefault()).Count.ToString ();
			list.RemoveAll (x => x.Like == false);
			list = list.OrderByDescending(it => it.AddDate).ToList();
			if(list.Count == 0 && item.Bool1 != true){
				starsLayout.Visibility = ViewStates.Visible;
				likeListLayout.Visibility = ViewStates.Gone;
			} else if(item.Bool1 != true){
				starsLayout.Visibility = ViewStates.Gone;
				likeListLayout.Visibility = ViewStates.Visible;
			}
			RunOnUiThread (() => {
				var LListView = this.FindViewById<ListView> (Resource.Id.listViewLikeys);
				LListView.SetScrollContainer(true);
				LListView.SetScrollContainer(false);
				LListView.Adapter = new ClassBoardLikeysAdapter(BaseAsActivity, this.Section.Id, section, categoryName, Base, list);
				ViewHelpers.SetListViewHeightBasedOnChildrenClassBoard (Base, LListView); 
			});

		}

		/// <summary>
		/// With multiImages false, it uses the cached entry for ImageId when there is one and
		/// otherwise downloads the small image of the item. With multiImages true, it always
		/// downloads imageUrl and adds the bitmap to MultipleImagesList.
		/// </summary>
		public void LoadImage(bool multiImages, string imageUrl, Activity activity, object ToObject, int ImageId, ImageView imgView, AppSection section, ContentObject item, float AnimDelay = 0.1f, Action<Bitmap> OnLoaded = null)
		{
			ImageView image = imgView;

			// ImageId is the caller's cache key; LoadControls passes the activity's hash code.
			obj = ImageObjects.I.GetItem (ImageId);

			// You may not reuse any bitmap, cause then multiple images won't be added and old ones will reload
			if (multiImages) {
				obj = null;
			}

			// The view is cleared first so no stale bitmap shows while the download runs.
			if (obj == null && image != null) {
				image.SetImageDrawable (null);
				try {
					string imagePath;
					if (multiImages == true){
						imagePath = Velrivel.Core.PCL.DataHelper.GetImagePathMultipleImages (section, imageUrl);
					} else {
						imagePath = DataHelper.GetImagePathSmall (section, item);
					}
					// De afbeelding bestond niet dus verbergen we de image
					if (imagePath == string.Empty) {
						imgView.Visibility = ViewStates.Gone;
					} else {
						// If the download fails, imgNa is shown; an existing cached picture for
						// the same id is not overwritten.
						HttpImageToImageViewDownloader.Create (activity, imagePath, image)
							.SetLocalID (ImageId)
							.SetGlobalID (ToObject)
							.SetFailedImage (imgNa)
							.SetShouldOverwriteOldPicture (false)
							.DownloadImage_ASync ((a, b) => {
							// The fade-in and the OnLoaded callback run only on Honeycomb or
							// later, after reading the bitmap back from the cache by ImageId.
							if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.Honeycomb) {
								if (AnimDelay > 0f) {
									FeedbackHelper.DoStartAnimation (activity, image, 0.3f, AnimDelay);
								} else {
									FeedbackHelper.DoStartAnimation (activity, image, 0.3f);
								}
								if (OnLoaded != null) {
									var cachedImage = ImageObjects.I.GetItem (ImageId);
									if (cachedImage != null && cachedImage.Image != null) {
										if (!multiImages){
											OnLoaded (cachedImage.Image);
										} else {
											// In multi mode, the first bitmap is only stored. From
											// the second one on, the view is set to the first
											// bitmap and OnLoaded gets that bitmap each time.
											MultipleImagesList.Add (cachedImage.Image);
											if (MultipleImagesList.Count > 1){
												imgView.SetImageBitmap(MultipleImagesList[0]);
												OnLoaded (MultipleImagesList[0]);
											}

										}
									}
								}
							}
						});
					}
				} catch (Exception ex) {
					// Errors while resolving the path or starting the download are only written to
					// the console.
					System.Console.WriteLine (ex);
				}
			} else {
				// Cache hit in single-image mode: the cached bitmap is shown directly, with no
				// download or animation.
				try {
					if (image != null) {
						image.SetImageBitmap (obj.Image);
					}
				} catch (Exception ex) {
					System.Console.WriteLine (ex);
				}
			}
		}


	}
}
