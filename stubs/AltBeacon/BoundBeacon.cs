// Stand-in for the AltBeacon library binding (AltBeaconOrg.BoundBeacon): the callback interfaces a
// beacon consumer implements and the Region and Beacon it is told about. Bluetooth is a device, so
// nothing here scans; callbacks come only from whoever calls them.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;

namespace AltBeaconOrg.BoundBeacon
{
    [Register("org/altbeacon/beacon/Region", DoNotGenerateAcw = true)]
    public class Region : Java.Lang.Object
    {
        protected Region(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("org/altbeacon/beacon/Beacon", DoNotGenerateAcw = true)]
    public class Beacon : Java.Lang.Object
    {
        protected Beacon(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("org/altbeacon/beacon/BeaconConsumer", "", "")]
    public interface IBeaconConsumer : IJavaObject
    {
        Context ApplicationContext { get; }
        bool BindService(Intent p0, IServiceConnection p1, Bind p2);
        void OnBeaconServiceConnect();
        void UnbindService(IServiceConnection p0);
    }

    [Register("org/altbeacon/beacon/RangeNotifier", "", "")]
    public interface IRangeNotifier : IJavaObject
    {
        void DidRangeBeaconsInRegion(ICollection<Beacon> p0, Region p1);
    }

    [Register("org/altbeacon/beacon/MonitorNotifier", "", "")]
    public interface IMonitorNotifier : IJavaObject
    {
        void DidDetermineStateForRegion(int p0, Region p1);
        void DidEnterRegion(Region p0);
        void DidExitRegion(Region p0);
    }
}

namespace AltBeaconOrg.BoundBeacon.Startup
{
    [Register("org/altbeacon/beacon/startup/BootstrapNotifier", "", "")]
    public interface IBootstrapNotifier : AltBeaconOrg.BoundBeacon.IMonitorNotifier
    {
        Context ApplicationContext { get; }
    }
}
