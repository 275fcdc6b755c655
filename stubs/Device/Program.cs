// Stand-in for the phone in the user's hand: the device stand-in's front-end on the console.

using System;
using System.IO;

namespace DeviceStandIn
{
    /// <summary>
    /// Device [--data DIR] [--script FILE] [--backend DIR]: starts the backend stand-in with its sample data (or the data
    /// folder given with --backend) and the app (its private folder DIR, default a new temporary one), prints the screen,
    /// then runs one command a line from FILE (each echoed as "> command") or from standard input, printing the screen
    /// after each:
    ///   tap ID-OR-TEXT | type ID TEXT | swipe ID-OR-TEXT up|down|left|right | back | menu | scan TEXT | signin [KEY=VALUE ..] | push JSON | link URL [ACTIVITY] | wait MINUTES | alarms |
    ///   server down|up | locale TAG | network off|on | clock MINUTES | timezone ZONE | reports | screen | quit
    /// Empty lines and lines starting with # are skipped.
    /// Once the app has started, the backend's proxy address goes to standard error ("backend 127.0.0.1:PORT"), for a second user.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string data = null, script = null, backend = null;
            for (var i = 0; i < args.Length; i++)
            {
                if (args[i] == "--data" && i + 1 < args.Length)
                    data = args[++i];
                else if (args[i] == "--script" && i + 1 < args.Length)
                    script = args[++i];
                else if (args[i] == "--backend" && i + 1 < args.Length)
                    backend = args[++i];
                else
                {
                    Console.Error.WriteLine("usage: Device [--data DIR] [--script FILE] [--backend DIR]");
                    return 2;
                }
            }
            var phone = Phone.Start(data, backend);
            Console.Error.WriteLine("backend 127.0.0.1:" + phone.Server.Port);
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
                case "swipe":
                    var way = rest.LastIndexOf(' ');
                    return "swiped " + phone.Swipe(Unquote(rest.Substring(0, Math.Max(0, way)).Trim()), rest.Substring(way + 1));
                case "back":
                    phone.Back();
                    return null;
                case "menu":
                    return phone.Menu() ? null : "no drawer on this screen";
                case "scan":
                    phone.Scan(Unquote(rest));
                    return null;
                case "signin":
                    phone.SignIn(rest);
                    return null;
                case "push":
                    return phone.Push(rest);
                case "link":
                    var chosen = rest.IndexOf(' ');
                    phone.Link(chosen < 0 ? rest : rest.Substring(0, chosen), chosen < 0 ? null : rest.Substring(chosen + 1).Trim());
                    return null;
                case "server":
                    phone.ServerDown(rest == "down");
                    return "the backend is " + (rest == "down" ? "down" : "up");
                case "locale":
                    phone.Locale(rest);
                    return null;
                case "network":
                    phone.Network(rest == "on");
                    return "the network is " + (rest == "on" ? "on" : "off");
                case "clock":
                    phone.Clock(int.Parse(rest));
                    return "the clock is set to " + Android.Host.Device.Now.ToString("u");
                case "timezone":
                    phone.TimeZone(rest);
                    return "the time zone is " + TimeZoneInfo.Local.Id;
                case "reports":
                    return phone.Reports();
                case "wait":
                    phone.Wait(int.Parse(rest));
                    return "the clock is now " + Android.Host.Device.Now.ToString("u");
                case "alarms":
                    return phone.Alarms() + " alarm(s) went off";
                case "screen":
                    phone.WaitForIdle();
                    return null;
                default:
                    return "unknown command: " + command + " (tap, type, swipe, back, menu, scan, signin, push, link, wait, alarms, server, locale, network, clock, timezone, reports, screen, quit)";
            }
        }

        static string Unquote(string s) => s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"' ? s.Substring(1, s.Length - 2) : s;
    }
}
