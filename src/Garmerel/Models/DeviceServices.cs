using System.Threading.Tasks;

namespace Garmerel.Models
{
    /// <summary>The platform's GPS switch, asked for through DependencyService.</summary>
    public interface IGPSPermission
    {
        void EnableGPS();
    }

    /// <summary>The platform's screen capture, asked for through DependencyService.</summary>
    public interface IScreen
    {
        Task<byte[]> CaptureScreenAsync();
    }

    /// <summary>Opens the platform's settings screen, asked for through DependencyService.</summary>
    public interface ISetting
    {
        void OpenSettings();
    }
}
