// Stand-in for Plugin.Geolocator: the device's location service; the device (or a test) reports positions with SetPosition.
using System;
using System.Threading.Tasks;
using Plugin.Geolocator.Abstractions;

namespace Plugin.Geolocator.Abstractions
{
    public enum ActivityType
    {
        Other,
        AutomotiveNavigation,
        Fitness,
        OtherNavigation
    }

    public class ListenerSettings
    {
        public ActivityType ActivityType { get; set; }
        public bool AllowBackgroundUpdates { get; set; }
        public bool DeferLocationUpdates { get; set; }
        public double? DeferralDistanceMeters { get; set; }
        public TimeSpan? DeferralTime { get; set; }
        public bool ListenForSignificantChanges { get; set; }
        public bool PauseLocationUpdatesAutomatically { get; set; }
    }

    public class Position
    {
        public Position(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }
        public double Longitude { get; }
    }

    public class PositionEventArgs : EventArgs
    {
        public PositionEventArgs(Position position)
        {
            Position = position;
        }

        public Position Position { get; }
    }
}

namespace Plugin.Geolocator
{
    public static class CrossGeolocator
    {
        public static DeviceGeolocator Current { get; } = new DeviceGeolocator();
    }

    public class DeviceGeolocator
    {
        /// <summary>Whether the device's location service is switched on.</summary>
        public bool IsGeolocationEnabled { get; set; } = true;

        public bool IsListening { get; private set; }

        public event EventHandler<PositionEventArgs> PositionChanged;

        public Task<bool> IsGeolocationEnabledAsync()
        {
            return Task.FromResult(IsGeolocationEnabled);
        }

        /// <summary>
        /// The interval, distance, heading and listener settings are ignored in this stub, unlike
        /// the library, which hands them to the platform's location updates; positions arrive only
        /// through SetPosition.
        /// </summary>
        public Task<bool> StartListeningAsync(TimeSpan minimumTime, double minimumDistance, bool includeHeading = false, ListenerSettings listenerSettings = null)
        {
            if (!IsGeolocationEnabled)
                throw new InvalidOperationException("Location services are turned off.");
            IsListening = true;
            return Task.FromResult(true);
        }

        /// <summary>The device reports where it is; listeners hear it while listening.</summary>
        public void SetPosition(double latitude, double longitude)
        {
            if (IsListening)
                PositionChanged?.Invoke(this, new PositionEventArgs(new Position(latitude, longitude)));
        }
    }
}
