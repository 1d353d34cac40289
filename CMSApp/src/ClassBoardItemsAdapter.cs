/*
 * Binds each content item to a classboard row: body, publish date and hour, category title, like
 * and comment counts, and a first image with a label for extra pictures. Like and comment counts
 * are fetched once per item and stored on the item itself (Val10, Val9, Bool2), with Bool3 marking
 * that, so later GetView calls for the same item read the stored values instead of fetching again.
 * Tapping the like icon saves the user's like, then fetches the likes again to refresh the count
 * and state. Tapping the bottom strip opens the detail screen with the serialized item. Tapping
 * the image stores the row's image URLs in preferences and opens a carousel page; LoadImage
 * downloads one image asynchronously into a view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Velrivel.CMSApi;
using Velrivel.Core.PCL;
using Velrivel.Forms;
using MobileCMS_DTO;
using MobileCMS_DTO.Helpers;
using MobileCMS_DTO.Objects;
using MobileCMSServiceReference;
using Android.Support.V4.Widget;

namespace CMSApp
{
	public class ClassBoardItemsAdapter : BaseAdapter {
		private Activity activity;
		private Context context;
		private List<MobileCMS_DTO.ContentObject>  items;
		private string sectionId;
		private Drawable imgNa;
		private AppSection section;
		private string categoryName;
		/// <summary>
		/// Only read in GetView; while it is null no list animation runs and AnimDelay stays 0.
		/// </summary>
		DateTime? FirstGetItemCallTime;
		ImageCacheObject cachedImage;
		String name;
		String user;
		Velrivel.CMSApi.MobileCMSWebservice.AccountType type;
		bool selected;
		/// <summary>
		/// Both lists hold whatever the most recently completed fetch returned, from whichever row
		/// that was.
		/// </summary>
		List<ContentAttributesObject> likeysList;
		List<ContentAttributesObject> commentsList;
		Typeface typeface_KalamBold;
		Typeface typeface_KalamRegular;
		Typeface typeface_SourceSansPro_Regular;
		Typeface typeface_SourceSansPro_Bold;
		/// <summary>
		/// These lists are shared by all rows and reassigned on every GetView call.
		/// </summary>
		List<Bitmap> MultipleImagesList;
		List<string> ImageDescriptionList;
		List<string> ImagesUrlList;

		public ClassBoardItemsAdapter(Activity activity, List<MobileCMS_DTO.ContentObject> items, string sectionId, AppSection section, string CategoryName ,Context context ) {
			this.activity = activity;
			this.items = items;
			this.sectionId = sectionId;
			this.section = section;
			this.categoryName = CategoryName;
			this.context = context;

			this.typeface_KalamBold = Typeface.CreateFromAsset(this.context.Assets, "fonts/Kalam-Bold.ttf");
			this.typeface_KalamRegular = Typeface.CreateFromAsset(this.context.Assets, "fonts/Kalam-Regular.ttf");
			this.typeface_SourceSansPro_Regular = Typeface.CreateFromAsset(this.context.Assets, "fonts/SourceSansPro-Regular.ttf");
			this.typeface_SourceSansPro_Bold = Typeface.CreateFromAsset(this.context.Assets, "fonts/SourceSansPro-Bold.ttf");

			String _name = UserDataHelper.Prefs_GetString ("current_social_name", string.Empty);
			String _user = UserDataHelper.Prefs_GetString ("current_social_user", string.Empty);
			// The stored int, default -1, is cast to the account type, so the nullable always has
			// a value when .Value is read below.
			Velrivel.CMSApi.MobileCMSWebservice.AccountType? _type = (Velrivel.CMSApi.MobileCMSWebservice.AccountType)UserDataHelper.Prefs_GetInt("current_social_type", -1);

			name = _name;
			type = _type.Value;
			user = _user;
		}
		public override int Count
		{
			get { return this.items.Count; }
		}

		/// <summary>
		/// Returns the position boxed, not the content item; row data is read from items by index.
		/// </summary>
		public override Java.Lang.Object GetItem (int position)
		{ 
			return position; 
		}

		public override long GetItemId (int position)
		{ 
			return position; 
		}

		public override View GetView (int position, View convertView, ViewGroup parent) {

			ContentObject item = items [position];
			var _contentAttributeData = new ContentAttributeData();
			// A fresh row is inflated on every call and convertView is not reused, so the handlers
			// attached below are never stacked on a recycled view.
			var view = this.activity.InflateAndApplyAppconfigColors(Resource.Layout.classboardItems_row, parent, false);
			TextView Tw_Body = view.FindViewById<TextView>(Resource.Id.body);
			Tw_Body.SetText(this.items[position].Body, TextView.BufferType.Normal);
			Tw_Body.Typeface = this.typeface_SourceSansPro_Regular;


			TextView Tw_PublishDate = view.FindViewById<TextView>(Resource.Id.Publish_Date);
			// Publish time is converted to local time and formatted with the current culture, e.g.
			// a weekday name followed by day, month name and year.
			Tw_PublishDate.SetText(this.items[position].PublishDate.ToLocalTime().ToString("dddd d MMMM yyyy"), TextView.BufferType.Normal);
			Tw_PublishDate.Typeface =this.typeface_KalamRegular;

			TextView Tv_Hour = view.FindViewById<TextView>(Resource.Id.tv_hour);
			Tv_Hour.SetText(this.items[position].PublishDate.ToLocalTime().ToString("H:mm"), TextView.BufferType.Normal);
			Tv_Hour.Typeface =this.typeface_KalamRegular;

			TextView Tw_Title = view.FindViewById<TextView>(Resource.Id.title);
			Tw_Title.SetText(this.categoryName, TextView.BufferType.Normal);
			Tw_Title.Typeface =this.typeface_SourceSansPro_Bold;

			TextView titleView = view.FindViewById<TextView>(Resource.Id.label);
			titleView.Typeface = this.typeface_KalamRegular;

			TextView LikeyTextView = view.FindViewById<TextView> (Resource.Id.likeys);
			TextView CommentTextView = view.FindViewById<TextView> (Resource.Id.comments);
			CommentTextView.Typeface = this.typeface_SourceSansPro_Bold;
			LikeyTextView.Typeface = this.typeface_SourceSansPro_Bold;
			ImageView imgViewComments = view.FindViewById<ImageView>(Resource.Id.Comments_Image);
			TextView tvCommentsDisabled = view.FindViewById<TextView>(Resource.Id.label);
			// Bool1 false turns comments off for the row: the label gets a fixed text and the
			// comment icon and count are hidden. tvCommentsDisabled and titleView are the same
			// label view.
			if (items[position].Bool1 == false) {
				tvCommentsDisabled.Text = "Reacties zijn uitgeschakeld";
				imgViewComments.Visibility = Android.Views.ViewStates.Gone;
				CommentTextView.Visibility = Android.Views.ViewStates.Gone;
			}

			LinearLayout containerLikes = view.FindViewById<LinearLayout>(Resource.Id.container_Likes);
			LinearLayout containerComments = view.FindViewById<LinearLayout>(Resource.Id.container_Comments);
			// Only when the app's colors are replaced are the two container backgrounds swapped
			// for drawables tinted with AppColor1 and AppColor3.
			if (AppViewerHelper.HasReplacedColors())
			{
				Drawable likeDrawable = context.Resources.GetDrawable(Resource.Drawable.ic_comments);
				likeDrawable.SetColorFilter(Helper.GetColorForString(Configuration.I.GetValue("AppColor1")), PorterDuff.Mode.SrcIn);
				containerLikes.SetBackgroundDrawable(likeDrawable);

				Drawable commentDrawable = context.Resources.GetDrawable(Resource.Drawable.ic_likes);
				commentDrawable.SetColorFilter(Helper.GetColorForString(Configuration.I.GetValue("AppColor3")), PorterDuff.Mode.SrcIn);
				containerComments.SetBackgroundDrawable(commentDrawable);
			}
			imgViewComments.SetImageResource(Resource.Drawable.ic_comment_white_24dp);
			imgViewComments.SetColorFilter(Utils.GetAppColor6());

			ImageView LikeyImageView = view.FindViewById<ImageView> (Resource.Id.userLikey);
			LikeyImageView.SetImageResource(Resource.Drawable.ic_thumb_up_white_24dp);
			LikeyImageView.SetColorFilter(Utils.GetAppColor6());
			Animation scaleAnimation = AnimationUtils.LoadAnimation(activity, Resource.Animation.likey);

			LikeyImageView.Click += delegate(object sender, EventArgs e) {

				// Without a stored social login, a dialog offers to open SocialLoginActivity; the
				// negative button only closes the dialog.
				if(!Account.HasSocialLoginStored(context)){

					AlertDialog dialog = new AlertDialog.Builder(context).Create();
					dialog.SetMessage(context.GetString(Resource.String.loginDialog_message));
					dialog.SetButton(context.GetString(Resource.String.loginDialog_positiveButton), (s, ev) => {

						Intent intent = new Intent(context, typeof(SocialLoginActivity));
						intent .PutExtra("CustomTitle", "1");
						intent.PutExtra("WaitTillDone", "1");
						context.StartActivity (intent);

					});

					dialog.SetButton2(context.GetString(Resource.String.loginDialog_negativeButton), (s, ev) => {

					});

					DialogHelper.StyleAndShowDialog(dialog);


				}
				else if(Account.HasSocialLoginStored(context)) {
					// The local state is toggled first so that the value saved below is the new
					// like state.
					if(!LikeyImageView.Selected){

						LikeyImageView.Selected = true;
						item.Bool2 = true;
					    
					}
					else {
						LikeyImageView.Selected = false;
						item.Bool2 = false;
					}

					int totaalLikeys = 0;
					try{
						totaalLikeys = Convert.ToInt32 (LikeyTextView.Text);
						if(LikeyImageView.Selected){
							totaalLikeys++;
						}
						else{
							totaalLikeys--;
							if(totaalLikeys <0){
								totaalLikeys=0;
							}
						}
					}
					catch(Exception) {

					}
					// The like is saved with the new state, and after the save completes the likes
					// for this content id are fetched again, so the shown count comes from the
					// server list rather than a local guess. Example: 3 entries with Like true,
					// one of them with this user's name and social type, gives the text "3" and a
					// selected icon tinted AppColor1.
					_contentAttributeData.SaveAttribute(obj =>{
						_contentAttributeData.GetAttributes(list => {
							this.activity.RunOnUiThread (() => {
								LikeyTextView.Text = list.FindAll(x => x.Like==true).Count.ToString();
								LikeyImageView.Selected = list.FindAll(x => x.Username.Equals(user) && x.UserSocialType.Equals((int)type) && x.Like == true  ).Count > 0;
								if(LikeyImageView.Selected){
									LikeyImageView.StartAnimation(scaleAnimation);
									LikeyImageView.SetColorFilter(Utils.GetAppColor1());
									// Stored on the item so a later GetView, with Bool3 already
									// true, shows this count and state without fetching.
									item.Val10 = LikeyTextView.Text;
									item.Bool2 = LikeyImageView.Selected;
								}
								else {
									LikeyImageView.StartAnimation(scaleAnimation);
									LikeyImageView.SetColorFilter(Utils.GetAppColor6());
									item.Val10 = LikeyTextView.Text;
									item.Bool2 = LikeyImageView.Selected;
								}

								likeysList = list;
							});
						}, type: ContentAttributeType.Likey, parentid: items[position].ContentId );
					}, type: ContentAttributeType.Likey, value: LikeyImageView.Selected, parentid: items [position].ContentId, user: user,  type_c: (int)type);
				}			
			};


			LinearLayout bottomStrip = view.FindViewById<LinearLayout> (Resource.Id.groupItemBottomStrip);
			bottomStrip.Click += delegate(object sender, EventArgs e) {

				// The detail screen gets the whole item serialized, plus the section id and
				// category name.
				Intent intent = new Intent (activity, typeof (Activity_ClassBoardDetail));
				intent .PutExtra("CustomTitle", "1");
				intent.PutExtra ("SectionId", this.sectionId);
				intent.PutExtra ("ContentObject", ObjectSerializer.SerializeObject<ContentObject> (this.items[position])); 
				intent.PutExtra ("CategoryName", this.categoryName); 
				this.activity.StartActivity (intent);
			};


			ImageView img = view.FindViewById (Resource.Id.specialImageItem) as ImageView;
			float AnimDelay = 0f;
			if (FirstGetItemCallTime != null) {
				AnimDelay = FeedbackHelper.AnimateListItem (this.activity, view, position, FirstGetItemCallTime.Value);
			}

			// Loaded lazily once per adapter; LoadImage passes it as the download failure image,
			// so it is set before any LoadImage call.
			if (imgNa == null) {
				imgNa = ResourceHelper.GetAssetImage_NA (this.activity);
			}

			ImageView specialImage = (ImageView)view.FindViewById (Resource.Id.specialImageItem);
			specialImage.Click += delegate(object sender, EventArgs e) {
				// The shared list is cleared and refilled from this row's item. Each add rewrites
				// the preference key, so after the loop the stored value is the complete list.
				ImagesUrlList.Clear ();
				// Contrib connection descriptions are used when the API level is at least 10 and
				// there is no ImageLarge; otherwise ImageLarge alone is used.
				if (Configuration.I.AppConfig.ApiLevel >= 10 && String.IsNullOrEmpty (item.ImageLarge)) {
					foreach (var contribItem in item.ContribConnections) {
						
						if (contribItem.Description != string.Empty) {
							string ImageUrlPath = DataHelper.GetImagePathMultipleImages (section, contribItem.Description);
							ImagesUrlList.Add (ImageUrlPath);

							if (ImagesUrlList != null) {
								UserDataHelper.Prefs_StartEdit ();
								UserDataHelper.Prefs_PutString ("ImageUrlListSerialized", ObjectSerializer.SerializeObject<List<string>> (ImagesUrlList));
								UserDataHelper.Prefs_EndEdit ();
							}						
						}
					}
				}
				else if(!String.IsNullOrEmpty (item.ImageLarge)) { 
					string ImageUrlPath = DataHelper.GetImagePathMultipleImages (section, item.ImageLarge);
					ImagesUrlList.Add (ImageUrlPath);

					if (ImagesUrlList != null) {
						UserDataHelper.Prefs_StartEdit ();
						UserDataHelper.Prefs_PutString ("ImageUrlListSerialized", ObjectSerializer.SerializeObject<List<string>> (ImagesUrlList));
						UserDataHelper.Prefs_EndEdit ();
					}
				}

				var t = typeof (GenericCarouselPage);
				if (t != null) {
					// The carousel gets an empty AppSection; MakeModal is set before the activity
					// starts.
					var intent = ActivityHelper.GetFormsIntent (Application.Context, t, new AppSection ());
					intent.PutExtra ("CustomTitle", "1");
					Configuration.I.MakeModal = true;
					this.activity.StartActivity (intent);
				}
			};
			// The same rule as in the click handler chooses the row's images: contrib connection
			// descriptions with empty ones skipped, or the single ImageLarge.
			ImageDescriptionList = new List<string> ();
			if (Configuration.I.AppConfig.ApiLevel >= 10 && string.IsNullOrEmpty(item.ImageLarge)) {
				MultipleImagesList = new List<Bitmap> ();
				ImagesUrlList = new List<string> ();
				foreach(var contribItem in item.ContribConnections){
					if (contribItem.Description != string.Empty) {
						ImageDescriptionList.Add(contribItem.Description);
					}
				}
			}else {
				ImagesUrlList = new List<string> ();
			 	if (!String.IsNullOrEmpty (item.ImageLarge)) {                   
					ImageDescriptionList.Add(item.ImageLarge);
				}
			}
			if(ImageDescriptionList.Count > 0){
				TextView label = view.FindViewById<TextView> (Resource.Id.more_pictures_label);
				label.Typeface = typeface_SourceSansPro_Regular;
				// The item is stored in global configuration as the current photo gallery object
				// for each row that has pictures.
				int pictureCount = ImageDescriptionList.Count();
				Configuration.I.CurrentPhotoGalleryObject = item;

				// The label counts the pictures beyond the one shown: 2 gives "+ 1 foto", 5 gives
				// "+ 4 foto's". With one picture the layout's own text is left.
				if( pictureCount == 2) {

					label.Text = "+ 1 foto";                      
				}
				if ( pictureCount > 2){

					label.Text = String.Format("+ {0} foto's",(pictureCount-1));

				}
				foreach (var itemDescription in ImageDescriptionList) {

					if( ImageDescriptionList.First() == itemDescription ){
						// Only the first description is loaded into the row image. The id position
						// + GetHashCode() keeps the downloader ids of different adapters apart,
						// and the extra 0.1 delays the fade after the row animation.
						LoadImage (itemDescription, activity, this, position + this.GetHashCode (), img, section, item, AnimDelay +0.1f, OnLoaded: bm =>{
							
						});
					}

					string ImageUrlPath = DataHelper.GetImagePathMultipleImages (section, itemDescription);
					ImagesUrlList.Add (ImageUrlPath);

					if (ImagesUrlList != null) {
						UserDataHelper.Prefs_StartEdit ();
						UserDataHelper.Prefs_PutString ("ImageUrlListSerialized", ObjectSerializer.SerializeObject<List<string>> (ImagesUrlList));
						UserDataHelper.Prefs_EndEdit ();
					}
				}
			}else {

				// A row with no pictures hides its whole image container.
				RelativeLayout container = view.FindViewById<RelativeLayout> (Resource.Id.container);
				container.Visibility = Android.Views.ViewStates.Gone;
			}

			// Bool3 false means counts were never fetched for this item. Two independent requests
			// start here, and Bool3 is set right after they start, not when they finish, so a
			// GetView call before they return shows Val9 and Val10 as they are.
			if (item.Bool3 == false) {
				_contentAttributeData.GetAttributes (list => {
					this.activity.RunOnUiThread (() => {
						LikeyTextView.Text = list.FindAll(x => x.Like==true).Count.ToString();
						LikeyImageView.Selected = list.FindAll(x => x.Username.Equals(user) && x.UserSocialType.Equals((int)type) && x.Like == true  ).Count > 0;
						item.Val10 = LikeyTextView.Text;
						item.Bool2 = LikeyImageView.Selected;
						likeysList = list;
						if(LikeyImageView.Selected){
							LikeyImageView.SetColorFilter(Utils.GetAppColor1());
							item.Bool2 = LikeyImageView.Selected;
						}else{
							LikeyImageView.SetColorFilter(Utils.GetAppColor6());
							item.Bool2 = LikeyImageView.Selected;
						}
					});

				}, type: ContentAttributeType.Likey, parentid: items [position].ContentId);

					_contentAttributeData.GetAttributes (list =>  {
					this.activity.RunOnUiThread (() => {
						// Every attribute of type Comment counts, so the count is simply the list
						// length.
						CommentTextView.Text = list.Count.ToString();
						item.Val9 = CommentTextView.Text;
						commentsList = list;

					});
				}, type: ContentAttributeType.Comment, parentid: items [position].ContentId);
				item.Bool3 = true;
			}
			else {
				// Stored values from an earlier fetch or like action; Bool2 restores the icon tint
				// and selection.
				CommentTextView.Text = item.Val9;
				LikeyTextView.Text = item.Val10;
				if(item.Bool2) {
					LikeyImageView.SetColorFilter(Utils.GetAppColor1());
					LikeyImageView.Selected = true;
				}
				else {
					LikeyImageView.SetColorFilter(Utils.GetAppColor6());
					LikeyImageView.Selected = false;
				}
			}
			return view;	
		} 


		/// <summary>
		/// Downloads one image into imgView; ImageId is the key under which ImageObjects holds the
		/// result for OnLoaded, and ToObject is passed as the global id.
		/// </summary>
		public void LoadImage(string imageUrl, Activity activity, object ToObject, int ImageId, ImageView imgView, AppSection section , ContentObject item, float AnimDelay = 0.1f, Action<Bitmap> OnLoaded = null){

			ImageView image = imgView;
			// cachedImage is cleared just before the check, so the download branch always runs and
			// the cached-bitmap branch is never reached.
			cachedImage = null;
			if (cachedImage == null && 
				image != null) { 
				image.SetImageDrawable(null);
				try{
					String ImagePath = DataHelper.GetImagePathMultipleImages (section, imageUrl);
					// An empty path hides the image view and no download starts.
					if(ImagePath == string.Empty){
						imgView.Visibility = ViewStates.Gone;
						
					}else{
						// A failed download shows imgNa, and an existing picture is not
						// overwritten.
						HttpImageToImageViewDownloader.Create(activity, ImagePath, image).
							SetLocalID(ImageId).SetGlobalID(ToObject).
							SetFailedImage(imgNa).
							SetShouldOverwriteOldPicture(false).
							DownloadImage_ASync((a, b) => {
								// The fade animation and OnLoaded run only on Honeycomb or later.
								// OnLoaded gets the bitmap from ImageObjects by ImageId and is
								// skipped if that entry or its image is missing.
								if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.Honeycomb) {
									if (AnimDelay > 0) {
										FeedbackHelper.DoStartAnimation (context, image, 0.3f, AnimDelay);
									} else {
										FeedbackHelper.DoStartAnimation (context, image, 0.3f);
									}
									if (OnLoaded != null) {

										var res = ImageObjects.I.GetItem (ImageId);
										if (res != null) {
											if (res.Image != null) {
												OnLoaded (res.Image);
											}
										}
									}
								}
							});
					}
				}
				catch(Exception error){
					// Any exception while building the path or starting the download is written to
					// the console and the view stays cleared.
					Console.WriteLine (error);
				}
			} 
			else { 
				try{
					if (image != null) {
						image.SetImageBitmap (cachedImage.Image);
					}
				}
				catch(Exception error){
					Console.WriteLine (error);
				}
			}
		}
	}
}
