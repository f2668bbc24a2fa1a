// The stand-in Android device's console: launches the app, prints the page on top after each step, reads commands from standard input.
using System;

namespace AndroidHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Console.OutputEncoding = System.Text.Encoding.UTF8;
            Console.WriteLine("The device: show, tap N|TEXT, type N TEXT, back, scan TEXT, nfc TEXT, pick FILE, sign [N], push KEY=VALUE…, alarms, fire [all], notifications [N], home, quit (one command a line).");
            using (var device = AndroidDevice.Launch(Console.Out))
            {
                while (device.Execute(Console.ReadLine()))
                {
                }
            }
            return 0;
        }
    }
}
