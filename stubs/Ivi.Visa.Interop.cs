// Stand-in for the VISA COM library (Ivi.Visa.Interop): the resource manager and the formatted
// I/O object. Open hands back a session to a simulated SCPI instrument (SimulatedInstrument.cs).
using System;
using System.Runtime.InteropServices;
using SimBench;

namespace Ivi.Visa.Interop
{
    public interface IBaseMessage
    {
    }

    public interface IVisaSession
    {
        void Close();
    }

    public interface IResourceManager
    {
    }

    [ComImport, Guid("DB8CBF20-D6D3-11D4-AA51-00A024EE30BD"), CoClass(typeof(ResourceManagerClass))]
    public interface ResourceManager : IResourceManager3
    {
    }

    public class ResourceManagerClass : ResourceManager
    {
        /// <summary>
        /// Any resource name opens, its instrument made on first use, and mode, timeout and options
        /// are ignored; VISA fails on a resource it cannot find.
        /// </summary>
        public IVisaSession Open(string ResourceName, AccessMode mode = AccessMode.NO_LOCK, int openTimeout = 2000, string OptionString = "")
        {
            Instrument instrument = Instrument.open(ResourceName);
            instrument.sessions++;
            return new InstrumentSession(instrument);
        }
    }

    [ComImport, Guid("DB8CBF1A-D6D3-11D4-AA51-00A024EE30BD"), CoClass(typeof(FormattedIO488Class))]
    public interface FormattedIO488 : IFormattedIO488
    {
    }

    public class FormattedIO488Class : FormattedIO488
    {
        public IMessage IO { get; set; }

        private InstrumentSession session
        {
            get
            {
                if (IO == null) throw new COMException("VI_ERROR_INV_OBJECT: no session is attached");
                return (InstrumentSession)IO;
            }
        }

        public void WriteString(string data, bool flushAndEND = true)
        {
            session.instrument.write(data);
        }

        public void WriteIEEEBlock(string Command, object data, bool flushAndEND = true)
        {
            session.instrument.writeBlock(Command, data);
        }

        public string ReadString()
        {
            return session.instrument.read();
        }
    }

    // A session opened on one resource; every session on that resource shares the instrument.
    public class InstrumentSession : IMessage
    {
        public readonly Instrument instrument;

        public InstrumentSession(Instrument instrument)
        {
            this.instrument = instrument;
            Timeout = 2000;
        }

        /// <summary>
        /// Unused: a read without a reply fails at once rather than waiting.
        /// </summary>
        public int Timeout { get; set; }

        public void Close()
        {
            instrument.sessions--;
        }
    }
}
