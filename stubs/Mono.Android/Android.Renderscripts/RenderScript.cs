// Stand-in for Android.Renderscripts (Mono.Android): the device has no RenderScript compute; a script's
// output allocation gets its input unchanged.
using Android.Content;
using Android.Graphics;

namespace Android.Renderscripts
{
    [System.Flags] public enum AllocationUsage { Script = 1, GraphicsTexture = 2 }
    public class RenderScript : Java.Lang.Object { public static RenderScript Create(Context ctx) => new RenderScript(); }
    public class Element : Java.Lang.Object { public static Element U8_4(RenderScript rs) => new Element(); }
    public class Type : Java.Lang.Object { internal int W, H; }
    public class Allocation : Java.Lang.Object
    {
        public enum MipmapControl { MipmapNone = 0, MipmapFull = 1, MipmapOnSyncToTexture = 2 }
        internal Bitmap Data;
        public Type Type { get; private set; }
        public static Allocation CreateFromBitmap(RenderScript rs, Bitmap b, MipmapControl mips, AllocationUsage usage) => new Allocation { Data = b, Type = new Type { W = b.Width, H = b.Height } };
        public static Allocation CreateTyped(RenderScript rs, Type type) => new Allocation { Type = type };
        public void CopyTo(Bitmap b) { if (Data != null && Data != b) { using var c = new Canvas(b); c.DrawBitmap(Data, 0, 0, null); } }
    }
    public class ScriptIntrinsicBlur : Java.Lang.Object
    {
        Allocation input;
        public static ScriptIntrinsicBlur Create(RenderScript rs, Element e) => new ScriptIntrinsicBlur();
        /// <summary>
        /// The radius is ignored with no range check; Android's SetRadius throws for a radius of 0
        /// or less or above 25.
        /// </summary>
        public void SetRadius(float radius) { }
        public void SetInput(Allocation a) => input = a;
        public void ForEach(Allocation output) => output.Data = input?.Data;
    }
}
