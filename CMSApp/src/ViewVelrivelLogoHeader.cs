/*
 * Builds a menu header whose height is a fraction of the screen width, with a logo centred in it.
 * It fills the background from an asset image or from configuration-driven colours or drawables.
 * The asset image is read once per process on a thread-pool thread and kept in static fields
 * shared by every instance. Applying it is then posted back to the main looper.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System.Threading;
using System.IO;
using Android.Graphics.Drawables;
using Velrivel.CMSApi;
using Android.Graphics;

namespace CMSApp
{
	public class ViewVelrivelLogoHeader : LinearLayout
	{
		LinearLayout BaseContainer;

		/// <summary>
		/// Process-wide cache; the flag is set when loading starts, so an instance built while the
		/// load is still running gets a null drawable and takes the configuration path.
		/// </summary>
		static bool BackgroundFromAssetsInitialized = false;
		static Drawable BackgroundFromAssets = null;

		public ViewVelrivelLogoHeader(Context context) : base (context)
		{
			Initialize();
		}

		public ViewVelrivelLogoHeader(Context context, Android.Util.IAttributeSet attrs) 
			: base (context, attrs)
		{
			Initialize();
		}
		
		public ViewVelrivelLogoHeader(Context context, Android.Util.IAttributeSet attrs, int defStyle) 
			: base (context, attrs, defStyle)
		{
			Initialize();
		}

		void Initialize()
		{
			// Computed once at construction; it sizes the container and drives the logo's top
			// margin in LoadView.
			int HeaderHeight = GetHeaderHeight();

			BaseContainer = new LinearLayout(this.Context);
			BaseContainer.LayoutParameters = new LinearLayout.LayoutParams(LayoutParams.MatchParent, HeaderHeight);
			BaseContainer.Orientation = Orientation.Vertical;
			BaseContainer.SetGravity(GravityFlags.Center);

			ImageView Logo = new ImageView(this.Context);
			LinearLayout.LayoutParams LogoParamsH = new LinearLayout.LayoutParams (LayoutParams.MatchParent, LayoutParams.MatchParent);
			LogoParamsH.SetMargins(20, 0, 20, 0);
			LogoParamsH.Weight = 1f;
			Logo.LayoutParameters = LogoParamsH;

			BitmapDrawable LogoBD = AppViewerHelper.GetDrawable(this.Context, "logo");
			Logo.SetImageDrawable(LogoBD);
			BaseContainer.AddView(Logo);

			// Only the first instance starts the asset read; later ones apply the cached result
			// synchronously.
			if (!BackgroundFromAssetsInitialized)
			{
				ThreadPool.QueueUserWorkItem(new WaitCallback((object res) =>
				{
					// Tries the PNG first, then the JPG; open failures are swallowed, so a missing
					// asset leaves the drawable null.
					BackgroundFromAssetsInitialized = true;
					Stream s = null;
					try 
					{
						s = this.Context.Assets.Open("img/menu_headerbg.png");
					}
					catch {}
					if (s == null)
					{
						try 
						{
							s = this.Context.Assets.Open("img/menu_headerbg.jpg");
						}
						catch {}
					}
					if (s != null)
					{
						var da = Drawable.CreateFromStream(s, null);
						BackgroundFromAssets = da;
					}

					// The view work is handed back to the UI thread.
					new Handler(Looper.MainLooper).Post(() => LoadView(BackgroundFromAssets, Logo, HeaderHeight));
				}));
			}
			else
			{
				LoadView(BackgroundFromAssets, Logo, HeaderHeight);
			}

			this.AddView(BaseContainer);
		}

		/// <summary>
		/// An asset background wins outright and skips all configuration. Otherwise, when
		/// MenuHeaderLogo is "1", the logo gets a top margin of 8% of the header height, and
		/// MenuHeaderLogoBackground "1" to "4" picks the background; any other value leaves it
		/// unset.
		/// </summary>
		void LoadView(Drawable Background, ImageView Logo, int HeaderHeight)
		{
			if (Background != null)
			{
				BaseContainer.Background = Background;
				return;
			}

			if (Velrivel.CMSApi.Configuration.I.GetValue("MenuHeaderLogo") == "1")
			{
				LinearLayout.LayoutParams LogoParamsV = new LinearLayout.LayoutParams (LayoutParams.MatchParent, LayoutParams.MatchParent);
				LogoParamsV.SetMargins(20, (int)(HeaderHeight * 0.08f), 20, 0);
				LogoParamsV.Weight = 1f;
				Logo.LayoutParameters = LogoParamsV;

				if (Velrivel.CMSApi.Configuration.I.GetValue("MenuHeaderLogoBackground") == "1")
				{
					BaseContainer.SetBackgroundColor(Utils.GetAppColor3());
				}
				else 
				if (Velrivel.CMSApi.Configuration.I.GetValue("MenuHeaderLogoBackground") == "2")
				{
					BaseContainer.SetBackgroundColor(Utils.GetAppColor4());
				}
				else 
				if (Velrivel.CMSApi.Configuration.I.GetValue("MenuHeaderLogoBackground") == "3")
				{
					BitmapDrawable NavbarBackground = AppViewerHelper.GetDrawable(this.Context, "navbar_bg");
					BaseContainer.Background = NavbarBackground;
				}
				else 
				if (Velrivel.CMSApi.Configuration.I.GetValue("MenuHeaderLogoBackground") == "4")
				{
					BitmapDrawable NavbarBackground = AppViewerHelper.GetDrawable(this.Context, "navbar_bg");


					LinearLayout Image = new LinearLayout(this.Context);
					// Option 4 adds a 70-pixel navbar strip beneath the logo over a 70%-alpha app
					// colour.
					var ImageParams = new LinearLayout.LayoutParams(LayoutParams.MatchParent, 70);
					ImageParams.Weight = 0f;

					Image.Background = NavbarBackground;
					Image.LayoutParameters = ImageParams;
					BaseContainer.AddView(Image);

					BaseContainer.SetBackgroundColor(Utils.GetAppColor3Alpha(0.7f));
				}
			}
		}

		/// <summary>
		/// Landscape uses 32% of the display width and portrait 45%, tablet or not. Example: a
		/// 1080-pixel-wide portrait display gives 486.
		/// </summary>
		int GetHeaderHeight()
		{
			IWindowManager DisplayManager = base.Context.GetSystemService (Context.WindowService).JavaCast<IWindowManager>();
			int Width = (int)(DisplayManager.DefaultDisplay.Width);
			int Height = (int)(DisplayManager.DefaultDisplay.Height);

			if (SystemHelper.IsLandscape(Context))
			{
				if (SystemHelper.IsTablet(Context) == false)
				{
					return (int)((float)Width * .32f);
				}
				else
				{
					return (int)((float)Width * .32f);
				}
			}
			else
			{
				if (SystemHelper.IsTablet(Context) == false)
				{
					return (int)((float)Width * .45f); 
				}
				else
				{
					return (int)((float)Width * .45f);
				}
			}
		}
	}
}
