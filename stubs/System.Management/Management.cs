// Stand-in for System.Management (Windows Management Instrumentation). WMI is a Windows host
// service that this machine does not have, and Mono's own assembly throws NotImplementedException
// for every query. This assembly carries only the members the licensing library calls, and every
// query finds no instances, as a machine without WMI has none. Mono picks it up beside the program.
using System;
using System.Collections;

namespace System.Management
{
    public class ConnectionOptions
    {
    }

    public class ObjectQuery
    {
        public ObjectQuery(string queryString)
        {
        }
    }

    public class ManagementScope
    {
        public ManagementScope(string path, ConnectionOptions options)
        {
        }

        public void Connect()
        {
        }
    }

    public class ManagementObject
    {
        public object this[string propertyName]
        {
            get { return GetPropertyValue(propertyName); }
        }

        // An instance carries no properties here.
        public object GetPropertyValue(string propertyName)
        {
            return null;
        }

        public ManagementObjectCollection GetRelated(string relatedClass)
        {
            return new ManagementObjectCollection();
        }
    }

    public class ManagementClass : ManagementObject
    {
        public ManagementClass(string path)
        {
        }

        public ManagementObjectCollection GetInstances()
        {
            return new ManagementObjectCollection();
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        public IEnumerator GetEnumerator()
        {
            return new ManagementObject[0].GetEnumerator();
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        public ManagementObjectSearcher(string queryString)
        {
        }

        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query)
        {
        }

        public ManagementObjectCollection Get()
        {
            return new ManagementObjectCollection();
        }

        public void Dispose()
        {
        }
    }
}
