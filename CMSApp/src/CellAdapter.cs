/*
 * Declares SetViewFunc, a delegate with no return value that receives an object, a position and an
 * item view. Nothing in this file creates or invokes one.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Java.Lang;
using Android.Graphics.Drawables;
using Velrivel.CMSApi;
using Velrivel.Core.PCL;
using MobileCMS_DTO.Objects;
using Velrivel.Core.Droid;
using Android.Text;
using Android.OS;

namespace CMSApp
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1003:UseGenericEventHandlerInstances", Justification = "<Pending>")]
    public delegate void SetViewFunc(object obj, int Position, View itemView);
}
