using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Android.App;
using MobileCMS_DTO;
using MobileCMS_DTO.Objects;
using Velrivel.CMSApi;

namespace Velrivel.Core.PCL
{
    // Service access, request signing and the paths of content images on the CMS server.
    // Velrivel.CMSApi.Helper hands its shared members on to this class.
    public static class DataHelper
    {
        public static MobileCMSServiceReference.MobileCMSServiceClient GetWcfService() =>
            new MobileCMSServiceReference.MobileCMSServiceClient();

        // The signature of a request: the lowercase hex SHA-256 of its identifying text.
        public static string PasswordHash(string input)
        {
            byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(input ?? string.Empty));
            return Convert.ToHexString(hash).ToLowerInvariant();
        }

        // The CMS server's address, ending in '/'.
        public static string ServiceRoot()
        {
            string url = Configuration.I.GetValue("ServiceUrl");
            return url.EndsWith("/") ? url : url + "/";
        }

        // Images of a section: <root>images/<app or site id>/<content type>/<section id>/
        public static string GetImageBasePath(ContentType type, AppSection section, ContentObject item = null, int? siteId = null) =>
            ServiceRoot() + "images/" + (siteId ?? Configuration.I.AppConfig.AppId) + "/" + (int)type + "/" + section.Id + "/";

        public static string GetImageBasePathSmall(ContentType type, AppSection section) =>
            GetImageBasePath(type, section) + "small/";

        public static string GetImagePath(AppSection section, ContentObject item) =>
            GetImagePathMultipleImages(section, item.ImageLarge);

        public static string GetImagePathSmall(AppSection section, ContentObject item) =>
            IsUrl(item.ImageLarge) ? item.ImageLarge : GetImageBasePathSmall(section.SectionType, section) + item.ImageLarge;

        // One image name of an item (items may carry several) as its address.
        public static string GetImagePathMultipleImages(AppSection section, string image) =>
            IsUrl(image) ? image : GetImageBasePath(section.SectionType, section) + image;

        // The image of a gallery entry: the item's own, else that of the contributed content.
        public static string GetImageUrl(AppSection section, ContentObject item, ContribConnection connection) =>
            item != null ? GetImagePath(section, item)
                : GetImageBasePath(connection.ContentType, section) + connection.ContribId + ".jpg";

        static bool IsUrl(string s) => s != null && s.StartsWith("http", StringComparison.OrdinalIgnoreCase);

        // Day 1 (Monday) .. 7 (Sunday) as the app names it.
        public static string GetDayString(string dayNumber) => AppString("calendar_day" + dayNumber) ?? dayNumber;

        // A day name as the app names it -> "1".."7"; other text stays as it is.
        public static string GetDayNumberString(string day) => NumberOf("calendar_day", 7, day);

        // A month name as the app names it -> "1".."12"; other text stays as it is.
        public static string GetMonthNumberString(string month) => NumberOf("calendar_month", 12, month);

        static string NumberOf(string prefix, int count, string name)
        {
            for (int i = 1; i <= count; i++)
                if (string.Equals(AppString(prefix + i), name, StringComparison.OrdinalIgnoreCase))
                    return i.ToString();
            return name;
        }

        static string AppString(string name)
        {
            var ctx = Application.Context;
            int id = ctx.Resources.GetIdentifier(name, "string", ctx.PackageName);
            return id == 0 ? null : ctx.Resources.GetString(id);
        }
    }
}
