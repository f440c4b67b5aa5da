// Stand-in for Plugin.Permissions: the device's permission store; a request is granted (the user accepts) unless a test set a status.
using System.Collections.Generic;
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;

namespace Plugin.Permissions.Abstractions
{
    public enum Permission
    {
        Unknown,
        Location
    }

    public enum PermissionStatus
    {
        Denied,
        Disabled,
        Granted,
        Restricted,
        Unknown
    }
}

namespace Plugin.Permissions
{
    public static class CrossPermissions
    {
        public static DevicePermissions Current { get; } = new DevicePermissions();
    }

    public class DevicePermissions
    {
        readonly Dictionary<Permission, PermissionStatus> statuses = new Dictionary<Permission, PermissionStatus>();

        /// <summary>The answer the user gives to a request.</summary>
        public PermissionStatus AnswerToRequests { get; set; } = PermissionStatus.Granted;

        /// <summary>
        /// A permission that no request has set reads Unknown here; the plugin reads the system's
        /// actual state.
        /// </summary>
        public Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission)
        {
            lock (statuses)
                return Task.FromResult(statuses.TryGetValue(permission, out PermissionStatus status) ? status : PermissionStatus.Unknown);
        }

        /// <summary>
        /// No dialog appears: each permission that is not already Granted takes AnswerToRequests,
        /// where the plugin asks the user.
        /// </summary>
        public Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions)
        {
            var results = new Dictionary<Permission, PermissionStatus>();
            lock (statuses)
            {
                foreach (Permission permission in permissions)
                {
                    if (!statuses.TryGetValue(permission, out PermissionStatus status) || status != PermissionStatus.Granted)
                        statuses[permission] = status = AnswerToRequests;
                    results[permission] = status;
                }
            }
            return Task.FromResult(results);
        }

        public Task<bool> ShouldShowRequestPermissionRationaleAsync(Permission permission)
        {
            lock (statuses)
                return Task.FromResult(statuses.TryGetValue(permission, out PermissionStatus status) && status == PermissionStatus.Denied);
        }
    }
}
