// Stand-in for the Windows service manager (System.ServiceProcess.ServiceController), which Mono
// does not implement (GetServices throws NotImplementedException). It knows one service, the APP
// file service ZJPfilesrv that the program installs, and reports it running until it is stopped;
// Start and Stop change its status. Compiled into the assembly, it wins over the framework's
// class (warning CS0436, suppressed).
using System.Collections.Generic;
using System.Linq;

namespace System.ServiceProcess
{
    public class ServiceController
    {
        private static readonly Dictionary<string, ServiceControllerStatus> services =
            new Dictionary<string, ServiceControllerStatus> { { "ZJPfilesrv", ServiceControllerStatus.Running } };

        private ServiceController(string name)
        {
            ServiceName = name;
        }

        public string ServiceName { get; }

        public ServiceControllerStatus Status
        {
            get { lock (services) return services[ServiceName]; }
        }

        public static ServiceController[] GetServices()
        {
            lock (services) return services.Keys.Select(n => new ServiceController(n)).ToArray();
        }

        public void Start()
        {
            lock (services) services[ServiceName] = ServiceControllerStatus.Running;
        }

        public void Stop()
        {
            lock (services) services[ServiceName] = ServiceControllerStatus.Stopped;
        }
    }
}
