// Stand-in for Windows' service manager: a plain ServiceController whose services are the keys
// under HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Services, with the running state kept in
// values of its own there (Status, CanStop, CanPauseAndContinue).
using System.Linq;
using Microsoft.Win32;

namespace System.ServiceProcess
{
    public class ServiceController : IDisposable
    {
        private const string ServicesKeyName = @"SYSTEM\CurrentControlSet\Services";

        public ServiceController(string name)
        {
            ServiceName = name;
        }

        public string ServiceName { get; private set; }

        public string DisplayName
        {
            get { return (string)Read("DisplayName"); }
        }

        public ServiceControllerStatus Status
        {
            // This stub reads the value from the store on every get, unlike the real class, which
            // keeps the status until Refresh is called.
            get { return (ServiceControllerStatus)(int)Read("Status"); }
        }

        public bool CanStop
        {
            get { return (int)Read("CanStop") != 0; }
        }

        public bool CanPauseAndContinue
        {
            get { return (int)Read("CanPauseAndContinue") != 0; }
        }

        public static ServiceController[] GetServices()
        {
            using (RegistryKey services = Registry.LocalMachine.OpenSubKey(ServicesKeyName))
            {
                return services.GetSubKeyNames().Select(name => new ServiceController(name)).Where(service => service.Exists()).ToArray();
            }
        }

        public void Start()
        {
            SetStatus(Status == ServiceControllerStatus.Stopped && (int)Read("Start") != (int)ServiceStartMode.Disabled, ServiceControllerStatus.Running);
        }

        public void Stop()
        {
            SetStatus((Status == ServiceControllerStatus.Running || Status == ServiceControllerStatus.Paused) && CanStop, ServiceControllerStatus.Stopped);
        }

        public void Pause()
        {
            SetStatus(Status == ServiceControllerStatus.Running && CanPauseAndContinue, ServiceControllerStatus.Paused);
        }

        public void Continue()
        {
            SetStatus(Status == ServiceControllerStatus.Paused && CanPauseAndContinue, ServiceControllerStatus.Running);
        }

        public void Dispose()
        {
        }

        private RegistryKey OpenKey(bool writable)
        {
            return Registry.LocalMachine.OpenSubKey(ServicesKeyName + "\\" + ServiceName, writable);
        }

        private bool Exists()
        {
            using (RegistryKey key = OpenKey(false))
            {
                return key != null && key.GetValue("DisplayName") != null;
            }
        }

        private object Read(string valueName)
        {
            if (!Exists())
            {
                throw new InvalidOperationException("The service " + ServiceName + " was not found on this computer.");
            }
            using (RegistryKey key = OpenKey(false))
            {
                return key.GetValue(valueName, 0);
            }
        }

        /// <summary>
        /// The new status is written at once, with no pending state in between, whereas the real
        /// class only sends the request and the service reaches the state later.
        /// </summary>
        private void SetStatus(bool allowed, ServiceControllerStatus status)
        {
            if (!allowed)
            {
                throw new InvalidOperationException("The service " + ServiceName + " cannot be changed to " + status + " now.");
            }
            using (RegistryKey key = OpenKey(true))
            {
                key.SetValue("Status", (int)status, RegistryValueKind.DWord);
            }
        }
    }

    public enum ServiceControllerStatus
    {
        Stopped = 1,
        Running = 4,
        Paused = 7
    }

    public enum ServiceStartMode
    {
        Automatic = 2,
        Manual = 3,
        Disabled = 4
    }
}
