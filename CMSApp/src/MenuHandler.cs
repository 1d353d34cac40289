/*
 * Builds the list of menu sections and styles the menu background for the Android menu screens.
 * GetAppSections takes sections from an intent extra or from the shared configuration, flattens
 * child sections into the main menu, drops hidden or unpublished entries, and writes unknown
 * top-level sections back into the configuration. The two colour methods derive background colours
 * from configuration values and the menu type. ApplyMenuBackgroundImage sets a logo or texture at
 * once, then waits for the remote app config and passes an image URL to ApplyBackgroundImage. That
 * method loads from bundled assets, a Base64 copy cached in preferences, or the network on pool
 * threads, and touches views only through RunOnUiThread; drawables are shared through the static
 * backgroundDrs cache until ClearMenuBackgroundImage empties it.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Widget;
using Android.Webkit;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Animation;
using Android.Util;

using MobileCMS_DTO;
using MobileCMS_DTO.Objects;
using Velrivel.CMSApi;

namespace CMSApp
{
	class MenuHandler
	{
		public const int MENU_MAIN = 0;

		public MenuHandler()
		{
		}

		/// <summary>
		/// Returns the sections to show in a menu. An "AppSections" extra on the intent takes
		/// precedence; the configuration is used only when that extra is absent or deserializes to
		/// null. Filtering for hidden gym lessons and unpublished sections applies to both sources.
		/// </summary>
		public static List<AppSection> GetAppSections(Context context, Intent intent)
		{
			List<AppSection> sections = null;
			if (intent.HasExtra("AppSections"))
			{
				sections = MobileCMS_DTO.Helpers.ObjectSerializer.DeserializeObject<List<AppSection>>(intent.GetStringExtra("AppSections"));
			}

			if (sections == null)
			{
				sections = new List<AppSection>();

				// Any value other than "0" flattens the tree so that child sections appear in the
				// main menu next to their parents; "0" copies the top-level sections as they are.
				if (Velrivel.CMSApi.Configuration.I.GetValue("ChildSectionsInMainMenu") != "0")
				{
					List<AppSection> tempSections = new List<AppSection>(Velrivel.CMSApi.Configuration.I.AppConfig.AppSections);
					for (int i = 0; i < tempSections.Count; i++)
					{
						sections.Add(tempSections[i]);

						// An explicitly unpublished folder lifts its published children into the
						// menu. For example, an unpublished folder A with a published child B and
						// an unpublished child C adds A and B here; A is then dropped by the
						// unpublished filter below, so only B remains.
						if (tempSections[i].PublishToApp != null)
						{
							if (!tempSections[i].PublishToApp.Value)
							{
								if (tempSections[i].SectionType == ContentType.Folder && tempSections[i].ChildSections != null)
								{
									foreach (AppSection section in tempSections[i].ChildSections)
									{
										if (section.PublishToApp != null)
										{
											if (!section.PublishToApp.Value)
											{
												continue;
											}
										}

										sections.Add(section);
									}
								}
							}
						}

						// For non-folder sections every child is appended, published or not; the
						// unpublished ones are removed by the filter further down.
						if (tempSections[i].ChildSections != null)
						{
							if (tempSections[i].SectionType != ContentType.Folder)
							{
								for (int z = 0; z < tempSections[i].ChildSections.Count; z++)
								{
									sections.Add(tempSections[i].ChildSections[z]);
								}
							}
						}
					}
				}
				else
				{
					sections = new List<AppSection>(Velrivel.CMSApi.Configuration.I.AppConfig.AppSections);
				}
			}

			// Het kan voorkomen dat een sectietype niet in de optiemenu moet
			if (Velrivel.CMSApi.Configuration.I.SelectedBranch != null)
			{
				if (Velrivel.CMSApi.Configuration.I.SelectedBranch.HideGymLesson)
				{
					sections = RemoveSectionFromList(sections, ContentType.GymLesson);
				}
			}
			
			{
				// Walks backwards so that RemoveAt does not shift entries that are still to be
				// visited. A null PublishToApp counts as published, so only an explicit false
				// removes a section.
				for (int i = sections.Count - 1; i >= 0; i--)
				{
					if (sections[i].PublishToApp != null)
					{
						if (!sections[i].PublishToApp.Value)
						{
							sections.RemoveAt(i);
						}
					}
				}
			}

			// Maintain Main menu in appconfig.json that cab be used later on
			{
				// Changes the shared configuration list. A section is added only when no
				// configured section has the same Id and it has no parent, so child sections and
				// sections already present are never added.
				foreach (AppSection NewSection in sections)
				{
					if (Velrivel.CMSApi.Configuration.I.AppConfig.AppSections.Find((AppSection v) => { return v.Id == NewSection.Id; }) == null)
					{
						if (NewSection.ParentSectionId == null)
						{
							Velrivel.CMSApi.Configuration.I.AppConfig.AppSections.Add(NewSection);
						}
					}
				}
			}

			return sections;
		}

		/// <summary>
		/// Works on a copy, so the caller's list is left unchanged, and iterates backwards so that
		/// removals do not skip entries. The test compares against ContentType.GymLesson.
		/// </summary>
		private static List<AppSection> RemoveSectionFromList(List<AppSection> From, ContentType SectionType)
		{
			List<AppSection> Results = new List<AppSection>(From);
			for (int i = Results.Count - 1; i >= 0; i--)
			{
				if (Results[i].SectionType == ContentType.GymLesson)
				{
					Results.RemoveAt(i);
				}
			}

			return Results;
		}

		/// <summary>
		/// Returns the base colour with alpha 150 when a menu background type is configured
		/// together with a colour or an alpha, and the menu type is List or later in the enum.
		/// MASTERBLENDED always yields transparent, whatever the settings.
		/// </summary>
		public static Android.Graphics.Color GetBackgroundCellColor(Context context, MenuType menuType, Android.Graphics.Color BaseColor)
		{

			Android.Graphics.Color result = BaseColor;
			string MenuBackgroundColorStr = Velrivel.CMSApi.Configuration.I.GetValue("MenuBackgroundColor");
			string MenuBackgroundAlphaStr = Velrivel.CMSApi.Configuration.I.GetValue("MenuBackgroundAlpha");
			string MenuBackgroundTypeStr = Velrivel.CMSApi.Configuration.I.GetValue("MenuBackgroundType");

			if (!string.IsNullOrEmpty(MenuBackgroundTypeStr))
			{
				if (!string.IsNullOrEmpty(MenuBackgroundColorStr) || !string.IsNullOrEmpty(MenuBackgroundAlphaStr))
				{
					// Relies on the MenuType enum order: every value at or after List gets the
					// semi-transparent cell colour.
					if (menuType >= MenuType.List)
					{
						Android.Graphics.Color temp = result;
						temp.A = 150;
						result = temp;
					}
				}
			}


			if (menuType == MenuType.MASTERBLENDED)
			{
				return Android.Graphics.Color.Transparent;
			}


			return result;
		}


		/// <summary>
		/// A configured "MenuBackgroundColor" is returned directly. Otherwise a WALL menu uses app
		/// colour 1 at 0.65 alpha, and List-or-later types fall back to app colour 3 when no base
		/// colour was given. When a background type is configured, List-or-later results have their
		/// alpha set to 150.
		/// </summary>
		public static Color? GetbackgroundColor(Context context, int MenuType, Color? BaseColor = null)
		{
			Color? result = BaseColor;
			Color? BackgroundColorValue = Velrivel.CMSApi.Configuration.I.GetValue_Color("MenuBackgroundColor");
			string MenuBackgroundTypeStr = Velrivel.CMSApi.Configuration.I.GetValue("MenuBackgroundType");

			if (BackgroundColorValue != null)
			{
				return BackgroundColorValue.Value;
			}

			if (MenuType == (int)MobileCMS_DTO.Objects.MenuType.WALL)
			{
				result = Utils.GetAppColor1Alpha(0.65f);
			}

			if (MenuType >= (int)MobileCMS_DTO.Objects.MenuType.List)
			{
				if (result == null)
				{
					result = Utils.GetAppColor3();
				}
			}

			if (!string.IsNullOrEmpty(MenuBackgroundTypeStr))
			{
				if (BackgroundColorValue == null)
				{
					if (result != null)
					{
						if (MenuType >= (int)MobileCMS_DTO.Objects.MenuType.List)
						{
							Color temp = result.Value;
							temp.A = 150;
							result = temp;
						}
					}
				}
			}

			return result;
		}
		/// <summary>
		/// Cache of background drawables shared by every menu. Textures are stored under the hash
		/// code of their drawable name; the image from assets, preferences or the network is stored
		/// under key 1000.
		/// </summary>
		private static Dictionary<int, Drawable> backgroundDrs = new Dictionary<int, Drawable>();

		/// <summary>
		/// Empties the cache, so the next ApplyMenuBackgroundImage call loads each drawable again.
		/// </summary>
		public static void ClearMenuBackgroundImage()
		{
			backgroundDrs.Clear();
		}


		/// <summary>
		/// Setting "MenuBackgroundType" to "0" shows the app logo, and a positive number n shows
		/// the drawable named "texture" + n. In either case the remote app config is then
		/// requested, and its callback replaces the image with the configured or default background
		/// and sets the view's alpha.
		/// </summary>
		public static void ApplyMenuBackgroundImage(Activity context, ImageView imageview, MenuType menuType)
		{
			string MenuBackgroundUseAlphaStr = Configuration.I.GetValue("MenuBackgroundUseAlpha");
			string background = Velrivel.CMSApi.Configuration.I.GetValue("MenuBackgroundType");

			Int32 backgroundTypeNumber;
			// A missing or non-numeric setting becomes -1, so neither the logo nor the texture
			// branch runs, and only the remote-config step below sets an image.
			if (!Int32.TryParse(background, out backgroundTypeNumber))
				backgroundTypeNumber = -1;

			if (background == "0")
			{
				try
				{
					Android.Graphics.Drawables.Drawable d = AppViewerHelper.GetDrawable(context, "logo");
					imageview.SetImageDrawable((Android.Graphics.Drawables.BitmapDrawable)d);
					imageview.SetScaleType(ImageView.ScaleType.FitCenter);
					// The logo is drawn at alpha 25 out of 255 unless "MenuBackgroundUseAlpha" is
					// exactly "0".
					if (MenuBackgroundUseAlphaStr != "0")
					{
						imageview.SetAlpha(25);
					}
				}
				catch (Exception e)
				{
					Console.WriteLine("Error loading background logo. exception details: " + e.Message);
				}
			}
			else if (backgroundTypeNumber > 0)
			{
				string drawableName = "texture" + background;
				try
				{
					if (!backgroundDrs.ContainsKey(drawableName.GetHashCode()))
					{
						// Forces a garbage collection before a new texture is decoded; cached
						// textures skip both the collection and the decode.
						System.GC.Collect();
						backgroundDrs.Add(drawableName.GetHashCode(), context.Resources.GetDrawable(context.Resources.GetIdentifier(drawableName, "drawable", context.PackageName)));
					}
					Drawable d = backgroundDrs[drawableName.GetHashCode()];
					// SrcIn paints the texture's opaque pixels in app colour 2 while keeping its
					// transparency, so one texture fits any colour scheme.
					d.SetColorFilter(Helper.GetColorForString(Velrivel.CMSApi.Configuration.I.GetValue("AppColor2")), PorterDuff.Mode.SrcIn);
					imageview.SetImageDrawable(d);
					// Centers without scaling only when the drawable is larger than the display in
					// both width and height; in every other case it is scaled to fill with
					// CenterCrop.
					if (context.WindowManager.DefaultDisplay.Width < d.IntrinsicWidth && context.WindowManager.DefaultDisplay.Height < d.IntrinsicHeight)
					{
						imageview.SetScaleType(ImageView.ScaleType.Center);
					}
					else
					{
						imageview.SetScaleType(ImageView.ScaleType.CenterCrop);
					}
				}
				catch (Exception e)
				{
					Console.WriteLine("Error loading background. exception details: " + e.Message);
				}
			}

			WebServiceHelper.FromRemoteAppConfig(
				delegate (AppConfig Config)
				{
					context.RunOnUiThread(delegate ()
					{
						bool UseSystemImageAsBackup = background == "0";

						string ImageUrl = string.Empty;

						if (Config.MobileAppConfig != null)
						{
							ImageUrl = Config.MobileAppConfig.MenuBackgroundImage;
						}


						// A configured image URL is loaded without trying assets. Otherwise
						// bundled assets are tried first, and the image root's
						// "menu_background.jpg" is the download fallback.
						if (!string.IsNullOrEmpty(ImageUrl))
						{
							imageview.SetScaleType(ImageView.ScaleType.CenterCrop);
							ApplyBackgroundImage(imageview, context, ImageUrl, false);
							UseSystemImageAsBackup = false;
						}
						else
						{
							imageview.SetScaleType(ImageView.ScaleType.CenterCrop);
							ApplyBackgroundImage(imageview, context, Velrivel.CMSApi.Configuration.I.GetImageBasePathRoot() + "menu_background.jpg", true);
							UseSystemImageAsBackup = false;
						}

						// The alpha string is read as a fraction of 255. For example, "0.3" gives
						// 0.3 × 255 = 76.5, which the byte cast truncates to 76.
						string MenuBackgroundAlphaStr = Utils.GetValueFromConfig(Config, "MenuBackgroundAlpha", UseSystemImageAsBackup ? "0.25" : "0.3");


						if (string.IsNullOrEmpty(MenuBackgroundAlphaStr) && string.IsNullOrEmpty(MenuBackgroundUseAlphaStr))
						{
							imageview.SetAlpha(76);
						}
						else if (!string.IsNullOrEmpty(MenuBackgroundAlphaStr) || !string.IsNullOrEmpty(MenuBackgroundUseAlphaStr))
						{
							float BackgroundAlphaPercentage = 1;

							if (!string.IsNullOrEmpty(MenuBackgroundAlphaStr))
							{
								// If parsing fails, TryParse sets the out value to 0, which makes
								// the image fully transparent.
								float.TryParse(
									MenuBackgroundAlphaStr
									, System.Globalization.NumberStyles.AllowDecimalPoint
									, System.Globalization.CultureInfo.InvariantCulture
									, out BackgroundAlphaPercentage);
							}

							// A MASTERBLENDED menu is given an alpha only when an alpha value was
							// found. A FULLSCREEN menu is not given one in this branch, so it
							// keeps whatever alpha the view already has.
							if (menuType == MenuType.MASTERBLENDED && !string.IsNullOrEmpty(MenuBackgroundAlphaStr))
							{
								imageview.SetAlpha((int)((byte)(BackgroundAlphaPercentage * 255)));
							}
							else if (menuType != MenuType.FULLSCREEN)
							{
								imageview.SetAlpha((int)((byte)(BackgroundAlphaPercentage * 255)));
							}
						}
					});
				});
		}

		/// <summary>
		/// Loads the shared background into imageview unless it is already cached under key 1000,
		/// in which case the cached drawable is reused. Loading runs on a pool thread. When
		/// TrySystemImagesFirst is set, bundled PNG and then JPG assets are tried first; otherwise
		/// a Base64 copy in preferences is used when fresh, or else the image at ImageUrl is
		/// downloaded and cached.
		/// </summary>
		private static void ApplyBackgroundImage(ImageView imageview, Activity context, string ImageUrl, bool TrySystemImagesFirst)
		{
			if (!backgroundDrs.ContainsKey(1000))
			{
				System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(delegate (object res)
				{
					System.IO.Stream stream = null;

					if (TrySystemImagesFirst)
					{
						try
						{
							stream = context.Assets.Open("img/menu_background.png");
						}
						catch
						{

						}

						if (stream == null)
						{
							try
							{
								stream = context.Assets.Open("img/menu_background.jpg");
							}
							catch
							{

							}
						}

						if (stream != null)
						{
							Android.Graphics.Drawables.Drawable dr = Android.Graphics.Drawables.Drawable.CreateFromStream(stream, null);
							stream.Close();
							context.RunOnUiThread(
								delegate ()
								{
									// The cache is checked again on the UI thread because several
									// loads can start before the first one finishes; a later load
									// still shows its own or the cached drawable.
									if (!backgroundDrs.ContainsKey(1000))
									{
										backgroundDrs.Add(1000, dr);
									}

									imageview.SetImageDrawable(backgroundDrs[1000]);
									FeedbackHelper.DoStartAnimation(context, imageview);
								}
							);
						}
					}

					if (stream == null)
					{
						bool UseCachedImage = true;

						string ImageSerialized = UserDataHelper.Prefs_GetString("BackgroundImage", string.Empty);
						long ticks = UserDataHelper.Prefs_GetLong("BackgroundImageDateTicks", 0);

						// When refreshing from the server is switched off, the preference copy is
						// ignored and the image is downloaded again.
						if (Velrivel.CMSApi.Configuration.I.GetValue("RefreshAppconfigFromServer") == "0")
						{
							ImageSerialized = string.Empty;
							ticks = 0;
						}

						if (string.IsNullOrEmpty(ImageSerialized))
						{
							UseCachedImage = false;
						}

						if (ticks == 0)
						{
							UseCachedImage = false;
						}
						else
						{
							// The copy expires once it is two or more whole days old. For example,
							// a copy saved 36 hours ago gives Days = 1 and is reused, while one
							// saved 50 hours ago gives Days = 2 and is downloaded again.
							DateTime dt = new DateTime(ticks);
							int days = (DateTime.Now - dt).Days;
							if (days > 1)
							{
								UseCachedImage = false;
							}

							// A raised "savedAppChanged" flag forces a download and is cleared at
							// once, so it triggers only one refresh. It is only read when a
							// timestamp exists.
							bool menuconfigchanged = UserDataHelper.Prefs_GetBool("savedAppChanged", false);
							if (menuconfigchanged)
							{
								UseCachedImage = false;
								UserDataHelper.Prefs_StartEdit();
								UserDataHelper.Prefs_PutBool("savedAppChanged", false);
								UserDataHelper.Prefs_EndEdit();

							}
						}

						if (UseCachedImage)
						{
							System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(delegate (object args)
							{
								// Decoding the Base64 copy and the bitmap happens on a further
								// pool thread; only the view update is posted to the UI thread.
								byte[] base64EncodedBytes = Android.Util.Base64.Decode(ImageSerialized, Base64Flags.Default);
								Android.Graphics.Drawables.BitmapDrawable bm = new Android.Graphics.Drawables.BitmapDrawable(Android.Graphics.BitmapFactory.DecodeByteArray(base64EncodedBytes, 0, base64EncodedBytes.Length));
								context.RunOnUiThread(
									delegate ()
									{
										if (!backgroundDrs.ContainsKey(1000))
										{
											backgroundDrs.Add(1000, bm);
										}

										imageview.SetImageDrawable(bm);
										imageview.Visibility = Android.Views.ViewStates.Visible;
										FeedbackHelper.DoStartAnimation(context, imageview);
									}
								);
							}
							));
						}
						else
						{
							string Url = ImageUrl;
							context.RunOnUiThread(
								delegate ()
								{
									// The view stays hidden until the downloaded image arrives. If
									// the download throws, the worker returns early and the view
									// remains invisible.
									imageview.Visibility = Android.Views.ViewStates.Invisible;
									imageview.SetScaleType(ImageView.ScaleType.CenterCrop);
								}
							);

							System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(delegate (object args)
							{
								byte[] imgBytes = null;

								try
								{
									// Saves the downloaded bytes to preferences as Base64 with the
									// current time, which the freshness check above reads on later
									// calls.
									var imageStream = new Java.Net.URL(Url).OpenStream();
									using (var memoryStream = new System.IO.MemoryStream())
									{
										imageStream.CopyTo(memoryStream);
										imgBytes = memoryStream.ToArray();

										string encodedString = Android.Util.Base64.EncodeToString(imgBytes, Base64Flags.Default);
										UserDataHelper.Prefs_PutString("BackgroundImage", encodedString);
										UserDataHelper.Prefs_PutLong("BackgroundImageDateTicks", DateTime.Now.Ticks);
									}
									imageStream.Close();
								}
								catch
								{
									return;
								}

								if (imgBytes != null)
								{
									Android.Graphics.Drawables.BitmapDrawable bm = new Android.Graphics.Drawables.BitmapDrawable(Android.Graphics.BitmapFactory.DecodeByteArray(imgBytes, 0, imgBytes.Length));
									context.RunOnUiThread(
										delegate ()
										{
											if (!backgroundDrs.ContainsKey(1000))
											{
												backgroundDrs.Add(1000, bm);
											}

											imageview.SetImageDrawable(bm);
											imageview.Visibility = Android.Views.ViewStates.Visible;
											FeedbackHelper.DoStartAnimation(context, imageview);
										}
									);
								}
								else
								{
									HttpImageToImageViewDownloader.Create(context, Url, imageview).SetOnDownloadedAction(
										delegate (int id, ImageObjects.ImageStatus Status)
										{
											backgroundDrs.Add(1000, imageview.Drawable);
											imageview.Visibility = Android.Views.ViewStates.Visible;
											FeedbackHelper.DoStartAnimation(context, imageview);
										})
									.DownloadImage_ASync();
								}
							})
						);
					}
					}
				})
			);
			}
			else
			{
				// Cache hit: the drawable is shown on the UI thread without any file or network
				// access.
				Android.Graphics.Drawables.Drawable dr = backgroundDrs[1000];
				if (dr != null)
				{
					context.RunOnUiThread(
						delegate ()
						{
							imageview.SetImageDrawable(dr);
							FeedbackHelper.DoStartAnimation(context, imageview);
						}
					);
				}
			}
		}
	}
}
