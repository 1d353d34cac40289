/*
 * Builds the pad and two buttons in code. SignatureView records touches into a single Path, which
 * both on-screen drawing and the PNG export replay with the same paint. The IsEmpty flag is set by
 * any touch and reset by Clear, and it is the only check Save makes before returning the bytes.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace CMSApp
{
	/// <summary>
	/// Signature pad for CustomFormActivity: the finger draws; "save" returns the drawing as PNG
	/// bytes in the "Signature" extra (Result.Ok), which the form adds as image element
	/// form_signature; "clear" starts over.
	/// </summary>
	[Activity (Label = "SignatureActivity")]
	public class SignatureActivity : BaseVelrivelActivity
	{
		SignatureView pad;

		public override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			var layout = new LinearLayout (Base) { Orientation = Orientation.Vertical };
			pad = new SignatureView (Base);
			// A height of 0 with weight 1 lets the pad take all the height the button row leaves.
			pad.LayoutParameters = new LinearLayout.LayoutParams (ViewGroup.LayoutParams.MatchParent, 0, 1f);
			layout.AddView (pad);
			var buttons = new LinearLayout (Base) { Orientation = Orientation.Horizontal };
			var clear = new Button (Base) { Id = Resource.Id.btnRemove, Text = GetString (Resource.String.form_image_clear) };
			clear.Click += (sender, e) => pad.Clear ();
			var save = new Button (Base) { Id = Resource.Id.btnSave, Text = GetString (Resource.String.generic_save) };
			save.Click += (sender, e) => Save ();
			buttons.AddView (clear);
			buttons.AddView (save);
			layout.AddView (buttons);
			SetView (layout);
		}

		void Save ()
		{
			if (pad.IsEmpty) {
				Toast.MakeText (Base, GetString (Resource.String.form_missingsignature), ToastLength.Short).Show ();
				return;
			}
			Intent data = new Intent ();
			data.PutExtra ("Signature", pad.ToPng ());
			SetResult (Result.Ok, data);
			Finish ();
		}

		class SignatureView : View
		{
			readonly Path path = new Path ();
			readonly Paint paint = new Paint { Color = Color.Black, StrokeWidth = 4f, AntiAlias = true };

			public bool IsEmpty { get; private set; } = true;

			public SignatureView (Context context) : base (context)
			{
				paint.SetStyle (Paint.Style.Stroke);
				SetBackgroundColor (Color.White);
			}

			public void Clear ()
			{
				path.Reset ();
				IsEmpty = true;
				Invalidate ();
			}

			public override bool OnTouchEvent (MotionEvent e)
			{
				// Down starts a new stroke with MoveTo so separate strokes are not joined; Move
				// and Up extend it; other actions only redraw.
				if (e.Action == MotionEventActions.Down)
					path.MoveTo (e.GetX (), e.GetY ());
				else if (e.Action == MotionEventActions.Move || e.Action == MotionEventActions.Up)
					path.LineTo (e.GetX (), e.GetY ());
				// Any touch event counts, including a single tap.
				IsEmpty = false;
				Invalidate ();
				// Returning true keeps the gesture's later Move and Up events coming to this view.
				return true;
			}

			protected override void OnDraw (Canvas canvas)
			{
				canvas.DrawPath (path, paint);
			}

			public byte[] ToPng ()
			{
				// Uses the laid-out size, or 400 by 200 when the view has no size yet, so the
				// bitmap is never zero-sized.
				var bitmap = Bitmap.CreateBitmap (Width > 0 ? Width : 400, Height > 0 ? Height : 200, Bitmap.Config.Argb8888);
				var canvas = new Canvas (bitmap);
				// A new bitmap is transparent; filling it with white matches the on-screen
				// background.
				canvas.DrawColor (Color.White);
				canvas.DrawPath (path, paint);
				using (var stream = new System.IO.MemoryStream ()) {
					// PNG is lossless, so the quality value 100 has no effect.
					bitmap.Compress (Bitmap.CompressFormat.Png, 100, stream);
					return stream.ToArray ();
				}
			}
		}
	}
}
