/*
 * Keeps this form in step with the M938x driver object passed to the constructor. It reads the
 * instrument's RF, baseband and enable settings into the controls at startup and when Update is
 * clicked. Any control change writes every setting back and then calls Apply. The updating flag
 * blocks those writes while the form itself is loading values.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Agilent.AgM938x.Interop;

namespace VSG_SFP
    {
    public partial class vsgMonitor : Form
    {
        /// <summary>
        /// Class style bit added in CreateParams that removes the window's close button.
        /// </summary>
        private const int CP_NOCLOSE_BUTTON = 0x200;
        public IAgM938xEx M9381;
        /// <summary>
        /// True while updateGuiControls fills the controls, so their change events don't echo
        /// values back to the instrument.
        /// </summary>
        private Boolean updating;
        #region Constructor
        public vsgMonitor(IAgM938xEx myM9381)
        {
            InitializeComponent();
            M9381 = myM9381;
            updateGuiControls();
        }
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ClassStyle = cp.ClassStyle | CP_NOCLOSE_BUTTON;
                return cp;
            }
        }
        private void updateGuiControls()
        {
            //this function sets the controls to match the settings of
            //the M9381.
            updating = true;

            // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum/Maximum, e.g.
            // a 6500 MHz reading against the 6000 maximum.
            FreqMHzControl.Value = (decimal)(M9381.RF.Frequency / 1e6);
            Amp_dBmControl.Value = (decimal)M9381.RF.Level;
            BasebandFreqControl.Value = (decimal)(M9381.Modulation.BasebandFrequency / 1e6);
            BasebandPowerControl.Value = (decimal)M9381.Modulation.BasebandPower;
            // Seconds to nanoseconds, e.g. 2.5e-9 s shows as 2.5.
            iqDelayControl.Value = (decimal)(M9381.Modulation2.BasebandDelay * 1e9);
            RfEnableControl.Checked = M9381.RF.OutputEnabled;
            ModEnableControl.Checked = M9381.Modulation.Enabled;
            AlcEnableControl.Checked = M9381.ALC.Enabled;
            // Lets queued messages run while updating is still true.
            Application.DoEvents();
            updating = false;
        }
        #endregion
        private void UpdateButton_Click(object sender, EventArgs e)
        {
            updateGuiControls();
        }
        private void M9381_ValueChanged(object sender, EventArgs e)
        {
            if (!updating)
            {
                readGuiControls();
            }
        }
        private void readGuiControls()
        {
            //update the M9381 from the controls
            M9381.RF.Frequency = (double)FreqMHzControl.Value * 1e6;
            // All eight settings are sent on every change, not only the one that changed.
            M9381.RF.Level = (double)Amp_dBmControl.Value;
            M9381.Modulation.BasebandFrequency = (double)BasebandFreqControl.Value * 1e6;
            M9381.Modulation.BasebandPower = (double)BasebandPowerControl.Value;
            M9381.Modulation2.BasebandDelay = (double)iqDelayControl.Value / 1e9;
            M9381.RF.OutputEnabled = RfEnableControl.Checked;
            M9381.Modulation.Enabled = ModEnableControl.Checked;
            M9381.ALC.Enabled = AlcEnableControl.Checked;
            M9381.Apply();
        }
    }
}
