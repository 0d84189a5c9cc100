// Replacement for WMI (System.Management), which this machine lacks: Mono's own System.Management
// throws NotImplementedException. It answers the queries that popupForm makes from the process
// table in /proc: "Select * From Win32_Process", and the events of Win32_ProcessStartTrace
// (with an optional WHERE ProcessName='...') and Win32_ProcessStopTrace, found by polling.
// A program run by mono is named by its .exe, as Windows names it.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;

namespace System.Management
{
    public class PropertyData
    {
        public string Name { get; internal set; }
        public object Value { get; internal set; }
    }

    public class ManagementBaseObject
    {
        public List<PropertyData> Properties { get; } = new List<PropertyData>();

        public object this[string propertyName]
        {
            // A name that is not present throws InvalidOperationException from First here, where
            // WMI throws ManagementException.
            get { return Properties.First(p => p.Name == propertyName).Value; }
        }

        internal ManagementBaseObject Add(string name, object value)
        {
            Properties.Add(new PropertyData { Name = name, Value = value });
            return this;
        }
    }

    public class EventQuery
    {
        internal readonly string ClassName;
        internal readonly string ProcessName;

        public EventQuery(string query)
        {
            Match m = Regex.Match(query, @"FROM\s+(\w+)(?:\s+WHERE\s+ProcessName\s*=\s*'((?:[^'\\]|\\.)*)')?", RegexOptions.IgnoreCase);
            ClassName = m.Groups[1].Value;
            ProcessName = m.Groups[2].Success ? Regex.Unescape(m.Groups[2].Value) : null;
        }
    }

    public class EventArrivedEventArgs : EventArgs
    {
        public ManagementBaseObject NewEvent { get; internal set; }
    }

    public delegate void EventArrivedEventHandler(object sender, EventArrivedEventArgs e);

    public class ManagementEventWatcher
    {
        private const int pollInterval = 250;
        private Thread thread = null;

        public EventQuery Query { get; set; }
        public event EventArrivedEventHandler EventArrived;

        public ManagementEventWatcher(string query)
        {
            Query = new EventQuery(query);
        }

        public void Start()
        {
            if (thread != null) return;
            thread = new Thread(Watch) { IsBackground = true };
            thread.Start();
        }

        public void Stop()
        {
            thread = null;
        }

        private void Watch()
        {
            EventQuery query = Query;
            bool starts = query.ClassName.Equals("Win32_ProcessStartTrace", StringComparison.OrdinalIgnoreCase);
            Dictionary<int, ManagementBaseObject> before = ManagementObjectSearcher.Processes();
            while (thread == Thread.CurrentThread)
            {
                Thread.Sleep(pollInterval);
                Dictionary<int, ManagementBaseObject> now = ManagementObjectSearcher.Processes();
                Dictionary<int, ManagementBaseObject> from = starts ? now : before, to = starts ? before : now;
                foreach (ManagementBaseObject process in from.Values)
                {
                    // Starts: a new process, or one that runs another program since (fork, then exec). Stops: a process that is gone.
                    ManagementBaseObject other;
                    string name = (string)process["Name"];
                    if (to.TryGetValue((int)process["ProcessID"], out other) && (!starts || (string)other["Name"] == name)) continue;
                    if (query.ProcessName != null && !query.ProcessName.Equals(name, StringComparison.OrdinalIgnoreCase)) continue;
                    if (thread != Thread.CurrentThread) return;
                    // Each event carries only ProcessID and ProcessName, while WMI's process trace
                    // events also carry other properties.
                    EventArrived?.Invoke(this, new EventArrivedEventArgs { NewEvent = new ManagementBaseObject().Add("ProcessID", process["ProcessID"]).Add("ProcessName", name) });
                }
                before = now;
            }
        }
    }

    public class ManagementObjectSearcher
    {
        /// <summary>
        /// The query is ignored: every searcher returns all running processes, unlike WMI, which
        /// runs the WQL it is given.
        /// </summary>
        public ManagementObjectSearcher(string query)
        {
        }

        public IEnumerable<ManagementBaseObject> Get()
        {
            return Processes().Values;
        }

        // The running processes by id, each with its Name and ExecutablePath.
        internal static Dictionary<int, ManagementBaseObject> Processes()
        {
            Dictionary<int, ManagementBaseObject> processes = new Dictionary<int, ManagementBaseObject>();
            foreach (string dir in Directory.GetDirectories("/proc"))
            {
                int id;
                if (!int.TryParse(Path.GetFileName(dir), out id)) continue;
                try
                {
                    string name = File.ReadAllText(dir + "/comm").Trim();
                    string[] args = File.ReadAllText(dir + "/cmdline").Split(new[] { '\0' }, StringSplitOptions.RemoveEmptyEntries);
                    string path = args.Length > 0 ? args[0] : null;
                    if (name.StartsWith("mono"))
                    {
                        string program = args.Skip(1).FirstOrDefault(a => a.EndsWith(".exe", StringComparison.OrdinalIgnoreCase));
                        if (program != null) { path = program; name = Path.GetFileName(program); }
                    }
                    processes[id] = new ManagementBaseObject().Add("ExecutablePath", path).Add("Name", name).Add("ProcessID", id);
                }
                catch (IOException) { } // the process has ended
            }
            return processes;
        }
    }
}
