using System;
using System.IO;
using System.Linq;

namespace Melmetix.Tests
{
    /// <summary>Points the adapter stand-in at a device file that the test writes.</summary>
    public static class DeviceFile
    {
        public static readonly string[] Shipped = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pmbus-devices.txt"));

        public static void Use(params string[] lines)
        {
            string path = Path.Combine(Path.GetTempPath(), "pmbus-devices-" + Guid.NewGuid() + ".txt");
            File.WriteAllLines(path, lines);
            Environment.SetEnvironmentVariable("PMBUS_DEVICE_FILE", path);
        }

        public static string[] Device(string address, string newAddress)
        {
            // Substring(2) drops a two-character address, so Device("21", "42") yields 0x21's
            // lines under 42.
            return Shipped.Where(l => l.StartsWith(address + " ")).Select(l => newAddress + l.Substring(2)).ToArray();
        }
    }
}
