/*
 * Reads the PnP device IDs of all video controllers via WMI, chooses a GPU vendor ID by matching a
 * vendor tag in them, and writes it to a driver service's registry parameters under HKLM. It then
 * reads the value back and prints it. NVIDIA is checked first, so it wins when both vendors are
 * present.
 */
using System;
using System.Management;
using Microsoft.Win32;

namespace InstallTool
{
    class Program
    {
        private const int NVIDIA_ID = 0x10de;
        private const int AMD_ID = 0x1002;

        static void Main()
        {
            var ids = "";
            foreach (var gpu in new ManagementObjectSearcher("SELECT PNPDeviceID FROM Win32_VideoController").Get())
                ids += gpu["PNPDeviceID"];
            // X4 formats 0x10de as "10DE", giving the tag "VEN_10DE"; Contains is case-sensitive.
            if (ids.Contains($"VEN_{NVIDIA_ID:X4}"))
                WriteRegistry(NVIDIA_ID);
            else if (ids.Contains($"VEN_{AMD_ID:X4}"))
                WriteRegistry(AMD_ID);
            else
                Console.WriteLine("No NVIDIA or AMD GPU found");
        }

        private static void WriteRegistry(int value)
        {
            var path = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\WUDF\Services\ParsecVDA\Parameters";
            var name = "PreferredRenderAdapterVendorId";
            // CreateSubKey opens the key for writing, creating it if absent.
            var key = Registry.LocalMachine.CreateSubKey(path);
            if (key != null)
            {
                // An int value is stored as a REG_DWORD.
                key.SetValue(name, value);
                key.Close();

                // Reopens the key read-only to print the stored value.
                using (RegistryKey k = Registry.LocalMachine.OpenSubKey(path))
                {
                    if (k != null)
                    {
                        var val = k.GetValue(name);
                        Console.WriteLine($"Registry: {path} {name} Value: {val}");
                    }
                }
            }
        }
    }
}
