// Stand-in for ZXing.Mobile (ZXing.Net.Mobile camera scanner): the camera is a device. Scan gives
// no result (null, as a cancelled scan) unless the device has put one in NextResult.
using System.Threading.Tasks;

namespace ZXing.Mobile
{
    public class MobileBarcodeScanner
    {
        /// <summary>Device hook: the code the camera sees at the next Scan; taken by that Scan.</summary>
        public static Result NextResult { get; set; }

        public static void Initialize(Android.App.Application app) { }

        public string CancelButtonText { get; set; }

        public Task<Result> Scan()
        {
            var r = NextResult;
            NextResult = null;
            return Task.FromResult(r);
        }
    }
}
