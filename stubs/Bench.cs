// Stand-in for the bench the instruments are wired to: the signal generator's output goes through
// the input cable to a power amplifier of fixed gain, and from its output through the output cable
// to the analyzer. The generator and analyzer stand-ins keep their settings here, and every
// reading is computed from them.
using System;
using System.Collections.Generic;

namespace SimBench
{
    public class Waveform
    {
        public double sampleRate;
        public double papr;         // peak-to-average in dB
        public double scale;
        public int samples;
    }

    public static class Bench
    {
        public const double gain = 16;          // amplifier gain, dB
        public const double psat = 30;          // amplifier saturated output, dBm (Rapp model, p = 2)
        public const double inputLoss = 1;      // generator to amplifier input, dB
        public const double outputLoss = 6;     // amplifier output to analyzer, dB
        public const double aclr = -45;         // spectral regrowth 1 MHz from the carrier, dBc
        public const double floor = -110;       // analyzer noise floor, dBm

        // False while the operator has joined the input cable straight to the output cable (calibration)
        public static bool dutInPath = true;

        // Generator state
        public static double frequency = 1e9;
        public static double level = -20;
        public static double basebandPower;
        public static double basebandFrequency;
        public static double basebandDelay;
        public static bool rfOn;
        public static bool modulationOn;
        public static string playing;
        public static readonly Dictionary<string, Waveform> waveforms = new Dictionary<string, Waveform>();
        public static readonly Dictionary<string, List<string>> sequences = new Dictionary<string, List<string>>();

        public static double carrier
        {
            get { return frequency + basebandFrequency; }
        }

        // Generator output, dBm: the carrier alone while modulation is off, and no signal while the
        // output is off or nothing plays
        public static double source
        {
            get
            {
                if (!rfOn) return double.NegativeInfinity;
                if (!modulationOn) return level;
                return playing != null ? level + basebandPower : double.NegativeInfinity;
            }
        }

        // Amplifier output for an input power, dBm
        public static double amplifier(double pin)
        {
            double linear = Math.Pow(10, (pin + gain) / 10);
            double saturation = Math.Pow(10, psat / 10);
            return 10 * Math.Log10(linear / Math.Sqrt(1 + Math.Pow(linear / saturation, 2)));
        }

        public static double amplifierOutput
        {
            get { return amplifier(source - inputLoss); }
        }

        // Carrier power at the analyzer input, dBm
        public static double analyzerInput
        {
            get { return (dutInPath ? amplifierOutput : source - inputLoss) - outputLoss; }
        }

        // Power the analyzer sees in a narrow channel at f: the carrier, a harmonic of it
        // (-40 dBc for the 2nd, 5 dB less for each further one) or spectral regrowth that falls
        // with the distance from the carrier
        public static double powerAt(double f)
        {
            double pv = analyzerInput;
            double offset = Math.Abs(f - carrier);
            if (offset < 50e3) return Math.Max(pv, floor);
            int k = (int)Math.Round(f / carrier);
            if (k >= 2 && Math.Abs(f - k * carrier) < 1e6) return Math.Max(pv - 40 - 5 * (k - 2), floor);
            return Math.Max(pv + aclr - 10 * Math.Log10(offset / 1e6), floor);
        }

        // Analyzer power reading in a channel at f, in dBm or in V² into 50 ohm
        public static double readPower(double f, bool voltsSquared)
        {
            double p = powerAt(f);
            return voltsSquared ? Math.Pow(10, p / 10) * 1e-3 * 50 : p;
        }

        // FFT magnitude, linear mW per bin, n bins over span centred on centre: a floor 70 dB
        // under the carrier in every bin, and the carrier in the bin it falls in, spread by the
        // window's equivalent noise bandwidth (in bins)
        public static double[] readMagnitude(double centre, int n, double span, double enbw)
        {
            double pv = analyzerInput;
            double[] bins = new double[n];
            for (int i = 0; i < n; i++) bins[i] = Math.Pow(10, (Math.Max(pv - 70, floor)) / 10);
            int k = n / 2 + (int)Math.Round((carrier - centre) / (span / n));
            if (k >= 0 && k < n) bins[k] += Math.Pow(10, pv / 10) * enbw;
            return bins;
        }

        // Equivalent noise bandwidth in bins of the FFT windows: uniform, Hann, flat top, HDR flat top, Gaussian
        public static double windowEnbw(int window)
        {
            return new[] { 1.0, 1.5, 3.8194, 3.8194, 2.215 }[window];
        }

        public static int spectrumBins(double span, double rbw)
        {
            return (int)Math.Round(10 * span / rbw) + 1;
        }

        // Power spectrum, dBm per bin: the floor, and the carrier or a harmonic in the bin it falls in
        public static double[] readSpectrum(double centre, double span, double rbw, out double fstart, out double fdelta)
        {
            int n = spectrumBins(span, rbw);
            double[] bins = new double[n];
            fstart = centre - span / 2;
            fdelta = span / (n - 1);
            for (int i = 0; i < n; i++)
            {
                double f = fstart + i * fdelta;
                int k = (int)Math.Round(f / carrier);
                bins[i] = (k >= 1 && Math.Abs(f - k * carrier) <= fdelta / 2) ? powerAt(k * carrier) : floor;
            }
            return bins;
        }

        // IQ capture of n samples, interleaved I and Q, in square-root mW or in volts: the
        // amplifier's response to a ramp from 30 dB below the present input up to it
        public static double[] readIQ(int n, bool volts)
        {
            double pin = source - inputLoss;
            double[] iq = new double[2 * n];
            for (int i = 0; i < n; i++)
            {
                double pi = pin - 30 + 30.0 * i / n;
                double mw = Math.Pow(10, ((dutInPath ? amplifier(pi) : pi) - outputLoss) / 10);
                iq[2 * i] = iq[2 * i + 1] = Math.Sqrt((volts ? mw * 1e-3 * 50 : mw) / 2);
            }
            return iq;
        }
    }
}
