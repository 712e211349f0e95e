// The device's start: `dotnet run --project stubs/AndroidDevice [-- ActivityName]` starts the app's
// launcher activity (or the one named), then reads one command a line from standard input and
// prints the screen after each (README lists the commands).
using System;
using System.Text;

Console.OutputEncoding = Encoding.UTF8;
var device = new AndroidDevice.Device(args.Length > 0 ? args[0] : null);
Console.Write(device.Screen());
for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";)
    Console.Write("> " + line + "\n" + device.Run(line));
