// Stand-in for the Windows service manager (System.ServiceProcess.ServiceController), which Mono
// does not implement (GetServices throws NotImplementedException). The installed services are the
// names the cmd.exe stand-in (stubs/cmd.exe) lists, one a line, in "services" beside the exe: the
// APP file service ZJPfilesrv exists once the program has installed it through cmd.exe. A service
// is Stopped until started; Start and Stop change its status. Compiled into the assembly, it wins
// over the framework's class (warning CS0436, suppressed).
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.ServiceProcess
{
    public class ServiceController
    {
        private static readonly Dictionary<string, ServiceControllerStatus> services =
            new Dictionary<string, ServiceControllerStatus>();

        private ServiceController(string name)
        {
            ServiceName = name;
        }

        public string ServiceName { get; }

        public ServiceControllerStatus Status
        {
            get { lock (services) return services.TryGetValue(ServiceName, out var s) ? s : ServiceControllerStatus.Stopped; }
        }

        public static ServiceController[] GetServices()
        {
            string list = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "services");
            return (File.Exists(list) ? File.ReadAllLines(list) : new string[0]).Select(n => new ServiceController(n)).ToArray();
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
