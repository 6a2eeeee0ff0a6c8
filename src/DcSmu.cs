/*
 * Drives a DC source-measure instrument over a VISA session. It reads a per-channel setup file,
 * programs each enabled channel, switches outputs on and off, and writes measured currents into
 * the shared data log. The intended order is: initDcSmus opens the session, readDcSetupData fills
 * the channel arrays, setupSmus programs the channels and builds n6700MeasList, and measCurrent
 * then reads that list. closeDcSmus turns the outputs off and ends the session. Every instrument
 * step ends by reading SYSTEM:ERROR?, and the instrument methods return early when useDc is false;
 * useAm4xx is tested first and its branch does nothing.
 */
using Ivi.Visa.Interop;
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;

namespace PowerAmpDemoNS
{
    public class DcSmu
    {
        /// <summary>
        /// Log supplied by the owner; measCurrent writes into its measCurr row at testIndex and
        /// also passes it a row of named values.
        /// </summary>
        private DataLog dataLog;
        public Boolean useN6700 = false;
        public Boolean useAm4xx = false;
        public Boolean useDc;
        /// <summary>
        /// VISA resource string handed to ResourceManager.Open when the session is opened.
        /// </summary>
        public String dcResource = "COM5";
        private ResourceManager oRm;
        private FormattedIO488 n6700Io;

        private Stopwatch sw1 = new Stopwatch();

        public double[] dcVoltage;
        public double[] dcCurrLim;
        public Boolean[] enableDcChan;
        public Boolean[] doCurrMeas;

        /// <summary>
        /// Holds the one-based channels to measure, joined by commas (for example "1,3"). setupSmus
        /// builds it, and if it is empty measCurrent sends no query.
        /// </summary>
        public String n6700MeasList;

        public DcSmu(DataLog parentDataLog)
        {
            dataLog = parentDataLog;
        }

        /// <summary>
        /// Resets the instrument with *RST and confirms the error queue is clear before any channel
        /// is set up.
        /// </summary>
        public void initDcSmus()
        {
            String qStr;

            if (useDc == false)
                return;

            if (useAm4xx) { }
            else if (useN6700)
            {
                if (oRm == null)
                    oRm = new ResourceManager();
                // A new session is opened on each call, after any earlier one is closed, while the
                // resource manager is created only once and reused.
                if (n6700Io != null)
                    n6700Io.IO.Close();
                n6700Io = new FormattedIO488();
                n6700Io.IO = (IMessage)oRm.Open(dcResource);
                // Timeout is in milliseconds, so a read waits up to 10 s for a reply.
                n6700Io.IO.Timeout = 10000;
                n6700Io.WriteString("*RST", true);
                n6700Io.WriteString("SYSTEM:ERROR?\n", true);
                qStr = n6700Io.ReadString();

                // Only a reply containing NO ERROR, in any case, passes; any other reply is thrown
                // with its raw text.
                if (!qStr.ToUpper().Contains("NO ERROR"))
                    throw new Exception("N6700 Error:\n" + qStr);
            }
        }

        /// <summary>
        /// The two strings are joined directly, so filePath needs its trailing separator. The file
        /// needs a CHANNELS line, then a SETUP DATA line, then one "enable,voltage,limit,measure"
        /// line per channel.
        /// </summary>
        public void readDcSetupData(String filePath, String fileName)
        {
            int numChan = 0;
            Boolean doneReadChan = false;

            // Clearing first means a failure before the CHANNELS line leaves the arrays null,
            // which openSmuOutputRelays reads as no setup.
            if (dcVoltage != null) dcVoltage = null;
            if (dcCurrLim != null) dcCurrLim = null;
            if (enableDcChan != null) enableDcChan = null;
            if (doCurrMeas != null) doCurrMeas = null;
       

            FileStream fs1 = new FileStream(filePath + fileName, FileMode.Open);
            TextReader tr = new StreamReader(fs1);
            String strLine;
            String[] strData;
            int ii;

            try
            {
                // Skips lines until one whose first field contains CHANNELS; its second field sets the
                // array sizes. A file without that line, or with a count of zero, is refused at end
                // of file.
                while (numChan == 0)
                {
                    strLine = tr.ReadLine();
                    if (strLine == null) throw new Exception("No CHANNELS count above zero in DC setup file:\n" + fileName);
                    strLine = strLine.ToUpper();
                    strData = strLine.Split(',');
                    if (strData[0].Contains("CHANNELS"))
                        numChan = Convert.ToInt32(strData[1]);
                }

                // A negative count makes these allocations throw OverflowException.
                dcVoltage = new double[numChan];
                dcCurrLim = new double[numChan];
                enableDcChan = new Boolean[numChan];
                doCurrMeas = new Boolean[numChan];


                while (doneReadChan == false)
                {
                    strLine = tr.ReadLine();
                    strLine = strLine.ToUpper();
                    if (strLine.Contains("SETUP DATA"))
                    {
                        // ii advances only on data lines, so header and comment lines take no
                        // channel slot.
                        for (ii = 0; ii < numChan; )
                        {
                            strLine = tr.ReadLine();
                            strLine = strLine.ToUpper();
                            // Filter out comment lines. 
                            if ((strLine.Contains("ENABLE")) || (strLine.Contains("//")))
                                continue;

                            strData = strLine.Split(',');

                            // For the line "TRUE,3.3,0.5,FALSE", channel index 0 is enabled at 3.3
                            // with a 0.5 limit and no current measurement. Numbers use the
                            // invariant '.' decimal point.
                            enableDcChan[ii] = Convert.ToBoolean(strData[0]);
                            dcVoltage[ii] = Convert.ToDouble(strData[1], CultureInfo.InvariantCulture);
                            dcCurrLim[ii] = Convert.ToDouble(strData[2], CultureInfo.InvariantCulture);
                            doCurrMeas[ii] = Convert.ToBoolean(strData[3]);
                            ii++;
                        }
                        doneReadChan = true;
                    }

                }
            }
            finally
            {
                // Runs even when parsing throws, so the file is released on both paths.
                tr.Close();
                fs1.Close();
            }
        }





        /// <summary>
        /// This needs an open session from initDcSmus and arrays from readDcSetupData. Channels
        /// that are not enabled are left as the reset put them.
        /// </summary>
        public void setupSmus()
        {

            String qStr;
            int numChan,ii;

            if (useDc == false)
                return;

            if (useAm4xx) { }
            else if (useN6700)
            {
                n6700MeasList = ""; 
                numChan = dcVoltage.Length;
                for (ii = 0; ii < numChan; ii++)
                {
                    if (enableDcChan[ii] ==  true)
                    {
                        // The invariant culture keeps '.' as the decimal point, so 3.3 on index 0
                        // becomes "VOLT 3.3,(@1)".
                        qStr = String.Format(CultureInfo.InvariantCulture, "VOLT {0},(@{1})", dcVoltage[ii], ii + 1);
                        n6700Io.WriteString(qStr, true);

                        qStr = String.Format(CultureInfo.InvariantCulture, "CURR:LIM {0},(@{1})", dcCurrLim[ii], ii + 1);
                        n6700Io.WriteString(qStr, true);

                        qStr = String.Format("CURR:PROT:STAT OFF,(@{0})", ii + 1);
                        n6700Io.WriteString(qStr, true);

                        if (doCurrMeas[ii] == true)
                        {
                            // The placeholders are swapped, so index 1 gives "SENS:SWE:POIN
                            // MIN,(@2)".
                            qStr = String.Format("SENS:SWE:POIN {1},(@{0})", ii + 1, "MIN");
                            n6700Io.WriteString(qStr, true);

                            // 0.0010 is formatted as "0.001".
                            qStr = String.Format(CultureInfo.InvariantCulture, "SENS:SWE:TINT {1},(@{0})", ii + 1, 0.0010);
                            n6700Io.WriteString(qStr, true);

                            qStr = String.Format("SENS:FUNC:CURR ON,(@{0})", ii + 1);
                            n6700Io.WriteString(qStr, true);

                            // Only enabled channels get here, so the list holds only channels that
                            // are both enabled and measured.
                            n6700MeasList = String.Format("{0}{1},", n6700MeasList, ii + 1);
                        }
                    }
                }
                // Each append leaves a trailing comma, and this strips it: "1,3," becomes "1,3".
                if (n6700MeasList.Length > 0)
                    n6700MeasList = n6700MeasList.Substring((0), (n6700MeasList.Length - 1));

                n6700Io.WriteString("SYSTEM:ERROR?\n", true);
                qStr = n6700Io.ReadString();

                if (!qStr.ToUpper().Contains("NO ERROR"))
                    throw new Exception("N6700 Error:\n" + qStr);
            }
        }

        /// <summary>
        /// Method to open all DC SMU output relays. 
        /// </summary>
        public void openSmuOutputRelays()
        {
            String qStr;
            int numChan, ii;

            // Without a setup file no channel was switched on, so there is none to switch off.
            if (useDc == false || dcVoltage == null)
                return;

            if (useAm4xx) { }
            else if (useN6700)
            {
                numChan = dcVoltage.Length;
                for (ii = 0; ii < numChan; ii++)
                {
                    if (enableDcChan[ii] == true)
                    {
                        // Opening the relays means turning the output off.
                        qStr = String.Format("OUTP OFF,(@{0})", ii + 1);
                        n6700Io.WriteString(qStr, true);
                    }
                }
                n6700Io.WriteString("SYSTEM:ERROR?\n", true);
                qStr = n6700Io.ReadString();

                if (!qStr.ToUpper().Contains("NO ERROR"))
                    throw new Exception("N6700 Error:\n" + qStr);
            }
        }


        /// <summary>
        /// Method to close all DC SMU output relays.
        /// </summary>
        public void closeSmuOutputRelays()
        {
            String qStr;
            int numChan, ii;

            if (useDc == false)
                return;

            if (useAm4xx) { }
            else if (useN6700)
            {
                numChan = dcVoltage.Length;
                for (ii = 0; ii < numChan; ii++)
                {
                    if (enableDcChan[ii] == true)
                    {
                        // Closing the relays means turning the output on. This has no null guard,
                        // so readDcSetupData must have run first.
                        qStr = String.Format("OUTP ON,(@{0})", ii + 1);
                        n6700Io.WriteString(qStr, true);
                    }
                }
                n6700Io.WriteString("SYSTEM:ERROR?\n", true);
                qStr = n6700Io.ReadString();

                if (!qStr.ToUpper().Contains("NO ERROR"))
                    throw new Exception("N6700 Error:\n" + qStr);
            }
        }


        public void closeDcSmus()
        {
            String qStr;

            // Closing the window after Close finds the session already closed.
            if (useDc == false || n6700Io == null)
                return;

            if (useAm4xx) { }
            else if (useN6700)
            {
                // Shutdown turns outputs off, then closes the session.
                openSmuOutputRelays();

                n6700Io.WriteString("SYSTEM:ERROR?\n", true);
                qStr = n6700Io.ReadString();

                if (!qStr.ToUpper().Contains("NO ERROR"))
                    throw new Exception("N6700 Error:\n" + qStr);
                // Nulling the session makes later closeDcSmus calls return at the guard.
                n6700Io.IO.Close();
                n6700Io = null;
            }
        }


        /// <summary>
        /// Method to measure current on all channels with current measurements enabled.
        /// The measurement times are logged. 
        /// </summary>
        public void measCurrent()
        {
            int idx = 0;
            // The clock starts before the guards, so the logged time covers the query, parsing and
            // error check.
            sw1.Reset();
            sw1.Start();

            String qStr, qResponse;
            int numChan, ii;

            if (useDc == false)
                return;

            if (useAm4xx) { }
            else if (useN6700)
            {
                numChan = dcVoltage.Length;
                if (n6700MeasList.Length == 0)
                    return;

                // A single query covers every listed channel. The reply has one comma-separated
                // value per channel, in list order.
                qStr = String.Format("MEAS:CURR? (@{0})", n6700MeasList);
                n6700Io.WriteString(qStr, true);
                qResponse = n6700Io.ReadString();

                String[] currResponse = qResponse.Split(',');

                for (ii = 0; ii < numChan; ii++)
                {
                    if (doCurrMeas[ii] == true)
                    {
                        // idx steps through the reply fields while ii walks the channels. Values
                        // are assigned in ascending order to the channels whose doCurrMeas is set.
                        dataLog.measCurr[dataLog.testIndex, ii] = Convert.ToDouble(currResponse[idx], CultureInfo.InvariantCulture);
                        idx++;
                    }
                }

                n6700Io.WriteString("SYSTEM:ERROR?\n", true);
                qResponse = n6700Io.ReadString();

                if (!qResponse.ToUpper().Contains("NO ERROR"))
                    throw new Exception("N6700 Error:\n" + qResponse);
            

                // There is one slot per measured channel plus a final slot for the elapsed time;
                // two measured channels give three entries.
                String[] dataNames = new String[idx + 1];
                String[] dataUnits = new String[idx + 1];
                String[] dataFormat = new String[idx + 1];
                double[] data = new double[idx + 1];

                int ind = 0;

                for (ii = 0; ii < numChan; ii++)
                {
                    if (doCurrMeas[ii] == true)
                    {
                        dataNames[ind] = "DC Chan " + (ii + 1).ToString();
                        dataUnits[ind] = "mAmps";
                        dataFormat[ind] = "0.0000";
                        // Stored values are in amps and logged in milliamps, so 0.0125 becomes
                        // 12.5.
                        data[ind] = dataLog.measCurr[dataLog.testIndex, ii] * 1000;
                        ind++;
                    }
                }

                dataNames[dataNames.Length - 1] = "Curr Time";
                dataUnits[dataNames.Length - 1] = "ms";
                dataFormat[dataNames.Length - 1] = "0";
                // The time is read after the error check, so it includes that round trip.
                data[dataNames.Length - 1] = sw1.ElapsedMilliseconds;

                dataLog.logDataItems(dataNames, dataUnits, dataFormat, data);

            } // end else if usedN6700
        }
    }
}
