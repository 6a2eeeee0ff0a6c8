/*
 * Builds a small form in code and seeds its controls from the shared PowerAmpDemoProgram. Each
 * button click writes the chosen frequency index and IQ delay range and step back into that
 * program, clears its data log, runs lteEtTest and then shows the logged text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PowerAmpDemoNS
{
    /// <summary>
    /// Interactive ET window: runs the LTE ET IQ delay ACPR sweep (lteEtTest) on the instruments
    /// the main window has initialised, for the bandwidth, test frequency and IQ delay range and
    /// step set here, and shows the results.
    /// </summary>
    public class TestPlan_SFP : System.Windows.Forms.Form
    {
        PowerAmpDemoProgram TestProgram;
        private ComboBox bandwidthBox = new ComboBox();
        private NumericUpDown frequencyIndexBox = new NumericUpDown();
        private NumericUpDown iqRangeBox = new NumericUpDown();
        private NumericUpDown iqStepBox = new NumericUpDown();
        private Button runEtSweepButton = new Button();
        private TextBox resultsBox = new TextBox();

        public TestPlan_SFP(PowerAmpDemoProgram parentProgram)
        {
            TestProgram = parentProgram;
            this.Text = "Interactive ET";
            this.ClientSize = new Size(360, 420);

            bandwidthBox.DropDownStyle = ComboBoxStyle.DropDownList;
            bandwidthBox.Items.AddRange(new object[] { "B5M", "B10M", "B20M" });
            bandwidthBox.SelectedIndex = 0;
            // Caps the index at the last entry of cellFreqs, so the chosen frequency index stays
            // inside that array.
            frequencyIndexBox.Maximum = TestProgram.cellFreqs.Length - 1;
            // The IQ delay range and step are entered in ns.
            iqRangeBox.Maximum = 250;
            // Maximum is raised to 250 before Value is set because NumericUpDown defaults to a
            // range of 0 to 100 and its Value setter throws outside the range. For example, a
            // stored 150e-9 s becomes 150 and fits only after the raise.
            iqRangeBox.Value = (decimal)(TestProgram.iqRange * 1e9);
            // A minimum of 1 ns keeps the step above zero; the stored iqStep must already lie
            // between 1 and 100 ns, or setting Value throws.
            iqStepBox.Minimum = 1;
            iqStepBox.Maximum = 100;
            iqStepBox.Value = (decimal)(TestProgram.iqStep * 1e9);
            addRow("LTE Bandwidth", bandwidthBox, 0);
            addRow("Frequency Index", frequencyIndexBox, 1);
            addRow("IQ Delay Range (ns)", iqRangeBox, 2);
            addRow("IQ Delay Step (ns)", iqStepBox, 3);

            runEtSweepButton.Text = "Run ET ACPR Sweep";
            runEtSweepButton.Location = new Point(12, 132);
            runEtSweepButton.Size = new Size(336, 25);
            runEtSweepButton.Click += new System.EventHandler(this.runEtSweepButton_Click);
            this.Controls.Add(runEtSweepButton);

            resultsBox.Multiline = true;
            resultsBox.ReadOnly = true;
            resultsBox.ScrollBars = ScrollBars.Vertical;
            resultsBox.Location = new Point(12, 166);
            resultsBox.Size = new Size(336, 242);
            this.Controls.Add(resultsBox);
        }

        /// <summary>
        /// Places a label and its control on one row, with rows 30 px apart. Row 3 puts the label
        /// at y 105 and the control at y 102, so the button at y 132 sits just below the last row.
        /// </summary>
        private void addRow(string labelText, Control control, int row)
        {
            Label label = new Label();
            label.Text = labelText;
            label.Location = new Point(12, 15 + row * 30);
            label.Size = new Size(150, 20);
            control.Location = new Point(170, 12 + row * 30);
            control.Size = new Size(178, 20);
            this.Controls.Add(label);
            this.Controls.Add(control);
        }

        private void runEtSweepButton_Click(object sender, EventArgs e)
        {
            // Converts the ns entries back to seconds for the program; for example, 20 ns becomes
            // 20e-9.
            TestProgram.frequencyIndex = (int)frequencyIndexBox.Value;
            TestProgram.iqRange = (double)iqRangeBox.Value * 1e-9;
            TestProgram.iqStep = (double)iqStepBox.Value * 1e-9;
            // Each sweep starts its rows from the first, as a run of the selected tests does.
            TestProgram.dataLog.testIndex = 0;
            TestProgram.dataLog.resultsString = "";
            // A failing test shows its message instead of ending the application, and the results
            // box still shows any rows logged before the failure.
            try
            {
                // SelectedItem is always set, because the list is drop-down-only and the
                // constructor sets its index to 0.
                TestProgram.lteEtTest(bandwidthBox.SelectedItem.ToString());
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
            resultsBox.Text = TestProgram.dataLog.resultsString;
        }
    }
}
