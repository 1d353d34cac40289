/*
 * Declares three enums, FragmentStart, InitArguments and LoginType. Nothing in this file uses
 * them.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Graphics;
using Android.Media;
using Android.Util;
using Android.Runtime;
using Android.Views;
using Android.Text;
using Android.Views.Animations;
using Android.Widget;
using Android.Provider;
using Java.Net;
using Java.IO;

using Java.Lang;
using Android.Content.PM;
using System.Json;

using MobileCMS_DTO.Objects;

using Velrivel.Core;
using Velrivel.CMSApi;
using Velrivel.Core.PCL;


namespace CMSApp
{
    /// <summary>
    /// The values 2 and 4 are separate bits, not consecutive numbers.
    /// </summary>
    public enum FragmentStart
    {
        FlagAsIfInView = 2,
        FlagAsIfInNewWindow = 4,
    }

    /// <summary>
    /// Bit flags; values can be combined with OR, for example Sidemargins | Buttonbar = 12. None is
    /// 0. AutoAll is the automatic margins with the button bar.
    /// </summary>
    public enum InitArguments
    {
        None = 0,
        SidemarginsIfTablet = 1,
        SidemarginsAutomatic = 2,
        Sidemargins = 4,
        Buttonbar = 8,
        Wrapinscrollview = 16,
        NoLoadingSpinner = 32,
        NoActionBar = 64,
        DontPreinit = 128,
        CustomTitlebar = 256,
        /// <summary>
        /// 2 | 8 gives the value 10.
        /// </summary>
        AutoAll = SidemarginsAutomatic | Buttonbar
    }

    /// <summary>
    /// Every value is set explicitly, so reordering the members does not change their numbers.
    /// Default shares 0 with Boss, so ToString on 0 may give either name. Undefined, int.MaxValue,
    /// lies outside the 0 to 13 range.
    /// </summary>
    public enum LoginType
    {
        Boss = 0,
        SoftwareSociety = 1,
        Milato = 2,
        CustomSingleLogin = 3,
        FitnessVoordeel = 4,
        Klikschema = 5,
        Dixys = 6,
        ClubPlanner = 7,
        Logifit = 8,
        NHN = 9,
        Velrivel = 10,
        ControlPlus = 11,
        Boss2 = 12,
        ParentLogin = 13,
        Default = Boss,
        Undefined = int.MaxValue
    }
}
