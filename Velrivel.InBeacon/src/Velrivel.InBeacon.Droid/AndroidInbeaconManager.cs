namespace Velrivel.InBeacon.Droid
{
    /// <summary>
    /// The beacon manager that MainActivity keeps a field of. The app neither creates nor calls it,
    /// so it has no members yet.
    /// </summary>
    public class AndroidInbeaconManager
    {
    }
}
