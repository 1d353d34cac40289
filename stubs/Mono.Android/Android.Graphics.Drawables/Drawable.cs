// Stand-in for Android.Graphics.Drawables (Mono.Android): Drawable, ColorDrawable, BitmapDrawable,
// GradientDrawable, StateListDrawable, LayerDrawable, RippleDrawable. Colour drawables fill their bounds on a Canvas;
// image drawables are blank placeholders of the image's size.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;

namespace Android.Graphics.Drawables
{
    public abstract class Drawable : Java.Lang.Object
    {
        protected Drawable() { }
        protected Drawable(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        /// <summary>Resource or asset name, shown by the host's screen text.</summary>
        internal string Name;
        public Rect Bounds { get; set; } = new Rect();
        public void SetBounds(int left, int top, int right, int bottom) => Bounds = new Rect(left, top, right, bottom);
        public virtual void Draw(Canvas canvas) { }
        public virtual int IntrinsicWidth => -1;
        public virtual int IntrinsicHeight => -1;
        internal ColorFilter ColorFilter;
        public void SetColorFilter(Color color, PorterDuff.Mode mode) => ColorFilter = new PorterDuffColorFilter(color, mode);
        public virtual void SetColorFilter(ColorFilter cf) => ColorFilter = cf;
        public void ClearColorFilter() => ColorFilter = null;
        public virtual void SetAlpha(int alpha) => Alpha = alpha;
        public int Alpha { get; set; } = 255;
        public virtual Drawable Mutate() => this;
        public virtual bool IsStateful => false;
        int[] state = new int[0];
        public bool SetState(int[] stateSet) { if (stateSet.SequenceEqual(state)) return false; state = stateSet; return OnStateChange(stateSet); }
        internal int[] State => state;
        protected virtual bool OnStateChange(int[] state) => false;
        public virtual Drawable Current => this;
        public static Drawable CreateFromStream(Stream s, string srcName)
        {
            var b = BitmapFactory.DecodeStream(s);
            return b == null ? null : new BitmapDrawable(b) { Name = srcName };
        }
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable() { }
        public ColorDrawable(Color color) { Color = color; }
        public Color Color { get; set; }
        public override void Draw(Canvas canvas) => canvas.Fill(Bounds, Color);
    }

    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Bitmap bitmap) { Bitmap = bitmap; }
        public BitmapDrawable(Resources res, Bitmap bitmap) : this(bitmap) { }
        public Bitmap Bitmap { get; }
        public override int IntrinsicWidth => Bitmap?.Width ?? -1;
        public override int IntrinsicHeight => Bitmap?.Height ?? -1;
    }

    public class GradientDrawable : Drawable
    {
        public GradientDrawable() { }
        /// <summary>
        /// Only the first colour is kept, so this draws a solid fill rather than Android's
        /// gradient.
        /// </summary>
        public GradientDrawable(Orientation orientation, int[] colors) { if (colors?.Length > 0) color = new Color(colors[0]); }
        Color color;
        public void SetColor(int argb) => color = new Color(argb);
        public override void Draw(Canvas canvas) => canvas.Fill(Bounds, color);
        public sealed class Orientation : Java.Lang.Object
        {
            Orientation() { }
            public static Orientation RightLeft { get; } = new Orientation();
        }
    }

    public class StateListDrawable : Drawable
    {
        readonly List<(int[] states, Drawable d)> items = new List<(int[], Drawable)>();
        public StateListDrawable() { }
        public void AddState(int[] stateSet, Drawable drawable) => items.Add((stateSet, drawable));
        public override bool IsStateful => true;
        /// <summary>The first item whose states all hold (negative values: must not hold).</summary>
        public override Drawable Current => items.FirstOrDefault(i => i.states.All(s => s < 0 ? !State.Contains(-s) : State.Contains(s))).d ?? this;
        protected override bool OnStateChange(int[] state) => true;
        public override void Draw(Canvas canvas) { var c = Current; if (c != this) { c.Bounds = Bounds; c.Draw(canvas); } }
    }

    public class LayerDrawable : Drawable
    {
        readonly Drawable[] layers;
        public LayerDrawable(Drawable[] layers) { this.layers = layers ?? new Drawable[0]; }
        public int NumberOfLayers => layers.Length;
        public Drawable GetDrawable(int index) => layers[index];
        /// <summary>
        /// The inset is ignored, and every layer is drawn over the full bounds.
        /// </summary>
        public void SetLayerInset(int index, int l, int t, int r, int b) { }
        public override void Draw(Canvas canvas) { foreach (var d in layers) { d.Bounds = Bounds; d.Draw(canvas); } }
        protected override bool OnStateChange(int[] state) { bool c = false; foreach (var d in layers) c |= d.SetState(state); return c; }
    }

    public class RippleDrawable : LayerDrawable
    {
        /// <summary>
        /// The ripple colour and mask are ignored, so only the content is drawn, without a ripple.
        /// </summary>
        public RippleDrawable(ColorStateList color, Drawable content, Drawable mask) : base(content == null ? new Drawable[0] : new[] { content }) { }
    }
}
