// Stand-in for WMI: lists the PCI display controllers of Linux.
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    class ManagementObjectSearcher
    {
        /// <summary>
        /// The query is ignored, unlike WMI, which runs it.
        /// </summary>
        public ManagementObjectSearcher(string query) { }

        public IEnumerable<Dictionary<string, string>> Get()
        {
            foreach (var dir in Directory.GetDirectories(Environment.GetEnvironmentVariable("PCI_DEVICES") ?? "/sys/bus/pci/devices"))
                if (File.ReadAllText(dir + "/class").StartsWith("0x03"))
                    yield return new Dictionary<string, string> { ["PNPDeviceID"] = @"PCI\VEN_" + File.ReadAllText(dir + "/vendor").Substring(2, 4).ToUpper() };
        }
    }
}
