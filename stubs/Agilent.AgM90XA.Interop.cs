// Stand-in for the X-App driver object (Agilent.AgM90XA.Interop.AgM90XA): it starts the simulated
// X-App (XApp.cs) on this machine and selects its application.
using System.Runtime.InteropServices;
using SimBench;

namespace Agilent.AgM90XA.Interop
{
    [ComImport, Guid("F87CA9BA-27B2-426E-AAEA-16BE937D83E6"), CoClass(typeof(AgM90XAClass))]
    public interface AgM90XA : IAgM90XA
    {
    }

    public class AgM90XAClass : AgM90XA
    {
        public string HiSLIPVisaAddress { get; private set; }
        public bool Visible { get; set; }

        public void Initialize(string ResourceName, bool IdQuery, bool Reset, string OptionString = "")
        {
            HiSLIPVisaAddress = "TCPIP0::localhost::hislip0::INSTR";
        }

        public void Close()
        {
        }

        public string ActiveMode
        {
            get { return XApp.open(HiSLIPVisaAddress).activeMode; }
            set { XApp.open(HiSLIPVisaAddress).activeMode = value; }
        }
    }
}
