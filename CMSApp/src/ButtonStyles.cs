/*
 * Applies the app's configurable button looks to Android views. Each SetStyle_ method reads the
 * style key from GetButtonStyle and picks a branch. That branch builds a background drawable
 * tinted from AppColor1 or fixed greys, then may set text colour, upper case and padding. Pressed
 * feedback comes either from a platform ripple on Lollipop and later or from StateDrawable, a
 * LayerDrawable whose OnStateChange raises pressed and default events. Handlers then recolour its
 * layers with colour filters, or swap the view's background between a normal and a pressed
 * StateDrawable. GetDrawablesFromDrawableLayer supplies those layers from layer-list resources,
 * and StyleButton1Drawable is a separate state-list background built from AppColor1.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Views;
using Android.Widget;
using Android.Text;
using Android.OS;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;

namespace CMSApp
{
    /// <summary>
    /// Holds only static helpers and two nested drawable types; the instance constructor does
    /// nothing, so there is no per-instance state.
    /// </summary>
    class ButtonStyles
    {
        public ButtonStyles()
        {
        }

        /// <summary>
        /// The configured style key is compared as a string; a missing or empty
        /// "AndroidButtonStyle" falls back to "1", so every SetStyle_ method takes its first branch
        /// by default.
        /// </summary>
        public static string GetButtonStyle()
        {
            // The key is read from configuration on every call and not cached, so each styling
            // call sees the value current at that moment.
            var ButtonStyle = Velrivel.CMSApi.Configuration.I.GetValue("AndroidButtonStyle");

            if (string.IsNullOrEmpty(ButtonStyle))
                return "1";

            // Any non-empty value is returned as is, with no trimming or case change, so a value
            // such as " 2" or "02" matches none of the "1"/"2"/"3" checks and lands in each
            // method's final else branch.
            return ButtonStyle;
        }

        /// <summary>
        /// Returns the layers of a layer-list resource in order, unchanged. The cast throws if the
        /// resource is not a LayerDrawable.
        /// </summary>
        public static Drawable[] GetDrawablesFromDrawableLayer(int DrawableId)
        {
            // Resources are taken from the application context, not from a view's context, so
            // theme attributes of a particular activity do not apply to these layers.
            var LayerDrawable = (LayerDrawable)Android.App.Application.Context.Resources.GetDrawable(DrawableId);
            var Layers = new List<Drawable>();

            // A layer-list with no layers yields an empty array, and a StateDrawable built from it
            // has nothing for the layer-recolouring handlers to loop over.
            for (int i = 0; i < LayerDrawable.NumberOfLayers; ++i)
            {
                var Drawable = LayerDrawable.GetDrawable(i);
                Layers.Add(Drawable);
            }

            return Layers.ToArray();
        }

        /// <summary>
        /// Same as above, but every GradientDrawable layer is filled with SolidColor; other layer
        /// types are returned untinted.
        /// </summary>
        public static Drawable[] GetDrawablesFromDrawableLayer(int DrawableId, Android.Graphics.Color SolidColor)
        {
            // Same resource lookup as the one-argument overload; only the colour step inside the
            // loop differs.
            var LayerDrawable = (LayerDrawable)Android.App.Application.Context.Resources.GetDrawable(DrawableId);
            var Layers = new List<Drawable>();

            for (int i = 0; i < LayerDrawable.NumberOfLayers; ++i)
            {
                var Drawable = LayerDrawable.GetDrawable(i);

                // Layers come straight from Resources without Mutate(), so this colour change may
                // be shared by other users of the same resource.
                if(Drawable is GradientDrawable)
                    ((GradientDrawable)Drawable).SetColor(SolidColor.ToArgb());

                Layers.Add(Drawable);
            }

            return Layers.ToArray();
        }

        /// <summary>
        /// Styles a primary button according to GetButtonStyle(): "1" tinted solid, "2" flat, "3"
        /// left as is, anything else the Button_3a/Button_3b pair.
        /// </summary>
        public static void SetStyle_DefaultButton(Android.Views.View btn)
        {
            // The key is fetched once per call, so all later checks in this method use the same
            // value even if configuration changes meanwhile.
            var ButtonStyle = GetButtonStyle();

            if (ButtonStyle == "1")
            {
                // Lollipop and later use a platform ripple for touch feedback; older versions fall
                // back to StateDrawable handlers that recolour the layers themselves.
                if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
                {
                    // Unlike the pre-Lollipop path, this background is loaded untinted; its colour
                    // comes only from the Multiply filter applied after the ripple is set.
                    var Background = btn.Context.Resources.GetDrawable(Resource.Drawable.button_default);
                    // The ripple colour is black at alpha 68 of 255, about 27% opacity, drawn over
                    // the button_default background.
                    var RippleEffect = FeedbackHelper.CreateLollipopRippleEffect(Background, Android.Graphics.Color.Argb(68, 0, 0, 0));
                    btn.SetBackgroundDrawable(RippleEffect);
                    // Multiply keeps the shading of button_default while tinting it; it works on
                    // the background after the ripple wrapper is set.
                    btn.Background.SetColorFilter(Utils.GetAppColor1(), PorterDuff.Mode.Multiply);

                    // Only the text colour is set on this path; the text is not forced to upper
                    // case as it is on the pre-Lollipop path.
                    if (btn is Android.Widget.Button)
                        ((Android.Widget.Button)btn).SetTextColor(Android.Graphics.Color.White);
                }
                else
                {
                    // The layers start out filled with AppColor1, so the button has its colour
                    // even before the first state change fires either handler.
                    var dr = new StateDrawable(GetDrawablesFromDrawableLayer(Resource.Drawable.button_default, Utils.GetAppColor1()));
                    // Runs from StateDrawable.OnStateChange whenever the view's drawable state
                    // contains pressed.
                    dr.OnPressedState += (sender) =>
                    {
                        // Pressed look: each channel is raised by 255 * 0.11 = 28.05, capped at
                        // 255. Example: R 100 becomes (int)128.05 = 128, R 240 stays 255. Alpha is
                        // kept.
                        for (int i = 0; i < dr.NumberOfLayers; ++i)
                        {
                            // The colour is read inside the handler, so each press uses whatever
                            // GetAppColor1 returns at that moment rather than a value captured
                            // when the style was applied.
                            var AppColor1 = Utils.GetAppColor1();
                            var LinearLightAmount = 0.11f;
                            var Color = Android.Graphics.Color.Argb(
                                AppColor1.A,
                                (int)Math.Min((255), (AppColor1.R) + (255 * LinearLightAmount)),
                                (int)Math.Min((255), (AppColor1.G) + (255 * LinearLightAmount)),
                                (int)Math.Min((255), (AppColor1.B) + (255 * LinearLightAmount))
                            );

                            // SrcIn keeps each layer's own alpha as a mask and replaces its colour
                            // with the lightened one, so the button's shape and rounded edges are
                            // kept.
                            dr.GetDrawable(i).SetColorFilter(Color, PorterDuff.Mode.SrcIn);
                        }
                    };

                    // Fires for every state change that has no pressed entry, which puts back the
                    // plain AppColor1 filter set up for the resting look.
                    dr.OnDefaultState += (sender) =>
                    {
                        for (int i = 0; i < dr.NumberOfLayers; ++i)
                        {
                            dr.GetDrawable(i).SetColorFilter(Utils.GetAppColor1(), PorterDuff.Mode.SrcIn);
                        }
                    };

                    // Both assignment forms are tried and any exception from either is ignored, so
                    // the background is set if at least one succeeds.
                    try
                    {
                        // Both forms assign the same StateDrawable; the second one simply sets it
                        // again if the first already succeeded.
                        btn.Background = dr;
                    }
                    catch { }

                    try
                    {
                        btn.SetBackgroundDrawable(dr);
                    }
                    catch { }

                    // The check and the casts are both for TextView, so any TextView passed here
                    // is styled.
                    if (btn is TextView)
                    {
                        ((TextView)btn).Text = ((TextView)btn).Text.ToUpper();
                        ((TextView)btn).SetTextColor(Android.Graphics.Color.White);
                        ((TextView)btn).AfterTextChanged += (object sender, AfterTextChangedEventArgs e) =>
                        {
                            // Re-uppercasing only when the text is not already all upper stops the
                            // handler from re-triggering itself forever.
                            if (sender is TextView)
                                if (!Utils.IsAllUpper(((TextView)sender).Text))
                                    (((TextView)sender)).Text = (((TextView)sender)).Text.ToUpper();
                        };
                    }
                }
            }
            else if (ButtonStyle == "2")
            {
                // Flat style: the pressed state fills every layer with AppColor1; the default
                // state fills layer 0 at alpha 160 and layer 1 fully opaque.
                var dr = new StateDrawable(GetDrawablesFromDrawableLayer(Resource.Drawable.button_flat));
                dr.OnPressedState += (sender) =>
                {
                    for (int i = 0; i < dr.NumberOfLayers; ++i)
                    {
                        // Src replaces the colour and alpha of each drawn pixel with the filter
                        // colour, so the layer's own fill is discarded. This branch reads the
                        // colour string from configuration directly instead of going through
                        // Utils.GetAppColor1.
                        dr.GetDrawable(i).SetColorFilter(Velrivel.CMSApi.Helper.GetColorForString(Velrivel.CMSApi.Configuration.I.GetValue("AppColor1")), PorterDuff.Mode.Src);
                    }
                };

                // Layers beyond index 1 get no filter in the default state, so they keep whatever
                // the last pressed handler set.
                dr.OnDefaultState += (sender) =>
                {
                    for (int i = 0; i < dr.NumberOfLayers; ++i)
                    {
                        var d = dr.GetDrawable(i);

                        if (i == 0)
                        {
                            var Color = Velrivel.CMSApi.Helper.GetColorForString(Velrivel.CMSApi.Configuration.I.GetValue("AppColor1"));
                            // Alpha 160 of 255 is about 63% opacity; A is set on a local copy, so
                            // the configured colour itself is unchanged.
                            Color.A = 160;
                            d.SetColorFilter(Color, PorterDuff.Mode.Src);
                        }

                        if (i == 1)
                        {
                            var Color = Velrivel.CMSApi.Helper.GetColorForString(Velrivel.CMSApi.Configuration.I.GetValue("AppColor1"));
                            d.SetColorFilter(Color, PorterDuff.Mode.Src);
                        }
                    }
                };

                // Style "2" sets only the background; text colour and case are left as the view
                // already has them.
                btn.SetBackgroundDrawable(dr);
            }
            else if (ButtonStyle == "3")
            {
            }
            else
            {
                
				// Two separate drawables, normal and pressed; each swaps the
				// view's background to the other when the state changes.
				var normalDrawable = new ButtonStyles.StateDrawable(new Android.Graphics.Drawables.Drawable[] { Android.App.Application.Context.Resources.GetDrawable(Resource.Drawable.Button_3a) });
				// Each state has its own StateDrawable wrapping a single resource layer, so
				// pressed feedback comes from swapping backgrounds rather than recolouring layers.
				var pressedDrawable = new ButtonStyles.StateDrawable(new Android.Graphics.Drawables.Drawable[] { Android.App.Application.Context.Resources.GetDrawable(Resource.Drawable.Button_3b) });
				
				// The 0.11 factor adds 255 * 0.11 = 28.05 to each channel before the int cast
				// truncates it, the same lightening as the style "1" pressed colour.
				var LinearLightAmount = 0.11f;

				// The colour is read once here, so both filters are fixed at the value current
				// when the style is applied.
				var AppColor1 = Utils.GetAppColor1();

				// The filter is set on the whole StateDrawable, so it applies to its single layer;
				// Multiply darkens the resource's colours by AppColor1 instead of replacing them.
				normalDrawable.SetColorFilter(AppColor1, PorterDuff.Mode.Multiply);
				// pressedDrawable is AppColor1 lightened by 28.05 per channel, same clamp as above, multiplied
				// over Button_3b.
				pressedDrawable.SetColorFilter(Android.Graphics.Color.Argb(AppColor1.A, (int)Math.Min((255), (AppColor1.R) + (255 * LinearLightAmount)), (int)Math.Min((255), (AppColor1.G) + (255 * LinearLightAmount)), (int)Math.Min((255), (AppColor1.B) + (255 * LinearLightAmount))), PorterDuff.Mode.Multiply);


                // When the normal background reports pressed, the view's background is swapped to
                // the pressed drawable.
                normalDrawable.OnPressedState += (object sender) =>
                {
					btn.SetBackgroundDrawable(pressedDrawable);
				};

				// Once pressedDrawable becomes the background it receives the view's state as
				// well, and this handler keeps it in place while the press lasts.
				pressedDrawable.OnPressedState += (object sender) =>
                {
					btn.SetBackgroundDrawable(pressedDrawable);
				};

				// Re-setting normalDrawable while it is already the background just reapplies it.
				normalDrawable.OnDefaultState += (object sender) =>
                {
					btn.SetBackgroundDrawable(normalDrawable);
				};

				// Release is seen by pressedDrawable, since it is the background during a press,
				// and this handler swaps back to the normal look.
				pressedDrawable.OnDefaultState += (object sender) =>
                {
					btn.SetBackgroundDrawable(normalDrawable);
				};

				// The normal drawable is installed first, so it is the one that sees the first
				// press.
				btn.SetBackgroundDrawable(normalDrawable);

				// Only Button views get white text here; text case is not changed in this branch.
				if (btn is Android.Widget.Button)
					((Android.Widget.Button)btn).SetTextColor(Android.Graphics.Color.White);

            }
        }

        /// <summary>
        /// Secondary button: outlined with light fill in style "1", faint flat fill in "2", grey
        /// pair otherwise; text keeps AppColor1.
        /// </summary>
        public static void SetStyle_GreyedButtonA(Android.Views.View btn)
        {
            // Same key lookup as SetStyle_DefaultButton, so both button kinds follow one
            // configured style.
            var ButtonStyle = GetButtonStyle();

            if (ButtonStyle == "1")
            {
                if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
                {
                    // button_light is loaded untinted; the filter set on the ripple below supplies
                    // its colour.
                    var Background = btn.Context.Resources.GetDrawable(Resource.Drawable.button_light);
                    // The ripple is opaque white; the Multiply filter on the next lines then turns
                    // the whole ripple drawable AppColor1.
                    var RippleEffect = FeedbackHelper.CreateLollipopRippleEffect(Background, Android.Graphics.Color.Argb(255, 255, 255, 255));

                    // Clears any padding the view or a previous background gave it, so the light
                    // background fills the button edge to edge.
                    btn.SetPadding(0, 0, 0, 0);
                    RippleEffect.SetColorFilter(Utils.GetAppColor1(), PorterDuff.Mode.Multiply);
                    btn.SetBackgroundDrawable(RippleEffect);

                    // Text takes AppColor1, so the secondary button reads as coloured text on a
                    // light background rather than white on colour.
                    if (btn is Button)
                        ((Button)btn).SetTextColor(Utils.GetAppColor1());
                }
                else
                {
                    // Padding is cleared before the background is set, as on the Lollipop path.
                    btn.SetPadding(0, 0, 0, 0);

                    // The one-argument overload is used, so the layers keep their resource colours
                    // until the first state change applies a filter.
                    var dr = new StateDrawable(GetDrawablesFromDrawableLayer(Resource.Drawable.button_light));

                    dr.OnPressedState += (sender) =>
                    {
                        for (int i = 0; i < dr.NumberOfLayers; ++i)
                        {
                            var d = dr.GetDrawable(i);

                            // Layer 0 gets the faint wash on press, while layer 1 keeps a full
                            // AppColor1 Multiply tint in both states.
                            if (i == 0)
                            {
                                var Color = Utils.GetAppColor1();
                                // Alpha 30 of 255 gives about a 12% AppColor1 wash on layer 0
                                // while pressed; alpha 0 in the default state hides it.
                                Color.A = 30;
                                d.SetColorFilter(Color, PorterDuff.Mode.Src);
                            }

                            if (i == 1)
                            {
                                var Color = Utils.GetAppColor1();
                                // Multiply tints layer 1 with AppColor1 while keeping its shading.
                                d.SetColorFilter(Color, PorterDuff.Mode.Multiply);
                            }
                        }
                    };

                    // Fires on every non-pressed state change, so the wash on layer 0 is removed
                    // as soon as the press ends.
                    dr.OnDefaultState += (sender) =>
                    {
                        for (int i = 0; i < dr.NumberOfLayers; ++i)
                        {
                            var d = dr.GetDrawable(i);

                            if (i == 0)
                            {
                                var Color = Utils.GetAppColor1();
                                Color.A = 0;
                                d.SetColorFilter(Color, PorterDuff.Mode.Multiply);
                            }

                            if (i == 1)
                            {
                                var Color = Utils.GetAppColor1();
                                d.SetColorFilter(Color, PorterDuff.Mode.Multiply);
                            }
                        }
                    };

                    // Unlike SetStyle_DefaultButton, only this single assignment form is used.
                    btn.SetBackgroundDrawable(dr);

                    // The check and the casts are for TextView, so any TextView is upper-cased and
                    // coloured AppColor1 here.
                    if (btn is TextView)
                    {
                        ((TextView)btn).Text = ((TextView)btn).Text.ToUpper();
                        ((TextView)btn).SetTextColor(Utils.GetAppColor1());

                        ((TextView)btn).AfterTextChanged += (object sender, AfterTextChangedEventArgs e) =>
                        {
                            // The IsAllUpper check stops the assignment below from raising
                            // AfterTextChanged again in an endless loop.
                            if (sender is TextView)
                                if (!Utils.IsAllUpper(((TextView)sender).Text))
                                    ((TextView)sender).Text = ((TextView)sender).Text.ToUpper();
                        };
                    }

                }
            }
            else if (ButtonStyle == "2")
            {
                // Same flat resource as style "2" of the default button, but with a much fainter
                // resting fill.
                var dr = new StateDrawable(GetDrawablesFromDrawableLayer(Resource.Drawable.button_flat));
                dr.OnPressedState += (sender) =>
                {
                    for (int i = 0; i < dr.NumberOfLayers; ++i)
                    {
                        // While pressed, every layer is filled with fully opaque AppColor1.
                        dr.GetDrawable(i).SetColorFilter(Utils.GetAppColor1(), PorterDuff.Mode.Src);
                    }
                };

                dr.OnDefaultState += (sender) =>
                {
                    for (int i = 0; i < dr.NumberOfLayers; ++i)
                    {
                        var d = dr.GetDrawable(i);

                        if (i == 0)
                        {
                            var Color = Utils.GetAppColor1();
                            // Alpha 33 of 255 is about 13% opacity, a faint wash compared with 160
                            // on the primary flat button.
                            Color.A = 33;
                            d.SetColorFilter(Color, PorterDuff.Mode.Src);
                        }

                        if (i == 1)
                        {
                            var Color = Utils.GetAppColor1();
                            d.SetColorFilter(Color, PorterDuff.Mode.Src);
                        }
                    }
                };

                // As in style "2" of the primary button, text colour and case are left unchanged.
                btn.SetBackgroundDrawable(dr);
            }
            else if (ButtonStyle == "3")
            {
            }
            else
            {
                // The normal grey drawable gets no colour filter, so it shows the resource's own
                // colours.
                var normalDrawable = new ButtonStyles.StateDrawable(new Android.Graphics.Drawables.Drawable[] { Android.App.Application.Context.Resources.GetDrawable(Resource.Drawable.E4E6E7_3) });
                var pressedDrawable = new ButtonStyles.StateDrawable(new Android.Graphics.Drawables.Drawable[] { Android.App.Application.Context.Resources.GetDrawable(Resource.Drawable.E4E6E7_3c) });

                // Lightened grey: 100 + 255 * 0.5 = 227.5, so pressedDrawable is tinted Rgb(227, 227, 227).
                var LinearLightAmount = 0.5f;

                // Fixed mid grey, independent of AppColor1, so this button style ignores the app
                // colour.
                var Color = Android.Graphics.Color.Rgb(100, 100, 100);

                // Alpha is forced to 255 and each channel is lightened, then multiplied over the
                // pressed resource.
                pressedDrawable.SetColorFilter(Android.Graphics.Color.Argb(255, (int)Math.Min((255), (Color.R) + (255 * LinearLightAmount)), (int)Math.Min((255), (Color.G) + (255 * LinearLightAmount)), (int)Math.Min((255), (Color.B) + (255 * LinearLightAmount))), PorterDuff.Mode.Multiply);

                // The same four-handler swap as the default button's fallback branch: press shows
                // pressedDrawable and release brings normalDrawable back.
                normalDrawable.OnPressedState += (object sender) =>
                {
                    btn.SetBackgroundDrawable(pressedDrawable);
                };

                pressedDrawable.OnPressedState += (object sender) =>
                {
                    btn.SetBackgroundDrawable(pressedDrawable);
                };

                normalDrawable.OnDefaultState += (object sender) =>
                {
                    btn.SetBackgroundDrawable(normalDrawable);
                };

                pressedDrawable.OnDefaultState += (object sender) =>
                {
                    btn.SetBackgroundDrawable(normalDrawable);
                };

                // The text colour is not set in this branch, so the view keeps its own.
                btn.SetBackgroundDrawable(normalDrawable);
            }
        }

        /// <summary>
        /// Only style "1" gets its own look; all other styles reuse SetStyle_GreyedButtonA.
        /// </summary>
        public static void SetStyle_GreyedButtonB(Android.Views.View btn)
        {
            // The key is read once; this method and the SetStyle_GreyedButtonA call in the else
            // branch each do their own lookup.
            var ButtonStyle = GetButtonStyle();

            if (ButtonStyle == "1")
            {
                // The untinted overload is used; the Multiply filters below supply the grey.
                var dr = new StateDrawable(GetDrawablesFromDrawableLayer(Resource.Drawable.button_default));
                // Fixed grey at alpha 200; pressed adds 28.05 per channel, giving Argb(200, 148,
                // 148, 148).
                var BackgroundColor = Android.Graphics.Color.Argb(200, 120, 120, 120);

                dr.OnPressedState += (sender) =>
                {
                    for (int i = 0; i < dr.NumberOfLayers; ++i)
                    {
                        // Worked values: 120 + 28.05 = 148.05, truncated to 148 for each of R, G
                        // and B.
                        var LinearLightAmount = 0.11f;
                        var Color = Android.Graphics.Color.Argb(
                            BackgroundColor.A,
                            (int)Math.Min((255), (BackgroundColor.R) + (255 * LinearLightAmount)),
                            (int)Math.Min((255), (BackgroundColor.G) + (255 * LinearLightAmount)),
                            (int)Math.Min((255), (BackgroundColor.B) + (255 * LinearLightAmount))
                        );
                        // Multiply keeps the layer shading, unlike the Src fills of the flat
                        // styles.
                        dr.GetDrawable(i).SetColorFilter(Color, PorterDuff.Mode.Multiply);
                    }
                };

                dr.OnDefaultState += (sender) =>
                {
                    for (int i = 0; i < dr.NumberOfLayers; ++i)
                    {
                        // The default state reapplies the same fixed grey, so no AppColor1 is
                        // involved in this style.
                        dr.GetDrawable(i).SetColorFilter(BackgroundColor, PorterDuff.Mode.Multiply);
                    }
                };

                // Only one assignment form is used here, as in SetStyle_GreyedButtonA.
                btn.SetBackgroundDrawable(dr);

                // Text is upper-cased but its colour is left unchanged.
                if (btn is TextView)
                {
                    ((TextView)btn).Text = ((TextView)btn).Text.ToUpper();

                    ((TextView)btn).AfterTextChanged += (object sender, AfterTextChangedEventArgs e) =>
                    {
                        if (sender is TextView)
                            if (!Utils.IsAllUpper(((TextView)sender).Text))
                                ((TextView)sender).Text = ((TextView)sender).Text.ToUpper();
                    };
                }

            }
            else
            {
                // Styles "2", "3" and any unknown key all delegate, so they look exactly like
                // GreyedButtonA for the same key.
                SetStyle_GreyedButtonA(btn);
            }
        }

        /// <summary>
        /// Titlebar buttons fill the bar's height and keep 12 dp side padding.
        /// </summary>
        public static void SetStyle_TitlebarButton(Android.Views.View btn)
        {
            // There is no "2" branch here, so style "2" falls through to the Button_3a/Button_3b
            // pair in the final else.
            var ButtonStyle = GetButtonStyle();

            if (ButtonStyle == "1")
            {
                // The 12 dp side padding is converted to pixels once and captured by every handler
                // below.
                var Padding = Utils.DpToPx(12, btn.Context);
                // Pressed is white at alpha 40 of 255, about 16%, a light overlay on the title bar
                // colour behind the button.
                var pressedDrawable = new ButtonStyles.StateDrawable(new Android.Graphics.Drawables.Drawable[] { new ColorDrawable(Android.Graphics.Color.Argb(40, 255, 255, 255)) });
                // The normal background is fully transparent, so the title bar shows through until
                // the button is pressed.
                var normalDrawable = new ButtonStyles.StateDrawable(new Android.Graphics.Drawables.Drawable[] { new ColorDrawable(Android.Graphics.Color.Argb(0, 0, 0, 0)) });

                // Every handler pairs the background swap with a padding reset, so the 12 dp inset
                // survives each press and release.
                normalDrawable.OnPressedState += (object sender) =>
                {
                    btn.SetBackgroundDrawable(pressedDrawable);
                    // Padding is reapplied after each background swap because setting a background
                    // drawable can reset the view's padding to that drawable's padding.
                    btn.SetPadding(Padding, 0, Padding, 0);
                };

                pressedDrawable.OnPressedState += (object sender) =>
                {
                    btn.SetBackgroundDrawable(pressedDrawable);
                    btn.SetPadding(Padding, 0, Padding, 0);
                };

                normalDrawable.OnDefaultState += (object sender) =>
                {
                    btn.SetBackgroundDrawable(normalDrawable);
                    btn.SetPadding(Padding, 0, Padding, 0);
                };

                pressedDrawable.OnDefaultState += (object sender) =>
                {
                    btn.SetBackgroundDrawable(normalDrawable);
                    btn.SetPadding(Padding, 0, Padding, 0);
                };

                // Replaces any existing LayoutParams, so the button is assumed to sit in a
                // LinearLayout.
                btn.LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.MatchParent);

                btn.SetBackgroundDrawable(normalDrawable);

                // Padding is set after the initial background for the same reason the handlers
                // reapply it after each swap.
                btn.SetPadding(Padding, 0, Padding, 0);

                if (btn is TextView)
                {
                    ((TextView)btn).Text = ((TextView)btn).Text.ToUpper();
                    ((TextView)btn).SetTextColor(Android.Graphics.Color.White);
                    ((TextView)btn).SetTypeface(Android.Graphics.Typeface.DefaultBold, TypefaceStyle.Bold);
                }
            }
            else if (ButtonStyle == "3")
            {
            }
            else
            {
                // Same pair of resources as the primary button's fallback branch.
                var normalDrawable = new ButtonStyles.StateDrawable(new Android.Graphics.Drawables.Drawable[] { Android.App.Application.Context.Resources.GetDrawable(Resource.Drawable.Button_3a) });
                var pressedDrawable = new ButtonStyles.StateDrawable(new Android.Graphics.Drawables.Drawable[] { Android.App.Application.Context.Resources.GetDrawable(Resource.Drawable.Button_3b) });

                var LinearLightAmount = 0.11f;

                var AppColor1 = Utils.GetAppColor1();

                // The normal drawable is multiplied by AppColor1 with the colour's own alpha.
                normalDrawable.SetColorFilter(AppColor1, PorterDuff.Mode.Multiply);
                // Unlike the default-button path, the pressed colour here forces alpha to 255.
                pressedDrawable.SetColorFilter(Android.Graphics.Color.Argb(255, (int)Math.Min((255), (AppColor1.R) + (255 * LinearLightAmount)), (int)Math.Min((255), (AppColor1.G) + (255 * LinearLightAmount)), (int)Math.Min((255), (AppColor1.B) + (255 * LinearLightAmount))), PorterDuff.Mode.Multiply);


                // The same four-handler swap as the other fallback branches, but without the
                // padding resets used in style "1".
                normalDrawable.OnPressedState += (object sender) =>
                {
                    btn.SetBackgroundDrawable(pressedDrawable);
                };

                pressedDrawable.OnPressedState += (object sender) =>
                {
                    btn.SetBackgroundDrawable(pressedDrawable);
                };

                normalDrawable.OnDefaultState += (object sender) =>
                {
                    btn.SetBackgroundDrawable(normalDrawable);
                };

                pressedDrawable.OnDefaultState += (object sender) =>
                {
                    btn.SetBackgroundDrawable(normalDrawable);
                };

                // Here the text colour is set before the background; the order does not affect the
                // result.
                if (btn is Android.Widget.Button)
                    ((Android.Widget.Button)btn).SetTextColor(Android.Graphics.Color.White);

                // The normal drawable is installed last, after all handlers are attached, so it
                // handles the first press.
                btn.SetBackgroundDrawable(normalDrawable);
            }
        }

        /// <summary>
        /// State list built from AppColor1: highlight colour is Utils.Add(AppColor1, 0.11f) when
        /// selected or pressed.
        /// </summary>
        public class StyleButton1Drawable : StateListDrawable
        {
            /// <summary>
            /// Resting background: a mutated GradientDrawable filled with AppColor1.
            /// </summary>
            Android.Graphics.Drawables.Drawable ButtonDefault;
            /// <summary>
            /// Colour for selected and pressed states; it is a plain ColorDrawable, so it has no
            /// shape or corner radius of its own.
            /// </summary>
            Android.Graphics.Drawables.Drawable ButtonHighlight;

            public StyleButton1Drawable(Android.Content.Context context)
                : base()
            {
                // The three state ids are used as given; the negated forms in the last AddState
                // call mean "not in this state".
                var state_pressed = 16842908;
                var state_highlighted = Android.Resource.Attribute.StatePressed;
                var state_selected = 16842913;

                var buttonDefaultGradient = new Android.Graphics.Drawables.GradientDrawable();
                // Mutate gives this instance its own state, so the colour set next does not change
                // other GradientDrawables.
                buttonDefaultGradient = (Android.Graphics.Drawables.GradientDrawable)buttonDefaultGradient.Mutate();
                buttonDefaultGradient.SetColor(Utils.GetAppColor1().ToArgb());
                ButtonDefault = buttonDefaultGradient;
                // Highlight is derived from AppColor1 with Utils.Add and factor 0.11; its result
                // depends on that helper.
                ButtonHighlight = new Android.Graphics.Drawables.ColorDrawable(Utils.Add(Utils.GetAppColor1(), 0.11f));

                // Order matters: the first matching state wins, so selected and pressed rules must
                // come before the catch-all.
                this.AddState(new int[] { state_selected }, ButtonHighlight);
                this.AddState(new int[] { state_highlighted }, ButtonHighlight);
                // This rule is reached only when neither earlier rule matched, and it maps to the
                // default background.
                this.AddState(new int[] { state_pressed }, ButtonDefault);
                // The catch-all matches only when none of the three states is set; a state set
                // that matches no rule at all shows no drawable.
                this.AddState(new int[] { -state_pressed, -state_highlighted, -state_selected }, ButtonDefault);
            }
        }

        /// <summary>
        /// LayerDrawable that raises OnPressedState when the pressed state is present and
        /// OnDefaultState otherwise, on every state change.
        /// </summary>
        public class StateDrawable : LayerDrawable
        {
            /// <summary>
            /// The layers array goes straight to LayerDrawable, so StateDrawable draws them in
            /// order with index 0 at the bottom.
            /// </summary>
            public StateDrawable(Drawable[] layers) : base(layers) { }

            /// <summary>
            /// Both events use OnPressedDownEventHandler, and handlers get the StateDrawable itself
            /// as sender.
            /// </summary>
            public delegate void OnPressedDownEventHandler(object sender);
            public delegate void OnPressedUpEventHandler(object sender);

            /// <summary>
            /// Raised from OnStateChange, so handlers run during the view's drawable-state update
            /// and can change the view's background from there.
            /// </summary>
            public event OnPressedDownEventHandler OnPressedState;
            public event OnPressedDownEventHandler OnDefaultState;

            /// <summary>
            /// Called by the framework when the drawable's state set changes; the events are raised
            /// before the base class passes the new state to the layers.
            /// </summary>
            protected override bool OnStateChange(int[] states)
            {
                // Tracks whether pressed appeared, so the two events are never both raised for one
                // state change.
                bool IsPressed = false;

                foreach (var state in states)
                {
                    // StatePressed is the value also used as state_highlighted above; OnPressedState
                    // fires once per occurrence in the array.
                    if (state == Android.Resource.Attribute.StatePressed)
                    {
                        if (OnPressedState != null)
                            OnPressedState(this);
                        IsPressed = true;
                    }
                }

                // An empty state array, or one without pressed, counts as the default state.
                if (!IsPressed && OnDefaultState != null)
                {
                    OnDefaultState(this);
                }

                // The base call still passes the state on to the layers and reports whether their
                // appearance changed, so normal layer state handling is kept.
                return base.OnStateChange(states);
            }

            /// <summary>
            /// Always reporting stateful makes the view pass state changes, so OnStateChange runs.
            /// </summary>
            public override bool IsStateful
            {
                get
                {
                    // Without this, a view skips state updates for a drawable whose layers are not
                    // stateful, and neither event would fire.
                    return true;
                }
            }
        }

    }
}
