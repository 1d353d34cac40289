using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using MobileCMS_DTO;
using MobileCMS_DTO.Helpers;
using MobileCMS_DTO.Objects;
using Velrivel.Core.PCL;

namespace Velrivel.CMSApi
{
    // Offline copy of the app's content (setting OfflineMode = "1"): the content items of every
    // section and their images, kept in the app's cache folder.
    public class CacheManager
    {
        public static CacheManager I { get; } = new CacheManager();

        public static bool UseCaching => Configuration.I.GetValue("OfflineMode") == "1";
        public static bool IsCachingEnabled => UseCaching;

        static string Folder
        {
            get
            {
                string dir = Path.Combine(Application.Context.CacheDir.AbsolutePath, "offline");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        static string SectionFile(string sectionId) => Path.Combine(Folder, "section_" + sectionId + ".json");

        static string FileForUrl(string url) =>
            Path.Combine(Folder, Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(url))) + Path.GetExtension(url.Split('?')[0]));

        // The cached items of the section; null when it was not cached.
        public List<ContentObject> GetContentObjectsFromCache(AppSection section)
        {
            string file = SectionFile(section.Id);
            return File.Exists(file) ? ObjectSerializer.DeserializeObject<List<ContentObject>>(File.ReadAllText(file)) : null;
        }

        // The local copy of a downloaded file when there is one, else the address itself.
        public string GetCachedFileURLForHttpURL(string url)
        {
            if (!UseCaching || !Uri.TryCreate(url, UriKind.Absolute, out Uri uri) || !uri.Scheme.StartsWith("http"))
                return url;
            string file = FileForUrl(url);
            return File.Exists(file) ? "file://" + file : url;
        }

        // Fetches the content of every section and its images into the cache, in the background.
        public void CacheAppASync(Activity activity, Intent intent)
        {
            foreach (var section in Configuration.AllSections(Configuration.I.AppConfig.AppSections))
            {
                var wcf = Helper.GetWcfService();
                wcf.GetContentItemsCompleted += (s, e) =>
                {
                    if (e.Error != null || e.Result?.ContentItems == null)
                        return;
                    var items = Velrivel.Core.PCL.WS.ContentObjects(e.Result.ContentItems);
                    File.WriteAllText(SectionFile(section.Id), ObjectSerializer.SerializeObject(items));
                    var images = items.Where(i => !string.IsNullOrEmpty(i.ImageLarge)).Select(i => DataHelper.GetImagePath(section, i)).ToList();
                    Task.Run(() => Download(images));
                };
                wcf.GetContentItemsAsync(CMSApp.WebServiceHelper.WcfGetRequest_GetContentItems(activity, section, null));
            }
        }

        static async Task Download(List<string> urls)
        {
            using (var http = new HttpClient())
            {
                foreach (string url in urls)
                {
                    try
                    {
                        string file = FileForUrl(url);
                        if (!File.Exists(file))
                            File.WriteAllBytes(file, await http.GetByteArrayAsync(url));
                    }
                    catch (Exception)
                    {
                        // An image that cannot be fetched stays online only.
                    }
                }
            }
        }
    }
}
