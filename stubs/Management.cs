// Stand-in for WMI (System.Management), a Windows service these machines lack; Mono's own
// System.Management throws NotImplementedException. Only what machineCode calls is here.
// It answers from the repository file named by the environment variable WMI_DATA: one instance
// a line, the class name and then Property=Value pairs, separated by ';' (True and False are bool).
using System;
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    public class ManagementException : Exception
    {
        public ManagementException(string message) : base(message) { }
    }

    public class ManagementObjectCollection : List<ManagementObject>
    {
    }

    public class ManagementClass
    {
        private string className;

        public ManagementClass(string path)
        {
            className = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            ManagementObjectCollection instances = new ManagementObjectCollection();
            string file = Environment.GetEnvironmentVariable("WMI_DATA");
            if (file == null || !File.Exists(file))
            {
                // Any class name yields a collection here, and it is empty when there is no data
                // file, whereas WMI throws ManagementException for a class it does not define.
                return instances;
            }
            foreach (string line in File.ReadAllLines(file))
            {
                string[] parts = line.Split(';');
                if (!parts[0].Trim().Equals(className, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                ManagementObject instance = new ManagementObject();
                for (int i = 1; i < parts.Length; i++)
                {
                    string[] pair = parts[i].Split(new char[] { '=' }, 2);
                    string value = pair.Length > 1 ? pair[1].Trim() : "";
                    // Every value is kept as a string or a bool here, unlike WMI, which returns
                    // typed values such as UInt32 or UInt64 for numeric properties.
                    instance.values[pair[0].Trim()] = value == "True" ? true : value == "False" ? false : (object)value;
                }
                instances.Add(instance);
            }
            return instances;
        }
    }

    public class ManagementObject
    {
        internal Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private string path;

        public ManagementObject()
        {
        }

        // path: class.property="value", e.g. win32_logicaldisk.deviceid="c:"
        public ManagementObject(string path)
        {
            this.path = path;
        }

        public void Get()
        {
            string[] key = path.Split(new char[] { '.', '=' }, 3);
            string wanted = key[2].Trim('"');
            foreach (ManagementObject instance in new ManagementClass(key[0]).GetInstances())
            {
                object value;
                if (instance.values.TryGetValue(key[1], out value) && wanted.Equals(value.ToString(), StringComparison.OrdinalIgnoreCase))
                {
                    values = instance.values;
                    return;
                }
            }
            throw new ManagementException("Not found");
        }

        public object GetPropertyValue(string propertyName)
        {
            object value;
            // A property missing from the instance line throws here, whereas in WMI every property
            // the class defines exists on each instance and may hold null.
            if (!values.TryGetValue(propertyName, out value))
            {
                throw new ManagementException("Not found");
            }
            return value;
        }

        public object this[string propertyName]
        {
            get { return GetPropertyValue(propertyName); }
        }

        public PropertyDataCollection Properties
        {
            get { return new PropertyDataCollection(this); }
        }
    }

    public class PropertyDataCollection
    {
        private ManagementObject owner;

        internal PropertyDataCollection(ManagementObject owner)
        {
            this.owner = owner;
        }

        public PropertyData this[string propertyName]
        {
            get { return new PropertyData(owner.GetPropertyValue(propertyName)); }
        }
    }

    public class PropertyData
    {
        public PropertyData(object value)
        {
            Value = value;
        }

        public object Value { get; private set; }
    }
}
