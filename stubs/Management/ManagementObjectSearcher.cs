// Stand-in for System.Management (WMI): Mono ships the types but ManagementObjectSearcher.Get() throws
// NotImplementedException. This stand-in answers the WQL queries the program sends from the local system:
// "SELECT * FROM Win32_Printer" lists the installed printers (Name) and SetDefaultPrinter sets the default through
// CUPS (lpoptions -d); the other classes have no instances here, as on a machine without them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Printing;

namespace System.Management
{
    public class ManagementObject
    {
        private readonly Dictionary<string, object> properties;

        internal ManagementObject(Dictionary<string, object> properties)
        {
            this.properties = properties;
        }

        public object this[string propertyName]
        {
            get { return properties[propertyName]; }
        }

        public object InvokeMethod(string methodName, object inParameters, object options)
        {
            if (methodName != "SetDefaultPrinter")
                throw new NotSupportedException(methodName);
            Process.Start(new ProcessStartInfo("lpoptions", "-d \"" + properties["Name"] + "\"") { UseShellExecute = false }).WaitForExit();
            return null;
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public int Count
        {
            get { return objects.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        private readonly string query;

        public ManagementObjectSearcher(string queryString)
        {
            query = queryString;
        }

        public ManagementObjectCollection Get()
        {
            List<ManagementObject> objects = new List<ManagementObject>();
            if (query.Trim().EndsWith("FROM Win32_Printer", StringComparison.OrdinalIgnoreCase))
                foreach (string printer in PrinterSettings.InstalledPrinters)
                    objects.Add(new ManagementObject(new Dictionary<string, object> { { "Name", printer } }));
            return new ManagementObjectCollection(objects);
        }

        public void Dispose()
        {
        }
    }
}
