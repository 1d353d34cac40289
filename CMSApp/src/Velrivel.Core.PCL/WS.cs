using System;
using System.Collections;
using System.Collections.Generic;
using MobileCMS_DTO;
using MobileCMS_DTO.Helpers;
using MobileCMS_DTO.Objects;
using Velrivel.CMSApi;

namespace Velrivel.Core.PCL
{
    public enum WebserviceMethod
    {
        GetContentItems,
    }

    // Loads data from the CMS for the shared screens; the callback gets the items as a list
    // (an empty one when the call fails) on the thread that started the call.
    public static class WS
    {
        // GetContentItems: the section's items of the given type in the given category.
        public static void Call(Action<IList> onLoaded, WebserviceMethod method, AppSection section, string category, ContentType type)
        {
            var request = CMSApp.WebServiceHelper.WcfGetRequest_GetContentItems(Android.App.Application.Context, section, null);
            request.CategoryFilter = new MobileCMSServiceReference.GetContentItemsRequest.CategoryFilterData
            {
                Categories = string.IsNullOrEmpty(category) ? null : new[] { category },
                ContentType = (int)type,
            };
            var wcf = Helper.GetWcfService();
            wcf.GetContentItemsCompleted += (s, e) =>
                onLoaded(e.Error == null && e.Result?.ContentItems != null ? ContentObjects(e.Result.ContentItems) : new List<ContentObject>());
            wcf.GetContentItemsAsync(request);
        }

        // The items of a GetContentItems answer, each with its content id; unreadable ones are left out.
        internal static List<ContentObject> ContentObjects(MobileCMSServiceReference.Content[] contents)
        {
            var items = new List<ContentObject>();
            foreach (var content in contents)
            {
                var item = ObjectSerializer.DeserializeObject<ContentObject>(content.ContentObject);
                if (item == null)
                    continue;
                item.ContentId = content.Id;
                items.Add(item);
            }
            return items;
        }
    }
}
