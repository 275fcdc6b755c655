// Stand-in for the phone in the user's hand: the device stand-in's front-end on the console.

using System;
using System.IO;

namespace DeviceStandIn
{
    /// <summary>
    /// Device [--data DIR] [--script FILE]: starts the backend stand-in with its sample data and the app (its private
    /// folder DIR, default a new temporary one), prints the screen, then runs one command a line from FILE (each echoed
    /// as "> command") or from standard input, printing the screen after each:
    ///   tap ID-OR-TEXT | type ID TEXT | back | menu | scan TEXT | push JSON | link URL | wait MINUTES | alarms | screen | quit
    /// Empty lines and lines starting with # are skipped.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string data = null, script = null;
            for (var i = 0; i < args.Length; i++)
            {
                if (args[i] == "--data" && i + 1 < args.Length)
                    data = args[++i];
                else if (args[i] == "--script" && i + 1 < args.Length)
                    script = args[++i];
                else
                {
                    Console.Error.WriteLine("usage: Device [--data DIR] [--script FILE]");
                    return 2;
                }
            }
            var phone = Phone.Start(data);
            Console.Write(phone.Screen());
            using (var input = script == null ? Console.In : File.OpenText(script))
            {
                string line;
                while ((line = input.ReadLine()) != null)
                {
                    line = line.Trim();
                    if (line.Length == 0 || line.StartsWith("#", StringComparison.Ordinal))
                        continue;
                    if (script != null)
                        Console.WriteLine("> " + line);
                    if (line == "quit")
                        break;
                    try
                    {
                        var said = Run(phone, line);
                        if (said != null)
                            Console.WriteLine(said);
                    }
                    catch (Exception e) when (!(e is OutOfMemoryException))
                    {
                        Console.WriteLine("error: " + e.Message);
                    }
                    Console.Write(phone.Screen());
                    Console.Out.Flush();
                }
            }
            phone.Stop();
            return 0;
        }

        /// <summary>
        /// Runs one command; returns what it has to say (or null).
        /// </summary>
        static string Run(Phone phone, string line)
        {
            var space = line.IndexOf(' ');
            var command = space < 0 ? line : line.Substring(0, space);
            var rest = space < 0 ? "" : line.Substring(space + 1).Trim();
            switch (command)
            {
                case "tap":
                    return "tapped " + phone.Tap(Unquote(rest));
                case "type":
                    var split = rest.IndexOf(' ');
                    phone.Type(split < 0 ? rest : rest.Substring(0, split), split < 0 ? "" : Unquote(rest.Substring(split + 1).Trim()));
                    return null;
                case "back":
                    phone.Back();
                    return null;
                case "menu":
                    return phone.Menu() ? null : "no drawer on this screen";
                case "scan":
                    phone.Scan(Unquote(rest));
                    return null;
                case "push":
                    return phone.Push(rest);
                case "link":
                    phone.Link(rest);
                    return null;
                case "wait":
                    phone.Wait(int.Parse(rest));
                    return "the clock is now " + Android.Host.Device.Now.ToString("u");
                case "alarms":
                    return phone.Alarms() + " alarm(s) went off";
                case "screen":
                    phone.WaitForIdle();
                    return null;
                default:
                    return "unknown command: " + command + " (tap, type, back, menu, scan, push, link, wait, alarms, screen, quit)";
            }
        }

        static string Unquote(string s) => s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"' ? s.Substring(1, s.Length - 2) : s;
    }
}
