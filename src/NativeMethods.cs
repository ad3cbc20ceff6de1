using System.ServiceProcess;
using Microsoft.Win32;

namespace ServiceController
{
    /// <summary>
    /// Reads and writes a service's start type in the value Start of its key under
    /// HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Services, where Windows keeps it.
    /// </summary>
    public static class NativeMethods
    {
        private const string SERVICES_KEY = @"SYSTEM\CurrentControlSet\Services\";
        private const string START_VALUE = "Start";

        public static ServiceStartMode GetStartupType(string serviceName)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(SERVICES_KEY + serviceName))
            {
                return (ServiceStartMode)(int)key.GetValue(START_VALUE);
            }
        }

        public static void ChangeStartMode(System.ServiceProcess.ServiceController service, ServiceStartMode mode)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(SERVICES_KEY + service.ServiceName, true))
            {
                key.SetValue(START_VALUE, (int)mode, RegistryValueKind.DWord);
            }
        }
    }
}
