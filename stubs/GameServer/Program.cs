// Stand-in for the game server (a game's server is not rebuilt). Filled by the issue "Game server stand-in".
namespace GameServer
{
    public static class Program
    {
        public static void Main(string[] args) { }
    }
}
