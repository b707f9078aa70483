// Host example: stands in for the Android device that installs and starts the app. It hands the app's assembly
// and a data folder to the device console (stubs/Android), which starts the launcher activity and reads commands.
using System;
using Android.StandIn;

class Program
{
    static void Main(string[] args)
    {
        var dataFolder = args.Length > 0 ? args[0] : "device-data";
        DeviceConsole.Run(typeof(SyneLix.IBDDiskApp.Droid.Setup).Assembly, dataFolder, Console.In, Console.Out);
    }
}
