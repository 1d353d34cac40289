/*
 * Builds chat message rows for a list. Each row is built once per position and kept in RowViews,
 * so later calls for that position return the same view and ignore convertView. A row uses the
 * own-message or other-message layout, depending on whether the stored current_social_id equals
 * the item's Val3. It fills in message, name and time, and recolours the bubble when app colours
 * were replaced. For the profile picture, a Val7 URL is downloaded; otherwise a cached default is
 * set, with a Facebook picture also requested for Facebook entries. Downloaded bitmaps are rounded
 * on a pool thread and applied on the UI thread.
 */
namespace CMSApp
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using Android.App;
    using Android.Content;
    using Android.Graphics;
    using Android.Graphics.Drawables;
    using Android.Net;
    using Android.Views;
    using Android.Widget;
    using Velrivel.CMSApi;
    using MobileCMS_DTO;
    using MobileCMS_DTO.Helpers;
    using MobileCMS_DTO.Objects;
    using System.Linq;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Support.V4.Content.Res;
    using System.Net;
    using System.IO;

    public class ChatBoxListAdapter : BaseAdapter
    {
        /// <summary>
        /// Used to inflate rows, read resources and post picture updates back to the UI thread.
        /// </summary>
        private Activity context;
        /// <summary>
        /// Row cache indexed by position; it is padded with nulls up to the requested position.
        /// </summary>
        private List<View> RowViews = new List<View>();
        /// <summary>
        /// Count reads this list each time it is asked.
        /// </summary>
        public List<ContentObject> items;

        public ChatBoxListAdapter(Activity context, List<ContentObject> items)
        {
            this.context = context;
            this.items = items;

           
        }

        public override int Count
        {
            get { return items.Count(); }
        }

        /// <summary>
        /// Returns the position itself rather than the ContentObject at that position.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            return position;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// No message counts as own when current_social_id is empty; otherwise the message is own
        /// when that id equals its Val3.
        /// </summary>
        private bool IsOwn(ContentObject contObject)
        {
            var prefs = context.GetSharedPreferences(context.PackageName, FileCreationMode.Private);
            var localSocialId = UserDataHelper.Prefs_GetString("current_social_id", string.Empty);

            if (string.IsNullOrEmpty(localSocialId))
                return false;

            return localSocialId == contObject.Val3;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // Pads the cache so the position is a valid index, e.g. with two entries and position
            // 5, four nulls fill indices 2 to 5.
            while (RowViews.Count <= position)
            {
                RowViews.Add(null);
            }

            // A cached row is returned as is, without binding the item again.
            if (RowViews[position] != null)
                return RowViews[position];


            ContentObject item = items[position];

            LayoutInflater layoutInflater = context.LayoutInflater;
            // Inflated against the parent for layout parameters but not attached to it; the list
            // view does the attaching.
            RowViews[position] = this.context.InflateAndApplyAppconfigColors( Resource.Layout.List_SocialChatComment_V2_Item, parent, false);


            // The own and other containers share child ids; only the chosen container is made
            // visible and searched for the texts below.
            LinearLayout lineLay_ViaOther = IsOwn(item) ?
                RowViews[position].FindViewById<LinearLayout>(Resource.Id.lineLay_SocialChatComment_V2_Own) :
                RowViews[position].FindViewById<LinearLayout>(Resource.Id.lineLay_SocialChatComment_V2);
            ImageView imgProfilePic = IsOwn(item) ?
                RowViews[position].FindViewById<ImageView>(Resource.Id.img_SocialChatComment_V2_Own) :
                RowViews[position].FindViewById<ImageView>(Resource.Id.img_SocialChatComment_V2);

            lineLay_ViaOther.Visibility = ViewStates.Visible;

            TextView txt_Message = lineLay_ViaOther.FindViewById<TextView>(Resource.Id.txt_SocialChatComment_V2_Message);
            txt_Message.SetText(item.Val1, TextView.BufferType.Normal);

            TextView txt_Name = lineLay_ViaOther.FindViewById<TextView>(Resource.Id.txt_SocialChatComment_V2_Name);
            // The title is stored URL-escaped and is unescaped for display.
            string name = System.Uri.UnescapeDataString(item.Title);
            txt_Name.SetText(name, TextView.BufferType.Normal);

            TextView txt_Time_V2 = lineLay_ViaOther.FindViewById<TextView>(Resource.Id.txt_SocialChatComment_V2_Time);

            // A non-empty Val6 becomes a prefix, e.g. Val6 "Group A" shows as "Group A - "
            // followed by the publish date.
            var prefix = (string.IsNullOrEmpty(item.Val6) ? string.Empty : item.Val6 + " - ");

            txt_Time_V2.SetText(prefix + item.PublishDate.ToString(), TextView.BufferType.Normal);

            LinearLayout messageBackgroundWrapper = lineLay_ViaOther.FindViewById<LinearLayout>(Resource.Id.lineLay_SocialChatComment_V2_Wrapper);
            LinearLayout lineLay_MessageBackground = lineLay_ViaOther.FindViewById<LinearLayout>(Resource.Id.lineLay_SocialChatComment_V2_Back);

            // Workaround to prevent color bleeding in cached views (there should be a better way)
            if (AppViewerHelper.HasReplacedColors())
            {
                // The speech bubble is tinted with AppColor6 in SrcOver mode over the drawable.
                var messageBackgroundDrawable = context.Resources.GetDrawable(Resource.Drawable.ChatBubble_Speech);
                var messageBackgroundColor = Helper.GetColorForString(Configuration.I.GetValue("AppColor6"));
                messageBackgroundDrawable.SetColorFilter(messageBackgroundColor, PorterDuff.Mode.SrcOver);
                messageBackgroundWrapper.SetBackgroundDrawable(messageBackgroundDrawable);

                // Mutate gives this drawable its own state, so the tint (AppColor1 for own
                // messages, AppColor4 for others) does not spread to other rows sharing the
                // resource.
                var leftrightImageDrawable = context.Resources.GetDrawable(Resource.Drawable.ChatBubble_Triangle).Mutate();
                if (IsOwn(item))
                {
                    var leftRightImageDrawableColor = Helper.GetColorForString(Configuration.I.GetValue("AppColor1"));
                    leftrightImageDrawable.SetColorFilter(leftRightImageDrawableColor, PorterDuff.Mode.SrcIn);
                }
                else
                {
                    var leftRightImageDrawableColor = Helper.GetColorForString(Configuration.I.GetValue("AppColor4"));
                    leftrightImageDrawable.SetColorFilter(leftRightImageDrawableColor, PorterDuff.Mode.SrcIn);
                }
                lineLay_MessageBackground.SetBackgroundDrawable(leftrightImageDrawable);
            }


            var prefs = context.GetSharedPreferences(context.PackageName, FileCreationMode.Private);
            
           

            // Without a picture URL in Val7, the row gets the default picture, plus a Facebook
            // picture request when Val4 is "Facebook".
            if (String.IsNullOrEmpty(item.Val7))
            {
                 if (item.Val4 == "Facebook")
                {
                    var socId = item.Val3;
                    // The picture address is built from the social id in Val3; an empty Val3 gives
                    // an empty address.
                    var uriString = string.IsNullOrEmpty(socId)? string.Empty : "http://graph.facebook.com/" + socId + "/picture?type=large";

                    // GetResponse blocks the calling thread until the response arrives, and the
                    // stream is decoded here before any work is queued.
                    HttpWebRequest request = (HttpWebRequest) WebRequest.Create(uriString);
                    HttpWebResponse response = (HttpWebResponse) request.GetResponse();
                    request.AllowAutoRedirect = true;
                    request.MaximumAutomaticRedirections = 5;
                    var resultStream = response.GetResponseStream();
                    var resultBitmap = BitmapFactory.DecodeStream(resultStream);
                    // When decoding yields no bitmap nothing is queued, and the row keeps the
                    // default picture set below.
                    if (resultBitmap != null)
                    {
                        // Rounding happens on a pool thread and the picture is set on the UI thread;
                        // on failure the bundled default picture is set there instead.
                        ThreadPool.QueueUserWorkItem(state =>
                        {
                            try
                            {
                                // Rounded with a corner radius of 12, like the default picture.
                                resultBitmap = resultBitmap.GetRoundedCornerBitmap( 12);

                                context.RunOnUiThread(new Action(() =>
                                {
                                    imgProfilePic.SetImageBitmap(resultBitmap);
                                    resultBitmap.Dispose();
                                }));
                                resultStream.Dispose();
                            }
                            catch (Exception e)
                            {
                                Console.Write(e);

                                Bitmap resultBm = BitmapFactory.DecodeResource(context.Resources,
                                    Resource.Drawable.profile_pic);

                                context.RunOnUiThread(new Action(() =>
                                {
                                    imgProfilePic.SetImageBitmap(resultBm);
                                }));
                            }
                           
                        });
                    }

                }

                // The default is set right away on every path here; a queued download replaces it
                // when its UI-thread action runs. The rounded default is cached under key 1, so it
                // is decoded and rounded only once.
                ImageCacheObject profilePicDefault = ImageObjects.I.GetItem(1);
                if (profilePicDefault != null)
                {
                    imgProfilePic.SetImageBitmap(profilePicDefault.Image);
                }
                else
                {
                    // First use: the bundled picture is decoded, rounded and stored under key 1
                    // for later rows.
                    Bitmap result = BitmapFactory.DecodeResource(context.Resources, Resource.Drawable.profile_pic).GetRoundedCornerBitmap(12);
                    ImageObjects.I.AddItem(result, 1, this,true);
                    imgProfilePic.SetImageBitmap(result);
                }

            }
            else
            {
                // Val7 holds a full picture URL that is requested directly.
                var socProfilePic = item.Val7;

                try
                {
                    // As above, the request and decode run synchronously; only the rounding is
                    // queued.
                    HttpWebRequest request = (HttpWebRequest) WebRequest.Create(socProfilePic);
                    HttpWebResponse response = (HttpWebResponse) request.GetResponse();
                    request.AllowAutoRedirect = true;
                    request.MaximumAutomaticRedirections = 5;
                    var resultStream = response.GetResponseStream();
                    var resultBitmap = BitmapFactory.DecodeStream(resultStream);
                    if (resultBitmap != null)
                    {
                        ThreadPool.QueueUserWorkItem(state =>
                        {
                            try
                            {
                                resultBitmap = resultBitmap.GetRoundedCornerBitmap(12);

                                context.RunOnUiThread(new Action(() =>
                                {
                                    imgProfilePic.SetImageBitmap(resultBitmap);
                                    resultBitmap.Dispose();
                                }));
                                resultStream.Dispose();
                            }
                            catch (Exception e)
                            {
                                Console.Write(e);
                                // The fallback picture set here is the bundled one, unrounded.
                                Bitmap resultBm = BitmapFactory.DecodeResource(context.Resources,
                                    Resource.Drawable.profile_pic);
                                context.RunOnUiThread(new Action(() =>
                                {
                                    imgProfilePic.SetImageBitmap(resultBm);
                                }));
                            }
                            
                        });
                    }
                }
                catch (Exception)
                {
                    // This catch covers failures in the synchronous request and decode; failures
                    // during rounding are handled inside the queued work.
                    Bitmap resultBm = BitmapFactory.DecodeResource(context.Resources,
                        Resource.Drawable.profile_pic);
                    context.RunOnUiThread(new Action(() =>
                    {
                        imgProfilePic.SetImageBitmap(resultBm);
                    }));
                }
            }

            // Returns the row now held in the cache for this position.
            return RowViews[position];
        }
    }
}
