/*
 * Drives PowerAmpDemoGUI through its own controls on the simulated bench, finding them by name and
 * clicking them as a user would. open and close wrap each test so it starts from default settings,
 * deleting the saved last state before the window opens and after it closes. Operator stands in
 * for the user at dialogs: op.file answers file dialogs and null cancels them. onMessage reacts to
 * prompts, onIdle acts while a run is in progress, and messages collects what was shown. Most
 * tests therefore end by asserting that nothing unexpected was reported. init picks the analyzer
 * model and two measurement applications and clicks Init, which every run-oriented test needs
 * first.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using PowerAmpDemoNS;
using SimBench;
using Xunit;

namespace PowerAmpDemo.Tests
{
    // The main window's jobs, through its own controls
    public class WindowTests
    {
        /// <summary>
        /// The window writes this file when it closes and reads it back when it opens.
        /// </summary>
        private static readonly string lastState = Path.Combine(Application.StartupPath, "lastState.xml");

        private static T find<T>(Control form, string name) where T : Control
        {
            // Searches all nested controls. Single fails the test if the name is missing or
            // appears more than once.
            return (T)form.Controls.Find(name, true).Single();
        }

        // Clicks a button as a user does, first bringing up the tab pages it sits on
        private static void click(Control form, string name)
        {
            Button button = find<Button>(form, name);
            // Walks from the button out through its parents and selects each tab page on the way,
            // outer pages included.
            for (Control c = button; c != null; c = c.Parent)
            {
                TabPage page = c as TabPage;
                if (page != null) ((TabControl)page.Parent).SelectedTab = page;
            }
            // Lets the tab switch take effect before the click.
            Application.DoEvents();
            // PerformClick raises Click only when the button can be selected, which requires it to
            // be visible.
            button.PerformClick();
        }

        private static void select(ListBox box, params string[] items)
        {
            // Replaces the whole selection. An item not in the list makes IndexOf return −1, and
            // SetSelected then throws.
            box.ClearSelected();
            foreach (string item in items) box.SetSelected(box.Items.IndexOf(item), true);
        }

        private static PowerAmpDemoGUI open()
        {
            // Makes relative paths resolve against the application folder.
            Environment.CurrentDirectory = Application.StartupPath;
            File.Delete(lastState);
            PowerAmpDemoGUI gui = new PowerAmpDemoGUI();
            gui.Show();
            // Lets the shown window handle its pending messages before the test drives it.
            Application.DoEvents();
            return gui;
        }

        private static void close(PowerAmpDemoGUI gui)
        {
            gui.Close();
            // Deletes the state file again, so the state this test left is not picked up by the
            // next test.
            File.Delete(lastState);
        }

        private static void init(PowerAmpDemoGUI gui, string model)
        {
            find<ComboBox>(gui, "vsaResourceCBox").SelectedItem = model;
            select(find<ListBox>(gui, "xAppListBox"), "WCDMA", "LTE");
            click(gui, "initButton");
        }

        [Fact]
        public void windowOpensWithTheAliasesListsFrequenciesAndLastState()
        {
            using (Operator op = new Operator())
            {
                PowerAmpDemoGUI gui = open();
                find<NumericUpDown>(gui, "pOutUpDown").Value = 8;
                // Closing saves the 8 into the last-state file.
                gui.Close();
                Assert.True(File.Exists(lastState));

                // A second window, opened without open(), so the file is not deleted and its 8
                // comes back.
                gui = new PowerAmpDemoGUI();
                gui.Show();
                Assert.Equal(new object[] { "M9393A", "M9391A" }, find<ComboBox>(gui, "vsaResourceCBox").Items.Cast<object>());
                Assert.Equal(17, find<ListBox>(gui, "testListBox").Items.Count);
                Assert.Equal(8, find<ListBox>(gui, "measListBox").Items.Count);
                Assert.Equal(8, find<ListBox>(gui, "xAppListBox").Items.Count);
                Assert.Equal(8, find<NumericUpDown>(gui, "pOutUpDown").Value);
                // Grid cells hold frequencies formatted with "N0" in the current culture, so the
                // expectation is built the same way.
                Assert.Equal((1.7e9).ToString("N0"), find<DataGridView>(gui, "testFreqGrid").Rows[0].Cells[0].Value);
                Assert.Equal((5.8e9).ToString("N0"), find<DataGridView>(gui, "testFreqGrid").Rows[2].Cells[1].Value);
                close(gui);
                Assert.Empty(op.messages);
            }
        }

        [Theory]
        [InlineData("M9393A")]
        [InlineData("M9391A")]
        public void initRunAbortAndCloseFromTheWindow(string model)
        {
            using (Operator op = new Operator())
            {
                // Notes the log files already in temp, so the one this run writes is the single
                // new file.
                string[] earlierLogs = Directory.GetFiles(Path.GetTempPath(), "logFile*.csv");
                PowerAmpDemoGUI gui = open();
                init(gui, model);
                Assert.Equal("Initialization Complete", find<StatusStrip>(gui, "statusStrip1").Items["testStatusLabel"].Text);
                Assert.True(find<Button>(gui, "runSelectedTestsButton").Enabled);

                select(find<ListBox>(gui, "testListBox"), "WCDMA", "LTE 5 MHz");
                select(find<ListBox>(gui, "measListBox"), "ACPR", "EVM");
                find<CheckBox>(gui, "logDataBox").Checked = true;
                // Two passes with Pout raised by 1 dB between them: 6 then 7 dBm. They appear as
                // the rows at index 8 and 9 of a ten-line log.
                find<NumericUpDown>(gui, "repeatCount").Value = 2;
                find<NumericUpDown>(gui, "poutIncement").Value = 1;
                click(gui, "runSelectedTestsButton");
                TextBox results = find<TextBox>(gui, "resultsBox");
                Assert.Contains("Pout     7.00 dBm", results.Text);
                Assert.Contains("EVM (RMS)", results.Text);
                string logFile = Directory.GetFiles(Path.GetTempPath(), "logFile*.csv").Except(earlierLogs).Single();
                string[] rows = File.ReadAllLines(logFile);
                Assert.Equal(10, rows.Length);
                Assert.Contains(",6.00,", rows[8]);
                Assert.Contains(",7.00,", rows[9]);

                click(gui, "copyTextbutton");
                // Copy puts exactly the results text on the clipboard.
                Assert.Equal(results.Text, Clipboard.GetText());
                click(gui, "clearResultsButton");
                Assert.Equal("", results.Text);

                find<CheckBox>(gui, "logDataBox").Checked = false;
                find<NumericUpDown>(gui, "repeatCount").Value = 100;
                // The Operator clicks Abort while the 100-pass run is going. The hook is reset
                // afterwards, so later waits do nothing.
                op.onIdle = () => click(gui, "abortButton");
                click(gui, "runSelectedTestsButton");
                op.onIdle = () => { };
                string status = find<StatusStrip>(gui, "statusStrip1").Items["testStatusLabel"].Text;
                // The fourth word of the status is a number between 1 and 99, so the run ended
                // before its 100 passes.
                Assert.InRange(int.Parse(status.Split(' ')[3]), 1, 99);

                click(gui, "closeButton");
                // Close turns the RF off and re-enables Init.
                Assert.False(Bench.rfOn);
                Assert.True(find<Button>(gui, "initButton").Enabled);
                close(gui);
                Assert.Empty(op.messages);
                File.Delete(logFile);
            }
        }

        [Fact]
        public void stateIsSavedRecalledAndResetToDefaults()
        {
            string path = ProgramTests.folder();
            using (Operator op = new Operator())
            {
                PowerAmpDemoGUI gui = open();
                NumericUpDown pout = find<NumericUpDown>(gui, "pOutUpDown");
                ListBox tests = find<ListBox>(gui, "testListBox");
                pout.Value = 9;
                select(tests, "GSM", "LTE 10 MHz");
                // op.file answers the save dialog with this path.
                op.file = path + "state.xml";
                click(gui, "saveStateButton");

                pout.Value = 3;
                select(tests, "CW");
                // null cancels the dialog, so the 3 dBm setting and the CW selection are never
                // written.
                op.file = null;
                click(gui, "saveStateButton");
                op.file = path + "state.xml";
                // Recall restores the saved 9 dBm and both selected tests.
                click(gui, "recallStateButton");
                Assert.Equal(9, pout.Value);
                Assert.Equal(new object[] { "GSM", "LTE 10 MHz" }, tests.SelectedItems.Cast<object>());

                // Reset returns to the 6 dBm default with no tests selected.
                click(gui, "resetGuiButton");
                Assert.Equal(6, pout.Value);
                Assert.Empty(tests.SelectedItems);
                close(gui);
                Assert.Empty(op.messages);
            }
        }

        [Fact]
        public void calibrationAndSetupFilesLoadFromTheWindow()
        {
            string path = ProgramTests.folder();
            File.WriteAllText(path + "freqs.csv", "Cell Freqs,2\nWLAN Freqs,1\nCell Data\n8.0e8\n9.0e8\nWLAN Data\n5.5e9\n");
            File.WriteAllText(path + "dc.csv", "Channels,1\nSetup Data\nTRUE,3.4,1.0,TRUE\n");
            File.WriteAllText(path + "rffe.csv", "Commands,1\nCommand Data\n15,28,56,TRUE\n");
            using (Operator op = new Operator())
            {
                // Handles the cable prompt as the program calibration test does: the DUT leaves
                // the bench path until it is reset after the calibration run.
                op.onMessage = text => { if (text.StartsWith("Connect DUT input cable to DUT output cable")) Bench.dutInPath = false; };
                PowerAmpDemoGUI gui = open();
                DataGridView freqGrid = find<DataGridView>(gui, "testFreqGrid");
                op.file = path + "freqs.csv";
                click(gui, "loadTestFreqsButton");
                Assert.Equal((9e8).ToString("N0"), freqGrid.Rows[1].Cells[0].Value);
                // Defaults bring back the built-in frequencies, with 1.9 GHz in the third row.
                click(gui, "freqDefaultsButton");
                Assert.Equal((1.9e9).ToString("N0"), freqGrid.Rows[2].Cells[0].Value);
                op.file = path + "dc.csv";
                click(gui, "loadDcSetupButton");
                // Voltages are shown with three decimals.
                Assert.Equal("3.400", find<DataGridView>(gui, "dcSetupGrid").Rows[0].Cells[2].Value);
                op.file = path + "rffe.csv";
                click(gui, "loadRffeButton");
                DataGridView rffeGrid = find<DataGridView>(gui, "rffeGridView");
                // The readback column shows "---" until a run with RFFE enabled reads back the 56
                // that was written.
                Assert.Equal("---", rffeGrid.Rows[0].Cells[4].Value);

                click(gui, "loadNominalCalButton");
                find<CheckBox>(gui, "rffeBox").Checked = true;
                find<TextBox>(gui, "rffeResourceBox").Text = "ASRL9::INSTR";
                init(gui, "M9393A");
                select(find<ListBox>(gui, "testListBox"), "CW");
                select(find<ListBox>(gui, "measListBox"), "Power Servo Only");
                click(gui, "runSelectedTestsButton");
                Assert.Equal("56", rffeGrid.Rows[0].Cells[4].Value);

                find<TextBox>(gui, "sensorResourceBox").Text = "GPIB0::13::INSTR";
                // With the dialog cancelled, calibration does not start and nothing is shown.
                op.file = null;
                click(gui, "runCalButton");
                Assert.Empty(op.messages);
                op.file = path + "cal.csv";
                click(gui, "runCalButton");
                Bench.dutInPath = true;
                Assert.Equal(path + "cal.csv", find<TextBox>(gui, "calFileBox").Text);
                Assert.Equal("Input Freqs, 6", File.ReadAllLines(path + "cal.csv")[0]);
                // Drops the expected calibration prompts from the record.
                op.messages.RemoveAll(m => m.Contains("Calibration") || m.StartsWith("Zero") || m.StartsWith("Connect"));

                click(gui, "loadNominalCalButton");
                // Nominal calibration clears the file box. Load Cal then opens the file op.file
                // still names.
                Assert.Equal("", find<TextBox>(gui, "calFileBox").Text);
                click(gui, "loadCalButton");
                Assert.Equal(path + "cal.csv", find<TextBox>(gui, "calFileBox").Text);
                close(gui);
            }
        }

        [Fact]
        public void interactiveEtSweepsTheIqDelayOnTheInitialisedInstruments()
        {
            using (Operator op = new Operator())
            {
                PowerAmpDemoGUI gui = open();
                find<CheckBox>(gui, "etArbBox").Checked = true;
                find<TextBox>(gui, "arbResourceBox").Text = "PXI19::15::0::INSTR";
                init(gui, "M9393A");
                CheckBox interactive = find<CheckBox>(gui, "debugTestBox");
                interactive.Checked = true;
                // Ticking the interactive box opens the TestPlan_SFP window, found as the only one
                // open.
                TestPlan_SFP window = Application.OpenForms.OfType<TestPlan_SFP>().Single();
                // The sweep controls are taken in the order they appear in the window's control
                // collection.
                NumericUpDown[] sweep = window.Controls.OfType<NumericUpDown>().ToArray();
                sweep[0].Value = 2;
                sweep[1].Value = 2;
                sweep[2].Value = 1;
                // The window's single button runs the LTE 5 MHz sweep on the instruments Init
                // already set up.
                window.Controls.OfType<Button>().Single().PerformClick();
                string results = window.Controls.OfType<TextBox>().Single().Text;
                Assert.Contains("LTE FDD 5 MHz Test", results);
                Assert.Contains("ACPR1L", results);
                // Every delay from 211 to 215 ns is reported. The bench is left at the last one,
                // 215 ns, on the 1.9 GHz carrier with the LTE_5MHz waveform.
                for (int delay = 211; delay <= 215; delay++) Assert.Contains("IQ Delay = " + delay + "ns", results);
                Assert.Equal(1.9e9, Bench.carrier);
                Assert.Equal("LTE_5MHz", Instrument.open("PXI19::15::0::INSTR").settings["SOURCE1:FUNCTION:ARBITRARY"]);
                Assert.Equal(215e-9, Bench.basebandDelay, 12);
                interactive.Checked = false;
                // Unticking the box closes and disposes the window.
                Assert.True(window.IsDisposed);
                close(gui);
                Assert.Empty(op.messages);
            }
        }

        // The points a monitor's handler plotted in one of its charts
        private static double[] plotted(Form monitor, string chart)
        {
            var points = find<Chart>(monitor, chart).Series["Spectrum"].Points;
            // The series' points keep their Y values in a private field named "Y", read here by
            // reflection. The cast throws if that field is not a List<double>.
            return ((System.Collections.Generic.List<double>)points.GetType().GetField("Y", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(points)).ToArray();
        }

        private static double measure(Form vsa, int mode, string button, string result)
        {
            find<ComboBox>(vsa, "acqModeBox").SelectedIndex = mode;
            click(vsa, button);
            return Convert.ToDouble(find<TextBox>(vsa, result).Text);
        }

        [Theory]
        [InlineData("M9393A", "vsaMonitor_M9393A")]
        [InlineData("M9391A", "vsaMonitor")]
        public void localControlOpensTheMonitorsThatDriveTheInstruments(string model, string vsaMonitor)
        {
            using (Operator op = new Operator())
            {
                PowerAmpDemoGUI gui = open();
                init(gui, model);
                // The X-App on the hislip resource records the DISP:ENAB and INIT:CONT settings
                // the window sends.
                XApp xApp = XApp.open("TCPIP0::localhost::hislip0::INSTR");
                CheckBox display = find<CheckBox>(gui, "showXappBox");
                display.Checked = false;
                Assert.Equal("OFF", xApp.settings["DISP:ENAB"]);
                display.Checked = true;
                Assert.Equal("ON", xApp.settings["DISP:ENAB"]);

                CheckBox localXApp = find<CheckBox>(gui, "LocalxApp");
                // Local X-App control sets INIT:CONT to 1 and opens the generator monitor.
                // Unticking closes the monitor and sets INIT:CONT back to 0.
                localXApp.Checked = true;
                Assert.Equal("1", xApp.settings["INIT:CONT"]);
                Form vsg = Application.OpenForms.Cast<Form>().Single(f => f.Name == "vsgMonitor");
                find<NumericUpDown>(vsg, "Amp_dBmControl").Value = -12;
                // The monitor's amplitude control drives the bench level directly.
                Assert.Equal(-12, Bench.level);
                localXApp.Checked = false;
                Assert.True(vsg.IsDisposed);
                Assert.Equal("0", xApp.settings["INIT:CONT"]);

                CheckBox localVsa = find<CheckBox>(gui, "localM9391");
                localVsa.Checked = true;
                Form vsa = Application.OpenForms.Cast<Form>().Single(f => f.Name == vsaMonitor);
                vsg = Application.OpenForms.Cast<Form>().Single(f => f.Name == "vsgMonitor");
                // The Update button must lie inside the monitor's client area rather than be
                // clipped off.
                Assert.True(vsa.ClientRectangle.Contains(find<Button>(vsa, "UpdateButton").Bounds));
                Assert.Equal("0.22", find<NumericUpDown>(vsa, "iqFilterAlphaControl").Text);
                // The generator's carrier alone, 16 dB up in the amplifier, 7 dB down in the cables
                find<CheckBox>(vsg, "ModEnableControl").Checked = false;
                find<NumericUpDown>(vsg, "Amp_dBmControl").Value = -10;
                // −10 + 16 − 7 = −1 dBm; with −13 dBm in, the result is −4 dBm.
                Assert.Equal(-1, measure(vsa, 2, "measPwrButton", "measPowerBox"), 1);
                find<NumericUpDown>(vsg, "Amp_dBmControl").Value = -13;
                Assert.Equal(-4, measure(vsa, 2, "measPwrButton", "measPowerBox"), 1);
                // With the power measurement offset by 1 MHz, the reading is the carrier level
                // plus Bench.aclr.
                find<NumericUpDown>(vsa, "pwrOffsetFreqControl").Value = 1;
                Assert.Equal(-4 + Bench.aclr, measure(vsa, 2, "measPwrButton", "measPowerBox"), 1);
                click(vsa, "UpdateButton");
                // Update keeps the offset the user entered.
                Assert.Equal(1, find<NumericUpDown>(vsa, "pwrOffsetFreqControl").Value);
                Assert.Equal(-4, measure(vsa, 1, "measSpectrum", "specPeak"), 1);
                Assert.Equal(-4, measure(vsa, 3, "fftMeas", "fftPowerBox"), 1);
                Assert.NotEmpty(plotted(vsa, "fftChart"));
                measure(vsa, 0, "measIq", "iqMeasTimeBox");
                // The IQ trace peaks at the −4 dBm carrier level.
                Assert.Equal(-4, plotted(vsa, "iqChart").Max(), 0);
                // Without signal the 3.84 MHz channel holds the floor of its 196.6 bins, less the Hann window's 1.5
                find<CheckBox>(vsg, "RfEnableControl").Checked = false;
                // 196.6 / 1.5 is about 131 bins' worth of noise, roughly 21.2 dB above
                // Bench.floor.
                Assert.Equal(Bench.floor + 10 * Math.Log10(3.84e6 / (5e6 / 256) / 1.5), measure(vsa, 3, "fftMeas", "fftPowerBox"), 0.01);
                // A channel wider than the 5 MHz FFT has no power, nor a peak from the last measurement
                find<NumericUpDown>(vsa, "filterBwControl").Value = 6;
                click(vsa, "fftMeas");
                Assert.Equal("---", find<TextBox>(vsa, "fftPowerBox").Text);
                Assert.Equal("---", find<TextBox>(vsa, "fftPeak").Text);
                // The HDR flat top window the analyzer is left on shows when the monitor opens again
                find<ComboBox>(vsa, "fftWindowBox").SelectedIndex = 3;
                localVsa.Checked = false;
                // Unticking local VSA control closes both monitors.
                Assert.True(vsa.IsDisposed && vsg.IsDisposed);

                localVsa.Checked = true;
                vsa = Application.OpenForms.Cast<Form>().Single(f => f.Name == vsaMonitor);
                // The analyzer's window choice, index 3, comes back into the reopened monitor.
                Assert.Equal(3, find<ComboBox>(vsa, "fftWindowBox").SelectedIndex);
                click(gui, "closeButton");
                Assert.False(find<Button>(gui, "runSelectedTestsButton").Enabled);
                // Close leaves only the main window open.
                Assert.Equal(new[] { gui }, Application.OpenForms.Cast<Form>());
                close(gui);
                Assert.Empty(op.messages);
            }
        }

        [Fact]
        public void usersGuideOpensInTheHelpViewer()
        {
            PowerAmpDemoGUI gui = open();
            click(gui, "viewHelpButton");
            HelpViewer viewer = Application.OpenForms.OfType<HelpViewer>().Single();
            Assert.Single(viewer.Controls.OfType<WebBrowser>());
            // The user guide must ship in the application folder.
            Assert.True(File.Exists(Path.Combine(Application.StartupPath, "Agilent PXI Power Amp Demo Program User Guide.pdf")));
            viewer.Close();
            close(gui);
        }

        [Fact]
        public void runAndLocalXAppAreOfferedOnlyWhileTheInstrumentsAreUp()
        {
            using (Operator op = new Operator())
            {
                PowerAmpDemoGUI gui = open();
                Button run = find<Button>(gui, "runSelectedTestsButton");
                CheckBox localXApp = find<CheckBox>(gui, "LocalxApp");
                click(gui, "initButton");
                // Init without a VSA resource is refused with a single message. Ticking and
                // unticking the interactive box then enables nothing.
                Assert.StartsWith("VSA Resource must be", op.messages.Single());
                CheckBox interactive = find<CheckBox>(gui, "debugTestBox");
                interactive.Checked = true;
                interactive.Checked = false;
                Assert.False(run.Enabled || localXApp.Enabled);

                // The supply reports an error at Init
                Instrument.open("GPIB0::8::INSTR").write("VOLT 80,(@1)");
                find<CheckBox>(gui, "dcSmuBox").Checked = true;
                find<TextBox>(gui, "dcResourceStringBox").Text = "GPIB0::8::INSTR";
                init(gui, "M9393A");
                // The out-of-range voltage written straight to the supply is reported at Init, and
                // Run and Close stay disabled. A second Init then succeeds.
                Assert.Contains("N6700 Error", op.messages.Last());
                Assert.False(run.Enabled || find<Button>(gui, "closeButton").Enabled);
                init(gui, "M9393A");
                Assert.True(run.Enabled && localXApp.Enabled);

                localXApp.Checked = true;
                click(gui, "closeButton");
                // Close also turns local X-App control off and disables it.
                Assert.False(run.Enabled || localXApp.Enabled);
                close(gui);
                // The two messages are the missing VSA resource and the supply error.
                Assert.Equal(2, op.messages.Count);
            }
        }

        [Fact]
        public void localXAppStaysOffAfterARunWithoutXApps()
        {
            using (Operator op = new Operator())
            {
                PowerAmpDemoGUI gui = open();
                // Initialises without the measurement applications.
                find<CheckBox>(gui, "useM9000Box").Checked = false;
                init(gui, "M9391A");
                select(find<ListBox>(gui, "testListBox"), "CW");
                select(find<ListBox>(gui, "measListBox"), "Power Servo Only");
                click(gui, "runSelectedTestsButton");
                Assert.False(find<CheckBox>(gui, "LocalxApp").Enabled);
                close(gui);
                Assert.Empty(op.messages);
            }
        }

        [Fact]
        public void recallingAStateWithoutAFrequencyFileKeepsTheLoadedFrequencies()
        {
            string path = ProgramTests.folder();
            File.WriteAllText(path + "freqs.csv", "Cell Freqs,2\nWLAN Freqs,1\nCell Data\n8.0e8\n9.0e8\nWLAN Data\n5.5e9\n");
            // A state file holding only the output power, with no frequency file entry.
            File.WriteAllText(path + "pout.xml", "<FormState><NumericUpDown Name=\"pOutUpDown\">9</NumericUpDown></FormState>");
            using (Operator op = new Operator())
            {
                PowerAmpDemoGUI gui = open();
                op.file = path + "freqs.csv";
                click(gui, "loadTestFreqsButton");
                op.file = path + "pout.xml";
                click(gui, "recallStateButton");
                Assert.Equal(9, find<NumericUpDown>(gui, "pOutUpDown").Value);
                // The loaded frequency file name and its grid survive the recall.
                Assert.Equal(path + "freqs.csv", find<TextBox>(gui, "testFreqFileBox").Text);
                Assert.Equal((9e8).ToString("N0"), find<DataGridView>(gui, "testFreqGrid").Rows[1].Cells[0].Value);
                close(gui);
                Assert.Empty(op.messages);
            }
        }
    }
}
