using Microsoft.Win32;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Threading;

namespace DraroTix.Model
{

    public class ServiceControl
    {
        public static string ServiceName = "DraroTixVPNService";
        /// <summary>
        /// Set only by CheckServiceExist. Until that has run, ServiceIsRunning returns false and
        /// StartService does nothing.
        /// </summary>
        static bool mServiceExist;

        // how long we will wait for a service in Start Pending / Running transition right after boot
        static readonly TimeSpan ServiceStartTimeout = TimeSpan.FromSeconds(CytelioRegistry.Instance.ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, "UiServiceWaitTimeoutSec", 15));

        // poll interval while waiting for the service to leave Start Pending / Running transition
        static readonly TimeSpan ServicePollInterval = TimeSpan.FromMilliseconds(500);

        // for a Stopped + Automatic service, only give the boot-race grace window while the host hasn't been running long. once the system has been up past this threshold, a Stopped state is decisive and is reported as not running.
        static readonly TimeSpan ServiceBootRaceWindow = TimeSpan.FromSeconds(CytelioRegistry.Instance.ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, "UiServiceBootRaceWindowSec", 300));

        // a pending state was observed during the wait (Start Pending / Continue Pending): callers may want to temporarily accept a stale "not running" answer and retry once the pending transition resolves
        public static bool WasPending { get; private set; }

        /// <summary>
        /// Milliseconds since boot. The 64-bit counter does not wrap after about 49.7 days the way
        /// GetTickCount does.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern ulong GetTickCount64();

        private static TimeSpan SystemUptime
        {
            get
            {
                return TimeSpan.FromMilliseconds(GetTickCount64());
            }
        }

        private static bool DoesServiceExist(string serviceName)
        {
            ServiceController[] services = ServiceController.GetServices();
            // The match on the service name is exact and case-sensitive.
            var service = services.FirstOrDefault(s => s.ServiceName == serviceName);
            return service != null;
        }

        public static bool CheckServiceExist()
        {
            mServiceExist = DoesServiceExist(ServiceName);
            return mServiceExist;
        }

        // service status check
        // at startup we may catch the service mid-transition (e.g. ServiceStartType = Automatic and still in Start Pending/Running) so polling here avoids mis-reading a transient state as "not running." the poll is bounded by ServiceStartTimeout and breaks early once the service leaves the transition state.
        // for StartupType = Automatic, service may be in the Stopped state right after boot; once the system has been up longer than ServiceBootRaceWindow, Stopped is treated as not running.
        // callers that want to retry around a transient state should also consult WasPending afterwards.
        public static bool ServiceIsRunning()
        {
            // Reset on every call so that WasPending describes only this call.
            WasPending = false;
            try
            {
                if (!mServiceExist)
                    return false;

                ServiceController service = new ServiceController(ServiceName);
                // StartType is read once, so a start-mode change made during the wait is not seen.
                ServiceStartMode startType = service.StartType;

                Log.WriteLine("ServiceIsRunning: StartType=" + startType.ToString());

                // With the defaults of 15 s and a 500 ms poll, the loop makes about 30 status
                // reads. The deadline is checked after the switch, so at least one read happens
                // even with a zero timeout.
                DateTime deadline = DateTime.UtcNow + ServiceStartTimeout;

                while (true)
                {
                    // Refresh is required because ServiceController caches Status from its
                    // previous query.
                    service.Refresh();
                    switch (service.Status)
                    {
                        case ServiceControllerStatus.Running:
                            Log.WriteLine("ServiceIsRunning: Running");
                            return true;

                        case ServiceControllerStatus.StopPending:
                        case ServiceControllerStatus.PausePending:
                        case ServiceControllerStatus.Paused:
                            // service is going away / not serving, no point in waiting during the grace window
                            Log.WriteLine("ServiceIsRunning: state=" + service.Status.ToString() + ", giving up");
                            return false;

                        case ServiceControllerStatus.Stopped:
                            // A Manual or Disabled service that is Stopped will not start by
                            // itself, so waiting cannot change the answer.
                            if (startType != ServiceStartMode.Automatic
                                && startType != ServiceStartMode.Boot
                                && startType != ServiceStartMode.System)
                            {
                                Log.WriteLine("ServiceIsRunning: Stopped + StartType=" + startType.ToString() + ", giving up");
                                return false;
                            }
                            // a Stopped + Automatic service gets a grace window only at boot time. if the host has been running long enough that the boot race is impossible, "stopped" is decisive and we report "not running".
                            if (SystemUptime > ServiceBootRaceWindow)
                            {
                                Log.WriteLine("ServiceIsRunning: Stopped + StartType=" + startType.ToString() + " but system up " + ((long)SystemUptime.TotalSeconds) + "s (> boot-race window " + ((long)ServiceBootRaceWindow.TotalSeconds) + "s), treating as not running");
                                return false;
                            }
                            // fall through to the pending-state handling below by treating Stopped as a transition-pending state
                            WasPending = true;
                            // Within the window (300 s of uptime by default) Stopped is treated as
                            // a pending start, and polling continues until the deadline.
                            break;

                        case ServiceControllerStatus.StartPending:
                        case ServiceControllerStatus.ContinuePending:
                            WasPending = true;
                            break;

                        // Every named ServiceControllerStatus is handled above, so this branch
                        // runs only for a value outside the enum.
                        default:
                            Log.WriteLine("ServiceIsRunning: unexpected state=" + service.Status.ToString() + ", continuing to wait");
                            break;
                    }

                    if (DateTime.UtcNow >= deadline)
                    {
                        Log.WriteLine("ServiceIsRunning: timeout after " + ((int)ServiceStartTimeout.TotalSeconds) + "s, last state=" + service.Status.ToString());
                        return false;
                    }

                    Thread.Sleep(ServicePollInterval);
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as the service being removed after CheckServiceExist, is
                // reported as not running.
                Log.WriteLine("ServiceIsRunning:" + ex.Message);
                return false;
            }
        }

        // start service
        public static void StartService()
        {
            try
            {
                if (!mServiceExist)
                    return;

                ServiceController service = new ServiceController(ServiceName);
                service.Start();
                // A timeout or an already-running service throws, and the catch only logs it.
                // Callers cannot tell from this method whether the start succeeded.
                service.WaitForStatus(ServiceControllerStatus.Running, ServiceStartTimeout);

            }
            catch (Exception ex)
            {
                Log.WriteLine("StartService:" + ex.Message);
            }
        }

        /// <summary>
        /// Returns empty when this service is running, or when both Dhcp and Dnscache are running.
        /// Otherwise it returns a comma-separated list, for example "Service 'DHCP Client'
        /// Stopped". Exceptions from querying a missing service propagate to the caller.
        /// </summary>
        public static string CheckServiceDependecies()
        {
            Log.WriteLine("CheckServiceDependecies: Check service dependencies");
            ServiceController cSvc = new ServiceController(ServiceName);
            if (cSvc.Status == ServiceControllerStatus.Running)
            {
                Log.WriteLine(String.Format("CheckServiceDependecies: Service '{0}' {1}", cSvc.DisplayName, cSvc.Status));
                return String.Empty;
            }

            ServiceController cDhcpSvc = new ServiceController("Dhcp");
            ServiceController cDNSSvc = new ServiceController("Dnscache");
            string ret = String.Empty;
            Log.WriteLine(String.Format("CheckServiceDependecies: Service '{0}' {1}", cDhcpSvc.DisplayName, cDhcpSvc.Status));
            Log.WriteLine(String.Format("CheckServiceDependecies: Service '{0}' {1}", cDNSSvc.DisplayName, cDNSSvc.Status));

            if (cDhcpSvc.Status != ServiceControllerStatus.Running)
            {
                ret = "Service '" + cDhcpSvc.DisplayName + "' " + cDhcpSvc.Status.ToString();
            }
            if (cDNSSvc.Status != ServiceControllerStatus.Running)
            {
                if (ret.Length > 0)
                    ret += ", ";
                ret += "Service '" + cDNSSvc.DisplayName + "' " + cDNSSvc.Status.ToString();
            }
            return ret;
        }

    }
}
