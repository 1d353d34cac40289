using System;
using System.Collections.Generic;
using System.Linq;
using MobileCMSServiceReference;
using Velrivel.CMSApi;

namespace Velrivel.Core.PCL
{
    // Likes and comments of a content item, kept by the CMS (WCF GetContentAttributes and
    // SaveContentAttribute). Callbacks run on the thread that started the call.
    public class ContentAttributeData
    {
        // The attributes of one type of the item (contentId, or parentid as the adapters name it).
        public void GetAttributes(Action<List<ContentAttributesObject>> onLoaded, ContentAttributeType type,
            int? contentId = null, int? parentid = null)
        {
            var request = new GetContentAttributesRequest();
            Helper.ApplyWcfAppIDAndBranchID(request);
            request.ContentId = contentId ?? parentid ?? 0;
            request.AttributeType = (int)type;
            request.Hash = Helper.PasswordHash(request.ContentId.ToString() + request.AppId);
            var wcf = Helper.GetWcfService();
            wcf.GetContentAttributesCompleted += (s, e) =>
                onLoaded(e.Error == null && e.Result?.Items != null ? e.Result.Items.ToList() : new List<ContentAttributesObject>());
            wcf.GetContentAttributesAsync(request);
        }

        // Stores the user's like (value: whether the user likes it now) or comment (value: the
        // escaped text) on the item.
        public void SaveAttribute(Action<ContentAttributesObject> onSaved, ContentAttributeType type, object value = null,
            int? contentId = null, string userName = null, int userSocialType = -1,
            int? parentid = null, string user = null, int type_c = -1)
        {
            var request = new SaveContentAttributeRequest();
            Helper.ApplyWcfAppIDAndBranchID(request);
            request.ContentId = contentId ?? parentid ?? 0;
            request.AttributeType = (int)type;
            request.Value = value is bool b ? (b ? "1" : "0") : value?.ToString();
            request.Username = userName ?? user;
            request.UserSocialType = userSocialType != -1 ? userSocialType : type_c;
            // Shown with the like or comment: the user's name and picture of the social login.
            request.SocialName = UserDataHelper.Prefs_GetString("current_social_name", string.Empty);
            request.SocialImage = UserDataHelper.Prefs_GetString("current_social_picture", string.Empty);
            request.Hash = Helper.PasswordHash(request.ContentId.ToString() + request.AppId + request.Username);
            var wcf = Helper.GetWcfService();
            wcf.SaveContentAttributeCompleted += (s, e) => onSaved(e.Error == null ? e.Result?.Item : null);
            wcf.SaveContentAttributeAsync(request);
        }
    }
}
