using MobileCMS_DTO.Objects;

namespace Velrivel.CMSApi
{
    // Application kinds named by the screens, as values of AppConfig.AppType.
    public static class AppTypes
    {
        public const AppType InterestZones = AppType.InterestZones;
        public const AppType Stadium = AppType.Stadium;
    }

    public static class AppTypeName
    {
        public const AppType Uitvaartkrans = AppType.Uitvaartkrans;
    }

    public static class AppTypeEnum
    {
        public const AppType SAFApp = AppType.SAFApp;
    }
}
