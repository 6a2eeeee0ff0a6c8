// Stand-in for the resource manager that shares an analyzer between the program and the X-Apps
// (Agilent.M9000): a sharable resource opens the analyzer's driver object for its plug-in type,
// and Checkout hands it out.
using System;
using Agilent.M9000.Interfaces;

namespace Agilent.M9000.Interfaces
{
    public enum ResourceManagerResult
    {
        Success = 0,
        OK = 0,
        Failed = 1
    }

    public class M9000Resource
    {
        public object Item { get; set; }
    }
}

namespace Agilent.M9000
{
    public static class SessionFactory
    {
        public static M9000Session OpenM9000Session()
        {
            return new M9000Session();
        }
    }

    public class M9000Session
    {
        private string key;
        private object analyzer;

        public ResourceManagerResult OpenSharableResource(string pluginType, string resourceName, ref string key, bool simulate, object options, object target)
        {
            if (pluginType == "AgM9393.Ivi")
                analyzer = new Agilent.AgM9393.Interop.AgM9393();
            else if (pluginType == "AgM9391.Ivi")
                analyzer = new Agilent.AgM9391.Interop.AgM9391();
            else
                return ResourceManagerResult.Failed;
            key = this.key = pluginType + "::" + resourceName;
            return ResourceManagerResult.OK;
        }

        public ResourceManagerResult Checkout(string key, ref M9000Resource resource, int timeout, object target)
        {
            if (analyzer == null || key != this.key) return ResourceManagerResult.Failed;
            resource = new M9000Resource { Item = analyzer };
            return ResourceManagerResult.OK;
        }

        /// <summary>
        /// Does nothing here: the analyzer stays with the session until CloseM9000Session. The real
        /// manager hands it back for sharing.
        /// </summary>
        public ResourceManagerResult Checkin(M9000Resource resource)
        {
            return ResourceManagerResult.OK;
        }

        public void CloseM9000Session()
        {
            analyzer = null;
        }
    }
}
