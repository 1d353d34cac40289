/*
 * Binds a list of app sections to menu rows whose layout, colors, fonts, icons and shadows depend
 * on the MenuType passed in and on values read from Configuration.I. GetView inflates a layout per
 * menu type only when no recycled view is given. On every call it then resets visibility and
 * backgrounds and sets the title and icon. For real sections it hands the row to StyleItem and, on
 * fresh rows, to AnimateItem. StyleItem builds the icon shadow from the icon already set, and
 * CheckNotification grants the inbox badge by clearing a preference as it answers.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics.Drawables;
using System;
using Android.Graphics;
using System.IO;
using MobileCMS_DTO;
using MobileCMS_DTO.Objects;
using System.Collections.Generic;
using Android.Renderscripts;
using Velrivel.CMSApi;

namespace CMSApp
{
    /// <summary>
    /// Positions are indexes into AppSections; GetItem and GetItemId return the position itself, so
    /// callers reach the section through GetItemAtPosition.
    /// </summary>
    class MenuListAdapter : BaseAdapter
    {
        /// <summary>
        /// The caller's list as passed in; Count and every GetView index into it, so it must not
        /// shrink while the list is shown.
        /// </summary>
        public List<MobileCMS_DTO.Objects.AppSection> AppSections;
        Activity context;
        List<int> listColors = new List<int>();
		MenuType menuType;

		/// <summary>
		/// Stamped by the first AnimateItem call and never cleared, so the one-second entrance
		/// window is measured from the first animated row of this adapter.
		/// </summary>
		DateTime? FirstAnimationTime;

		public MenuListAdapter (Activity context, List<AppSection> sections, MenuType menu)
		{
			this.context = context;
			this.AppSections = sections;
			this.menuType = menu;
		}

		public override int Count
		{
			get { return AppSections.Count; }
		}

        public override Java.Lang.Object GetItem(int position)
        {
            return position;
        }

		public override long GetItemId(int position)
		{
			return position;
		}

        /// <summary>
        /// Picks between app colors 3 and 4 to stripe cells. In the grid, phones alternate every
        /// two positions by testing bit value 2: positions 0 and 1 get color 4, positions 2 and 3
        /// get color 3. Extra-large tablets alternate every three positions: 0 to 2 give color 4, 3
        /// to 5 give color 3. The more list alternates by parity, with even positions getting color
        /// 4. Slide menus always use color 3, and gallery and any other type use color 4.
        /// </summary>
        public Color GetCellbackgroundColor(int position)
        {
            if (this.menuType == MenuType.SLIDE_MENU)
            {
				return Utils.GetAppColor3();
            }
            if (this.menuType == MenuType.GRID)
            {
				if (!SystemHelper.IsTabletXL (Android.App.Application.Context))
				{
	                if ((position & 2) == 2) //2,3->0 6,7->0
	                {
						return Utils.GetAppColor3();
	                }
					return Utils.GetAppColor4();
				}
                if ((((position / 3) & 1) == 1)) //6,7,8->0, 12,13,14->0
                {
					return Utils.GetAppColor3();
                }
                return Utils.GetAppColor4();
            }
            if (this.menuType == MenuType.MORE_LIST)
            {
                if (position % 2 == 0)
                {
					return Utils.GetAppColor4();
                }
				return Utils.GetAppColor3();
            }
            if (this.menuType == MenuType.MenuGallery) {
                if (!string.IsNullOrEmpty (Configuration.I.GetValue ("MenuBackgroundType"))) {
                    return Utils.GetAppColor4 ();
                }
                return Utils.GetAppColor4 ();
            }
            return Utils.GetAppColor4();
        }

        /// <summary>
        /// Gives an icon container a tinted background. For LIST on Lollipop or later it wraps
        /// DefaultDrawable in a ripple with a translucent black overlay and multiplies FilterColor
        /// into the result. The Tag marks the view so a recycled container is not wrapped again.
        /// Older LIST devices get a touch highlight using app color 1 darkened to 0.75, and other
        /// menu types get the tinted drawable with no ripple.
        /// </summary>
        private void SetImageItemSelector(View Selectable, Color FilterColor,int DefaultDrawable)
        {
            if (this.menuType == MenuType.LIST)
            {
                if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
                {
                    if (Selectable.Tag == null)
                    {
                        var drawable = FeedbackHelper.CreateLollipopRippleEffect(Selectable.Context.Resources.GetDrawable(DefaultDrawable), Color.Argb(68, 0, 0, 0));
                        drawable.SetColorFilter(FilterColor, PorterDuff.Mode.Multiply);
                        Selectable.SetBackgroundDrawable(drawable);
                    }
                    Selectable.Tag = true;
                }
                else
                {
					FeedbackHelper.SetViewHighlightOnTouch(Selectable, DefaultDrawable, FilterColor , Utils.Darken(Utils.GetAppColor1 (), 0.75f));
                }
            }
            else
            {
                var drawable = Selectable.Resources.GetDrawable(DefaultDrawable);
                drawable.SetColorFilter(FilterColor, PorterDuff.Mode.Multiply);
                Selectable.SetBackgroundDrawable(drawable);
            }
        }

        /// <summary>
        /// Applies configured styling to a bound row and must run after the title and icon are set,
        /// because the shadow is built from the current icon bitmap. Index is the row position and
        /// is used both for the shadow cache key and to look up AppSections[Index].
        /// </summary>
        private void StyleItem(ViewGroup view,int Index)
        {
            TextView menuTextView = (TextView)view.FindViewById(Resource.Id.txt_title);
            ImageView icon = (view.FindViewById(Resource.Id.icon) as ImageView);
			Android.Graphics.Color menuIconBackgroundColor = Utils.GetAppColor6();
			Android.Graphics.Color menuIconColor = Utils.GetAppColor1();

            // Styles 1, 2 and 3 each switch the icon tint from app color 1 to white; an explicit
            // MenuIconColor then overrides whatever the style chose.
            var iconStyle = Configuration.I.GetValue_Int("MenuIconStyle");
            if (iconStyle == 1)
            {
                menuIconColor = Android.Graphics.Color.White;
            }
            if (iconStyle == 2)
            {
				menuIconColor = Android.Graphics.Color.White;
            }
            if (iconStyle == 3)
            {
				menuIconColor = Android.Graphics.Color.White;
            }

            var configuredIconColor = Configuration.I.GetValue_Color("MenuIconColor");
            if (configuredIconColor.HasValue)
                menuIconColor = configuredIconColor.Value;

            // Same setting read again: styles 1 to 3 move the icon background from app color 6 to
            // app color 1, and MenuIconBackgroundColor overrides both.
            var iconBKStyle = Configuration.I.GetValue_Int("MenuIconStyle");
            if (iconBKStyle == 1)
            {
				menuIconBackgroundColor = Utils.GetAppColor1();
            }
            if (iconBKStyle == 2)
            {
				menuIconBackgroundColor = Utils.GetAppColor1();
            }
            if (iconBKStyle == 3)
            {
				menuIconBackgroundColor = Utils.GetAppColor1();
            }

            var configuredIconBackgroundColor = Configuration.I.GetValue_Color("MenuIconBackgroundColor");
            if (configuredIconBackgroundColor.HasValue)
                menuIconBackgroundColor = configuredIconBackgroundColor.Value;

            // The string form of the style chooses which container gets a background: the flat
            // container for 1 (round drawable) and 2 (default drawable), and the ios container for
            // 3. Either container may be absent from the inflated layout, so each is null-checked.
            var ActiveMenuStyle = Configuration.I.GetValue("MenuIconStyle");
            if (!string.IsNullOrEmpty(ActiveMenuStyle))
            {
                var menuContainer = view.FindViewById<LinearLayout>(Resource.Id.icon_container_flat);
                if (menuContainer != null)
                {
                    if (ActiveMenuStyle == "1" )
                    {
                        SetImageItemSelector(menuContainer, menuIconBackgroundColor,Resource.Drawable.btn_default_round);
						menuTextView.SetTextColor(Utils.GetAppColor6());
                    }
                    else if (ActiveMenuStyle == "2")
                    {
                        SetImageItemSelector(menuContainer, menuIconBackgroundColor,Resource.Drawable.btn_default);
						menuTextView.SetTextColor(Utils.GetAppColor6());
                    }
                }

                var menuContainer_ios = view.FindViewById<LinearLayout>(Resource.Id.icon_container_ios);
                if (menuContainer_ios != null)
                {
                    if (ActiveMenuStyle == "3")
                    {
                        SetImageItemSelector(menuContainer_ios, menuIconBackgroundColor,Resource.Drawable.btn_default);
                        menuTextView.SetTextColor(Android.Graphics.Color.White);
                        if (menuContainer != null)
                        {
                            // In style 3 the flat container, if the layout has one, pushes its
                            // content to the bottom while the ios container carries the
                            // background.
                            menuContainer.SetGravity(GravityFlags.Bottom);
                        }
                    }
                }
            }

            var menuStyle = Configuration.I.GetValue("MenuIconStyle");
			if (!string.IsNullOrEmpty (menuStyle)) {
				var outerContainer = view.FindViewById<LinearLayout> (Resource.Id.icon_container);
				var circleContainer = view.FindViewById<LinearLayout> (Resource.Id.icon_container_flat);
				if (menuStyle == "1" && circleContainer != null) {
					// Style 1 insets the icon 4.5dp on every side inside the round container;
					// style 2 only pads gallery containers, 2dp outer and 3dp inner.
					var padding = 4.5f;
					icon.SetPadding (Utils.DpToPx (padding, context), Utils.DpToPx (padding, context), Utils.DpToPx (padding, context), Utils.DpToPx (padding, context));
				}

				if (menuStyle == "2" && menuType == MenuType.MenuGallery) {
					if (outerContainer != null) {

						var padding = 2;
						outerContainer.SetPadding (Utils.DpToPx (padding, context), Utils.DpToPx (padding, context), Utils.DpToPx (padding, context), Utils.DpToPx (padding, context));
					}
					if (circleContainer != null) {

						var padding = 3;
						circleContainer.SetPadding (Utils.DpToPx (padding, context), Utils.DpToPx (padding, context), Utils.DpToPx (padding, context), Utils.DpToPx (padding, context));
					}
				}


				if (menuStyle == "3") {

				}

			}

            // A configured MenuTextColor wins over the text colors the icon style set above.
            var configuredTextColor = Configuration.I.GetValue_Color("MenuTextColor");
            if (configuredTextColor != null)
                menuTextView.SetTextColor(configuredTextColor.Value);

			// Gallery rows get the home list background on their shading layout when ShadeMenu is
			// 1; the layout must contain that view, as it is not null-checked.
			if ((menuType == MenuType.MenuGallery) && Configuration.I.GetValue ("ShadeMenu") == "1") {
				var cell = view.FindViewById<LinearLayout> (Resource.Id.shading);
				cell.SetBackgroundResource (Resource.Drawable.home_list_bg);
			} else {

			}


			if (menuType == MenuType.MenuGallery)
			{
				var divider = view.FindViewById<LinearLayout>(Resource.Id.divider_line);
				if (divider!=null)
					divider.SetBackgroundColor (FeedbackHelper.GetDividerColor());
			}


			// MenuFontStyle takes precedence, and MenuFont is used only when it is empty. A null
			// font from Utils.GetFont leaves the layout's typeface in place.
			var fontString = string.IsNullOrEmpty(Configuration.I.GetValue("MenuFontStyle")) ? Configuration.I.GetValue("MenuFont") : Configuration.I.GetValue("MenuFontStyle");

			Typeface font = Utils.GetFont (context, fontString);
			if (font != null) {
				menuTextView.SetTypeface (font, Android.Graphics.TypefaceStyle.Normal);
			}

			// -1 is the default for a missing setting and means keep the layout's text size.
			var fontSize = Configuration.I.GetValue_Float ("MenuFontSize", -1);
			if (fontSize != -1) {
				menuTextView.TextSize = fontSize;
			}



			// Without the icon shadow, the icon is tinted directly; SrcIn keeps the icon's shape
			// and replaces its colors with menuIconColor. MenuDisableIconColor set to 1 leaves the
			// original colors.
			if (Configuration.I.GetValue ("MenuNoShadow") == "1"  && Configuration.I.GetValue("MenuDisableIconColor") != "1") {
				icon.SetColorFilter (menuIconColor, PorterDuff.Mode.SrcIn);
			}


			if (Configuration.I.GetValue ("MenuTextShadow") == "1") {
				Color c = Android.Graphics.Color.Black;
				c.A = 70;
				// The shadow offset is MenuTextShadowOffset times 2.5 in dp, so the default 1.0
				// gives 2.5dp right and down. The blur radius is 2dp, and the color is black at
				// alpha 70 unless MenuTextShadowColor is set.
				var textDistance = (float)Utils.DpToPx (Configuration.I.GetValue_Float ("MenuTextShadowOffset", 1.0f) * 2.5f, context);
				menuTextView.SetShadowLayer ((float) Utils.DpToPx(2,context), textDistance, textDistance, Configuration.I.GetValue_Color ("MenuTextShadowColor", c));
			}


			if (Configuration.I.GetValue ("MenuNoShadow") != "1") {
				//Shade
				Color c = Android.Graphics.Color.Black;
				c.A = 70;
				// The icon shadow offset is MenuIconShadowOffset times 2 in dp; the default 0.4
				// gives 0.8dp before conversion to pixels.
				var offset = Utils.DpToPx (Configuration.I.GetValue_Float ("MenuIconShadowOffset", 0.4f) * 2.0f, context);

				((ViewGroup)icon.Parent).SetClipChildren (false);
				// Only bitmap icons get a shadow. The parent was set not to clip children so the
				// offset shadow layer can draw beyond the icon's bounds.
				if (icon.Drawable is BitmapDrawable) {
					var bitmap =((BitmapDrawable)icon.Drawable).Bitmap;
					// Blurred shadows are looked up by the hash of "MenuShadowIcon" plus the row
					// position.
					var hash = ("MenuShadowIcon" + Index).GetHashCode ();
					var shadowBitmap = ImageObjects.I.GetBitmap(hash);

                    // Under a DynamicMenu parent the lookup uses the icon view's id instead, but a
                    // newly blurred shadow is still stored under the position hash.
                    var section = Configuration.I.GetAppSection(AppSections[Index].ParentSectionId);
                    if(section != null)
                    {
                        if(section.SectionType == ContentType.DynamicMenu
								)
                        {
                            shadowBitmap = ImageObjects.I.GetBitmap(icon.Id);
                        }
                    }
                    // On a cache miss the icon bitmap is copied into a mutable ARGB_8888 bitmap
                    // and blurred in place with RenderScript at radius 4. Any RenderScript failure
                    // is swallowed, and the unblurred copy is cached and used as the shadow.
                    if (shadowBitmap == null) {
                        shadowBitmap = bitmap.Copy (Bitmap.Config.Argb8888, true);
						try
						{
	                        RenderScript rs = RenderScript.Create(context);
	                        Allocation overlayAlloc = Allocation.CreateFromBitmap(rs, shadowBitmap, Allocation.MipmapControl.MipmapNone, AllocationUsage.Script);
	                        Allocation blurredAlloc = Allocation.CreateTyped(rs, overlayAlloc.Type);
	                        ScriptIntrinsicBlur blur = ScriptIntrinsicBlur.Create(rs, Android.Renderscripts.Element.U8_4(rs));
	                        blur.SetRadius ( 4f);
	                        blur.SetInput (overlayAlloc);
	                        blur.ForEach (blurredAlloc);
	                        blurredAlloc.CopyTo (shadowBitmap);
						}
						catch{}
	                    ImageObjects.I.AddItem (shadowBitmap, hash, context, true);

                    }

                    // Two layers: the blurred copy sits underneath, tinted to MenuIconShadowColor
                    // (black at alpha 70 by default) with SrcIn so only its silhouette shows. The
                    // original icon sits on top, tinted unless MenuDisableIconColor is 1.
                    var layers = new Drawable[2];
                    layers [0] = new BitmapDrawable (shadowBitmap);
                    layers [1] = icon.Drawable;
                    var layerDrawable = new LayerDrawable (layers);
					layers[0].SetColorFilter(Configuration.I.GetValue_Color ("MenuIconShadowColor",c), PorterDuff.Mode.SrcIn);
					if (Configuration.I.GetValue("MenuDisableIconColor") != "1")
						layers[1].SetColorFilter(menuIconColor, PorterDuff.Mode.SrcIn);

                    // Insetting left and top by offset and right and bottom by -offset shifts the
                    // shadow down and right by offset pixels without changing its size.
                    layerDrawable.SetLayerInset (0, offset, offset, -offset, -offset);
                    icon.SetImageDrawable (layerDrawable);
				}
			}
		}

		/// <summary>
		/// Plays an entrance animation for LIST rows bound within one second of the first animated
		/// row; on Gingerbread MR1 and earlier it does nothing.
		/// </summary>
		private void AnimateItem(View view, int Position)
		{
			if (Android.OS.Build.VERSION.SdkInt <= BuildVersionCodes.GingerbreadMr1)
				return;

			if (!FirstAnimationTime.HasValue)
				FirstAnimationTime = DateTime.Now;
			// Seconds since FirstAnimationTime, computed from ticks via whole milliseconds.
			var sinceAnimationStarted = (((DateTime.Now.Ticks - FirstAnimationTime.Value.Ticks) / TimeSpan.TicksPerMillisecond) / 1000f);

			if (sinceAnimationStarted < 1 && menuType == MenuType.LIST)
			{
				// Positions are laid out as three columns and projected onto the diagonal. The
				// maths reduces to x = y = (column + row) / 2, so the delay grows with column +
				// row. For position 5: column 2, row 1, projection 0.707, x = y = 1.5, distance
				// 2.12, delay 0.017, startDelay 0.517.
				double column = Position % 3;
				// The 0.001 added before Floor guards against a float quotient just below a whole
				// number dropping to the previous row.
				var row = Math.Floor(Position / 3.0f + 0.001f);
				var axis = 0.5 / Math.Sqrt(0.5);
				var projection = axis * column - axis * row;

				var x = column - projection * axis;
				var y = row + projection * axis;

				var distance = Math.Sqrt(x*x + y*y);
				var selectionDelay = distance * 0.008;

				var startDelay = (float)selectionDelay + 0.5f;
				// The animation runs with a length of 1.2 and the computed start delay while the
				// start lies less than 1.2 behind the elapsed time; otherwise the row is just made
				// visible.
				if (startDelay - sinceAnimationStarted > -1.200f)
				{
					FeedbackHelper.DoStartAnimation (context, view, 1.200f, startDelay);
				}
				else
				{
					view.Visibility = ViewStates.Visible;
				}
			}
		}

        /// <summary>
        /// Returns true for a personal inbox row only while inbox push is on, the app was not
        /// opened from a notification, and show_notification_icon is still true. Returning true
        /// also writes show_notification_icon as false, so the badge is granted once until that
        /// preference is set again.
        /// </summary>
        public bool CheckNotification(int position)
        {
            if (UserDataHelper.Prefs_GetBool("personal_inbox_push", false) && 
                !UserDataHelper.Prefs_GetBool("from_notification", false) &&
                 AppSections[position].SectionType == ContentType.PersonalInbox &&
                 UserDataHelper.Prefs_GetBool("show_notification_icon", true))
            {
                UserDataHelper.Prefs_StartEdit();
                UserDataHelper.Prefs_PutBool("show_notification_icon", false);
                UserDataHelper.Prefs_EndEdit();
                return true;
            }
            return false;
        }

		/// <summary>
		/// Inflation and badge setup happen only for a null convertView. Everything after that runs
		/// on each call and must reset any state a recycled row may carry from a previous section.
		/// </summary>
		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			var view = convertView;
			if (convertView == null)
			{
				// Badge tint, applied with SrcIn so the badge image keeps only its shape.
				var badgeColor = new Color (250, 185, 0);

				if (menuType == MenuType.LIST)
				{
					view = (convertView ?? VelrivelInflaterHelper.InflateAndApplyAppconfigColors (context, Resource.Layout.row_menu_list, parent, false)) as LinearLayout;
					var notificationView = view.FindViewById<ImageView>(Resource.Id.notImg);


					if(CheckNotification(position))
					{
						notificationView.Visibility = ViewStates.Visible;
						notificationView.SetColorFilter(badgeColor, PorterDuff.Mode.SrcIn);
					}
					else
						notificationView.Visibility = ViewStates.Gone;


					// Tablets and landscape phones get a fixed row height of four times
					// MenuType1ItemWidth, converted from dp to pixels.
					if (SystemHelper.IsTablet(context) || !SystemHelper.IsPotriat(context))
					{
						view.LayoutParameters = new AbsListView.LayoutParams(LinearLayout.LayoutParams.MatchParent,4 * Utils.DpToPx(ViewMenu.MenuType1ItemWidth, context));
					}
				}

				if (menuType == MenuType.GRID)
				{
					view = (convertView ?? VelrivelInflaterHelper.InflateAndApplyAppconfigColors (context, Resource.Layout.row_menu_grid, parent, false)) as LinearLayout;
					var notificationView = view.FindViewById<ImageView>(Resource.Id.notImg);


					if(CheckNotification(position))
					{
						notificationView.Visibility = ViewStates.Visible;
						notificationView.SetColorFilter(badgeColor, PorterDuff.Mode.SrcIn);
					}
					else
						notificationView.Visibility = ViewStates.Gone;

				}
				if (menuType == MenuType.MORE_LIST)
				{
					view = (convertView ?? VelrivelInflaterHelper.InflateAndApplyAppconfigColors (context, Resource.Layout.row_menu_list_more, parent, false)) as LinearLayout;

					var notificationView = view.FindViewById<ImageView>(Resource.Id.notImg);



					if(CheckNotification(position))
					{
						notificationView.Visibility = ViewStates.Visible;
						notificationView.SetColorFilter(badgeColor, PorterDuff.Mode.SrcIn);
					}
					else
						notificationView.Visibility = ViewStates.Gone;
				}


				if (menuType == MenuType.MenuGallery) {
					// Gallery rows only turn the badge on; when it is not needed the badge keeps
					// the visibility set in the layout.
					view =  (convertView?? VelrivelInflaterHelper.InflateAndApplyAppconfigColors (context, Resource.Layout.MobMenuGallaryItem,parent,false)) as LinearLayout;
						var notificationView = view.FindViewById<ImageView>(Resource.Id.notImg);

						if(CheckNotification(position))
						{
							notificationView.Visibility = ViewStates.Visible;
							notificationView.SetColorFilter(badgeColor, PorterDuff.Mode.SrcIn);
						}

				}


				// Side menu rows get no badge.
				if (menuType == MenuType.SideMenu) {
					view = (convertView ?? VelrivelInflaterHelper.InflateAndApplyAppconfigColors (context, Resource.Layout.MobMenuOptionsItem, parent, false)) as LinearLayout;
				}
				// Tag holds the position the row was inflated for and is not updated on reuse.
				view.Tag = position;
			}


			var contentContainer = (view.FindViewById (Resource.Id.content_container) as LinearLayout);
			view.SetBackgroundDrawable (null);

			// Sections of type None are placeholders: they take the menu-wide background from
			// MenuHandler and, further down, have their title and icon hidden.
			var sec = AppSections[position];

			Color? generalMenuBackcolor = null;
			if (sec.SectionType == ContentType.None) {
					generalMenuBackcolor = MenuHandler.GetbackgroundColor (context, (int)menuType, null);
			} else {
				generalMenuBackcolor = GetCellbackgroundColor (position);
			}
			// Even grid positions show the vertical separator.
			if (menuType == MenuType.GRID && position % 2==0)
			{
				
				var sep = contentContainer.FindViewById (Resource.Id.separator_vertical);
				sep.Visibility = ViewStates.Visible;
			}




			// Layouts with an icon_container_bg get the cell color there; others get it on
			// content_container. Placeholder colors are applied as they are, and real cells go
			// through MenuHandler.GetBackgroundCellColor.
			var iconCellBackground = contentContainer.FindViewById (Resource.Id.icon_container_bg);
			if (iconCellBackground != null) {
				iconCellBackground.SetBackgroundDrawable (null);
				if (menuType == MenuType.MenuGallery) {
					view.FindViewById (Resource.Id.divider_line).SetBackgroundColor(Color.Transparent);
				}

				if (generalMenuBackcolor.HasValue) {
					if (sec.SectionType == ContentType.None) {
						iconCellBackground.SetBackgroundColor (generalMenuBackcolor.Value);
					} else {
						iconCellBackground.SetBackgroundColor (MenuHandler.GetBackgroundCellColor (context, menuType, generalMenuBackcolor.Value));
					}
				}
			}

			var txtTitle = (view.FindViewById (Resource.Id.txt_title) as TextView);
			var iconView = (view.FindViewById (Resource.Id.icon) as ImageView);
			var innerCell = view.FindViewById<LinearLayout> (Resource.Id.icon_container_flat);
			var outerContainer = view.FindViewById<LinearLayout> (Resource.Id.icon_container);

			// Visibility is reset to visible first because a recycled row may have been hidden for
			// a placeholder section.
			txtTitle.Visibility = ViewStates.Visible;
			iconView.Visibility = ViewStates.Visible;

			if (innerCell != null) {
				innerCell.Visibility = ViewStates.Visible;
			}
			if (outerContainer != null) {
				outerContainer.Visibility = ViewStates.Visible;
			}

			if (iconCellBackground == null) {
				contentContainer.SetBackgroundDrawable (null);
				if (generalMenuBackcolor.HasValue) {
					if (sec.SectionType == ContentType.None) {
						contentContainer.SetBackgroundColor (generalMenuBackcolor.Value);
					} else {
						contentContainer.SetBackgroundColor (MenuHandler.GetBackgroundCellColor (context, menuType, generalMenuBackcolor.Value));
					}
				}
			}

			if (sec.SectionType == ContentType.None) {

					// Invisible rather than Gone keeps the placeholder the same size as a real
					// cell.
					txtTitle.Visibility = ViewStates.Invisible;
					iconView.Visibility = ViewStates.Invisible;
					if (innerCell != null) {
						innerCell.Visibility = ViewStates.Invisible;
					}
					if (outerContainer != null) {
						outerContainer.Visibility = ViewStates.Invisible;
					}
			
				if (iconCellBackground == null) {
					contentContainer.SetBackgroundDrawable (null);
				}
			}

			// The section name is tried as a string resource first so built-in names get localized
			// text; otherwise the raw name is shown.
			var nameResId = ResourceHelper.GetResStringId(context, sec.Name); 
			if ( nameResId!= 0)
				txtTitle.SetText(ResourceHelper.GetString(context, nameResId), TextView.BufferType.Normal);
			else
				txtTitle.SetText(sec.Name, TextView.BufferType.Normal);

			try {
				// Icons come from assets at img/menu_icons/<Image>.png, preferring a cached bitmap
				// keyed by the path's hash. Any failure, such as a missing asset, is swallowed and
				// leaves the icon view's previous image.
				var imgFileName = "img/menu_icons/" + sec.Image+".png";

				var cachedIcon = ImageObjects.I.GetItem (imgFileName.GetHashCode ());

				if (cachedIcon != null) {
					iconView.SetImageBitmap ( cachedIcon.Image);
				} else {
					Stream stream = Android.App.Application.Context.Assets.Open(imgFileName);
					iconView.SetImageDrawable(Drawable.CreateFromStream(stream, null));
					stream.Close ();
				}
			} catch {

			}
			if (sec.SectionType != ContentType.None) {
				view.Visibility = ViewStates.Visible;
				StyleItem ((ViewGroup)view, position);

				// Animation is only for freshly inflated rows, so scrolling back does not replay
				// it.
				if (convertView == null) {
					AnimateItem (view, position);
				}


				// LIST rows put a ripple over the icon's existing background, dark on light themes
				// and light otherwise; the Tag stops a recycled icon from being wrapped twice.
				if (menuType == MenuType.LIST)
				{
					if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
					{
						if (iconView.Tag == null)
						{
							if (FeedbackHelper.IsUsingLightTheme())
							{
								var drawable = FeedbackHelper.CreateLollipopRippleEffect(iconView.Background,Color.Argb(68, 0, 0, 0));
								iconView.SetBackgroundDrawable(drawable);
							}
							else
							{
								var drawable = FeedbackHelper.CreateLollipopRippleEffect(iconView.Background, Color.Argb(68, 255, 255, 255));
								iconView.SetBackgroundDrawable(drawable);
							}
						}
						iconView.Tag = true;
					}
				}
				else if (iconCellBackground != null)
				{
					// Other types place the ripple on the flat icon container, replacing the
					// earlier icon_container_bg reference; before Lollipop a selector is set
					// instead.
					if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
					{
						iconCellBackground = view.FindViewById(Resource.Id.icon_container_flat);
						if (iconCellBackground.Tag == null)
						{
							if (FeedbackHelper.IsUsingLightTheme())
							{
								var drawable = FeedbackHelper.CreateLollipopRippleEffect(iconCellBackground.Background, Color.Argb(68, 0, 0, 0));
								iconCellBackground.SetBackgroundDrawable(drawable);
							}
							else
							{
								var drawable = FeedbackHelper.CreateLollipopRippleEffect(iconCellBackground.Background, Color.Argb(68, 255, 255, 255));
								iconCellBackground.SetBackgroundDrawable(drawable);
							}
						}
						iconCellBackground.Tag = true;
					}
					else
					{
						FeedbackHelper.SetSelector(iconCellBackground);
					}
				}
			}

			return view;
		}

        /// <summary>
        /// A position equal to Count returns null instead of throwing; any other index outside the
        /// list throws.
        /// </summary>
        public AppSection GetItemAtPosition(int position)
        {
			if (position == AppSections.Count) {
				return null;
			}
            return AppSections[position];
        }
	}
}
