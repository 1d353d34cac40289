// Stand-in for Google Maps (Android.Gms.Maps, Android.Gms.Maps.Model): drawing a map is a renderer
// the device lacks. The map keeps its camera and type; the markers added stay listed in Markers and
// are shown as one button each (the marker's title), so the device can see and tap them. Tapping a
// marker's button stands for tapping the marker and then its info window: it raises InfoWindowClick.
using System;
using System.Collections.Generic;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.Gms.Maps
{
    public class SupportMapFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>The map, there once the fragment's view is created (null before).</summary>
        public GoogleMap Map { get; private set; }

        /// <summary>
        /// Unlike the real SupportMapFragment, which draws a map, this stub's view is a vertical
        /// LinearLayout holding one button per marker, and the same GoogleMap is reattached if the
        /// view is created again.
        /// </summary>
        public override global::Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = new LinearLayout(Activity) { Orientation = Orientation.Vertical };
            if (Map == null) Map = new GoogleMap();
            Map.Attach(view);
            return view;
        }
    }

    public class UiSettings
    {
        public bool ZoomControlsEnabled { get; set; } = true;
        public bool CompassEnabled { get; set; } = true;
    }

    public class GoogleMap
    {
        public const int MapTypeNormal = 1;

        public class InfoWindowClickEventArgs : EventArgs
        {
            public InfoWindowClickEventArgs(Marker marker) { Marker = marker; }
            public Marker Marker { get; }
        }

        public class MapClickEventArgs : EventArgs
        {
            public MapClickEventArgs(LatLng point) { Point = point; }
            public LatLng Point { get; }
        }

        public class MyLocationButtonClickEventArgs : EventArgs
        {
            public bool Handled { get; set; }
        }

        readonly List<Marker> markers = new List<Marker>();
        LinearLayout view;
        int nextId;

        public event EventHandler<InfoWindowClickEventArgs> InfoWindowClick;
        public event EventHandler<MapClickEventArgs> MapClick;
        public event EventHandler<MyLocationButtonClickEventArgs> MyLocationButtonClick;

        public int MapType { get; set; } = MapTypeNormal;
        public bool MyLocationEnabled { get; set; }
        public UiSettings UiSettings { get; } = new UiSettings();
        public CameraPosition CameraPosition { get; private set; } = new CameraPosition(new LatLng(0, 0), 2);

        /// <summary>The markers on the map, oldest first.</summary>
        public IReadOnlyList<Marker> Markers => markers;

        internal void Attach(LinearLayout v)
        {
            view = v;
            foreach (var m in markers) Show(m);
        }

        void Show(Marker m)
        {
            if (view == null) return;
            var b = new Button(view.Context) { Text = m.Title ?? "" };
            b.Click += (s, e) => InfoWindowClick?.Invoke(this, new InfoWindowClickEventArgs(m));
            view.AddView(b);
        }

        public Marker AddMarker(MarkerOptions options)
        {
            var m = new Marker("m" + nextId++, options.Position, options.Title, options.Icon);
            markers.Add(m);
            Show(m);
            return m;
        }

        public void Clear()
        {
            markers.Clear();
            view?.RemoveAllViews();
        }

        public void MoveCamera(CameraUpdate update) { CameraPosition = update.Apply(CameraPosition); }
    }

    public class CameraUpdate
    {
        internal CameraUpdate(Func<CameraPosition, CameraPosition> apply) { Apply = apply; }
        internal Func<CameraPosition, CameraPosition> Apply { get; }
    }

    public static class CameraUpdateFactory
    {
        public static CameraUpdate NewCameraPosition(CameraPosition position) => new CameraUpdate(_ => position);
        public static CameraUpdate NewLatLngZoom(LatLng latLng, float zoom) => new CameraUpdate(_ => new CameraPosition(latLng, zoom));
        /// <summary>Centres on the bounds; without a drawn map there is no size to fit a zoom to, so the zoom stays.</summary>
        public static CameraUpdate NewLatLngBounds(LatLngBounds bounds, int padding) => new CameraUpdate(c => new CameraPosition(bounds.Center, c.Zoom));
    }
}

namespace Android.Gms.Maps.Model
{
    public class LatLng
    {
        /// <summary>
        /// The values are stored as given, unlike the real LatLng, which clamps latitude to -90..90
        /// and wraps longitude into -180..180.
        /// </summary>
        public LatLng(double latitude, double longitude) { Latitude = latitude; Longitude = longitude; }
        public double Latitude { get; }
        public double Longitude { get; }
    }

    public class LatLngBounds
    {
        public LatLngBounds(LatLng southwest, LatLng northeast) { Southwest = southwest; Northeast = northeast; }
        public LatLng Southwest { get; }
        public LatLng Northeast { get; }
        /// <summary>
        /// Averages the two corners directly, so bounds that cross the 180th meridian get a centre
        /// on the wrong side of the globe, unlike the real LatLngBounds, which allows for the wrap.
        /// </summary>
        public LatLng Center => new LatLng((Southwest.Latitude + Northeast.Latitude) / 2, (Southwest.Longitude + Northeast.Longitude) / 2);
    }

    public class CameraPosition
    {
        public CameraPosition(LatLng target, float zoom) { Target = target; Zoom = zoom; }
        public LatLng Target { get; }
        public float Zoom { get; }

        public class Builder
        {
            LatLng target = new LatLng(0, 0);
            float zoom;
            public Builder Target(LatLng location) { target = location; return this; }
            public Builder Zoom(float value) { zoom = value; return this; }
            public CameraPosition Build() => new CameraPosition(target, zoom);
        }
    }

    public class BitmapDescriptor
    {
        internal BitmapDescriptor(float hue) { Hue = hue; }
        public float Hue { get; }
    }

    public static class BitmapDescriptorFactory
    {
        public static BitmapDescriptor DefaultMarker(float hue) => new BitmapDescriptor(hue);
    }

    public class MarkerOptions
    {
        public LatLng Position { get; private set; }
        public string Title { get; private set; }
        public BitmapDescriptor Icon { get; private set; }
        public MarkerOptions SetPosition(LatLng position) { Position = position; return this; }
        public MarkerOptions SetTitle(string title) { Title = title; return this; }
        public MarkerOptions InvokeIcon(BitmapDescriptor icon) { Icon = icon; return this; }
    }

    public class Marker
    {
        internal Marker(string id, LatLng position, string title, BitmapDescriptor icon) { Id = id; Position = position; Title = title; Icon = icon; }
        public string Id { get; }
        public LatLng Position { get; }
        public string Title { get; }
        public BitmapDescriptor Icon { get; }
    }
}
