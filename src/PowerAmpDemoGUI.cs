/*
 * Drives a power-amplifier test bench from one window. Every action goes through the single
 * PowerAmpDemoProgram in TestProgram and its vsag, etArb, dcSmu, dio and dataLog parts. Startup
 * fills the selection lists, offers the VSA aliases found in the IVI configuration store, and
 * restores the last saved control values. Init checks the chosen alias, creates vsag, loads
 * calibration and copies the instrument settings before initializeInstruments. Run Selected Tests
 * then repeats the selected tests on the UI thread, pumping messages so Abort is seen between
 * passes. Close and window closing shut the instruments, and window closing also saves the control
 * values for the next start.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using Ivi.ConfigServer.Interop;

namespace PowerAmpDemoNS
{
    /// <summary>
    /// Main window of the bench. Instruments exist only between Init and Close. While they exist,
    /// Run Selected Tests, Local X-App and Local VSA are enabled; before Init, and again after
    /// Close, they are not.
    /// </summary>
    public class PowerAmpDemoGUI : System.Windows.Forms.Form
    {
        /// <summary>
        /// Stays null unless the Interactive ET box is checked. Unchecking the box disposes the
        /// window and sets this back to null.
        /// </summary>
        TestPlan_SFP myTestplan_SFP;
        /// <summary>
        /// A new HelpViewer replaces this reference on each View Users Guide click, and this form
        /// does not close the earlier window.
        /// </summary>
        HelpViewer myHelpViewer;
        /// <summary>
        /// Created with the form, before the constructor body runs, so configLists and the state
        /// recall in the constructor can already use it.
        /// </summary>
        PowerAmpDemoProgram TestProgram = new PowerAmpDemoProgram();
        /// <summary>
        /// The number of passes the run loop makes. It is copied from repeatCount when a run
        /// starts, which the designer limits to 1 to 1000.
        /// </summary>
        int timesToRun;
        /// <summary>
        /// The Abort button sets this and the run loop reads it. It is checked only at the end of
        /// each pass, so the current pass always finishes first.
        /// </summary>
        bool abortTest;
        /// <summary>
        /// Holds the file name only, not the folder. It stays null until a logged run starts in
        /// this session. openDataLogButton adds the system's temporary folder to it.
        /// </summary>
        string lastDataLog;

        /// <summary>
        /// Dispose releases this container when it is not null, before the base form's own cleanup.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button initButton;
        private System.Windows.Forms.TextBox vsgResourceStringBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox vsaResourceStringBox;
        private System.Windows.Forms.CheckBox simulateBox;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel errorStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel testStatusLabel;
        private System.Windows.Forms.TextBox resultsBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown repeatCount;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// When this is checked at run start, the run writes a new CSV in the system temporary
        /// folder and records its name in lastDataLog.
        /// </summary>
        private System.Windows.Forms.CheckBox logDataBox;
        private System.Windows.Forms.Button runSelectedTestsButton;
        private System.Windows.Forms.Button clearResultsButton;
        /// <summary>
        /// Checked in the designer. Its value becomes dataLog.updateResultWindow once, at the start
        /// of each run.
        /// </summary>
        private System.Windows.Forms.CheckBox showResultsBox;
        private System.Windows.Forms.Button copyTextbutton;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Disabled until Init succeeds. It is disabled again during runs and while Local VSA or
        /// the interactive window is active. Checking it hands the X-App and VSG to local control.
        /// </summary>
        private System.Windows.Forms.CheckBox LocalxApp;
        private System.Windows.Forms.ListBox testListBox;
        private System.Windows.Forms.ListBox measListBox;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Checked in the designer. At Init its value becomes vsag.useM9300, which also decides
        /// whether Local X-App can be enabled. The box is locked between Init and Close.
        /// </summary>
        private System.Windows.Forms.CheckBox useM9000Box;
        private System.Windows.Forms.Button abortButton;
        /// <summary>
        /// Checked in the designer. Once vsag exists, changes reach the X-App display at once.
        /// Before that they take effect only through the copy made at Init.
        /// </summary>
        private System.Windows.Forms.CheckBox showXappBox;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox calFileBox;
        private System.Windows.Forms.Button loadCalButton;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        /// <summary>
        /// Pout tolerance in dB, 0 to 3 in 0.1 steps, default 0.1. It is copied to
        /// TestProgram.poutMargin.
        /// </summary>
        private System.Windows.Forms.NumericUpDown toleranceUpDown;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// Expected gain in dB, -40 to +40, default 16. It is copied to TestProgram.targetGain.
        /// </summary>
        private System.Windows.Forms.NumericUpDown gainUpDown;
        private System.Windows.Forms.Label label8;
        /// <summary>
        /// Base output-power target in dBm, -40 to +35, default 6. Each run pass adds the increment
        /// to this value before calling runSelectedTests.
        /// </summary>
        private System.Windows.Forms.NumericUpDown pOutUpDown;
        private System.Windows.Forms.DataGridView testFreqGrid;
        private System.Windows.Forms.Button loadTestFreqsButton;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox testFreqFileBox;
        private System.Windows.Forms.Button loadNominalCalButton;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        /// <summary>
        /// Flat input loss in dB, 0 to 20, default 1. initCalData uses it only when no calibration
        /// file path is set, or when Load is pressed.
        /// </summary>
        private System.Windows.Forms.NumericUpDown inputLossUpDown;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        /// <summary>
        /// Flat output loss in dB, 0 to 30, default 6. It is passed to initCalData together with
        /// the input loss.
        /// </summary>
        private System.Windows.Forms.NumericUpDown outputLossUpDown;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button resetGuiButton;
        private System.Windows.Forms.Button recallStateButton;
        private System.Windows.Forms.Button saveStateButton;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.DataGridViewTextBoxColumn cellFreqsColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn wlanFreqColumn;
        /// <summary>
        /// The Local VSA box. Before Init its handler unchecks it again. After Init it starts or
        /// stops the VSG and VSA monitors together.
        /// </summary>
        private System.Windows.Forms.CheckBox localM9391;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ListBox xAppListBox;
        private System.Windows.Forms.Button freqDefaultsButton;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        /// <summary>
        /// Power step in dB per pass, 0 to 5 in 0.1 steps, default 0. The run loop reads it
        /// directly, and setTestProgramValues does not.
        /// </summary>
        private System.Windows.Forms.NumericUpDown poutIncement;
        private System.Windows.Forms.Button viewHelpButton;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.TextBox rffeResourceBox;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.CheckBox rffeBox;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.RadioButton n6700Button;
        private System.Windows.Forms.RadioButton pxiSmuButton;
        private System.Windows.Forms.TextBox dcResourceStringBox;
        private System.Windows.Forms.CheckBox dcSmuBox;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox arbSelectBox;
        private System.Windows.Forms.RadioButton e33522bButton;
        private System.Windows.Forms.RadioButton m9330Button;
        private System.Windows.Forms.TextBox arbResourceBox;
        private System.Windows.Forms.CheckBox etArbBox;
        private System.Windows.Forms.Label label23;
        /// <summary>
        /// The Interactive ET box. Each check opens a new TestPlan_SFP window on the shared
        /// TestProgram, and unchecking disposes that window.
        /// </summary>
        private System.Windows.Forms.CheckBox debugTestBox;
        /// <summary>
        /// Align VSA on First DUT. At run start it is copied to vsag.alignVsa, after
        /// initVsagAlignments has reset the alignments.
        /// </summary>
        private System.Windows.Forms.CheckBox alignVsaBox;
        /// <summary>
        /// Align VSG on First DUT. At run start it is copied to vsag.alignVsg, at the same point as
        /// the VSA flag.
        /// </summary>
        private System.Windows.Forms.CheckBox alignVsgBox;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.CheckBox dynamicEvmBox;
        private System.Windows.Forms.Label label28;
        /// <summary>
        /// Duty cycle in percent, 1 to 100 with one decimal, default 50. It is stored in
        /// TestProgram as a fraction.
        /// </summary>
        private System.Windows.Forms.NumericUpDown wlanDutyCycle;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label31;
        /// <summary>
        /// Lead time in microseconds, 0.1 to 100 with one decimal, default 10. It is stored in
        /// seconds.
        /// </summary>
        private System.Windows.Forms.NumericUpDown dcLeadTime_us;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        /// <summary>
        /// Lag time, with the same range and default as the lead time. It is also stored in
        /// seconds.
        /// </summary>
        private System.Windows.Forms.NumericUpDown dcLagTime_us;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        /// <summary>
        /// Pulse amplitude in volts, 0.1 to 5, default 2.5. It is passed through unchanged.
        /// </summary>
        private System.Windows.Forms.NumericUpDown pulseVoltageControl;
        private System.Windows.Forms.TabPage tabPage7;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.Button openDataLogButton;
        /// <summary>
        /// SEM averages, 1 to 100, default 5. These are whole numbers, so the int cast drops
        /// nothing.
        /// </summary>
        private System.Windows.Forms.NumericUpDown semAverages;
        private System.Windows.Forms.Label label37;
        /// <summary>
        /// EVM averages, 1 to 100, default 1.
        /// </summary>
        private System.Windows.Forms.NumericUpDown evmAverages;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label36;
        /// <summary>
        /// Trigger delay in nanoseconds, 0 to 2000 with one decimal. It has no ValueChanged
        /// handler, so a change reaches etArb.arbTrigDelay only when setTestProgramValues next
        /// runs.
        /// </summary>
        private System.Windows.Forms.NumericUpDown dEvmDelay;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.RadioButton powerServoButton;
        /// <summary>
        /// Only the FFT button of this pair has a CheckedChanged handler. Radio buttons in one
        /// group raise it on both check and uncheck, so picking either mode still fires
        /// TestProgram_ValueChanged.
        /// </summary>
        private System.Windows.Forms.RadioButton fftServoButton;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label39;
        /// <summary>
        /// IQ delay offset in nanoseconds, -25 to +25, default 0. Like the ET offset, amplitude and
        /// enable controls, it has no change handler, and only setTestProgramValues copies its
        /// value.
        /// </summary>
        private System.Windows.Forms.NumericUpDown iqDelayControl;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label41;
        /// <summary>
        /// Offset in volts, 0.1 to 5 with three decimals, default 0.44.
        /// </summary>
        private System.Windows.Forms.NumericUpDown offsetVoltageControl;
        private System.Windows.Forms.CheckBox enableEtBox;
        private System.Windows.Forms.Label label45;
        /// <summary>
        /// Amplitude in Vpp, 0 to 1 in 0.01 steps, default 0.432.
        /// </summary>
        private System.Windows.Forms.NumericUpDown amplitudeVoltageControl;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.TextBox sensorResourceBox;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Button runCalButton;
        private System.Windows.Forms.TextBox chassisResourceStringBox;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.DataGridView dcSetupGrid;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.TextBox dcSetupFileBox;
        private System.Windows.Forms.Button loadDcSetupButton;
        /// <summary>
        /// When checked, openSmuOutputRelays runs after the last pass. Otherwise the relays closed
        /// at run start stay closed.
        /// </summary>
        private System.Windows.Forms.CheckBox dcOffBox;
        private System.Windows.Forms.DataGridViewTextBoxColumn Channel;
        private System.Windows.Forms.DataGridViewTextBoxColumn Enabled;
        private System.Windows.Forms.DataGridViewTextBoxColumn Voltage;
        private System.Windows.Forms.DataGridViewTextBoxColumn CurrentLimit;
        private System.Windows.Forms.DataGridViewTextBoxColumn MeasureCurrent;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.Button loadRffeButton;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.TextBox rffeCommandFileBox;
        private System.Windows.Forms.DataGridView rffeGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn Address;
        private System.Windows.Forms.DataGridViewTextBoxColumn Register;
        private System.Windows.Forms.DataGridViewTextBoxColumn Data;
        private System.Windows.Forms.DataGridViewTextBoxColumn Read;
        private System.Windows.Forms.DataGridViewTextBoxColumn ReadDate;
        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.RadioButton powerAcprButton;
        /// <summary>
        /// Wired the same way as the servo pair: only this button has a handler, and it fires on
        /// either choice. The mode itself is read only at run start.
        /// </summary>
        private System.Windows.Forms.RadioButton fftAcprButton;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.NumericUpDown numericUpDown4;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.NumericUpDown numericUpDown3;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.NumericUpDown numericUpDown2;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        /// <summary>
        /// The constructor fills this with the names of the AgM9393 and AgM9391 sessions in the IVI
        /// store. Init validates its selected item, not vsaResourceStringBox, and passes that on as
        /// the VSA resource.
        /// </summary>
        private ComboBox vsaResourceCBox;


        public PowerAmpDemoGUI()
        {
            // This must run first, because every later step touches designer controls. It also
            // sets a default title, which the next lines replace.
            InitializeComponent();
            // Run, Close and the two local-control boxes need instruments, so they remain off
            // until initButton_Click succeeds.
            closeButton.Enabled = false;
            runSelectedTestsButton.Enabled = false;
            this.LocalxApp.Enabled = false;
            this.localM9391.Enabled = false;
            // Set the window title based on the 32/64 bit platform
            if (Application.StartupPath.Contains("x86"))
            {
                // The test is a case-sensitive substring match on the startup folder path, not a
                // check of the running process. For example, a path containing \bin\x86\Release
                // gives this title, and one with X86 in capitals does not.
                this.Text = "Agilent PXI Power Amp Demo Program (32-Bit)";
            }
            else
            {
                // Any startup path without the lowercase text x86 gets this title.
                this.Text = "Agilent PXI Power Amp Demo Program (64-Bit)";
            }

            // Fills the standard, measurement and X-App lists before lastState.xml is loaded, so
            // the restored selections have items to match.
            TestProgram.configLists(testListBox, measListBox, xAppListBox);

            // The object made from this CLSID is cast to IviConfigStore. Deserialize on
            // MasterLocation loads the master store before DriverSessions is read.
            IviConfigStore configStore = new IviConfigStore();
            configStore.Deserialize(configStore.MasterLocation);
            // This only records whether any alias was added. If none was, the form still opens
            // with an empty VSA list.
            bool foundVsaAlias = false;
            foreach (IviDriverSession aSession in configStore.DriverSessions)
            {
                // Only sessions whose module is AgM9393 or AgM9391 are offered, compared without
                // regard to case. Sessions for any other driver are skipped.
                if (aSession.SoftwareModuleName.Equals("AgM9393", StringComparison.CurrentCultureIgnoreCase))
                {
                    foundVsaAlias = true;
                    // The session name is added because it is what the user picks and what Init
                    // later compares against the store. If several such sessions exist, each name
                    // is added in store order.
                    this.vsaResourceCBox.Items.Add(aSession.Name);
                }
                else if (aSession.SoftwareModuleName.Equals("AgM9391", StringComparison.CurrentCultureIgnoreCase))
                {
                    foundVsaAlias = true;
                    this.vsaResourceCBox.Items.Add(aSession.Name);
                }
            }
            if (!foundVsaAlias)
            {
                // The warning does not stop the form from loading. Until an alias exists, Init
                // rejects any VSA choice.
                MessageBox.Show("No VSA IVI Configuration Store Alias found for M9391A or M9393A\nUse VSA SFPs to create Saved Connection");
            }

            // Restores the values saved by the FormClosing handler, so each start picks up where
            // the last window closed.
            loadGuiState(Application.StartupPath+@"\lastState.xml");
            // Tooltips are attached after the state restore. They use fixed text and depend on no
            // restored value.
            configureHelp();
        }

        /// <summary>
        /// Init runs in three stages: check the chosen alias and create vsag, load calibration,
        /// then copy the settings and initialize the instruments. A failure in the first or last
        /// stage shows a message and returns with Init still enabled.
        /// </summary>
        private void initButton_Click(object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // The store is read again here rather than reusing the startup list. The chosen alias
            // is matched against the current store, and its module name selects M9393A or M9391A
            // for createVsag. With none chosen the name is empty and matches no alias.
            string vsaResource = Convert.ToString(vsaResourceCBox.SelectedItem);
            // Validate VSA Resource is an IVI Config Services alias to an M9391A or M9393A
            try
            {
                IviConfigStore configStore = new IviConfigStore();
                configStore.Deserialize(configStore.MasterLocation);
                bool foundVsaAlias = false;
                foreach (IviDriverSession aSession in configStore.DriverSessions)
                {
                    // Both the module name and the alias name are compared without regard to case.
                    // An alias entered in different case still matches its session.
                    if (aSession.SoftwareModuleName.Equals("AgM9393", StringComparison.CurrentCultureIgnoreCase)
                          && aSession.Name.Equals(vsaResource, StringComparison.CurrentCultureIgnoreCase))
                    {
                        foundVsaAlias = true;
                        // break stops at the first session that matches. If two sessions share the
                        // alias, the first one in store order wins.
                        this.TestProgram.createVsag("M9393A");
                        break;
                    }
                    else if (aSession.SoftwareModuleName.Equals("AgM9391", StringComparison.CurrentCultureIgnoreCase)
                          && aSession.Name.Equals(vsaResource, StringComparison.CurrentCultureIgnoreCase))
                    {
                        foundVsaAlias = true;
                        // Same as the branch above, but vsag is created for the M9391A.
                        this.TestProgram.createVsag("M9391A");
                        break;
                    }
                }
                // Throwing here sends the message to the catch below, which returns before any
                // instrument is set up.
                if (!foundVsaAlias)
                {
                    throw new Exception("VSA Resource must be IVI Configuration Store Alias for M9391A or M9393A\nUse VSA SFPs to create Saved Connection");
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
                return;
            }

            // createVsag has run by this point, so vsag exists. A cal file path takes priority
            // over the nominal loss values. An empty path uses the Input Loss and Output Loss
            // controls as flat values.
            if (calFileBox.Text != "")
            {
                FileInfo fileInfo = new FileInfo(calFileBox.Text);
                // For example, D:\cal\MyCal.csv is passed as the folder D:\cal\ and the name
                // MyCal.csv.
                this.TestProgram.vsag.readCalData(fileInfo.DirectoryName + "\\",fileInfo.Name);
            }
            else
            {
                // Setup Nominal
                this.TestProgram.vsag.initCalData((double)this.inputLossUpDown.Value, (double)this.outputLossUpDown.Value);
            }
            // The shown form code copies these settings only here. Edits made after Init take
            // effect only after Close and a new Init.
            this.TestProgram.vsag.VsgResource = this.vsgResourceStringBox.Text;
            // This is the alias name checked above, not the text of vsaResourceStringBox.
            this.TestProgram.vsag.VsaResource = vsaResource;
            this.TestProgram.vsag.M9018resource = this.chassisResourceStringBox.Text;
            // simulateBox and useM9000Box are locked right after a successful Init. These two
            // values therefore cannot drift from the open instruments until Close unlocks them.
            this.TestProgram.vsag.simulateHardware = this.simulateBox.Checked;
            this.TestProgram.vsag.useM9300 = this.useM9000Box.Checked;
            this.TestProgram.vsag.showM90xaDisplay = this.showXappBox.Checked;
            // The ET ARB and DC SMU model flags come from radio pairs. In the designer defaults,
            // the M9330A and PXI SMU buttons are disabled and the 33522B and N6700 buttons are
            // checked.
            this.TestProgram.etArb.arbResource = this.arbResourceBox.Text;
            this.TestProgram.etArb.useEtArb = this.etArbBox.Checked;
            this.TestProgram.etArb.useM9330 = this.m9330Button.Checked;
            this.TestProgram.etArb.use33522B = this.e33522bButton.Checked;
            this.TestProgram.dcSmu.useDc = this.dcSmuBox.Checked;
            this.TestProgram.dcSmu.dcResource = this.dcResourceStringBox.Text;
            this.TestProgram.dcSmu.useN6700 = this.n6700Button.Checked;
            this.TestProgram.dcSmu.useAm4xx = this.pxiSmuButton.Checked;
            // Only the RFFE settings are stored here. The command file itself is loaded by its own
            // button or by a state restore.
            this.TestProgram.dio.enableRffe = this.rffeBox.Checked;
            this.TestProgram.dio.rffeResource = this.rffeResourceBox.Text;
            // This text is shown during the long initializeInstruments call, and the later status
            // lines replace it.
            this.testStatusLabel.Text = "Initializing Instruments";
            // The selected X-App names, converted to strings, in list order.
            string[] xAppList = xAppListBox.SelectedItems.OfType<object>().Select(x => x.ToString()).ToArray();
            try
            {
                // If this throws, vsag stays as createVsag left it and nothing here clears it.
                // Later null checks on vsag therefore find it present even though Init failed.
                this.TestProgram.initializeInstruments(xAppList);
            }
            catch (Exception err)
            {
                // The instruments are not ready, so Init stays offered and Run and Close stay off.
                MessageBox.Show(err.Message);
                // Init, simulateBox and useM9000Box were never disabled on this path. The user can
                // change settings and press Init again.
                this.testStatusLabel.Text = "Press Init to Start";
                return;
            }
            this.testStatusLabel.Text = "Initialized";
            this.closeButton.Enabled = true;
            this.runSelectedTestsButton.Enabled = true;
            // Init is turned off so a second Init cannot run over open instruments. Close turns it
            // back on.
            this.initButton.Enabled = false;
            this.simulateBox.Enabled = false;
            this.useM9000Box.Enabled = false;
            // Local VSA is offered whether or not X-Apps are enabled.
            this.localM9391.Enabled = true;
            // Local X-App control is offered only when X-Apps were enabled at Init.
            if (TestProgram.vsag.useM9300) LocalxApp.Enabled = true; 

            this.testStatusLabel.Text = "Initialization Complete";
            Cursor.Current = Cursors.Default;
            // Tab index 1 is Test Conditions. tabControl1 holds Instrument Setup, Test Conditions
            // and Results, in that order.
            tabControl1.SelectedIndex = 1;
            // Popup window to front
            TopMost = true;
            Application.DoEvents();
            TopMost = false;
        }

        /// <summary>
        /// Reverses initButton_Click. No try block surrounds closeInstruments, so if it throws,
        /// none of the control changes after it run and the form keeps its initialized state.
        /// </summary>
        private void closeButton_Click(object sender, System.EventArgs e)
        {
            this.testStatusLabel.Text = "Closing Hardware";
            this.TestProgram.closeInstruments();
            this.testStatusLabel.Text = "Press Init to Start";
            this.closeButton.Enabled = false;
            // Init and the two instrument options are unlocked, so the next Init can use new
            // settings.
            this.initButton.Enabled = true;
            this.simulateBox.Enabled = true;
            this.useM9000Box.Enabled = true;
            // Unchecking here fires LocalxApp_CheckedChanged, which ends any local X-App session,
            // and localM9391_CheckedChanged, which closes the Local VSA monitors. Both handlers
            // enable Run and the other box, so those are disabled after them.
            this.LocalxApp.Checked = false;
            this.localM9391.Checked = false;
            this.runSelectedTestsButton.Enabled = false;
            this.LocalxApp.Enabled = false;
            this.localM9391.Enabled = false;
            // Goes back to Instrument Setup (index 0), ready for the next Init.
            this.tabControl1.SelectedIndex = 0;
        }

        /// <summary>
        /// Runs when the window closes. Instruments are closed first, then the form state is
        /// written to lastState.xml. If closeInstruments throws, the save is skipped and the file
        /// keeps its earlier contents.
        /// </summary>
        private void PowerAmpDemoGUI_FormClosing(Object sender, FormClosingEventArgs e)
        {
            try
            {
                // This is called whether or not instruments are open.
                this.TestProgram.closeInstruments();
                this.testStatusLabel.Text = "Press Init to Start";
                this.closeButton.Enabled = false;
                this.runSelectedTestsButton.Enabled = false;
                this.initButton.Enabled = true;
                this.simulateBox.Enabled = true;
                this.useM9000Box.Enabled = true;
                // The local-control boxes are unchecked before Serialise runs. If their state is
                // saved, it is saved unchecked.
                this.LocalxApp.Checked = false;
                this.localM9391.Checked = false;
                // e.Cancel is never set, so the window closes even when this save fails.
                FormSerialisation.FormSerialisor.Serialise(this, Application.StartupPath +@"\lastState.xml");
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// openFileDialog1 is shared by every file button. CheckFileExists, AddExtension and
        /// FileName set here stay set for later uses, because the load handlers change only Filter.
        /// After a calibration run, the load dialogs also accept names of files that do not exist
        /// yet.
        /// </summary>
        private void runCalButton_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*";
            // The calibration creates this file, so the dialog must accept a name that does not
            // exist yet.
            openFileDialog1.CheckFileExists = false;
            openFileDialog1.AddExtension = true;
            // This is the default name offered. With AddExtension set, the dialog adds the
            // selected filter's extension (.csv first) when the name has none.
            openFileDialog1.FileName = "MyCalData";
            if (openFileDialog1.ShowDialog() != DialogResult.OK) return;
            try
            {
                // After the calibration writes the CSV, the same file is read back as the active
                // cal data, its path goes into calFileBox, and it is opened in the default .csv
                // application.
                TestProgram.runPowerCalibration(sensorResourceBox.Text,openFileDialog1.FileName);
                FileInfo fileInfo = new FileInfo(openFileDialog1.FileName);
                // If vsag does not exist yet, this call throws into the catch below, and
                // calFileBox keeps its earlier path.
                this.TestProgram.vsag.readCalData(fileInfo.DirectoryName + "\\", fileInfo.Name);
                calFileBox.Text = openFileDialog1.FileName;
                System.Diagnostics.Process.Start(openFileDialog1.FileName);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        private void loadCalButton_Click(object sender, System.EventArgs e)
        {
            openFileDialog1.Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*";
            // Cancel leaves calFileBox and the loaded data as they were.
            if (openFileDialog1.ShowDialog() != DialogResult.OK) return;
            // The path stays in calFileBox even if reading it throws. initButton_Click reads that
            // path again at the next Init.
            calFileBox.Text = openFileDialog1.FileName;
            try
            {
                FileInfo fileInfo = new FileInfo(openFileDialog1.FileName);
                // This read needs vsag, so before Init it lands in the catch below.
                this.TestProgram.vsag.readCalData(fileInfo.DirectoryName + "\\", fileInfo.Name);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        private void loadNominalCalButton_Click(object sender, EventArgs e)
        {
            // Clearing calFileBox means the next Init and any saved state both use the nominal
            // values instead of a file. Before Init there is no vsag yet, and Init then reads them.
            this.TestProgram.vsag?.initCalData((double)this.inputLossUpDown.Value, (double)this.outputLossUpDown.Value);
            // An empty calFileBox is the case initButton_Click tests to choose initCalData over
            // readCalData.
            calFileBox.Text = "";
        }

        /// <summary>
        /// Shared handler for the servo, pulse and averaging controls. Any change may alter the LTE
        /// and LTE TDD setups, so both are marked to be rebuilt before their next use.
        /// </summary>
        private void TestProgram_ValueChanged(object sender, EventArgs e)
        {
            // Every value is copied, not only the control that changed. Any one change therefore
            // also refreshes the ET controls that have no handler of their own.
            setTestProgramValues();
            // The lte setup structure is not valid so setup again
            TestProgram.setLteSetupDirty();
            TestProgram.setLteTddSetupDirty();
        }

        /// <summary>
        /// Converts control units to the units TestProgram uses. Percent becomes a fraction,
        /// microseconds and nanoseconds become seconds, and dB, dBm and volts pass through
        /// unchanged.
        /// </summary>
        private void setTestProgramValues()
        {
            TestProgram.targetPout = (double)this.pOutUpDown.Value;
            TestProgram.targetGain = (double)this.gainUpDown.Value; ;
            // Tolerance, 0 to 3 dB, passed through unchanged.
            TestProgram.poutMargin = (double)this.toleranceUpDown.Value;
            // For example, 50 % becomes 0.5. The control allows 1 to 100, so the result runs from
            // 0.01 to 1.0.
            TestProgram.dutyCycle = (double)(this.wlanDutyCycle.Value )/ 100;
            // For example, 10 us becomes 1e-5 s. The lag time below uses the same scale.
            TestProgram.dcLeadTime = (double)(this.dcLeadTime_us.Value) * 1e-6;
            TestProgram.dcLagTime = (double)(this.dcLagTime_us.Value) * 1e-6;
            TestProgram.pulseVoltage = (double)this.pulseVoltageControl.Value;
            // For example, the default 800 ns becomes 8e-7 s. The control allows 0 to 2000 ns.
            TestProgram.etArb.arbTrigDelay = (double)(this.dEvmDelay.Value) / 1e9;
            TestProgram.useDynamicEvm = this.dynamicEvmBox.Checked;
            // Whole-number controls, so the int cast loses nothing.
            TestProgram.evmAvgCount = (int)this.evmAverages.Value;
            TestProgram.semAvgCount = (int)this.semAverages.Value;
            // For example, 12.5 ns becomes 1.25e-8 s. The control allows -25 to +25 ns.
            TestProgram.iqDelayOffset = (double)(this.iqDelayControl.Value) * 1e-9;
            // Amplitude in Vpp and offset in volts pass through unchanged.
            TestProgram.arbAmplitude = (double)this.amplitudeVoltageControl.Value;
            TestProgram.arbOffset = (double)this.offsetVoltageControl.Value;
            TestProgram.enableEt = this.enableEtBox.Checked;
        }

        /// <summary>
        /// Resets TestProgram's frequency lists to its defaults, then shows them.
        /// </summary>
        private void freqDefaultsButton_Click(object sender, EventArgs e)
        {
            TestProgram.initTestFreqs();
            // With the path empty, a state saved afterwards also makes loadGuiState load the
            // defaults.
            testFreqFileBox.Text = "";
            fillTestFreqDisplay();
        }

        private void loadTestFreqsButton_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*";
            if (openFileDialog1.ShowDialog() != DialogResult.OK) return;
            // Unlike loadGuiState, a failed read here keeps the path in the box.
            testFreqFileBox.Text = openFileDialog1.FileName;
            try
            {
                FileInfo fileInfo = new FileInfo(openFileDialog1.FileName);
                // The path is split into a folder with a trailing backslash and a bare file name,
                // the form readFreqData takes. The other file loaders split paths the same way.
                TestProgram.readFreqData(fileInfo.DirectoryName + "\\", fileInfo.Name);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
            // The grid is redrawn even after a failed read, so it always shows whatever
            // TestProgram currently holds.
            fillTestFreqDisplay();
        }

        /// <summary>
        /// Rebuilds the grid from TestProgram.cellFreqs and wlanFreqs. It reads only those two
        /// arrays and writes only the grid.
        /// </summary>
        private void fillTestFreqDisplay()
        {
            string[] row = new string[2];
            // Rows are cleared first, so a shorter list does not leave stale rows below it.
            testFreqGrid.Rows.Clear();
            // There is one row for each entry in the longer list, and the shorter column is left
            // blank. For example, 3 cellular and 5 WLAN frequencies give 5 rows, and the cellular
            // cells in rows 4 and 5 are empty.
            for (int freqIndex = 0; freqIndex < Math.Max(TestProgram.cellFreqs.Length,TestProgram.wlanFreqs.Length); freqIndex++)
            {
                // Both cells are reset on each pass because the same array is reused for every
                // row.
                row[0] = "";
                row[1] = "";
                if (freqIndex < TestProgram.cellFreqs.Length)
                {
                    // "N0" adds group separators and drops decimals. For example, 1950000000 shows
                    // as 1,950,000,000 under an en-US culture.
                    row[0] = TestProgram.cellFreqs[freqIndex].ToString("N0");
                }
                if (freqIndex < TestProgram.wlanFreqs.Length)
                {
                    row[1] = TestProgram.wlanFreqs[freqIndex].ToString("N0");
                }
                testFreqGrid.Rows.Add(row);
            }
        }

        /// <summary>
        /// Same flow as the frequency loader, for the DC supply setup held in dcSmu.
        /// </summary>
        private void loadDcSetupButton_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*";
            if (openFileDialog1.ShowDialog() != DialogResult.OK) return;
            // The path is kept even if the read fails.
            dcSetupFileBox.Text = openFileDialog1.FileName;
            try
            {
                FileInfo fileInfo = new FileInfo(openFileDialog1.FileName);
                TestProgram.dcSmu.readDcSetupData(fileInfo.DirectoryName + "\\", fileInfo.Name);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
            fillDcSetupDisplay();
        }

        private void fillDcSetupDisplay()
        {
            // One array is reused for every row, so all five cells are reset at the top of each
            // pass.
            string[] row = new string[5];
            dcSetupGrid.Rows.Clear();
            // dcVoltage sets the channel count. enableDcChan, dcCurrLim and doCurrMeas must be at
            // least as long.
            for (int chanIndex = 0; chanIndex < TestProgram.dcSmu.dcVoltage.Length; chanIndex++)
            {
                row[0] = "";
                // "No" and an empty string are defaults, overwritten below where the channel data
                // says otherwise.
                row[1] = "No";
                row[2] = "";
                row[3] = "";
                row[4] = "No";
                // Channels are shown counting from 1. Array index 0 is channel 1.
                row[0] = (chanIndex+1).ToString();
                if (TestProgram.dcSmu.enableDcChan[chanIndex]) row[1] = "Yes";
                // Voltage and current limit are shown with three decimals. For example, 3.3 shows
                // as 3.300.
                row[2] = TestProgram.dcSmu.dcVoltage[chanIndex].ToString("0.000");
                row[3] = TestProgram.dcSmu.dcCurrLim[chanIndex].ToString("0.000");
                if (TestProgram.dcSmu.doCurrMeas[chanIndex]) row[4] = "Yes";
                dcSetupGrid.Rows.Add(row);
            }
        }
        /// <summary>
        /// Same flow as the other loaders, for the RFFE command list held in dio.
        /// </summary>
        private void loadRffeButton_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*";
            if (openFileDialog1.ShowDialog() != DialogResult.OK) return;
            rffeCommandFileBox.Text = openFileDialog1.FileName;
            try
            {
                FileInfo fileInfo = new FileInfo(openFileDialog1.FileName);
                TestProgram.dio.readRffeCommandData(fileInfo.DirectoryName + "\\", fileInfo.Name);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
            // Called without read data, because a freshly loaded command list has not been sent.
            fillRffeDisplay();
        }

        private void fillRffeDisplay(bool showReadData = false)
        {
            // rffeAddress is null until a command file has been read. In that case the grid is
            // left as it was.
            if (TestProgram.dio.rffeAddress == null)
                return;
            rffeGridView.Rows.Clear();
            // Register, data and readback arrays are indexed in step with rffeAddress and must be
            // at least as long.
            for (int commandIndex = 0; commandIndex < TestProgram.dio.rffeAddress.Length; commandIndex++)
            {
                // Unlike the other grid fillers, this makes a fresh array for each row.
                string[] row = new string[5];
                row[0] = "";
                row[1] = "";
                row[2] = "";
                row[3] = "No";
                row[4] = "---";
                // Address, register and data are shown with plain ToString and no format string.
                row[0] = TestProgram.dio.rffeAddress[commandIndex].ToString();
                row[1] = TestProgram.dio.rffeRegister[commandIndex].ToString();
                row[2] = TestProgram.dio.rffeData[commandIndex].ToString();
                // Only commands flagged for readback show Yes, and only those can show a read
                // value.
                if (TestProgram.dio.rffeReadback[commandIndex])
                {
                    row[3] = "Yes";
                    // Read data exists only after sendRffeCommands. The run path passes true after
                    // sending. Plain file loads show "---" instead.
                    if (showReadData)
                        row[4] = TestProgram.dio.rffeReadData[commandIndex].ToString();
                }
                rffeGridView.Rows.Add(row);
            }
        }
        private void resetGuiButton_Click(object sender, EventArgs e)
        {
            // defaults.xml in the startup folder holds the reset values.
            loadGuiState(Application.StartupPath+@"\defaults.xml");
        }

        private void recallStateButton_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
            // InitialDirectory stays set on the shared dialog for later file buttons too.
            openFileDialog1.InitialDirectory = Application.StartupPath;
            if (openFileDialog1.ShowDialog() != DialogResult.OK) return;
            // Cancel leaves the current state untouched. An accepted file goes through the same
            // path as startup and reset.
            loadGuiState(openFileDialog1.FileName);
        }

        /// <summary>
        /// Restores every serialised control, then reloads the files whose paths were restored. If
        /// the frequency file fails, defaults are loaded and the path is cleared. If the DC or RFFE
        /// file fails, only the path is cleared and the data already loaded stays. An empty
        /// frequency path also loads the defaults.
        /// </summary>
        private void loadGuiState(string fileName)
        {
            try
            {
                // Deserialise must come first, because it fills the path boxes that the three
                // reload blocks below read.
                FormSerialisation.FormSerialisor.Deserialise(this, fileName);
                // The box now holds whatever the restored file stored, which may be empty.
                if (testFreqFileBox.Text != "")
                {
                    // FileInfo is built outside the inner try. A path it rejects goes to the outer
                    // catch, and the DC and RFFE reloads after it are skipped.
                    FileInfo fileInfo = new FileInfo(testFreqFileBox.Text);
                    try
                    {
                        TestProgram.readFreqData(fileInfo.DirectoryName + "\\", fileInfo.Name);
                    }
                    catch
                    {
                        // The message names the full path. After it, the defaults replace whatever
                        // the failed read left.
                        MessageBox.Show("Error Loading Frequency data from:\n" + fileInfo.FullName + "\nLoading default Frequency Values."); 
                        TestProgram.initTestFreqs();
                        testFreqFileBox.Text = "";
                    }
                }
                else
                {
                    TestProgram.initTestFreqs();
                }
                // The grid is redrawn whether the frequencies came from a file or from the
                // defaults.
                fillTestFreqDisplay();

                if (dcSetupFileBox.Text != "")
                {
                    FileInfo fileInfo = new FileInfo(dcSetupFileBox.Text);
                    try
                    {
                        TestProgram.dcSmu.readDcSetupData(fileInfo.DirectoryName + "\\", fileInfo.Name);
                        // The DC grid is redrawn only on success. After a failed read it keeps its
                        // previous rows.
                        fillDcSetupDisplay();
                    }
                    catch
                    {
                        MessageBox.Show("Error Loading DC setup data from:\n" + fileInfo.FullName);
                        // Clearing the path means a later save will not point at the unreadable
                        // file.
                        dcSetupFileBox.Text = "";
                    }
                }

                if (rffeCommandFileBox.Text != "")
                {
                    FileInfo fileInfo = new FileInfo(rffeCommandFileBox.Text);
                    try
                    {
                        TestProgram.dio.readRffeCommandData(fileInfo.DirectoryName + "\\", fileInfo.Name);
                        // Shown without read data, because no commands have been sent yet.
                        fillRffeDisplay();
                    }
                    catch
                    {
                        MessageBox.Show("Error Loading RFFE Command data from:\n" + fileInfo.FullName);
                        // As with the DC file, the path is cleared so a later save does not carry
                        // it.
                        rffeCommandFileBox.Text = "";
                    }
                }

            }
            catch (Exception err)
            {
                // A failure in Deserialise lands here, so the file reloads after it do not run.
                MessageBox.Show(err.Message);
                // Two messages are shown: first the exception text, then the file name.
                MessageBox.Show("Error Loading Saved State from:\n" + fileName + "\nCheck GUI Settings.");
            }
        }

        /// <summary>
        /// Writes the same serialised controls that loadGuiState restores, including the three
        /// data-file paths. Recalling the file therefore reloads those files.
        /// </summary>
        private void saveStateButton_Click(object sender, EventArgs e)
        {
            saveFileDialog1.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
            saveFileDialog1.InitialDirectory = Application.StartupPath;
            if (saveFileDialog1.ShowDialog() != DialogResult.OK) return;
            // Cancel returns above without writing anything.
            FormSerialisation.FormSerialisor.Serialise(this, saveFileDialog1.FileName);
        }

        /// <summary>
        /// The whole run executes inside this click handler on the UI thread. Other clicks are
        /// handled only at the DoEvents calls in the loop.
        /// </summary>
        private void runSelectedTests_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // The servo and ACPR modes are read only when a run starts. Changing the radio buttons
            // during a run has no effect on it.
            TestProgram.vsag.fftServo = fftServoButton.Checked;
            TestProgram.vsag.fftAcpr = fftAcprButton.Checked;
            // Run is disabled before the first DoEvents, so a second click cannot start a nested
            // run while this one is still looping.
            runSelectedTestsButton.Enabled = false;
            // Index 2 is the Results tab.
            tabControl1.SelectedIndex = 2;
            // Cleared so that an Abort pressed before this run, or left over from the last one,
            // does not end this run after its first pass.
            abortTest = false;
            // Local control is locked for the whole run and unlocked again after the loop.
            LocalxApp.Enabled = false;
            this.localM9391.Enabled = false;
            // Sets the remaining run values once. targetPout is overwritten on every pass below.
            setTestProgramValues();

            // These flags are copied once, so toggling Log Data or Show Details during the run
            // does not affect it.
            TestProgram.dataLog.loggingData = this.logDataBox.Checked;
            TestProgram.dataLog.updateResultWindow = this.showResultsBox.Checked;
            if (TestProgram.dataLog.loggingData)
            {
                // The name carries the start time to the second, in the form
                // logFileyyyyMMddHHmmss.csv. It is kept in lastDataLog so Open Data Log can find
                // it.
                lastDataLog = "logFile" + DateTime.Now.ToString("yyyyMMddHHmmss")+".csv";
                TestProgram.dataLog.openDataLog(Path.GetTempPath(), lastDataLog);
            }
            // The count is shown as the control value, for example "Running Selected Tests 3
            // Times...".
            this.testStatusLabel.Text = "Running Selected Tests " + this.repeatCount.Value.ToString() + " Times...";
            Cursor.Current = Cursors.WaitCursor;
            // The header depends on the repeat count, so it is written before the first pass.
            TestProgram.dataLog.createHeader((int)this.repeatCount.Value);

            // Alignments are reset first. Then the two flags choose which of them run on the first
            // DUT.
            TestProgram.vsag.initVsagAlignments();
            TestProgram.vsag.alignVsa = this.alignVsaBox.Checked;
            TestProgram.vsag.alignVsg = this.alignVsgBox.Checked;

            // Both the box and the accumulated string are emptied, so output from earlier runs
            // does not appear in the first pass.
            this.resultsBox.Text = "";
            TestProgram.dataLog.resultsString = "";
            // Copied once, so changing Repeat Count during the run does not change the number of
            // passes.
            timesToRun = (int)repeatCount.Value;
            // Counts completed passes and also scales the power step. It is 0 on the first pass,
            // so the first pass uses the base target.
            int iterationCount = 0;
            // Selections are taken once here, so changes made while the loop runs do not affect
            // this run.
            string[] selectedTests = testListBox.SelectedItems.OfType<object>().Select(x => x.ToString()).ToArray();
            string[] selectedMeas = measListBox.SelectedItems.OfType<object>().Select(x => x.ToString()).ToArray();
            // Supplies are set up, their relays closed and the RFFE commands sent once for the
            // whole run, not on every pass. A failure is reported but the passes still run.
            try
            {
                // The three calls share one try. If setupSmus throws, the relays are not closed
                // and no RFFE commands are sent for this run.
                TestProgram.dcSmu.setupSmus();
                TestProgram.dcSmu.closeSmuOutputRelays();
                TestProgram.dio.sendRffeCommands();
                // Passing true shows the values read back by the commands just sent.
                fillRffeDisplay(true);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
            // do-while runs at least one pass even if abortTest is already set.
            do
            {
                // Clearing at the top of each pass shows the box empty while the pass runs.
                resultsBox.Text = "";
                try
                {
                    // Power sweep: each pass adds one increment to the base target. For example, 6
                    // dBm with a 0.5 dB increment and 3 repeats gives 6, 6.5 and 7 dBm. The
                    // increment control allows 0 to 5 dB, and 0 repeats the same target.
                    TestProgram.targetPout = (double)this.pOutUpDown.Value + (double)this.poutIncement.Value * iterationCount;
                    TestProgram.runSelectedTests(selectedTests, selectedMeas);
                }
                catch (Exception err)
                {
                    // A failed pass shows a modal message and still counts as a pass. The loop
                    // then goes on to the next pass unless Abort was pressed.
                    MessageBox.Show(err.Message);
                }

                // After this increment, iterationCount is the number of passes completed, counting
                // from 1.
                iterationCount++;
                // Reports the number of passes finished so far.
                this.testStatusLabel.Text = "Running Selected Test Number " + iterationCount.ToString();
                // resultsString is reset after each pass, so the box shows only the latest pass.
                resultsBox.Text = TestProgram.dataLog.resultsString;
                TestProgram.dataLog.resultsString = "";
                // The loop runs on the UI thread. Without DoEvents the Abort click and the label
                // updates would wait until the run ended.
                Application.DoEvents();
                System.Threading.Thread.Sleep(1);    // The sleep is to give time for the abort button handler to execute
            }
            while ((iterationCount < timesToRun) && !abortTest);
            // The log is closed before the supply relays may open. The relays open only when
            // Disable DC is checked. Otherwise the supplies stay on after the run.
            if (TestProgram.dataLog.loggingData) TestProgram.dataLog.closeDataLog();
            if (this.dcOffBox.Checked) { TestProgram.dcSmu.openSmuOutputRelays(); }
            Cursor.Current = Cursors.Default;
            // iterationCount is the number of passes that actually ran. For example, with Repeat
            // Count 5 and Abort pressed during pass 2, the label reports 2.
            this.testStatusLabel.Text = "Running Selected Test " + iterationCount.ToString() + " Times Complete!";
            // Local X-App comes back only when X-Apps were enabled at Init. Local VSA always comes
            // back.
            this.LocalxApp.Enabled = TestProgram.vsag.useM9300;
            this.localM9391.Enabled = true;
            // Run is enabled again only here, at the very end, so nothing can restart the loop
            // while it is active.
            this.runSelectedTestsButton.Enabled = true;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Sets the flag only. The run loop ends after the pass in progress.
        /// </summary>
        private void abortButton_Click(object sender, System.EventArgs e)
        {
            // The flag is cleared at the start of each run, so pressing Abort when no run is
            // active has no lasting effect.
            abortTest = true;
        }
 
        private void showXappBox_CheckedChanged(object sender, EventArgs e)
        {
            // Before Init vsag is null and nothing is sent. Init later copies the box value to
            // showM90xaDisplay.
            if (this.TestProgram.vsag != null)
            {
                this.TestProgram.vsag.setXAppVisible(showXappBox.Checked);
            }
        }

        private void clearResults_Click(object sender, EventArgs e)
        {
            // Both the box and the accumulated string are cleared, so cleared text does not come
            // back with the next pass.
            resultsBox.Text = "";
            TestProgram.dataLog.resultsString = "";
        }

        /// <summary>
        /// Local X-App control excludes test runs and Local VSA. Nothing happens before vsag
        /// exists.
        /// </summary>
        private void LocalxApp_CheckedChanged(object sender, EventArgs e)
        {
            if (TestProgram.vsag == null) return;
            TestProgram.vsag.setXAppMode(LocalxApp.Checked);
            if (LocalxApp.Checked)
            {
                runSelectedTestsButton.Enabled = false;
                // The display toggle is locked while local control owns the X-App.
                showXappBox.Enabled = false;
                localM9391.Enabled = false;
                TestProgram.vsag.showVsgMonitor();
            }
            else
            {
                runSelectedTestsButton.Enabled = true;
                showXappBox.Enabled = true;
                localM9391.Enabled = true;
                TestProgram.vsag.stopVsgMonitor();
            }
        }

        private void localM9391_CheckedChanged(object sender, EventArgs e)
        {
            // Before Init there is nothing to control, so the box is unchecked again. That uncheck
            // re-enters this handler and returns here once more.
            if (TestProgram.vsag == null)
            {
                localM9391.Checked = false;
                return;
            }

            // Local VSA control blocks runs and Local X-App until it is unchecked. Both the VSG
            // and VSA monitors start and stop together.
            if (localM9391.Checked)
            {
                runSelectedTestsButton.Enabled = false;
                LocalxApp.Enabled = false;
                TestProgram.vsag.showVsgMonitor();
                TestProgram.vsag.showVsaMonitor();
            }
            else
            {
                runSelectedTestsButton.Enabled = true;
                // On leaving local VSA, Local X-App comes back only when X-Apps were enabled at
                // Init.
                LocalxApp.Enabled = TestProgram.vsag.useM9300;
                TestProgram.vsag.stopVsgMonitor();
                TestProgram.vsag.stopVsaMonitor();
            }
        }

        /// <summary>
        /// The interactive window gets the same TestProgram, so it drives the instruments that are
        /// already initialised. Runs and Local X-App are blocked while it is open.
        /// </summary>
        private void debugTestBox_CheckedChanged(object sender, EventArgs e)
        {
            if (debugTestBox.Checked)
            {
                runSelectedTestsButton.Enabled = false;
                LocalxApp.Enabled = false;
                // A new window is made on every check. The previous one was disposed when the box
                // was last unchecked.
                myTestplan_SFP = new TestPlan_SFP(TestProgram);
                myTestplan_SFP.Show();
            }
            else
            {
                // Close is enabled exactly while the instruments exist.
                runSelectedTestsButton.Enabled = closeButton.Enabled;
                // The && stops before vsag is read when Close is disabled, so before Init this
                // line never touches a null vsag.
                LocalxApp.Enabled = closeButton.Enabled && TestProgram.vsag.useM9300;
                myTestplan_SFP.Dispose();
                myTestplan_SFP = null;
            }
        }

        private void openDataLogButton_Click(object sender, EventArgs e)
        {
            // Null means no logged run has started since the window opened. The name is not kept
            // across restarts.
            if (lastDataLog == null)
            {
                MessageBox.Show("No Data Log File has been Generated");
                return;
            }
            // Must match the folder passed to openDataLog in runSelectedTests_Click.
            string fileName = Path.Combine(Path.GetTempPath(), lastDataLog);
            FileInfo fileInfo = new FileInfo(fileName);
            // The file can be gone even when a name was recorded, for example after it was deleted
            // outside the program.
            if (fileInfo.Exists)
            {
                // Opens the file with the program Windows associates with its extension.
                System.Diagnostics.Process.Start(fileName);
            }
            else
            {
                MessageBox.Show("Data Log File does not exist");
            }
        }

        private void copyTextbutton_Click(object sender, EventArgs e)
        {
            // Copies the whole results box, which after a run holds only the last pass.
            Clipboard.SetText(resultsBox.Text);
        }

        private void viewHelpButton_Click(object sender, EventArgs e)
        {
            // The user guide is expected in the startup folder, next to the program.
            string helpFile = Application.StartupPath + @"\Agilent PXI Power Amp Demo Program User Guide.pdf";
            myHelpViewer = new HelpViewer(helpFile);
            myHelpViewer.Show();
        }

        /// <summary>
        /// Builds one ToolTip and attaches fixed texts to the controls. It is called once, from the
        /// constructor.
        /// </summary>
        private void configureHelp()
        {
            // Delays are in milliseconds. A tip appears after 1 s, stays 5 s, and takes 0.5 s to
            // switch to the next control. ShowAlways shows tips even when the form is not active.
            ToolTip GUItip = new ToolTip();
            GUItip.AutoPopDelay = 5000;
            GUItip.InitialDelay = 1000;
            GUItip.ReshowDelay = 500;
            GUItip.ShowAlways = true;
            // One string variable is reused for every text. Each assignment must come before the
            // SetToolTip calls that use it.
            string myToolTip = "";

            myToolTip = "Check to use the Instruments in simulation Mode";
            GUItip.SetToolTip(this.simulateBox, myToolTip);
            // When a tip is assigned to the same control again, it replaces the earlier tip.
            // testListBox is set twice here, so the later text is the one shown.
            myToolTip = "VISA Resource for M9381A VSG.  Can be a list of Addresses for the Modules\nor a Saved Configuration from the M9381A SFP";
            GUItip.SetToolTip(this.vsgResourceStringBox, myToolTip);
            // The same text goes on the box and its label, so hovering over either shows it.
            GUItip.SetToolTip(this.label1, myToolTip);
            myToolTip = "VISA Resource for M9391A VSG.  Can be a list of Addresses for the Modules\nor a Saved Configuration from the M9391A SFP.\nWhen using X-Apps, this must be a Saved Configuration Name";
            GUItip.SetToolTip(this.vsaResourceStringBox, myToolTip);
            GUItip.SetToolTip(this.label2, myToolTip);
            myToolTip = "Check to use the M90XA X-Apps Software.\nX-App Software requried for EVM and SEM measurements.";
            GUItip.SetToolTip(this.useM9000Box, myToolTip);
            myToolTip = "Select the X-Apps to be preloaded on initialization";
            GUItip.SetToolTip(this.xAppListBox, myToolTip);

            // Tooltips for the servo-loop, frequency and calibration controls on the RF Settings
            // tab.
            myToolTip = "Target Output Power for Servo Loops during Device Tests.\nEach Test will adjust DUT ouptut power to this level before running tests.";
            GUItip.SetToolTip(this.pOutUpDown, myToolTip);
            myToolTip = "Expected Gain of the DUT at the Target Output Power.\nUsed to set the starting output power of the VSG for the Servo Loops.";
            GUItip.SetToolTip(this.gainUpDown, myToolTip);
            myToolTip = "Tolerance for Output Power for Servo Loops during Device Tests.\nServo Loop will Adjust DUT Output Power to Target Power +/- Tolerance.";
            GUItip.SetToolTip(this.toleranceUpDown, myToolTip);
            myToolTip = "Target Power Increment for Repeated Tests.\nSet to > 0 and set Repeat Count to > 0 to run power sweep.";
            GUItip.SetToolTip(this.poutIncement, myToolTip);
            myToolTip = "Frequencies that will be Tested in DUT Tests.\nCellular Standards will use the Frequencies in the Cellular Column\nWLAN Standards will use the Frequencies in the WLAN Column.";
            GUItip.SetToolTip(this.testListBox, myToolTip);
            myToolTip = "Reset the Test Frequencies to the Default Values.";
            GUItip.SetToolTip(this.freqDefaultsButton, myToolTip);
            myToolTip = "Load the Test Frequencies from a .CSV file";
            GUItip.SetToolTip(this.testFreqFileBox, myToolTip);
            GUItip.SetToolTip(this.loadTestFreqsButton, myToolTip);
            myToolTip = "Set Input and Ouptut Calibration values that will be used for all test frequencies.\n  Press Load after changing values";
            GUItip.SetToolTip(this.inputLossUpDown, myToolTip);
            GUItip.SetToolTip(this.outputLossUpDown, myToolTip);
            GUItip.SetToolTip(this.loadNominalCalButton, myToolTip);
            myToolTip = "Load the Calibration Values from a .CSV file.\nAllows for frequency dependent calibration data.";
            GUItip.SetToolTip(this.calFileBox, myToolTip);
            GUItip.SetToolTip(this.loadCalButton, myToolTip);
            myToolTip = "Run the Calibration Procedure using Power Sensor for Current Frequencies.\n Save data to a .CSV file.\nLoad Calibration data after procedure.";
            GUItip.SetToolTip(this.runCalButton, myToolTip);

            // Tooltips for the WLAN pulse controls and the LTE ET controls.
            myToolTip = "Set the Duty Cycle of the WLAN Signal from the VSG";
            GUItip.SetToolTip(this.wlanDutyCycle, myToolTip);
            myToolTip = "Enable generating the PA Enable Signal for Dynamic EVM";
            GUItip.SetToolTip(this.dynamicEvmBox, myToolTip);
            myToolTip = "Amplitude of the PA Enable Signal into 50 ohm load";
            GUItip.SetToolTip(this.pulseVoltageControl, myToolTip);
            myToolTip = "Nominal Trigger Delay to align the RF and PA Enable Pulses";
            GUItip.SetToolTip(this.dEvmDelay, myToolTip);
            myToolTip = "Time for PA Enable Pulse Leading Edge to Lead the RF Burst";
            GUItip.SetToolTip(this.dcLeadTime_us, myToolTip);
            myToolTip = "Time for PA Enable Pulse Trailing Edge to Trail the RF Burst";
            GUItip.SetToolTip(this.dcLagTime_us, myToolTip);
            myToolTip = "Enable generating the RF Envelope Signal";
            GUItip.SetToolTip(this.enableEtBox, myToolTip);
            myToolTip = "Amplitude of the the RF Envelope Signal into 50 ohm load";
            GUItip.SetToolTip(this.amplitudeVoltageControl, myToolTip);
            myToolTip = "DC Offset of the the RF Envelope Signal into 50 ohm load";
            GUItip.SetToolTip(this.offsetVoltageControl, myToolTip);
            myToolTip = "Adjustment for the RF and Envelope Tracking Delay, from nominal value for each bandwidth";
            GUItip.SetToolTip(this.iqDelayControl, myToolTip);
            // Tooltips for the Results tab controls.
            myToolTip = "Check to Display the detailed test results.\nMay increase test time.\nDisable to get best test times.";
            GUItip.SetToolTip(this.showResultsBox, myToolTip);
            myToolTip = "Clear all of the data in the Test Results Window.";
            GUItip.SetToolTip(this.clearResultsButton, myToolTip);
            myToolTip = "Copy all of the data in the Test Results Window to the Windows Clipboard.";
            GUItip.SetToolTip(this.copyTextbutton, myToolTip);

            // Tooltips for the instrument and local-control controls at the top right.
            myToolTip = "Intialize the instrument drivers and X-Apps and load all waveforms into VSG.";
            GUItip.SetToolTip(this.initButton, myToolTip);
            myToolTip = "Close the instruments drivers and X-Apps.";
            GUItip.SetToolTip(this.closeButton, myToolTip);
            myToolTip = "Check to Display the X-Apps User Interface.\nMay increase test time.\nDisable to get best test times.";
            GUItip.SetToolTip(this.showXappBox, myToolTip);
            myToolTip = "Check to Allow Local Control the X-Apps and VSG.\nOnly Available when tests are not running.\nUncheck to end local control.";
            GUItip.SetToolTip(this.LocalxApp, myToolTip);
            myToolTip = "Check to Allow Local Control the VSA (IVI Driver) and VSG.\nOnly Available when tests are not running.\nUncheck to end local control";
            GUItip.SetToolTip(this.localM9391, myToolTip);

            // Tooltips for the run controls and the buttons along the bottom of the window.
            myToolTip = "Select the Standards to be tested on the DUT when Run Selected Tests in pressed";
            GUItip.SetToolTip(this.testListBox, myToolTip);
            myToolTip = "Select the Measurements to be tested on the DUT when Run Selected Tests in pressed.\nMeasurements will be run on each standard, if they are supported for that standard.\nX-Apps must be running to measure EVM and SEM";
            GUItip.SetToolTip(this.measListBox, myToolTip);
            myToolTip = "Run the Measurements.\nMeasurements will be run on each standard, if they are supported for that standard.\n";
            GUItip.SetToolTip(this.runSelectedTestsButton, myToolTip);
            myToolTip = "Number of times the DUT tests will run when the Run Selected Tests button is pressed.\n";
            GUItip.SetToolTip(this.repeatCount, myToolTip);
            myToolTip = "Check to save the measured data to the CSV file C:\\Temp\\logfile.csv.\nLog file includes results for each repetition and repeatability statistics";
            GUItip.SetToolTip(this.logDataBox, myToolTip);
            myToolTip = "Press to abort tests at end of current repetition.";
            GUItip.SetToolTip(this.abortButton, myToolTip);
            myToolTip = "Save the Current State of the User Interface to a File that can be recalled later";
            GUItip.SetToolTip(this.saveStateButton, myToolTip);
            myToolTip = "Recall the State of the User Interface from a File that was previoulsy saved";
            GUItip.SetToolTip(this.recallStateButton, myToolTip);
            myToolTip = "Reset the State of the User Interface to the Default Values";
            GUItip.SetToolTip(this.resetGuiButton, myToolTip);
            myToolTip = "Open the most recent data log in the default application for .csv files";
            GUItip.SetToolTip(this.openDataLogButton, myToolTip);
            myToolTip = "Show the Users Guide";
            GUItip.SetToolTip(this.viewHelpButton, myToolTip);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is true when called through Dispose() and false from a finalizer. The
            // managed container is released only in the first case.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base form cleanup runs in both cases.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PowerAmpDemoGUI));
            this.initButton = new System.Windows.Forms.Button();
            this.vsgResourceStringBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.vsaResourceStringBox = new System.Windows.Forms.TextBox();
            this.simulateBox = new System.Windows.Forms.CheckBox();
            this.closeButton = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.errorStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.testStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.resultsBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.repeatCount = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.logDataBox = new System.Windows.Forms.CheckBox();
            this.runSelectedTestsButton = new System.Windows.Forms.Button();
            this.clearResultsButton = new System.Windows.Forms.Button();
            this.showResultsBox = new System.Windows.Forms.CheckBox();
            this.copyTextbutton = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.LocalxApp = new System.Windows.Forms.CheckBox();
            this.testListBox = new System.Windows.Forms.ListBox();
            this.measListBox = new System.Windows.Forms.ListBox();
            this.label6 = new System.Windows.Forms.Label();
            this.useM9000Box = new System.Windows.Forms.CheckBox();
            this.abortButton = new System.Windows.Forms.Button();
            this.showXappBox = new System.Windows.Forms.CheckBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.sensorResourceBox = new System.Windows.Forms.TextBox();
            this.label42 = new System.Windows.Forms.Label();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.rffeResourceBox = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.rffeBox = new System.Windows.Forms.CheckBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.chassisResourceStringBox = new System.Windows.Forms.TextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.xAppListBox = new System.Windows.Forms.ListBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.n6700Button = new System.Windows.Forms.RadioButton();
            this.pxiSmuButton = new System.Windows.Forms.RadioButton();
            this.dcResourceStringBox = new System.Windows.Forms.TextBox();
            this.dcSmuBox = new System.Windows.Forms.CheckBox();
            this.label24 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.arbSelectBox = new System.Windows.Forms.GroupBox();
            this.e33522bButton = new System.Windows.Forms.RadioButton();
            this.m9330Button = new System.Windows.Forms.RadioButton();
            this.arbResourceBox = new System.Windows.Forms.TextBox();
            this.etArbBox = new System.Windows.Forms.CheckBox();
            this.label23 = new System.Windows.Forms.Label();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.powerAcprButton = new System.Windows.Forms.RadioButton();
            this.fftAcprButton = new System.Windows.Forms.RadioButton();
            this.runCalButton = new System.Windows.Forms.Button();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.powerServoButton = new System.Windows.Forms.RadioButton();
            this.fftServoButton = new System.Windows.Forms.RadioButton();
            this.alignVsaBox = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.poutIncement = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.pOutUpDown = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.gainUpDown = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.toleranceUpDown = new System.Windows.Forms.NumericUpDown();
            this.alignVsgBox = new System.Windows.Forms.CheckBox();
            this.loadCalButton = new System.Windows.Forms.Button();
            this.freqDefaultsButton = new System.Windows.Forms.Button();
            this.calFileBox = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.inputLossUpDown = new System.Windows.Forms.NumericUpDown();
            this.loadNominalCalButton = new System.Windows.Forms.Button();
            this.outputLossUpDown = new System.Windows.Forms.NumericUpDown();
            this.label17 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.testFreqGrid = new System.Windows.Forms.DataGridView();
            this.cellFreqsColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wlanFreqColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.testFreqFileBox = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.loadTestFreqsButton = new System.Windows.Forms.Button();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.loadRffeButton = new System.Windows.Forms.Button();
            this.label47 = new System.Windows.Forms.Label();
            this.rffeCommandFileBox = new System.Windows.Forms.TextBox();
            this.rffeGridView = new System.Windows.Forms.DataGridView();
            this.Address = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Register = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Data = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Read = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ReadDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.dcSetupFileBox = new System.Windows.Forms.TextBox();
            this.dcSetupGrid = new System.Windows.Forms.DataGridView();
            this.Channel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Enabled = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Voltage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CurrentLimit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MeasureCurrent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dcOffBox = new System.Windows.Forms.CheckBox();
            this.loadDcSetupButton = new System.Windows.Forms.Button();
            this.label44 = new System.Windows.Forms.Label();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.label34 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.dEvmDelay = new System.Windows.Forms.NumericUpDown();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.pulseVoltageControl = new System.Windows.Forms.NumericUpDown();
            this.dynamicEvmBox = new System.Windows.Forms.CheckBox();
            this.label28 = new System.Windows.Forms.Label();
            this.wlanDutyCycle = new System.Windows.Forms.NumericUpDown();
            this.label29 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.dcLeadTime_us = new System.Windows.Forms.NumericUpDown();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.dcLagTime_us = new System.Windows.Forms.NumericUpDown();
            this.evmAverages = new System.Windows.Forms.NumericUpDown();
            this.semAverages = new System.Windows.Forms.NumericUpDown();
            this.label35 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.label54 = new System.Windows.Forms.Label();
            this.numericUpDown4 = new System.Windows.Forms.NumericUpDown();
            this.label52 = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.numericUpDown3 = new System.Windows.Forms.NumericUpDown();
            this.label50 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
            this.label48 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.label38 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.iqDelayControl = new System.Windows.Forms.NumericUpDown();
            this.label40 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.offsetVoltageControl = new System.Windows.Forms.NumericUpDown();
            this.enableEtBox = new System.Windows.Forms.CheckBox();
            this.label45 = new System.Windows.Forms.Label();
            this.amplitudeVoltageControl = new System.Windows.Forms.NumericUpDown();
            this.label46 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.recallStateButton = new System.Windows.Forms.Button();
            this.saveStateButton = new System.Windows.Forms.Button();
            this.resetGuiButton = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.localM9391 = new System.Windows.Forms.CheckBox();
            this.viewHelpButton = new System.Windows.Forms.Button();
            this.debugTestBox = new System.Windows.Forms.CheckBox();
            this.openDataLogButton = new System.Windows.Forms.Button();
            this.vsaResourceCBox = new System.Windows.Forms.ComboBox();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.repeatCount)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.arbSelectBox.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.groupBox14.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.poutIncement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pOutUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gainUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toleranceUpDown)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inputLossUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.outputLossUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.testFreqGrid)).BeginInit();
            this.tabPage7.SuspendLayout();
            this.groupBox13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rffeGridView)).BeginInit();
            this.groupBox12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dcSetupGrid)).BeginInit();
            this.tabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dEvmDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pulseVoltageControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wlanDutyCycle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dcLeadTime_us)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dcLagTime_us)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.evmAverages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.semAverages)).BeginInit();
            this.tabPage6.SuspendLayout();
            this.groupBox10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iqDelayControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.offsetVoltageControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.amplitudeVoltageControl)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // initButton
            // 
            this.initButton.Location = new System.Drawing.Point(528, 27);
            this.initButton.Name = "initButton";
            this.initButton.Size = new System.Drawing.Size(58, 23);
            this.initButton.TabIndex = 0;
            this.initButton.Text = "Init";
            this.initButton.UseVisualStyleBackColor = true;
            this.initButton.Click += new System.EventHandler(this.initButton_Click);
            // 
            // vsgResourceStringBox
            // 
            this.vsgResourceStringBox.Location = new System.Drawing.Point(6, 39);
            this.vsgResourceStringBox.Multiline = true;
            this.vsgResourceStringBox.Name = "vsgResourceStringBox";
            this.vsgResourceStringBox.Size = new System.Drawing.Size(170, 20);
            this.vsgResourceStringBox.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(108, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "VSG Resource String";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 66);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(107, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "VSA Resource String";
            // 
            // vsaResourceStringBox
            // 
            this.vsaResourceStringBox.Location = new System.Drawing.Point(733, 71);
            this.vsaResourceStringBox.Multiline = true;
            this.vsaResourceStringBox.Name = "vsaResourceStringBox";
            this.vsaResourceStringBox.Size = new System.Drawing.Size(170, 20);
            this.vsaResourceStringBox.TabIndex = 3;
            // 
            // simulateBox
            // 
            this.simulateBox.AutoSize = true;
            this.simulateBox.Location = new System.Drawing.Point(6, 105);
            this.simulateBox.Name = "simulateBox";
            this.simulateBox.Size = new System.Drawing.Size(117, 17);
            this.simulateBox.TabIndex = 5;
            this.simulateBox.Text = "Simulate VSG/VSA";
            this.simulateBox.UseVisualStyleBackColor = true;
            // 
            // closeButton
            // 
            this.closeButton.Location = new System.Drawing.Point(592, 27);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(56, 23);
            this.closeButton.TabIndex = 7;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.errorStatusLabel,
            this.testStatusLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 615);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(669, 22);
            this.statusStrip1.TabIndex = 8;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // errorStatusLabel
            // 
            this.errorStatusLabel.Name = "errorStatusLabel";
            this.errorStatusLabel.Size = new System.Drawing.Size(51, 17);
            this.errorStatusLabel.Text = "No Error";
            // 
            // testStatusLabel
            // 
            this.testStatusLabel.Name = "testStatusLabel";
            this.testStatusLabel.Size = new System.Drawing.Size(95, 17);
            this.testStatusLabel.Text = "Press Init to Start";
            // 
            // resultsBox
            // 
            this.resultsBox.Location = new System.Drawing.Point(15, 41);
            this.resultsBox.Multiline = true;
            this.resultsBox.Name = "resultsBox";
            this.resultsBox.ReadOnly = true;
            this.resultsBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.resultsBox.Size = new System.Drawing.Size(418, 463);
            this.resultsBox.TabIndex = 9;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(66, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "Test Results";
            // 
            // repeatCount
            // 
            this.repeatCount.Location = new System.Drawing.Point(510, 501);
            this.repeatCount.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.repeatCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.repeatCount.Name = "repeatCount";
            this.repeatCount.Size = new System.Drawing.Size(50, 20);
            this.repeatCount.TabIndex = 11;
            this.repeatCount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(566, 505);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(73, 13);
            this.label4.TabIndex = 12;
            this.label4.Text = "Repeat Count";
            // 
            // logDataBox
            // 
            this.logDataBox.AutoSize = true;
            this.logDataBox.Location = new System.Drawing.Point(538, 527);
            this.logDataBox.Name = "logDataBox";
            this.logDataBox.Size = new System.Drawing.Size(70, 17);
            this.logDataBox.TabIndex = 13;
            this.logDataBox.Text = "Log Data";
            this.logDataBox.UseVisualStyleBackColor = true;
            // 
            // runSelectedTestsButton
            // 
            this.runSelectedTestsButton.Location = new System.Drawing.Point(523, 446);
            this.runSelectedTestsButton.Name = "runSelectedTestsButton";
            this.runSelectedTestsButton.Size = new System.Drawing.Size(93, 42);
            this.runSelectedTestsButton.TabIndex = 14;
            this.runSelectedTestsButton.Text = "Run Selected Tests";
            this.runSelectedTestsButton.UseVisualStyleBackColor = true;
            this.runSelectedTestsButton.Click += new System.EventHandler(this.runSelectedTests_Click);
            // 
            // clearResultsButton
            // 
            this.clearResultsButton.Location = new System.Drawing.Point(191, 10);
            this.clearResultsButton.Name = "clearResultsButton";
            this.clearResultsButton.Size = new System.Drawing.Size(95, 25);
            this.clearResultsButton.TabIndex = 16;
            this.clearResultsButton.Text = "Clear";
            this.clearResultsButton.UseVisualStyleBackColor = true;
            this.clearResultsButton.Click += new System.EventHandler(this.clearResults_Click);
            // 
            // showResultsBox
            // 
            this.showResultsBox.AutoSize = true;
            this.showResultsBox.Checked = true;
            this.showResultsBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showResultsBox.Location = new System.Drawing.Point(84, 18);
            this.showResultsBox.Name = "showResultsBox";
            this.showResultsBox.Size = new System.Drawing.Size(88, 17);
            this.showResultsBox.TabIndex = 17;
            this.showResultsBox.Text = "Show Details";
            this.showResultsBox.UseVisualStyleBackColor = true;
            // 
            // copyTextbutton
            // 
            this.copyTextbutton.Location = new System.Drawing.Point(308, 10);
            this.copyTextbutton.Name = "copyTextbutton";
            this.copyTextbutton.Size = new System.Drawing.Size(123, 25);
            this.copyTextbutton.TabIndex = 28;
            this.copyTextbutton.Text = "Copy To Clipboard";
            this.copyTextbutton.UseVisualStyleBackColor = true;
            this.copyTextbutton.Click += new System.EventHandler(this.copyTextbutton_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(507, 166);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(91, 13);
            this.label5.TabIndex = 30;
            this.label5.Text = "Select Standards:";
            // 
            // LocalxApp
            // 
            this.LocalxApp.AutoSize = true;
            this.LocalxApp.Location = new System.Drawing.Point(506, 94);
            this.LocalxApp.Name = "LocalxApp";
            this.LocalxApp.Size = new System.Drawing.Size(84, 17);
            this.LocalxApp.TabIndex = 34;
            this.LocalxApp.Text = "Local X-App";
            this.LocalxApp.UseVisualStyleBackColor = true;
            this.LocalxApp.CheckedChanged += new System.EventHandler(this.LocalxApp_CheckedChanged);
            // 
            // testListBox
            // 
            this.testListBox.FormattingEnabled = true;
            this.testListBox.Location = new System.Drawing.Point(510, 182);
            this.testListBox.Name = "testListBox";
            this.testListBox.ScrollAlwaysVisible = true;
            this.testListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.testListBox.Size = new System.Drawing.Size(120, 147);
            this.testListBox.TabIndex = 35;
            // 
            // measListBox
            // 
            this.measListBox.FormattingEnabled = true;
            this.measListBox.Location = new System.Drawing.Point(510, 348);
            this.measListBox.Name = "measListBox";
            this.measListBox.ScrollAlwaysVisible = true;
            this.measListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.measListBox.Size = new System.Drawing.Size(120, 82);
            this.measListBox.TabIndex = 37;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(507, 332);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(112, 13);
            this.label6.TabIndex = 36;
            this.label6.Text = "Select Measurements:";
            // 
            // useM9000Box
            // 
            this.useM9000Box.AutoSize = true;
            this.useM9000Box.Checked = true;
            this.useM9000Box.CheckState = System.Windows.Forms.CheckState.Checked;
            this.useM9000Box.Location = new System.Drawing.Point(221, 19);
            this.useM9000Box.Name = "useM9000Box";
            this.useM9000Box.Size = new System.Drawing.Size(96, 17);
            this.useM9000Box.TabIndex = 38;
            this.useM9000Box.Text = "Enable X-Apps";
            this.useM9000Box.UseVisualStyleBackColor = true;
            // 
            // abortButton
            // 
            this.abortButton.BackColor = System.Drawing.Color.Transparent;
            this.abortButton.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.abortButton.Location = new System.Drawing.Point(533, 570);
            this.abortButton.Name = "abortButton";
            this.abortButton.Size = new System.Drawing.Size(75, 33);
            this.abortButton.TabIndex = 39;
            this.abortButton.Text = "Abort Test";
            this.abortButton.UseVisualStyleBackColor = false;
            this.abortButton.Click += new System.EventHandler(this.abortButton_Click);
            // 
            // showXappBox
            // 
            this.showXappBox.AutoSize = true;
            this.showXappBox.Checked = true;
            this.showXappBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showXappBox.Location = new System.Drawing.Point(506, 71);
            this.showXappBox.Name = "showXappBox";
            this.showXappBox.Size = new System.Drawing.Size(122, 17);
            this.showXappBox.TabIndex = 40;
            this.showXappBox.Text = "Show X-App Display";
            this.showXappBox.UseVisualStyleBackColor = true;
            this.showXappBox.CheckedChanged += new System.EventHandler(this.showXappBox_CheckedChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(12, 27);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(461, 536);
            this.tabControl1.TabIndex = 41;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.groupBox11);
            this.tabPage3.Controls.Add(this.groupBox7);
            this.tabPage3.Controls.Add(this.groupBox6);
            this.tabPage3.Controls.Add(this.groupBox4);
            this.tabPage3.Controls.Add(this.groupBox3);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(453, 510);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Instrument Setup";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.sensorResourceBox);
            this.groupBox11.Controls.Add(this.label42);
            this.groupBox11.Location = new System.Drawing.Point(225, 406);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(188, 89);
            this.groupBox11.TabIndex = 48;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "Power Sensor";
            // 
            // sensorResourceBox
            // 
            this.sensorResourceBox.Location = new System.Drawing.Point(5, 33);
            this.sensorResourceBox.Multiline = true;
            this.sensorResourceBox.Name = "sensorResourceBox";
            this.sensorResourceBox.Size = new System.Drawing.Size(155, 47);
            this.sensorResourceBox.TabIndex = 51;
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(8, 17);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(152, 13);
            this.label42.TabIndex = 52;
            this.label42.Text = "Power Sensor Resource String";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.rffeResourceBox);
            this.groupBox7.Controls.Add(this.label25);
            this.groupBox7.Controls.Add(this.rffeBox);
            this.groupBox7.Location = new System.Drawing.Point(12, 406);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(188, 89);
            this.groupBox7.TabIndex = 47;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "RFFE MIPI";
            // 
            // rffeResourceBox
            // 
            this.rffeResourceBox.Location = new System.Drawing.Point(5, 57);
            this.rffeResourceBox.Multiline = true;
            this.rffeResourceBox.Name = "rffeResourceBox";
            this.rffeResourceBox.Size = new System.Drawing.Size(141, 23);
            this.rffeResourceBox.TabIndex = 51;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(8, 41);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(138, 13);
            this.label25.TabIndex = 52;
            this.label25.Text = "RFFE MIPI Resource String";
            // 
            // rffeBox
            // 
            this.rffeBox.AutoSize = true;
            this.rffeBox.Location = new System.Drawing.Point(6, 16);
            this.rffeBox.Name = "rffeBox";
            this.rffeBox.Size = new System.Drawing.Size(114, 17);
            this.rffeBox.TabIndex = 49;
            this.rffeBox.Text = "Enable RFFE MIPI";
            this.rffeBox.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.vsaResourceCBox);
            this.groupBox6.Controls.Add(this.chassisResourceStringBox);
            this.groupBox6.Controls.Add(this.label43);
            this.groupBox6.Controls.Add(this.label1);
            this.groupBox6.Controls.Add(this.label20);
            this.groupBox6.Controls.Add(this.label2);
            this.groupBox6.Controls.Add(this.vsgResourceStringBox);
            this.groupBox6.Controls.Add(this.xAppListBox);
            this.groupBox6.Controls.Add(this.simulateBox);
            this.groupBox6.Controls.Add(this.useM9000Box);
            this.groupBox6.Location = new System.Drawing.Point(12, 15);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(401, 184);
            this.groupBox6.TabIndex = 46;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "VSA/G";
            // 
            // chassisResourceStringBox
            // 
            this.chassisResourceStringBox.Location = new System.Drawing.Point(7, 149);
            this.chassisResourceStringBox.Multiline = true;
            this.chassisResourceStringBox.Name = "chassisResourceStringBox";
            this.chassisResourceStringBox.Size = new System.Drawing.Size(170, 20);
            this.chassisResourceStringBox.TabIndex = 44;
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(7, 133);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(126, 13);
            this.label43.TabIndex = 45;
            this.label43.Text = "M9018A Resource String";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(218, 46);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(95, 13);
            this.label20.TabIndex = 43;
            this.label20.Text = "X-Apps to Preload:";
            // 
            // xAppListBox
            // 
            this.xAppListBox.FormattingEnabled = true;
            this.xAppListBox.Location = new System.Drawing.Point(221, 65);
            this.xAppListBox.Name = "xAppListBox";
            this.xAppListBox.ScrollAlwaysVisible = true;
            this.xAppListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.xAppListBox.Size = new System.Drawing.Size(120, 108);
            this.xAppListBox.TabIndex = 43;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.groupBox5);
            this.groupBox4.Controls.Add(this.dcResourceStringBox);
            this.groupBox4.Controls.Add(this.dcSmuBox);
            this.groupBox4.Controls.Add(this.label24);
            this.groupBox4.Location = new System.Drawing.Point(225, 207);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(188, 190);
            this.groupBox4.TabIndex = 45;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "DC SMUs";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.n6700Button);
            this.groupBox5.Controls.Add(this.pxiSmuButton);
            this.groupBox5.Location = new System.Drawing.Point(8, 106);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(162, 68);
            this.groupBox5.TabIndex = 51;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Select DC SMUs";
            // 
            // n6700Button
            // 
            this.n6700Button.AutoSize = true;
            this.n6700Button.Checked = true;
            this.n6700Button.Location = new System.Drawing.Point(6, 42);
            this.n6700Button.Name = "n6700Button";
            this.n6700Button.Size = new System.Drawing.Size(57, 17);
            this.n6700Button.TabIndex = 47;
            this.n6700Button.TabStop = true;
            this.n6700Button.Text = "N6700";
            this.n6700Button.UseVisualStyleBackColor = true;
            // 
            // pxiSmuButton
            // 
            this.pxiSmuButton.AutoSize = true;
            this.pxiSmuButton.Enabled = false;
            this.pxiSmuButton.Location = new System.Drawing.Point(6, 19);
            this.pxiSmuButton.Name = "pxiSmuButton";
            this.pxiSmuButton.Size = new System.Drawing.Size(74, 17);
            this.pxiSmuButton.TabIndex = 46;
            this.pxiSmuButton.Text = "PXI SMUs";
            this.pxiSmuButton.UseVisualStyleBackColor = true;
            // 
            // dcResourceStringBox
            // 
            this.dcResourceStringBox.Location = new System.Drawing.Point(6, 55);
            this.dcResourceStringBox.Multiline = true;
            this.dcResourceStringBox.Name = "dcResourceStringBox";
            this.dcResourceStringBox.Size = new System.Drawing.Size(164, 45);
            this.dcResourceStringBox.TabIndex = 49;
            // 
            // dcSmuBox
            // 
            this.dcSmuBox.AutoSize = true;
            this.dcSmuBox.Location = new System.Drawing.Point(9, 17);
            this.dcSmuBox.Name = "dcSmuBox";
            this.dcSmuBox.Size = new System.Drawing.Size(109, 17);
            this.dcSmuBox.TabIndex = 48;
            this.dcSmuBox.Text = "Enable DC SMUs";
            this.dcSmuBox.UseVisualStyleBackColor = true;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(9, 39);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(128, 13);
            this.label24.TabIndex = 50;
            this.label24.Text = "DC SMU Resource String";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.arbSelectBox);
            this.groupBox3.Controls.Add(this.arbResourceBox);
            this.groupBox3.Controls.Add(this.etArbBox);
            this.groupBox3.Controls.Add(this.label23);
            this.groupBox3.Location = new System.Drawing.Point(12, 209);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(188, 188);
            this.groupBox3.TabIndex = 44;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Envelope Tracking";
            // 
            // arbSelectBox
            // 
            this.arbSelectBox.Controls.Add(this.e33522bButton);
            this.arbSelectBox.Controls.Add(this.m9330Button);
            this.arbSelectBox.Location = new System.Drawing.Point(8, 106);
            this.arbSelectBox.Name = "arbSelectBox";
            this.arbSelectBox.Size = new System.Drawing.Size(162, 68);
            this.arbSelectBox.TabIndex = 51;
            this.arbSelectBox.TabStop = false;
            this.arbSelectBox.Text = "Select ET ARB";
            // 
            // e33522bButton
            // 
            this.e33522bButton.AutoSize = true;
            this.e33522bButton.Checked = true;
            this.e33522bButton.Location = new System.Drawing.Point(6, 42);
            this.e33522bButton.Name = "e33522bButton";
            this.e33522bButton.Size = new System.Drawing.Size(62, 17);
            this.e33522bButton.TabIndex = 47;
            this.e33522bButton.TabStop = true;
            this.e33522bButton.Text = "33522B";
            this.e33522bButton.UseVisualStyleBackColor = true;
            // 
            // m9330Button
            // 
            this.m9330Button.AutoSize = true;
            this.m9330Button.Enabled = false;
            this.m9330Button.Location = new System.Drawing.Point(6, 19);
            this.m9330Button.Name = "m9330Button";
            this.m9330Button.Size = new System.Drawing.Size(65, 17);
            this.m9330Button.TabIndex = 46;
            this.m9330Button.Text = "M9330A";
            this.m9330Button.UseVisualStyleBackColor = true;
            // 
            // arbResourceBox
            // 
            this.arbResourceBox.Location = new System.Drawing.Point(6, 55);
            this.arbResourceBox.Multiline = true;
            this.arbResourceBox.Name = "arbResourceBox";
            this.arbResourceBox.Size = new System.Drawing.Size(164, 45);
            this.arbResourceBox.TabIndex = 49;
            // 
            // etArbBox
            // 
            this.etArbBox.AutoSize = true;
            this.etArbBox.Location = new System.Drawing.Point(9, 17);
            this.etArbBox.Name = "etArbBox";
            this.etArbBox.Size = new System.Drawing.Size(101, 17);
            this.etArbBox.TabIndex = 48;
            this.etArbBox.Text = "Enable ET ARB";
            this.etArbBox.UseVisualStyleBackColor = true;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(9, 39);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(125, 13);
            this.label23.TabIndex = 50;
            this.label23.Text = "ET ARB Resource String";
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.tabControl2);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(453, 510);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Test Conditions";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabPage4);
            this.tabControl2.Controls.Add(this.tabPage7);
            this.tabControl2.Controls.Add(this.tabPage5);
            this.tabControl2.Controls.Add(this.tabPage6);
            this.tabControl2.Location = new System.Drawing.Point(3, 7);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(443, 495);
            this.tabControl2.TabIndex = 62;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.groupBox14);
            this.tabPage4.Controls.Add(this.runCalButton);
            this.tabPage4.Controls.Add(this.groupBox9);
            this.tabPage4.Controls.Add(this.alignVsaBox);
            this.tabPage4.Controls.Add(this.groupBox1);
            this.tabPage4.Controls.Add(this.alignVsgBox);
            this.tabPage4.Controls.Add(this.loadCalButton);
            this.tabPage4.Controls.Add(this.freqDefaultsButton);
            this.tabPage4.Controls.Add(this.calFileBox);
            this.tabPage4.Controls.Add(this.label19);
            this.tabPage4.Controls.Add(this.label7);
            this.tabPage4.Controls.Add(this.groupBox2);
            this.tabPage4.Controls.Add(this.testFreqGrid);
            this.tabPage4.Controls.Add(this.testFreqFileBox);
            this.tabPage4.Controls.Add(this.label18);
            this.tabPage4.Controls.Add(this.loadTestFreqsButton);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(435, 469);
            this.tabPage4.TabIndex = 0;
            this.tabPage4.Text = "RF Settings";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.powerAcprButton);
            this.groupBox14.Controls.Add(this.fftAcprButton);
            this.groupBox14.Location = new System.Drawing.Point(144, 399);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(128, 63);
            this.groupBox14.TabIndex = 82;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "ACPR Mode";
            // 
            // powerAcprButton
            // 
            this.powerAcprButton.AutoSize = true;
            this.powerAcprButton.Location = new System.Drawing.Point(11, 38);
            this.powerAcprButton.Name = "powerAcprButton";
            this.powerAcprButton.Size = new System.Drawing.Size(97, 17);
            this.powerAcprButton.TabIndex = 1;
            this.powerAcprButton.Text = "Channel Power";
            this.powerAcprButton.UseVisualStyleBackColor = true;
            // 
            // fftAcprButton
            // 
            this.fftAcprButton.AutoSize = true;
            this.fftAcprButton.Checked = true;
            this.fftAcprButton.Location = new System.Drawing.Point(10, 17);
            this.fftAcprButton.Name = "fftAcprButton";
            this.fftAcprButton.Size = new System.Drawing.Size(95, 17);
            this.fftAcprButton.TabIndex = 0;
            this.fftAcprButton.TabStop = true;
            this.fftAcprButton.Text = "Real Time FFT";
            this.fftAcprButton.UseVisualStyleBackColor = true;
            this.fftAcprButton.CheckedChanged += new System.EventHandler(this.TestProgram_ValueChanged);
            // 
            // runCalButton
            // 
            this.runCalButton.Location = new System.Drawing.Point(339, 348);
            this.runCalButton.Name = "runCalButton";
            this.runCalButton.Size = new System.Drawing.Size(78, 46);
            this.runCalButton.TabIndex = 81;
            this.runCalButton.Text = "Run Calibration";
            this.runCalButton.UseVisualStyleBackColor = true;
            this.runCalButton.Click += new System.EventHandler(this.runCalButton_Click);
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.powerServoButton);
            this.groupBox9.Controls.Add(this.fftServoButton);
            this.groupBox9.Location = new System.Drawing.Point(9, 398);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(128, 63);
            this.groupBox9.TabIndex = 80;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Power Servo Mode";
            // 
            // powerServoButton
            // 
            this.powerServoButton.AutoSize = true;
            this.powerServoButton.Location = new System.Drawing.Point(11, 38);
            this.powerServoButton.Name = "powerServoButton";
            this.powerServoButton.Size = new System.Drawing.Size(97, 17);
            this.powerServoButton.TabIndex = 1;
            this.powerServoButton.Text = "Channel Power";
            this.powerServoButton.UseVisualStyleBackColor = true;
            // 
            // fftServoButton
            // 
            this.fftServoButton.AutoSize = true;
            this.fftServoButton.Checked = true;
            this.fftServoButton.Location = new System.Drawing.Point(10, 17);
            this.fftServoButton.Name = "fftServoButton";
            this.fftServoButton.Size = new System.Drawing.Size(95, 17);
            this.fftServoButton.TabIndex = 0;
            this.fftServoButton.TabStop = true;
            this.fftServoButton.Text = "Real Time FFT";
            this.fftServoButton.UseVisualStyleBackColor = true;
            this.fftServoButton.CheckedChanged += new System.EventHandler(this.TestProgram_ValueChanged);
            // 
            // alignVsaBox
            // 
            this.alignVsaBox.AutoSize = true;
            this.alignVsaBox.Location = new System.Drawing.Point(281, 437);
            this.alignVsaBox.Name = "alignVsaBox";
            this.alignVsaBox.Size = new System.Drawing.Size(136, 17);
            this.alignVsaBox.TabIndex = 62;
            this.alignVsaBox.Text = "Align VSA on First DUT";
            this.alignVsaBox.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Controls.Add(this.label22);
            this.groupBox1.Controls.Add(this.poutIncement);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.pOutUpDown);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.gainUpDown);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.toleranceUpDown);
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(424, 77);
            this.groupBox1.TabIndex = 51;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Servo Loop Settings";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(385, 45);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(20, 13);
            this.label21.TabIndex = 53;
            this.label21.Text = "dB";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(329, 27);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(88, 13);
            this.label22.TabIndex = 52;
            this.label22.Text = "Target Increment";
            // 
            // poutIncement
            // 
            this.poutIncement.DecimalPlaces = 2;
            this.poutIncement.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.poutIncement.Location = new System.Drawing.Point(331, 41);
            this.poutIncement.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.poutIncement.Name = "poutIncement";
            this.poutIncement.Size = new System.Drawing.Size(48, 20);
            this.poutIncement.TabIndex = 51;
            this.poutIncement.ValueChanged += new System.EventHandler(this.TestProgram_ValueChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(85, 45);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(28, 13);
            this.label13.TabIndex = 50;
            this.label13.Text = "dBm";
            // 
            // pOutUpDown
            // 
            this.pOutUpDown.DecimalPlaces = 2;
            this.pOutUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.pOutUpDown.Location = new System.Drawing.Point(20, 41);
            this.pOutUpDown.Maximum = new decimal(new int[] {
            35,
            0,
            0,
            0});
            this.pOutUpDown.Minimum = new decimal(new int[] {
            40,
            0,
            0,
            -2147483648});
            this.pOutUpDown.Name = "pOutUpDown";
            this.pOutUpDown.Size = new System.Drawing.Size(61, 20);
            this.pOutUpDown.TabIndex = 42;
            this.pOutUpDown.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.pOutUpDown.ValueChanged += new System.EventHandler(this.TestProgram_ValueChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(290, 45);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(20, 13);
            this.label12.TabIndex = 49;
            this.label12.Text = "dB";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(18, 25);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(63, 13);
            this.label8.TabIndex = 43;
            this.label8.Text = "Target Pout";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(187, 45);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(20, 13);
            this.label11.TabIndex = 48;
            this.label11.Text = "dB";
            // 
            // gainUpDown
            // 
            this.gainUpDown.DecimalPlaces = 2;
            this.gainUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.gainUpDown.Location = new System.Drawing.Point(132, 41);
            this.gainUpDown.Maximum = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.gainUpDown.Minimum = new decimal(new int[] {
            40,
            0,
            0,
            -2147483648});
            this.gainUpDown.Name = "gainUpDown";
            this.gainUpDown.Size = new System.Drawing.Size(53, 20);
            this.gainUpDown.TabIndex = 44;
            this.gainUpDown.Value = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.gainUpDown.ValueChanged += new System.EventHandler(this.TestProgram_ValueChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(130, 25);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(77, 13);
            this.label9.TabIndex = 45;
            this.label9.Text = "Expected Gain";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(234, 26);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(80, 13);
            this.label10.TabIndex = 47;
            this.label10.Text = "Pout Tolerance";
            // 
            // toleranceUpDown
            // 
            this.toleranceUpDown.DecimalPlaces = 2;
            this.toleranceUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.toleranceUpDown.Location = new System.Drawing.Point(236, 41);
            this.toleranceUpDown.Maximum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.toleranceUpDown.Name = "toleranceUpDown";
            this.toleranceUpDown.Size = new System.Drawing.Size(48, 20);
            this.toleranceUpDown.TabIndex = 46;
            this.toleranceUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.toleranceUpDown.ValueChanged += new System.EventHandler(this.TestProgram_ValueChanged);
            // 
            // alignVsgBox
            // 
            this.alignVsgBox.AutoSize = true;
            this.alignVsgBox.Location = new System.Drawing.Point(281, 418);
            this.alignVsgBox.Name = "alignVsgBox";
            this.alignVsgBox.Size = new System.Drawing.Size(137, 17);
            this.alignVsgBox.TabIndex = 61;
            this.alignVsgBox.Text = "Align VSG on First DUT";
            this.alignVsgBox.UseVisualStyleBackColor = true;
            // 
            // loadCalButton
            // 
            this.loadCalButton.Location = new System.Drawing.Point(232, 348);
            this.loadCalButton.Name = "loadCalButton";
            this.loadCalButton.Size = new System.Drawing.Size(78, 46);
            this.loadCalButton.TabIndex = 39;
            this.loadCalButton.Text = "Load Cal Data File";
            this.loadCalButton.UseVisualStyleBackColor = true;
            this.loadCalButton.Click += new System.EventHandler(this.loadCalButton_Click);
            // 
            // freqDefaultsButton
            // 
            this.freqDefaultsButton.Location = new System.Drawing.Point(342, 154);
            this.freqDefaultsButton.Name = "freqDefaultsButton";
            this.freqDefaultsButton.Size = new System.Drawing.Size(75, 41);
            this.freqDefaultsButton.TabIndex = 60;
            this.freqDefaultsButton.Text = "Load Defaults";
            this.freqDefaultsButton.UseVisualStyleBackColor = true;
            this.freqDefaultsButton.Click += new System.EventHandler(this.freqDefaultsButton_Click);
            // 
            // calFileBox
            // 
            this.calFileBox.Location = new System.Drawing.Point(10, 348);
            this.calFileBox.Multiline = true;
            this.calFileBox.Name = "calFileBox";
            this.calFileBox.Size = new System.Drawing.Size(213, 46);
            this.calFileBox.TabIndex = 40;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(5, 202);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(126, 13);
            this.label19.TabIndex = 56;
            this.label19.Text = "Test Frequency Data File";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(7, 334);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(101, 13);
            this.label7.TabIndex = 41;
            this.label7.Text = "Calibration Data File";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.inputLossUpDown);
            this.groupBox2.Controls.Add(this.loadNominalCalButton);
            this.groupBox2.Controls.Add(this.outputLossUpDown);
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Location = new System.Drawing.Point(8, 267);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(327, 64);
            this.groupBox2.TabIndex = 52;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Nominal Calibration Data";
            // 
            // inputLossUpDown
            // 
            this.inputLossUpDown.DecimalPlaces = 2;
            this.inputLossUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.inputLossUpDown.Location = new System.Drawing.Point(15, 36);
            this.inputLossUpDown.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.inputLossUpDown.Name = "inputLossUpDown";
            this.inputLossUpDown.Size = new System.Drawing.Size(53, 20);
            this.inputLossUpDown.TabIndex = 53;
            this.inputLossUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // loadNominalCalButton
            // 
            this.loadNominalCalButton.Location = new System.Drawing.Point(230, 28);
            this.loadNominalCalButton.Name = "loadNominalCalButton";
            this.loadNominalCalButton.Size = new System.Drawing.Size(75, 23);
            this.loadNominalCalButton.TabIndex = 59;
            this.loadNominalCalButton.Text = "Load";
            this.loadNominalCalButton.UseVisualStyleBackColor = true;
            this.loadNominalCalButton.Click += new System.EventHandler(this.loadNominalCalButton_Click);
            // 
            // outputLossUpDown
            // 
            this.outputLossUpDown.DecimalPlaces = 2;
            this.outputLossUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.outputLossUpDown.Location = new System.Drawing.Point(119, 37);
            this.outputLossUpDown.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.outputLossUpDown.Name = "outputLossUpDown";
            this.outputLossUpDown.Size = new System.Drawing.Size(48, 20);
            this.outputLossUpDown.TabIndex = 55;
            this.outputLossUpDown.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(13, 20);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(56, 13);
            this.label17.TabIndex = 54;
            this.label17.Text = "Input Loss";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(173, 39);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(20, 13);
            this.label14.TabIndex = 58;
            this.label14.Text = "dB";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(117, 21);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(64, 13);
            this.label16.TabIndex = 56;
            this.label16.Text = "Output Loss";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(70, 39);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(20, 13);
            this.label15.TabIndex = 57;
            this.label15.Text = "dB";
            // 
            // testFreqGrid
            // 
            this.testFreqGrid.AllowUserToAddRows = false;
            this.testFreqGrid.AllowUserToDeleteRows = false;
            this.testFreqGrid.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.testFreqGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.testFreqGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.testFreqGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cellFreqsColumn,
            this.wlanFreqColumn});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.testFreqGrid.DefaultCellStyle = dataGridViewCellStyle2;
            this.testFreqGrid.Location = new System.Drawing.Point(11, 106);
            this.testFreqGrid.Name = "testFreqGrid";
            this.testFreqGrid.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.testFreqGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.testFreqGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.testFreqGrid.Size = new System.Drawing.Size(324, 89);
            this.testFreqGrid.TabIndex = 53;
            // 
            // cellFreqsColumn
            // 
            this.cellFreqsColumn.HeaderText = "Cellular Frequencies";
            this.cellFreqsColumn.Name = "cellFreqsColumn";
            this.cellFreqsColumn.ReadOnly = true;
            this.cellFreqsColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.cellFreqsColumn.Width = 135;
            // 
            // wlanFreqColumn
            // 
            this.wlanFreqColumn.HeaderText = "WLAN Frequencies";
            this.wlanFreqColumn.Name = "wlanFreqColumn";
            this.wlanFreqColumn.ReadOnly = true;
            this.wlanFreqColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.wlanFreqColumn.Width = 135;
            // 
            // testFreqFileBox
            // 
            this.testFreqFileBox.Location = new System.Drawing.Point(8, 216);
            this.testFreqFileBox.Multiline = true;
            this.testFreqFileBox.Name = "testFreqFileBox";
            this.testFreqFileBox.Size = new System.Drawing.Size(213, 45);
            this.testFreqFileBox.TabIndex = 55;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(11, 93);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(89, 13);
            this.label18.TabIndex = 51;
            this.label18.Text = "Test Frequencies";
            // 
            // loadTestFreqsButton
            // 
            this.loadTestFreqsButton.Location = new System.Drawing.Point(226, 216);
            this.loadTestFreqsButton.Name = "loadTestFreqsButton";
            this.loadTestFreqsButton.Size = new System.Drawing.Size(106, 45);
            this.loadTestFreqsButton.TabIndex = 54;
            this.loadTestFreqsButton.Text = "Load Test Frequency File";
            this.loadTestFreqsButton.UseVisualStyleBackColor = true;
            this.loadTestFreqsButton.Click += new System.EventHandler(this.loadTestFreqsButton_Click);
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.groupBox13);
            this.tabPage7.Controls.Add(this.groupBox12);
            this.tabPage7.Location = new System.Drawing.Point(4, 22);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage7.Size = new System.Drawing.Size(435, 469);
            this.tabPage7.TabIndex = 3;
            this.tabPage7.Text = "DC/RFFE Settings";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.loadRffeButton);
            this.groupBox13.Controls.Add(this.label47);
            this.groupBox13.Controls.Add(this.rffeCommandFileBox);
            this.groupBox13.Controls.Add(this.rffeGridView);
            this.groupBox13.Location = new System.Drawing.Point(3, 256);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(426, 207);
            this.groupBox13.TabIndex = 67;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "RFFE Commands";
            // 
            // loadRffeButton
            // 
            this.loadRffeButton.Location = new System.Drawing.Point(327, 150);
            this.loadRffeButton.Name = "loadRffeButton";
            this.loadRffeButton.Size = new System.Drawing.Size(87, 45);
            this.loadRffeButton.TabIndex = 65;
            this.loadRffeButton.Text = "Load RFFE Command File";
            this.loadRffeButton.UseVisualStyleBackColor = true;
            this.loadRffeButton.Click += new System.EventHandler(this.loadRffeButton_Click);
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(6, 132);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(100, 13);
            this.label47.TabIndex = 64;
            this.label47.Text = "RFFE CommandFile";
            // 
            // rffeCommandFileBox
            // 
            this.rffeCommandFileBox.Location = new System.Drawing.Point(5, 148);
            this.rffeCommandFileBox.Multiline = true;
            this.rffeCommandFileBox.Name = "rffeCommandFileBox";
            this.rffeCommandFileBox.Size = new System.Drawing.Size(314, 51);
            this.rffeCommandFileBox.TabIndex = 63;
            // 
            // rffeGridView
            // 
            this.rffeGridView.AllowUserToAddRows = false;
            this.rffeGridView.AllowUserToDeleteRows = false;
            this.rffeGridView.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.rffeGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.rffeGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.rffeGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Address,
            this.Register,
            this.Data,
            this.Read,
            this.ReadDate});
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.rffeGridView.DefaultCellStyle = dataGridViewCellStyle5;
            this.rffeGridView.Location = new System.Drawing.Point(7, 17);
            this.rffeGridView.Name = "rffeGridView";
            this.rffeGridView.ReadOnly = true;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.rffeGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.rffeGridView.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.rffeGridView.Size = new System.Drawing.Size(312, 109);
            this.rffeGridView.TabIndex = 55;
            // 
            // Address
            // 
            this.Address.FillWeight = 60F;
            this.Address.HeaderText = "Address";
            this.Address.Name = "Address";
            this.Address.ReadOnly = true;
            this.Address.Width = 50;
            // 
            // Register
            // 
            this.Register.FillWeight = 60F;
            this.Register.HeaderText = "Register";
            this.Register.Name = "Register";
            this.Register.ReadOnly = true;
            this.Register.Width = 50;
            // 
            // Data
            // 
            this.Data.FillWeight = 60F;
            this.Data.HeaderText = "Data";
            this.Data.Name = "Data";
            this.Data.ReadOnly = true;
            this.Data.Width = 50;
            // 
            // Read
            // 
            this.Read.HeaderText = "Read";
            this.Read.Name = "Read";
            this.Read.ReadOnly = true;
            this.Read.Width = 40;
            // 
            // ReadDate
            // 
            this.ReadDate.HeaderText = "Read Data";
            this.ReadDate.Name = "ReadDate";
            this.ReadDate.ReadOnly = true;
            this.ReadDate.Width = 60;
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.dcSetupFileBox);
            this.groupBox12.Controls.Add(this.dcSetupGrid);
            this.groupBox12.Controls.Add(this.dcOffBox);
            this.groupBox12.Controls.Add(this.loadDcSetupButton);
            this.groupBox12.Controls.Add(this.label44);
            this.groupBox12.Location = new System.Drawing.Point(3, 9);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(429, 242);
            this.groupBox12.TabIndex = 66;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "DC SMU Setup";
            // 
            // dcSetupFileBox
            // 
            this.dcSetupFileBox.Location = new System.Drawing.Point(6, 168);
            this.dcSetupFileBox.Multiline = true;
            this.dcSetupFileBox.Name = "dcSetupFileBox";
            this.dcSetupFileBox.Size = new System.Drawing.Size(324, 45);
            this.dcSetupFileBox.TabIndex = 62;
            // 
            // dcSetupGrid
            // 
            this.dcSetupGrid.AllowUserToAddRows = false;
            this.dcSetupGrid.AllowUserToDeleteRows = false;
            this.dcSetupGrid.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dcSetupGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dcSetupGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dcSetupGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Channel,
            this.Enabled,
            this.Voltage,
            this.CurrentLimit,
            this.MeasureCurrent});
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dcSetupGrid.DefaultCellStyle = dataGridViewCellStyle8;
            this.dcSetupGrid.Location = new System.Drawing.Point(8, 22);
            this.dcSetupGrid.Name = "dcSetupGrid";
            this.dcSetupGrid.ReadOnly = true;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dcSetupGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.dcSetupGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dcSetupGrid.Size = new System.Drawing.Size(412, 128);
            this.dcSetupGrid.TabIndex = 54;
            // 
            // Channel
            // 
            this.Channel.FillWeight = 50F;
            this.Channel.HeaderText = "Channel";
            this.Channel.Name = "Channel";
            this.Channel.ReadOnly = true;
            this.Channel.Width = 50;
            // 
            // Enabled
            // 
            this.Enabled.FillWeight = 50F;
            this.Enabled.HeaderText = "Enabled";
            this.Enabled.Name = "Enabled";
            this.Enabled.ReadOnly = true;
            this.Enabled.Width = 50;
            // 
            // Voltage
            // 
            this.Voltage.HeaderText = "Voltage";
            this.Voltage.Name = "Voltage";
            this.Voltage.ReadOnly = true;
            // 
            // CurrentLimit
            // 
            this.CurrentLimit.HeaderText = "Current Limit";
            this.CurrentLimit.Name = "CurrentLimit";
            this.CurrentLimit.ReadOnly = true;
            // 
            // MeasureCurrent
            // 
            this.MeasureCurrent.FillWeight = 70F;
            this.MeasureCurrent.HeaderText = "Measure Current";
            this.MeasureCurrent.Name = "MeasureCurrent";
            this.MeasureCurrent.ReadOnly = true;
            this.MeasureCurrent.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.MeasureCurrent.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.MeasureCurrent.Width = 70;
            // 
            // dcOffBox
            // 
            this.dcOffBox.AutoSize = true;
            this.dcOffBox.Location = new System.Drawing.Point(8, 217);
            this.dcOffBox.Name = "dcOffBox";
            this.dcOffBox.Size = new System.Drawing.Size(180, 17);
            this.dcOffBox.TabIndex = 65;
            this.dcOffBox.Text = "Disable DC After Tests Complete";
            this.dcOffBox.UseVisualStyleBackColor = true;
            // 
            // loadDcSetupButton
            // 
            this.loadDcSetupButton.Location = new System.Drawing.Point(346, 168);
            this.loadDcSetupButton.Name = "loadDcSetupButton";
            this.loadDcSetupButton.Size = new System.Drawing.Size(74, 45);
            this.loadDcSetupButton.TabIndex = 61;
            this.loadDcSetupButton.Text = "Load DC Setup File";
            this.loadDcSetupButton.UseVisualStyleBackColor = true;
            this.loadDcSetupButton.Click += new System.EventHandler(this.loadDcSetupButton_Click);
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(3, 154);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(94, 13);
            this.label44.TabIndex = 63;
            this.label44.Text = "DC SMU Data File";
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.pictureBox1);
            this.tabPage5.Controls.Add(this.groupBox8);
            this.tabPage5.Controls.Add(this.evmAverages);
            this.tabPage5.Controls.Add(this.semAverages);
            this.tabPage5.Controls.Add(this.label35);
            this.tabPage5.Controls.Add(this.label37);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(435, 469);
            this.tabPage5.TabIndex = 1;
            this.tabPage5.Text = "WLAN Settings";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox1.Image = global::PowerAmpDemoNS.Properties.Resources.Capture;
            this.pictureBox1.Location = new System.Drawing.Point(25, 119);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(383, 130);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 53;
            this.pictureBox1.TabStop = false;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.label34);
            this.groupBox8.Controls.Add(this.label36);
            this.groupBox8.Controls.Add(this.dEvmDelay);
            this.groupBox8.Controls.Add(this.label26);
            this.groupBox8.Controls.Add(this.label27);
            this.groupBox8.Controls.Add(this.pulseVoltageControl);
            this.groupBox8.Controls.Add(this.dynamicEvmBox);
            this.groupBox8.Controls.Add(this.label28);
            this.groupBox8.Controls.Add(this.wlanDutyCycle);
            this.groupBox8.Controls.Add(this.label29);
            this.groupBox8.Controls.Add(this.label30);
            this.groupBox8.Controls.Add(this.label31);
            this.groupBox8.Controls.Add(this.dcLeadTime_us);
            this.groupBox8.Controls.Add(this.label32);
            this.groupBox8.Controls.Add(this.label33);
            this.groupBox8.Controls.Add(this.dcLagTime_us);
            this.groupBox8.Location = new System.Drawing.Point(3, 6);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(422, 109);
            this.groupBox8.TabIndex = 52;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Pulse Settings";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(290, 79);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(18, 13);
            this.label34.TabIndex = 62;
            this.label34.Text = "ns";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(234, 60);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(70, 13);
            this.label36.TabIndex = 61;
            this.label36.Text = "Trigger Delay";
            // 
            // dEvmDelay
            // 
            this.dEvmDelay.DecimalPlaces = 1;
            this.dEvmDelay.Location = new System.Drawing.Point(236, 75);
            this.dEvmDelay.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.dEvmDelay.Name = "dEvmDelay";
            this.dEvmDelay.Size = new System.Drawing.Size(48, 20);
            this.dEvmDelay.TabIndex = 60;
            this.dEvmDelay.Value = new decimal(new int[] {
            800,
            0,
            0,
            0});
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(290, 39);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(14, 13);
            this.label26.TabIndex = 54;
            this.label26.Text = "V";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(234, 20);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(72, 13);
            this.label27.TabIndex = 53;
            this.label27.Text = "Pulse Voltage";
            // 
            // pulseVoltageControl
            // 
            this.pulseVoltageControl.DecimalPlaces = 2;
            this.pulseVoltageControl.Location = new System.Drawing.Point(236, 35);
            this.pulseVoltageControl.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.pulseVoltageControl.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.pulseVoltageControl.Name = "pulseVoltageControl";
            this.pulseVoltageControl.Size = new System.Drawing.Size(48, 20);
            this.pulseVoltageControl.TabIndex = 52;
            this.pulseVoltageControl.Value = new decimal(new int[] {
            25,
            0,
            0,
            65536});
            this.pulseVoltageControl.ValueChanged += new System.EventHandler(this.TestProgram_ValueChanged);
            // 
            // dynamicEvmBox
            // 
            this.dynamicEvmBox.AutoSize = true;
            this.dynamicEvmBox.Location = new System.Drawing.Point(137, 36);
            this.dynamicEvmBox.Name = "dynamicEvmBox";
            this.dynamicEvmBox.Size = new System.Drawing.Size(93, 17);
            this.dynamicEvmBox.TabIndex = 51;
            this.dynamicEvmBox.Text = "Dynamic EVM";
            this.dynamicEvmBox.UseVisualStyleBackColor = true;
            this.dynamicEvmBox.CheckedChanged += new System.EventHandler(this.TestProgram_ValueChanged);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(96, 40);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(15, 13);
            this.label28.TabIndex = 50;
            this.label28.Text = "%";
            // 
            // wlanDutyCycle
            // 
            this.wlanDutyCycle.DecimalPlaces = 1;
            this.wlanDutyCycle.Location = new System.Drawing.Point(31, 36);
            this.wlanDutyCycle.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.wlanDutyCycle.Name = "wlanDutyCycle";
            this.wlanDutyCycle.Size = new System.Drawing.Size(61, 20);
            this.wlanDutyCycle.TabIndex = 42;
            this.wlanDutyCycle.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.wlanDutyCycle.ValueChanged += new System.EventHandler(this.TestProgram_ValueChanged);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(375, 79);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(18, 13);
            this.label29.TabIndex = 49;
            this.label29.Text = "us";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(29, 20);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(75, 13);
            this.label30.TabIndex = 43;
            this.label30.Text = "RF Duty Cycle";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(376, 37);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(18, 13);
            this.label31.TabIndex = 48;
            this.label31.Text = "us";
            // 
            // dcLeadTime_us
            // 
            this.dcLeadTime_us.DecimalPlaces = 1;
            this.dcLeadTime_us.Location = new System.Drawing.Point(321, 33);
            this.dcLeadTime_us.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.dcLeadTime_us.Name = "dcLeadTime_us";
            this.dcLeadTime_us.Size = new System.Drawing.Size(53, 20);
            this.dcLeadTime_us.TabIndex = 44;
            this.dcLeadTime_us.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.dcLeadTime_us.ValueChanged += new System.EventHandler(this.TestProgram_ValueChanged);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(319, 17);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(75, 13);
            this.label32.TabIndex = 45;
            this.label32.Text = "DC Lead Time";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(319, 60);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(69, 13);
            this.label33.TabIndex = 47;
            this.label33.Text = "DC Lag Time";
            // 
            // dcLagTime_us
            // 
            this.dcLagTime_us.DecimalPlaces = 1;
            this.dcLagTime_us.Location = new System.Drawing.Point(321, 75);
            this.dcLagTime_us.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.dcLagTime_us.Name = "dcLagTime_us";
            this.dcLagTime_us.Size = new System.Drawing.Size(48, 20);
            this.dcLagTime_us.TabIndex = 46;
            this.dcLagTime_us.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.dcLagTime_us.ValueChanged += new System.EventHandler(this.TestProgram_ValueChanged);
            // 
            // evmAverages
            // 
            this.evmAverages.Location = new System.Drawing.Point(27, 271);
            this.evmAverages.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.evmAverages.Name = "evmAverages";
            this.evmAverages.Size = new System.Drawing.Size(61, 20);
            this.evmAverages.TabIndex = 55;
            this.evmAverages.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.evmAverages.ValueChanged += new System.EventHandler(this.TestProgram_ValueChanged);
            // 
            // semAverages
            // 
            this.semAverages.Location = new System.Drawing.Point(120, 271);
            this.semAverages.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.semAverages.Name = "semAverages";
            this.semAverages.Size = new System.Drawing.Size(61, 20);
            this.semAverages.TabIndex = 58;
            this.semAverages.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.semAverages.ValueChanged += new System.EventHandler(this.TestProgram_ValueChanged);
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(25, 255);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(78, 13);
            this.label35.TabIndex = 56;
            this.label35.Text = "EVM Averages";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(118, 255);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(78, 13);
            this.label37.TabIndex = 59;
            this.label37.Text = "SEM Averages";
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.groupBox10);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage6.Size = new System.Drawing.Size(435, 469);
            this.tabPage6.TabIndex = 2;
            this.tabPage6.Text = "LTE ET Settings";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.label54);
            this.groupBox10.Controls.Add(this.numericUpDown4);
            this.groupBox10.Controls.Add(this.label52);
            this.groupBox10.Controls.Add(this.label53);
            this.groupBox10.Controls.Add(this.numericUpDown3);
            this.groupBox10.Controls.Add(this.label50);
            this.groupBox10.Controls.Add(this.label51);
            this.groupBox10.Controls.Add(this.numericUpDown2);
            this.groupBox10.Controls.Add(this.label48);
            this.groupBox10.Controls.Add(this.label49);
            this.groupBox10.Controls.Add(this.numericUpDown1);
            this.groupBox10.Controls.Add(this.label38);
            this.groupBox10.Controls.Add(this.label39);
            this.groupBox10.Controls.Add(this.iqDelayControl);
            this.groupBox10.Controls.Add(this.label40);
            this.groupBox10.Controls.Add(this.label41);
            this.groupBox10.Controls.Add(this.offsetVoltageControl);
            this.groupBox10.Controls.Add(this.enableEtBox);
            this.groupBox10.Controls.Add(this.label45);
            this.groupBox10.Controls.Add(this.amplitudeVoltageControl);
            this.groupBox10.Controls.Add(this.label46);
            this.groupBox10.Location = new System.Drawing.Point(6, 19);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(422, 232);
            this.groupBox10.TabIndex = 53;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "ETPS Settings";
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(108, 169);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(60, 13);
            this.label54.TabIndex = 73;
            this.label54.Text = "ETPS Gain";
            // 
            // numericUpDown4
            // 
            this.numericUpDown4.DecimalPlaces = 3;
            this.numericUpDown4.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDown4.Location = new System.Drawing.Point(110, 184);
            this.numericUpDown4.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDown4.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDown4.Name = "numericUpDown4";
            this.numericUpDown4.Size = new System.Drawing.Size(48, 20);
            this.numericUpDown4.TabIndex = 72;
            this.numericUpDown4.Value = new decimal(new int[] {
            440,
            0,
            0,
            196608});
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(164, 136);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(14, 13);
            this.label52.TabIndex = 71;
            this.label52.Text = "V";
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(108, 117);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(87, 13);
            this.label53.TabIndex = 70;
            this.label53.Text = "Minimum Voltage";
            // 
            // numericUpDown3
            // 
            this.numericUpDown3.DecimalPlaces = 3;
            this.numericUpDown3.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDown3.Location = new System.Drawing.Point(110, 132);
            this.numericUpDown3.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDown3.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDown3.Name = "numericUpDown3";
            this.numericUpDown3.Size = new System.Drawing.Size(48, 20);
            this.numericUpDown3.TabIndex = 69;
            this.numericUpDown3.Value = new decimal(new int[] {
            440,
            0,
            0,
            196608});
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(164, 89);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(14, 13);
            this.label50.TabIndex = 68;
            this.label50.Text = "V";
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(108, 70);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(90, 13);
            this.label51.TabIndex = 67;
            this.label51.Text = "Maximum Voltage";
            // 
            // numericUpDown2
            // 
            this.numericUpDown2.DecimalPlaces = 3;
            this.numericUpDown2.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDown2.Location = new System.Drawing.Point(110, 85);
            this.numericUpDown2.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDown2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDown2.Name = "numericUpDown2";
            this.numericUpDown2.Size = new System.Drawing.Size(48, 20);
            this.numericUpDown2.TabIndex = 66;
            this.numericUpDown2.Value = new decimal(new int[] {
            440,
            0,
            0,
            196608});
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(164, 40);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(14, 13);
            this.label48.TabIndex = 65;
            this.label48.Text = "V";
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(108, 21);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(96, 13);
            this.label49.TabIndex = 64;
            this.label49.Text = "Reference Voltage";
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.DecimalPlaces = 3;
            this.numericUpDown1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDown1.Location = new System.Drawing.Point(110, 36);
            this.numericUpDown1.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDown1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(48, 20);
            this.numericUpDown1.TabIndex = 63;
            this.numericUpDown1.Value = new decimal(new int[] {
            440,
            0,
            0,
            196608});
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(388, 31);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(18, 13);
            this.label38.TabIndex = 62;
            this.label38.Text = "ns";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(320, 12);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(79, 13);
            this.label39.TabIndex = 61;
            this.label39.Text = "IQ Delay Offset";
            // 
            // iqDelayControl
            // 
            this.iqDelayControl.DecimalPlaces = 2;
            this.iqDelayControl.Location = new System.Drawing.Point(322, 27);
            this.iqDelayControl.Maximum = new decimal(new int[] {
            25,
            0,
            0,
            0});
            this.iqDelayControl.Minimum = new decimal(new int[] {
            25,
            0,
            0,
            -2147483648});
            this.iqDelayControl.Name = "iqDelayControl";
            this.iqDelayControl.Size = new System.Drawing.Size(60, 20);
            this.iqDelayControl.TabIndex = 60;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(375, 131);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(14, 13);
            this.label40.TabIndex = 54;
            this.label40.Text = "V";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(319, 112);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(74, 13);
            this.label41.TabIndex = 53;
            this.label41.Text = "Offset Voltage";
            // 
            // offsetVoltageControl
            // 
            this.offsetVoltageControl.DecimalPlaces = 3;
            this.offsetVoltageControl.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.offsetVoltageControl.Location = new System.Drawing.Point(321, 127);
            this.offsetVoltageControl.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.offsetVoltageControl.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.offsetVoltageControl.Name = "offsetVoltageControl";
            this.offsetVoltageControl.Size = new System.Drawing.Size(48, 20);
            this.offsetVoltageControl.TabIndex = 52;
            this.offsetVoltageControl.Value = new decimal(new int[] {
            440,
            0,
            0,
            196608});
            // 
            // enableEtBox
            // 
            this.enableEtBox.AutoSize = true;
            this.enableEtBox.Location = new System.Drawing.Point(6, 19);
            this.enableEtBox.Name = "enableEtBox";
            this.enableEtBox.Size = new System.Drawing.Size(76, 17);
            this.enableEtBox.TabIndex = 51;
            this.enableEtBox.Text = "Enable ET";
            this.enableEtBox.UseVisualStyleBackColor = true;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(377, 89);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(26, 13);
            this.label45.TabIndex = 48;
            this.label45.Text = "Vpp";
            // 
            // amplitudeVoltageControl
            // 
            this.amplitudeVoltageControl.DecimalPlaces = 3;
            this.amplitudeVoltageControl.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.amplitudeVoltageControl.Location = new System.Drawing.Point(322, 85);
            this.amplitudeVoltageControl.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.amplitudeVoltageControl.Name = "amplitudeVoltageControl";
            this.amplitudeVoltageControl.Size = new System.Drawing.Size(53, 20);
            this.amplitudeVoltageControl.TabIndex = 44;
            this.amplitudeVoltageControl.Value = new decimal(new int[] {
            432,
            0,
            0,
            196608});
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(320, 69);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(49, 13);
            this.label46.TabIndex = 45;
            this.label46.Text = "Amplitide";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.resultsBox);
            this.tabPage2.Controls.Add(this.label3);
            this.tabPage2.Controls.Add(this.clearResultsButton);
            this.tabPage2.Controls.Add(this.showResultsBox);
            this.tabPage2.Controls.Add(this.copyTextbutton);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(453, 510);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Results";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // recallStateButton
            // 
            this.recallStateButton.BackColor = System.Drawing.Color.Transparent;
            this.recallStateButton.Location = new System.Drawing.Point(112, 569);
            this.recallStateButton.Name = "recallStateButton";
            this.recallStateButton.Size = new System.Drawing.Size(75, 35);
            this.recallStateButton.TabIndex = 59;
            this.recallStateButton.Text = "Recall State";
            this.recallStateButton.UseVisualStyleBackColor = false;
            this.recallStateButton.Click += new System.EventHandler(this.recallStateButton_Click);
            // 
            // saveStateButton
            // 
            this.saveStateButton.BackColor = System.Drawing.Color.Transparent;
            this.saveStateButton.Location = new System.Drawing.Point(19, 569);
            this.saveStateButton.Name = "saveStateButton";
            this.saveStateButton.Size = new System.Drawing.Size(75, 35);
            this.saveStateButton.TabIndex = 58;
            this.saveStateButton.Text = "Save State";
            this.saveStateButton.UseVisualStyleBackColor = false;
            this.saveStateButton.Click += new System.EventHandler(this.saveStateButton_Click);
            // 
            // resetGuiButton
            // 
            this.resetGuiButton.BackColor = System.Drawing.Color.YellowGreen;
            this.resetGuiButton.Location = new System.Drawing.Point(205, 569);
            this.resetGuiButton.Name = "resetGuiButton";
            this.resetGuiButton.Size = new System.Drawing.Size(75, 35);
            this.resetGuiButton.TabIndex = 57;
            this.resetGuiButton.Text = "Reset To Defaults";
            this.resetGuiButton.UseVisualStyleBackColor = false;
            this.resetGuiButton.Click += new System.EventHandler(this.resetGuiButton_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // localM9391
            // 
            this.localM9391.AutoSize = true;
            this.localM9391.Location = new System.Drawing.Point(506, 117);
            this.localM9391.Name = "localM9391";
            this.localM9391.Size = new System.Drawing.Size(76, 17);
            this.localM9391.TabIndex = 42;
            this.localM9391.Text = "Local VSA";
            this.localM9391.UseVisualStyleBackColor = true;
            this.localM9391.CheckedChanged += new System.EventHandler(this.localM9391_CheckedChanged);
            // 
            // viewHelpButton
            // 
            this.viewHelpButton.BackColor = System.Drawing.Color.Transparent;
            this.viewHelpButton.Location = new System.Drawing.Point(391, 569);
            this.viewHelpButton.Name = "viewHelpButton";
            this.viewHelpButton.Size = new System.Drawing.Size(75, 35);
            this.viewHelpButton.TabIndex = 60;
            this.viewHelpButton.Text = "View Users Guide";
            this.viewHelpButton.UseVisualStyleBackColor = false;
            this.viewHelpButton.Click += new System.EventHandler(this.viewHelpButton_Click);
            // 
            // debugTestBox
            // 
            this.debugTestBox.AutoSize = true;
            this.debugTestBox.Location = new System.Drawing.Point(506, 136);
            this.debugTestBox.Name = "debugTestBox";
            this.debugTestBox.Size = new System.Drawing.Size(93, 17);
            this.debugTestBox.TabIndex = 61;
            this.debugTestBox.Text = "Interactive ET";
            this.debugTestBox.UseVisualStyleBackColor = true;
            this.debugTestBox.CheckedChanged += new System.EventHandler(this.debugTestBox_CheckedChanged);
            // 
            // openDataLogButton
            // 
            this.openDataLogButton.BackColor = System.Drawing.Color.Transparent;
            this.openDataLogButton.Location = new System.Drawing.Point(298, 570);
            this.openDataLogButton.Name = "openDataLogButton";
            this.openDataLogButton.Size = new System.Drawing.Size(75, 35);
            this.openDataLogButton.TabIndex = 62;
            this.openDataLogButton.Text = "Open Data Log";
            this.openDataLogButton.UseVisualStyleBackColor = false;
            this.openDataLogButton.Click += new System.EventHandler(this.openDataLogButton_Click);
            // 
            // vsaResourceCBox
            // 
            this.vsaResourceCBox.FormattingEnabled = true;
            this.vsaResourceCBox.Location = new System.Drawing.Point(7, 80);
            this.vsaResourceCBox.Name = "vsaResourceCBox";
            this.vsaResourceCBox.Size = new System.Drawing.Size(169, 21);
            this.vsaResourceCBox.TabIndex = 63;
            // 
            // PowerAmpDemoGUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(669, 637);
            this.Controls.Add(this.openDataLogButton);
            this.Controls.Add(this.debugTestBox);
            this.Controls.Add(this.vsaResourceStringBox);
            this.Controls.Add(this.viewHelpButton);
            this.Controls.Add(this.recallStateButton);
            this.Controls.Add(this.localM9391);
            this.Controls.Add(this.saveStateButton);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.resetGuiButton);
            this.Controls.Add(this.showXappBox);
            this.Controls.Add(this.abortButton);
            this.Controls.Add(this.measListBox);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.testListBox);
            this.Controls.Add(this.LocalxApp);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.runSelectedTestsButton);
            this.Controls.Add(this.logDataBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.repeatCount);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.initButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(30, 30);
            this.MaximizeBox = false;
            this.Name = "PowerAmpDemoGUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Agilent PXI PA Demo Program";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PowerAmpDemoGUI_FormClosing);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.repeatCount)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.arbSelectBox.ResumeLayout(false);
            this.arbSelectBox.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabControl2.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.groupBox14.ResumeLayout(false);
            this.groupBox14.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.poutIncement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pOutUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gainUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toleranceUpDown)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inputLossUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.outputLossUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.testFreqGrid)).EndInit();
            this.tabPage7.ResumeLayout(false);
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rffeGridView)).EndInit();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dcSetupGrid)).EndInit();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dEvmDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pulseVoltageControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wlanDutyCycle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dcLeadTime_us)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dcLagTime_us)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.evmAverages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.semAverages)).EndInit();
            this.tabPage6.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iqDelayControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.offsetVoltageControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.amplitudeVoltageControl)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }




}
