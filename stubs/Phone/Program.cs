// Stand-in for the device. Filled by the issue "The Phone, the common views and App's resources".
namespace Phone
{
    public static class Program
    {
        public static void Main(string[] args) { }
    }
}
