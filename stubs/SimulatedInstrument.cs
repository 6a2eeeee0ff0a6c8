// Stand-in for the SCPI instruments the program reaches through VISA sessions: the DC supply
// (N6700), the envelope-tracking ARB (33522B), the RFFE digital I/O box and the power meter.
// One Instrument per resource name keeps the state each command sets and queues a reply to each
// query, computed from that state and from the simulated bench (Bench.cs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;

namespace SimBench
{
    public class Instrument
    {
        private static readonly Dictionary<string, Instrument> instruments = new Dictionary<string, Instrument>(StringComparer.OrdinalIgnoreCase);

        // Last arguments sent with each command header, e.g. settings["OUTP1"] = "0"
        public readonly Dictionary<string, string> settings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        // Volatile waveform memory: blocks sent with WriteIEEEBlock, by waveform name
        public readonly Dictionary<string, object> blocks = new Dictionary<string, object>();
        // VISA sessions open on this resource
        public int sessions;

        private readonly Dictionary<int, double> channelVolts = new Dictionary<int, double>();
        private readonly Dictionary<int, bool> channelOn = new Dictionary<int, bool>();
        private readonly Dictionary<string, int> rffeRegisters = new Dictionary<string, int>();
        private string rffeReadKey = "";
        private readonly Queue<string> replies = new Queue<string>();
        private readonly Queue<string> errors = new Queue<string>();

        public const double maxVolts = 60;      // supply range; a setting outside it is an error
        public const double loadOhms = 100;     // quiescent load on each supply channel

        public static Instrument open(string resource)
        {
            Instrument instrument;
            if (!instruments.TryGetValue(resource, out instrument))
            {
                instrument = new Instrument();
                instruments[resource] = instrument;
            }
            return instrument;
        }

        public void write(string data)
        {
            foreach (string line in data.Split('\n'))
            {
                string command = line.Trim();
                if (command.Length > 0) execute(command);
            }
        }

        public void writeBlock(string command, object data)
        {
            string name = command.Trim().TrimEnd(',').Split(' ').Last();
            blocks[name] = data;
        }

        public string read()
        {
            if (replies.Count == 0)
                throw new COMException("VI_ERROR_TMO: Timeout expired before operation completed.");
            return replies.Dequeue() + "\n";
        }

        private void execute(string command)
        {
            int space = command.IndexOf(' ');
            string header = (space < 0 ? command : command.Substring(0, space)).ToUpperInvariant();
            string args = space < 0 ? "" : command.Substring(space + 1).Trim();
            switch (header)
            {
                case "*RST":
                    settings.Clear();
                    channelVolts.Clear();
                    channelOn.Clear();
                    return;
                case "SYSTEM:ERROR?":
                case "SYST:ERR?":
                    replies.Enqueue(errors.Count > 0 ? errors.Dequeue() : "+0,\"No error\"");
                    return;
                case "*OPC?":
                    replies.Enqueue("1");
                    return;
                case "VOLT":
                    double volts = number(args.Split(',')[0]);
                    if (volts < 0 || volts > maxVolts)
                        errors.Enqueue("-222,\"Data out of range\"");
                    else
                        foreach (int channel in channelList(args)) channelVolts[channel] = volts;
                    break;
                case "OUTP":
                    bool on = args.Split(',')[0].Trim().ToUpperInvariant() == "ON";
                    foreach (int channel in channelList(args)) channelOn[channel] = on;
                    break;
                case "MEAS:CURR?":
                    replies.Enqueue(string.Join(",", channelList(args).Select(c => current(c).ToString("R", CultureInfo.InvariantCulture))));
                    return;
                case "DATA:VOLATILE:CLEAR":
                    blocks.Clear();
                    break;
                case "SOURCE1:FUNCTION:ARBITRARY":
                    // The ARB plays only a waveform held in its volatile memory
                    if (!blocks.ContainsKey(args))
                    {
                        errors.Enqueue("-224,\"Illegal parameter value\"");
                        return;
                    }
                    break;
                case "VIO":
                case "CLK":
                    replies.Enqueue("OK");
                    break;
                case "RW":
                    string[] rw = args.Split(' ');
                    rffeRegisters[rw[0] + " " + rw[1]] = Convert.ToInt32(rw[2], CultureInfo.InvariantCulture);
                    replies.Enqueue("OK");
                    break;
                case "RR":
                    string[] rr = args.Split(' ');
                    rffeReadKey = rr[0] + " " + rr[1];
                    replies.Enqueue("OK");
                    break;
                case "FETC?":
                    replies.Enqueue(Math.Max(Bench.source - Bench.inputLoss, -70).ToString("0.000", CultureInfo.InvariantCulture));
                    return;
                case "READ":
                    int data;
                    rffeRegisters.TryGetValue(rffeReadKey, out data);
                    string bytes = string.Format("byte[0]:0x{0:X2};", data);
                    for (int i = 1; i < 16; i++) bytes += string.Format("byte[{0}]:0x00;", i);
                    replies.Enqueue(bytes);
                    break;
            }
            settings[header] = args;
        }

        // Current drawn by one supply channel while its output is on: its quiescent load, and on
        // channel 1, which supplies the amplifier, the power it delivers at 40 % efficiency
        public double current(int channel)
        {
            bool on;
            double volts;
            if (!channelOn.TryGetValue(channel, out on) || !on || !channelVolts.TryGetValue(channel, out volts)) return 0;
            double rf = (channel == 1 && Bench.dutInPath) ? Math.Pow(10, (Bench.amplifierOutput - 30) / 10) / (0.4 * volts) : 0;
            return volts / loadOhms + rf;
        }

        private static IEnumerable<int> channelList(string args)
        {
            int start = args.IndexOf("(@");
            if (start < 0) return new int[0];
            string list = args.Substring(start + 2).TrimEnd(')');
            return list.Split(',').Select(c => Convert.ToInt32(c.Trim(), CultureInfo.InvariantCulture)).ToArray();
        }

        private static double number(string text)
        {
            return Convert.ToDouble(text.Trim(), CultureInfo.InvariantCulture);
        }
    }
}
