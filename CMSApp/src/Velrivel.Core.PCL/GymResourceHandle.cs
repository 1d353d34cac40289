namespace Velrivel.Core.PCL
{
    // The texts of the gym screens' buttons.
    public static class GymResourceHandle
    {
        public const int Start = CMSApp.Resource.String.exercises_start;
        public const int Pause = CMSApp.Resource.String.exercises_stop;
    }
}
