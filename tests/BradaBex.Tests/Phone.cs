using System;
using System.IO;
using AndroidDevice;
using Xunit;

// The app and its stand-in keep one UI thread and one storage, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BradaBex.Tests
{
    /// <summary>Starts the app on the device, with a fresh external storage, as a user would.</summary>
    static class Phone
    {
        public static string Storage => Environment.GetEnvironmentVariable("EXTERNAL_STORAGE");

        public static Device Start(string activity = null, int apiLevel = 28)
        {
            Environment.SetEnvironmentVariable("EXTERNAL_STORAGE", Path.Combine(Path.GetTempPath(), "bradabex-" + Guid.NewGuid().ToString("N")));
            return new Device(activity, apiLevel);
        }

        /// <summary>Runs the commands in turn and returns the last screen.</summary>
        public static string Do(this Device device, params string[] commands)
        {
            string screen = null;
            foreach (string command in commands) screen = device.Run(command);
            return screen;
        }

        /// <summary>From the launcher to the soil test screen for a crop (and its second choice).</summary>
        public static Device AtSoilTest(int crop, int? second = null, int apiLevel = 28)
        {
            Device device = Start(apiLevel: apiLevel);
            device.Do("tap start_button", "tap rltSelectCrop", "pick " + crop);
            if (second != null) device.Do("tap rltSelectDistrict", "pick " + second);
            device.Run("tap btnYes");
            return device;
        }

        /// <summary>Types organic carbon 0.6, N 300 (medium), P 5 (low), K 300 (high), taps Calculate and returns the screen.</summary>
        public static string CalculateMediumLowHigh(this Device device) =>
            device.Do("type edtorganiccarbon 0.6", "type edtAvailableNitrogen 300", "type edtAvailablePhosphorus 5", "type edtAvailablePotassium 300", "tap btnCalculate");

        /// <summary>The result for sugar cane in E.Godavari with those values.</summary>
        public static Device AtSugarCaneResult(int apiLevel = 28)
        {
            Device device = AtSoilTest(18, 3, apiLevel);
            device.CalculateMediumLowHigh();
            return device;
        }
    }
}
