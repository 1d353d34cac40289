// Stand-in for Android.Hardware sensors (Mono.Android): the device has no motion sensors, so
// listeners registered with the SensorManager receive no events.
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Hardware
{
    public enum SensorType { Accelerometer = 1, Gyroscope = 4 }
    public enum SensorStatus { Unreliable = 0, AccuracyLow = 1, AccuracyMedium = 2, AccuracyHigh = 3 }
    public enum SensorDelay { Fastest = 0, Game = 1, Ui = 2, Normal = 3 }
    public class Sensor : Java.Lang.Object { public SensorType Type { get; internal set; } }
    public class SensorEvent : Java.Lang.Object
    {
        public IList<float> Values { get; } = new List<float> { 0, 0, 0 };
        public long Timestamp { get; internal set; }
    }
    public interface ISensorEventListener : IJavaObject
    {
        void OnAccuracyChanged(Sensor sensor, [GeneratedEnum] SensorStatus accuracy);
        void OnSensorChanged(SensorEvent e);
    }
    public class SensorManager : Java.Lang.Object
    {
        internal static readonly SensorManager Instance = new SensorManager();
    }
}
