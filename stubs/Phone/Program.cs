// Stand-in for the device: starts the app as the platform does and reads the screen's commands, one a
// line, from standard input, printing the screen after each.
using System;

namespace Phone
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            PhoneServices.Echo = line => Console.WriteLine("* " + line);
            var screen = Screen.Start();
            Console.Write(screen.Run("show"));
            string line;
            while (!screen.HasQuit && (line = Console.ReadLine()) != null)
            {
                if (line.Trim().Length == 0)
                    continue;
                PhoneServices.Echo = null;
                Console.Write(screen.Run(line));
                PhoneServices.Echo = l => Console.WriteLine("* " + l);
            }
        }
    }
}
