// Stand-in for ModernHttpClient: its NativeMessageHandler is .NET's own HttpClientHandler here.
using System.Net.Http;

namespace ModernHttpClient
{
    public class NativeMessageHandler : HttpClientHandler
    {
    }
}
