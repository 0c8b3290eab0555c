// Stand-in for WMI (System.Management), which is part of the Windows host; Mono's own
// System.Management throws NotImplementedException. It holds only the members that
// FreeLayout.clsDefend uses and answers each WMI class it queries with rows built from this
// Linux machine's own facts (/sys, /proc, /etc/os-release). A class or property Linux has no
// like of gives no rows or null.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        private readonly string query;

        public ManagementObjectSearcher(string query)
        {
            this.query = query;
        }

        /// <summary>Runs a WQL "select * from Class [where A = 'x' and B != 'y' and C is not null]".</summary>
        public ManagementObjectCollection Get()
        {
            // Unlike WMI, this stub ignores the select list and returns every property of each
            // row. It accepts only conditions joined by "and" using =, !=, <>, is null and is not
            // null, and compares values as case-insensitive strings.
            Match m = Regex.Match(query, @"from\s+(\w+)(?:\s+where\s+(.*))?$", RegexOptions.IgnoreCase);
            // A class this stub does not know gives no rows. WMI instead raises a
            // ManagementException for an invalid class.
            IEnumerable<ManagementObject> rows = LinuxFacts.Rows(m.Groups[1].Value);
            if (m.Groups[2].Success)
                foreach (string cond in Regex.Split(m.Groups[2].Value.Trim(), @"\s+and\s+", RegexOptions.IgnoreCase))
                    rows = rows.Where(row => Holds(row, cond)).ToList();
            return new ManagementObjectCollection(rows);
        }

        private static bool Holds(ManagementObject row, string cond)
        {
            Match c = Regex.Match(cond, @"^(\w+)\s*(!=|<>|=|is\s+not\s+null|is\s+null)\s*'?([^']*)'?$", RegexOptions.IgnoreCase);
            object value = row.Properties.Find(c.Groups[1].Value);
            string op = Regex.Replace(c.Groups[2].Value.ToLowerInvariant(), @"\s+", " ");
            if (op == "is null") return value == null;
            if (value == null) return false;
            if (op == "is not null") return true;
            bool equal = string.Equals(Convert.ToString(value, CultureInfo.InvariantCulture), c.Groups[3].Value, StringComparison.OrdinalIgnoreCase);
            return op == "=" ? equal : !equal;
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> items;

        internal ManagementObjectCollection(IEnumerable<ManagementObject> items)
        {
            this.items = items.ToList();
        }

        public int Count { get { return items.Count; } }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public class ManagementObject
    {
        internal readonly string ClassName;

        internal ManagementObject(string className, PropertyDataCollection properties)
        {
            ClassName = className;
            Properties = properties;
        }

        public PropertyDataCollection Properties { get; private set; }

        public object this[string propertyName]
        {
            // A property the row lacks throws KeyNotFoundException here, where WMI throws
            // ManagementException.
            get { return Properties[propertyName].Value; }
        }

        /// <summary>Rows of relatedClass whose Tag names this object's DeviceID.</summary>
        public ManagementObjectCollection GetRelated(string relatedClass)
        {
            // WMI follows association classes. This stub only returns rows of relatedClass whose
            // Tag equals this object's DeviceID, and both being null also counts as equal.
            object id = Properties.Find("DeviceID");
            return new ManagementObjectCollection(LinuxFacts.Rows(relatedClass).Where(row => Equals(row.Properties.Find("Tag"), id)));
        }
    }

    public class ManagementClass : ManagementObject
    {
        /// <summary>The class's properties, named as in its first instance, without values.</summary>
        public ManagementClass(string path)
            : base(path, new PropertyDataCollection(LinuxFacts.Rows(path).Take(1).SelectMany(row => row.Properties.Names).ToDictionary(n => n, n => (object)null)))
        {
            // A class with no instance gets no properties here, unlike a WMI class definition.
            // UseAmendedQualifiers is kept but changes nothing.
            Options = new ObjectGetOptions();
        }

        public ObjectGetOptions Options { get; private set; }

        public ManagementObjectCollection GetInstances()
        {
            return new ManagementObjectCollection(LinuxFacts.Rows(ClassName));
        }
    }

    public class ObjectGetOptions
    {
        public bool UseAmendedQualifiers { get; set; }
    }

    public class PropertyDataCollection : IEnumerable
    {
        private readonly Dictionary<string, PropertyData> props;

        internal PropertyDataCollection(IDictionary<string, object> values)
        {
            props = values.ToDictionary(kv => kv.Key, kv => new PropertyData(kv.Key, kv.Value), StringComparer.OrdinalIgnoreCase);
        }

        internal IEnumerable<string> Names { get { return props.Keys; } }

        /// <summary>The value of a property, or null where the row lacks it.</summary>
        internal object Find(string name)
        {
            PropertyData pd;
            return props.TryGetValue(name, out pd) ? pd.Value : null;
        }

        public PropertyData this[string propertyName]
        {
            get { return props[propertyName]; }
        }

        public IEnumerator GetEnumerator()
        {
            return props.Values.GetEnumerator();
        }
    }

    public class PropertyData
    {
        internal PropertyData(string name, object value)
        {
            Name = name;
            Value = value;
            Qualifiers = new QualifierDataCollection();
        }

        public string Name { get; private set; }
        public object Value { get; private set; }
        /// <summary>
        /// WMI gives a CimType here. This stub gives the CLR type of the value, and object for
        /// null.
        /// </summary>
        public Type Type { get { return Value == null ? typeof(object) : Value.GetType(); } }
        /// <summary>Linux keeps no WMI qualifiers, so the collection is empty.</summary>
        public QualifierDataCollection Qualifiers { get; private set; }
    }

    public class QualifierDataCollection : IEnumerable
    {
        private readonly Dictionary<string, QualifierData> qualifiers = new Dictionary<string, QualifierData>();

        public QualifierData this[string qualifierName]
        {
            // The collection is always empty, so every lookup throws KeyNotFoundException, where
            // WMI throws ManagementException for a missing qualifier.
            get { return qualifiers[qualifierName]; }
        }

        public IEnumerator GetEnumerator()
        {
            return qualifiers.Values.GetEnumerator();
        }
    }

    public class QualifierData
    {
        public string Name { get; private set; }
        public object Value { get; private set; }
    }

    /// <summary>The rows of each WMI class, read from this machine.</summary>
    internal static class LinuxFacts
    {
        internal static IEnumerable<ManagementObject> Rows(string className)
        {
            List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
            switch (className.ToLowerInvariant())
            {
                case "win32_processor":
                    rows.Add(new Dictionary<string, object> { { "ProcessorId", ProcessorId() } });
                    break;
                case "win32_baseboard":
                    rows.Add(new Dictionary<string, object> {
                        { "SerialNumber", Read("/sys/class/dmi/id/board_serial") },
                        { "Product", Read("/sys/class/dmi/id/board_name") } });
                    break;
                case "win32_networkadapter":
                    // Adapters with a device behind them; Index is the kernel's ifindex.
                    foreach (string net in Directory.GetDirectories("/sys/class/net").OrderBy(d => d))
                    {
                        if (!Directory.Exists(Path.Combine(net, "device"))) continue;
                        rows.Add(new Dictionary<string, object> {
                            { "Name", Path.GetFileName(net) },
                            { "Index", uint.Parse(Read(Path.Combine(net, "ifindex"))) },
                            { "MACAddress", Read(Path.Combine(net, "address")).ToUpperInvariant() },
                            { "PNPDeviceID", Read(Path.Combine(net, "device/modalias")) },
                            { "Manufacturer", Read(Path.Combine(net, "device/vendor")) } });
                    }
                    break;
                case "win32_diskdrive":
                case "win32_physicalmedia":
                    uint index = 0;
                    foreach (string disk in Disks())
                    {
                        string tag = @"\\.\PHYSICALDRIVE" + index;
                        rows.Add(new Dictionary<string, object> {
                            { "Index", index++ },
                            { "Model", Read(Path.Combine(disk, "device/model")) },
                            { "SerialNumber", Read(Path.Combine(disk, "serial")) ?? Read(Path.Combine(disk, "device/serial")) },
                            { className.ToLowerInvariant() == "win32_diskdrive" ? "DeviceID" : "Tag", tag } });
                    }
                    break;
                case "win32_operatingsystem":
                    rows.Add(new Dictionary<string, object> { { "Name", OsName() } });
                    break;
            }
            return rows.Select(r => new ManagementObject(className, new PropertyDataCollection(r))).ToList();
        }

        /// <summary>Block devices backed by hardware, in name order: WMI's disk indexes.</summary>
        private static List<string> Disks()
        {
            return Directory.GetDirectories("/sys/block").Where(d => Directory.Exists(Path.Combine(d, "device"))).OrderBy(d => d).ToList();
        }

        /// <summary>WMI's form "caption|system folder|\Device\HarddiskN\PartitionM", for the disk holding "/".</summary>
        private static string OsName()
        {
            string caption = File.ReadAllLines("/etc/os-release").Where(l => l.StartsWith("PRETTY_NAME=")).Select(l => l.Substring(12).Trim('"')).FirstOrDefault() ?? "Linux";
            string rootDev = File.ReadAllLines("/proc/mounts").Select(l => l.Split(' ')).Where(f => f[1] == "/").Select(f => Path.GetFileName(f[0])).LastOrDefault() ?? "";
            List<string> disks = Disks().Select(Path.GetFileName).ToList();
            int disk = disks.FindIndex(d => rootDev.StartsWith(d));
            string partition = Read("/sys/class/block/" + rootDev + "/partition") ?? "0";
            return caption + "|/|\\Device\\Harddisk" + Math.Max(disk, 0) + "\\Partition" + partition;
        }

        /// <summary>The CPU's identification as 16 hex digits: arm64 MIDR_EL1, or the x86 CPUID signature.</summary>
        private static string ProcessorId()
        {
            string midr = Read("/sys/devices/system/cpu/cpu0/regs/identification/midr_el1");
            if (midr != null) return ulong.Parse(midr.Substring(2), NumberStyles.HexNumber).ToString("X16");
            Dictionary<string, int> cpu = new Dictionary<string, int>();
            foreach (string line in File.ReadLines("/proc/cpuinfo").TakeWhile(l => l.Trim() != ""))
            {
                string[] kv = line.Split(':');
                int v;
                if (kv.Length == 2 && int.TryParse(kv[1].Trim(), out v)) cpu[kv[0].Trim()] = v;
            }
            if (!cpu.ContainsKey("cpu family") || !cpu.ContainsKey("model") || !cpu.ContainsKey("stepping")) return null;
            int family = cpu["cpu family"], model = cpu["model"], baseFamily = Math.Min(family, 15);
            long signature = cpu["stepping"] | (model & 0xF) << 4 | baseFamily << 8 | (model >> 4) << 16 | (family - baseFamily) << 20;
            return signature.ToString("X16");
        }

        /// <summary>A sysfs or proc value, trimmed; null where the file is missing or empty.</summary>
        private static string Read(string path)
        {
            try
            {
                string text = File.ReadAllText(path).Trim();
                return text == "" ? null : text;
            }
            catch (IOException) { return null; }
            catch (UnauthorizedAccessException) { return null; }
        }
    }
}
