// Stand-in for System.ServiceProcess.ServiceController (Windows' service manager), which Mono does not implement:
// the members that DraroTix.Model.ServiceControl calls. The VPN service "DraroTixVPNService" is installed with
// automatic start; it is Running while the stand-in service (stubs/VpnService) answers a connect on its pipe
// "cytelio-VPN", and Stopped otherwise. Any other service (Dhcp, Dnscache) is the system's own and Running.
using System.IO.Pipes;
using System.Threading;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        StartPending = 2,
        StopPending = 3,
        Running = 4,
        ContinuePending = 5,
        PausePending = 6,
        Paused = 7,
    }

    public enum ServiceStartMode
    {
        Boot = 0,
        System = 1,
        Automatic = 2,
    }

    public class ServiceController
    {
        const string VpnServiceName = "DraroTixVPNService";
        const string VpnServicePipe = "cytelio-VPN";

        ServiceControllerStatus? _status;

        public ServiceController(string name)
        {
            ServiceName = name;
        }

        public string ServiceName { get; }

        public string DisplayName => ServiceName;

        public ServiceStartMode StartType => ServiceStartMode.Automatic;

        /// <summary>Queried when first read after construction or Refresh, as the framework does.</summary>
        public ServiceControllerStatus Status => (_status ?? (_status = Query())).Value;

        public static ServiceController[] GetServices()
        {
            return new[] { new ServiceController(VpnServiceName) };
        }

        public void Refresh()
        {
            _status = null;
        }

        /// <summary>The stand-in service is started by hand (README), so the request changes nothing.</summary>
        public void Start()
        {
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            DateTime deadline = DateTime.UtcNow + timeout;
            for (Refresh(); Status != desiredStatus; Refresh())
            {
                if (DateTime.UtcNow >= deadline)
                    throw new TimeoutException();
                Thread.Sleep(250);
            }
        }

        ServiceControllerStatus Query()
        {
            if (ServiceName != VpnServiceName)
                return ServiceControllerStatus.Running;
            try
            {
                using (var pipe = new NamedPipeClientStream(".", VpnServicePipe))
                    pipe.Connect(100);
                return ServiceControllerStatus.Running;
            }
            catch (Exception)
            {
                return ServiceControllerStatus.Stopped;
            }
        }
    }
}
