// Stand-in for the IVI configuration store (Ivi.ConfigServer.Interop): it reads the driver
// sessions from a plain store file beside the program, one "alias,software module" per line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Ivi.ConfigServer.Interop
{
    public interface IviDriverSession
    {
        string Name { get; }
        string SoftwareModuleName { get; }
    }

    public interface IIviDriverSessionCollection : IEnumerable
    {
    }

    [ComImport, Guid("EBC90D48-10D2-4E40-AE35-C993E127B815"), CoClass(typeof(IviConfigStoreClass))]
    public interface IviConfigStore
    {
        string MasterLocation { get; }
        void Deserialize(string location);
        IIviDriverSessionCollection DriverSessions { get; }
    }

    public class IviConfigStoreClass : IviConfigStore, IIviDriverSessionCollection
    {
        private readonly List<IviDriverSession> sessions = new List<IviDriverSession>();

        /// <summary>
        /// Here the master store is a CSV file in the program's base folder; the IVI Configuration
        /// Server keeps its master store as an XML file at a location it records itself.
        /// </summary>
        public string MasterLocation
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IviConfigurationStore.csv"); }
        }

        public IIviDriverSessionCollection DriverSessions { get { return this; } }

        public void Deserialize(string location)
        {
            sessions.Clear();
            foreach (string line in File.ReadAllLines(location))
            {
                string[] fields = line.Split(',');
                if (fields.Length == 2 && !line.StartsWith("#"))
                    sessions.Add(new DriverSession(fields[0].Trim(), fields[1].Trim()));
            }
        }

        public IEnumerator GetEnumerator()
        {
            return sessions.GetEnumerator();
        }

        private class DriverSession : IviDriverSession
        {
            public DriverSession(string name, string softwareModuleName)
            {
                Name = name;
                SoftwareModuleName = softwareModuleName;
            }

            public string Name { get; private set; }
            public string SoftwareModuleName { get; private set; }
        }
    }
}
