// Stand-in for the PXI chassis driver object (Agilent.AgM9018.Interop.AgM9018): it keeps the
// trigger bus connections it is asked to make.
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Agilent.AgM9018.Interop
{
    [ComImport, Guid("48CED44B-F7CC-4612-966B-246B32FC58DD"), CoClass(typeof(AgM9018Class))]
    public interface AgM9018 : IAgM9018
    {
    }

    public class AgM9018Class : AgM9018, IAgM9018TriggerBus
    {
        public readonly Dictionary<int, AgM9018TrigBusEnum> connections = new Dictionary<int, AgM9018TrigBusEnum>();

        public IAgM9018TriggerBus TriggerBus { get { return this; } }

        public void Initialize(string ResourceName, bool IdQuery, bool Reset, string OptionString = "")
        {
        }

        public void Close()
        {
        }

        public void Connect(int Trig, AgM9018TrigBusEnum BusConfiguration)
        {
            connections[Trig] = BusConfiguration;
        }
    }
}
