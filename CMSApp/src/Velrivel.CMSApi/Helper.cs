using System;
using System.Globalization;
using System.IO;
using System.Text;
using Android.App;
using Android.Graphics;
using Velrivel.Core.PCL;

namespace Velrivel.CMSApi
{
    // The app's general helpers: service clients, request signing and addressing, colours.
    public static class Helper
    {
        // The screen that was resumed last.
        public static Activity LastActiveActivity { get; set; }

        public static MobileCMSServiceReference.MobileCMSServiceClient GetWcfService() => DataHelper.GetWcfService();

        public static MobileCMSWebservice.MobileCMSWebservice GetWebService() => new MobileCMSWebservice.MobileCMSWebservice();

        public static string PasswordHash(string input) => DataHelper.PasswordHash(input);

        public static string EncodePasswordBase64(string password) =>
            Convert.ToBase64String(Encoding.UTF8.GetBytes(password ?? string.Empty));

        // Subscription types from 2 up are those of customers with several branches.
        public static bool AppHasBranches(int subscriptionTypeValue) => subscriptionTypeValue >= 2;
        public static bool AppHasBranches() => AppHasBranches(Configuration.I.AppConfig.SubscriptionTypeValue);

        // Addresses a service request: its AppId to this app and its BranchId to the given branch
        // (by default the branch that this app's requests carry).
        public static void ApplyWcfAppIDAndBranchID(object request) =>
            ApplyWcfAppIDAndBranchID(request, Configuration.I.GetBranchString(null));

        public static void ApplyWcfAppIDAndBranchID(object request, string branch) =>
            ApplyWcfAppIDAndBranchID(request, Configuration.I.AppConfig.AppId, branch);

        public static void ApplyWcfAppIDAndBranchID(object request, int appId, string branchIdStr)
        {
            var type = request.GetType();
            var app = type.GetProperty("AppId");
            if (app != null)
                app.SetValue(request, app.PropertyType == typeof(string) ? (object)appId.ToString(CultureInfo.InvariantCulture) : appId);
            var branch = type.GetProperty("BranchId");
            if (branch == null)
                return;
            if (branch.PropertyType == typeof(string))
                branch.SetValue(request, string.IsNullOrEmpty(branchIdStr) ? null : branchIdStr);
            else
                branch.SetValue(request, int.TryParse(branchIdStr, out int id) ? (object)id : null);
        }

        // "#RRGGBB", "#AARRGGBB" or the same without '#'.
        public static Color GetColorForString(string color)
        {
            if (string.IsNullOrEmpty(color))
                throw new FormatException("no colour");
            string hex = color.Trim().TrimStart('#');
            uint v = uint.Parse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            if (hex.Length <= 6)
                v |= 0xff000000;
            return new Color((int)v);
        }

        // The colour as "#RRGGBB", for HTML and CSS.
        public static string HexConverter(string color)
        {
            var c = GetColorForString(color);
            return "#" + c.R.ToString("X2") + c.G.ToString("X2") + c.B.ToString("X2");
        }

        public static Color GetColorFromIntRgb(int rgb) => new Color(rgb | unchecked((int)0xff000000));

        public static float GetHueForColorString(string color)
        {
            var c = GetColorForString(color);
            return System.Drawing.Color.FromArgb(c.R, c.G, c.B).GetHue();
        }

        public static bool IsAppColor3Light()
        {
            var c = GetColorForString(Configuration.I.GetValue("AppColor3"));
            return System.Drawing.Color.FromArgb(c.R, c.G, c.B).GetBrightness() >= 0.5f;
        }

        public static bool IsAppColor3Dark() => !IsAppColor3Light();

        // The app's background colour (AppColor3) is light.
        public static bool IsUsingLightTheme() => IsAppColor3Light();

        // A text file bundled with the app (Assets/<path>); null when there is none.
        public static string ReadTextFile(string path)
        {
            try
            {
                using (var reader = new StreamReader(Application.Context.Assets.Open(path)))
                    return reader.ReadToEnd();
            }
            catch (IOException)
            {
                return null;
            }
        }
    }
}
