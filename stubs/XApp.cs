// Stand-in for the X-App measurement software: one simulated application per VISA address that
// keeps the selected application, centre frequency and range it is sent, and answers the FETC and
// READ queries with EVM, origin offset and mask margins computed from the simulated bench.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace SimBench
{
    public class XApp
    {
        private static readonly Dictionary<string, XApp> xApps = new Dictionary<string, XApp>(StringComparer.OrdinalIgnoreCase);

        public string activeMode = "SA";
        public double centerFrequency;
        public double range;
        public readonly Dictionary<string, string> settings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly Queue<string> replies = new Queue<string>();

        public static XApp open(string address)
        {
            XApp xApp;
            if (!xApps.TryGetValue(address, out xApp))
            {
                xApp = new XApp();
                xApps[address] = xApp;
            }
            return xApp;
        }

        public void write(string data)
        {
            foreach (string line in data.Split('\n'))
            {
                foreach (string part in line.Split(';'))
                {
                    // Each ';'-separated part is taken as a full command from the root, whereas
                    // SCPI resolves a part without a leading colon relative to the previous
                    // header's path.
                    string command = part.Trim().TrimStart(':');
                    if (command.Length > 0) execute(command);
                }
            }
        }

        // An unanswered read returns nothing, as a timed-out read does
        public string read(int count)
        {
            if (replies.Count == 0) return "";
            string reply = replies.Dequeue();
            return reply.Length > count ? reply.Substring(0, count) : reply;
        }

        private void execute(string command)
        {
            int space = command.IndexOf(' ');
            // Only the exact short-form headers below are matched; SCPI also accepts long forms
            // and optional nodes, and reports an error for an unknown header, which here is only
            // stored in settings.
            string header = (space < 0 ? command : command.Substring(0, space)).ToUpperInvariant();
            string args = space < 0 ? "" : command.Substring(space + 1).Trim();
            switch (header)
            {
                case "INST:SEL":
                    activeMode = args;
                    break;
                case "FREQ:CENT":
                    centerFrequency = number(args);
                    break;
                case "POW:RANGE":
                    range = number(args);
                    break;
                case "*OPC?":
                    replies.Enqueue("1");
                    break;
                case "FETC:PFER?":
                    reply(2, new Dictionary<int, double> { { 0, 0.573 * evm }, { 1, 2 * 0.573 * evm } });
                    break;
                case "FETC:EEVM?":
                    reply(2, new Dictionary<int, double> { { 0, 0.8 * evm }, { 1, evm } });
                    break;
                case "FETC:RHO?":
                    reply(5, new Dictionary<int, double> { { 0, evm }, { 4, originOffset } });
                    break;
                case "FETC:EVM?":
                    reply(21, new Dictionary<int, double> { { 2, evm }, { 20, originOffset } });
                    break;
                case "FETC:CEVM?":
                    reply(19, new Dictionary<int, double> { { 0, evm }, { 18, originOffset } });
                    break;
                case "FETC:EVM1?":
                    reply(14, new Dictionary<int, double> { { 1, 20 * Math.Log10(evm / 100) }, { 11, 0 }, { 13, originOffset } });
                    break;
                case "READ:SEM?":
                    reply(74, Enumerable.Range(70, 4).ToDictionary(i => i, i => semMargin + i - 70));
                    break;
            }
            settings[header] = args;
        }

        // How far the amplifier output has been driven towards saturation, as a power ratio
        private static double compression
        {
            get { return Math.Pow(10, (Bench.amplifierOutput - Bench.psat) / 10); }
        }

        // EVM in percent; with no signal at the centre frequency there is nothing to demodulate
        private double evm
        {
            get
            {
                bool tuned = Math.Abs(centerFrequency - Bench.carrier) < 1e6 && !double.IsInfinity(Bench.source);
                return tuned ? 1 + 20 * compression : 100;
            }
        }

        private double originOffset
        {
            get { return -50 + 20 * compression; }
        }

        private double semMargin
        {
            get { return 12 - 30 * compression; }
        }

        private void reply(int fields, Dictionary<int, double> values)
        {
            string[] text = new string[fields];
            for (int i = 0; i < fields; i++)
            {
                double value;
                text[i] = (values.TryGetValue(i, out value) ? value : 0).ToString("0.####", CultureInfo.InvariantCulture);
            }
            replies.Enqueue(string.Join(",", text));
        }

        private static double number(string text)
        {
            return Convert.ToDouble(text.Split(' ')[0], CultureInfo.InvariantCulture);
        }
    }
}
