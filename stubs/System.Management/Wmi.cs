// Stands in for WMI (System.Management) on machines without it, with only the members Snooping Cat calls.
// The local computer's one processor reports LoadPercentage from /proc/stat; any other computer is unreachable.
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

namespace System.Management
{
    public class ManagementScope
    {
        internal string path;
        public ManagementScope(string _path)
        {
            path = _path;
        }
    }
    public class ObjectQuery
    {
        public ObjectQuery(string query)
        {
        }
    }
    public class ManagementObject
    {
        private int loadPercentage;
        internal ManagementObject(int load)
        {
            loadPercentage = load;
        }
        public object this[string name]
        {
            get { return name == "LoadPercentage" ? (object)loadPercentage : null; }
        }
    }
    public class ManagementObjectSearcher
    {
        private ManagementScope scope;
        public ManagementObjectSearcher(ManagementScope _scope, ObjectQuery query)
        {
            scope = _scope;
        }
        public ManagementObject[] Get()
        {
            string computer = scope.path.TrimStart('\\').Split('\\')[0];
            if (computer != "." && computer != "localhost" && !computer.Equals(Environment.MachineName, StringComparison.OrdinalIgnoreCase))
                throw new COMException("The RPC server is unavailable on " + computer);
            long[] first = cpuTimes();
            Thread.Sleep(250);
            long[] second = cpuTimes();
            // The fields are user, nice, system, idle, iowait, irq, softirq and steal; idle and iowait are not busy.
            long total = second.Sum() - first.Sum();
            long idle = second[3] + second[4] - first[3] - first[4];
            return new ManagementObject[] { new ManagementObject(total == 0 ? 0 : (int)(100 * (total - idle) / total)) };
        }
        private static long[] cpuTimes()
        {
            return File.ReadLines("/proc/stat").First().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Skip(1).Take(8).Select(long.Parse).ToArray();
        }
    }
}
