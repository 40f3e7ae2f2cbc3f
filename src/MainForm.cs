/*
 * Drives a serial-connected driver from a Windows Forms window: the connect handler opens the
 * chosen port, builds a Connecter on it with the address from the form, and enables the job
 * controls only after a version query answers. Most buttons then forward one call to that
 * Connecter, passing the value box where a command takes an argument. Parameters read from the
 * driver are kept in savedData, shown in a grid, edited in place under range checks and written
 * back on request. Monitor reading reports progress and completion through Connecter events, which
 * the form hands to its own thread with BeginInvoke before touching controls.
 */
using D6180.Properties;
using System;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;

namespace D6180
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Replaced on every connect attempt and closed both before reopening and when the form
        /// closes.
        /// </summary>
        SerialPort port;
        /// <summary>
        /// Stays null until a port opens; handlers below use it unguarded because jobPanel starts
        /// disabled and is enabled only after a successful version check.
        /// </summary>
        Connecter connecter;
        /// <summary>
        /// Null until the first parameter read; its data list matches the grid rows one-to-one by
        /// index, which CellValidating depends on.
        /// </summary>
        SavedData savedData;
        /// <summary>
        /// One instance reused for every monitor read, so the grid can simply be rebound to it when
        /// a read finishes.
        /// </summary>
        MonDatas monDatas = new MonDatas();

        public MainForm()
        {
            InitializeComponent();
            // The port list is taken once here, so ports that appear later are not offered until
            // the form is recreated.
            portComboBox.Items.AddRange(SerialPort.GetPortNames());
            // MonStart receives the selected index, so the order of these five entries decides
            // which trigger is sent.
            triggerComboBox.Items.AddRange(new object[] { Resources.SamplingTrigger0, Resources.SamplingTrigger1,
                Resources.SamplingTrigger2, Resources.SamplingTrigger3, Resources.SamplingTrigger4 });
            // Selecting the first entry keeps SelectedIndex from being -1 when monitoring starts,
            // since the drop-down list cannot be typed into.
            triggerComboBox.SelectedIndex = 0;
        }

        int CommandValue
        {
            // The box spans the full int range with no decimal places set, so the cast keeps the
            // shown number.
            get { return (int)valueNumericUpDown.Value; }
        }

        void ShowError(string text)
        {
            MessageBox.Show(text, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        bool Ask(string question)
        {
            return MessageBox.Show(question, Resources.Confirm, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// ポートを開いてドライバーに接続する
        /// </summary>
        private void connectButton_Click(object sender, EventArgs e)
        {
            // Closing first frees the COM name so reconnecting to the same port can reopen it, and
            // the job controls stay off until the new link is confirmed.
            port?.Close();
            jobPanel.Enabled = false;
            versionLabel.Text = "";
            try
            {
                // A short read timeout lets a silent line fail instead of hanging.
                port = new SerialPort(portComboBox.Text, 38400, Parity.None, 8, StopBits.One) { ReadTimeout = 500 };
                port.Open();
            }
            catch (Exception)
            {
                ShowError(Resources.AssignEnabledCOMPort);
                return;
            }

            // The address box is limited to 0..255, so the byte cast cannot lose digits.
            connecter = new Connecter(port) { addr = (byte)addrNumericUpDown.Value };
            // Both events come from the monitor-reading task.
            connecter.MonReading += (p) => BeginInvoke((Action)(() => monitorProgressBar.Value = p));
            connecter.ExitMonRead += () => BeginInvoke((Action)ShowMonitorLog);

            // A null version means no usable reply; the port stays open but the job controls
            // remain disabled.
            string version = connecter.VerCheck();
            if (version == null)
            {
                ShowError(Resources.CommunicationError);
                return;
            }
            versionLabel.Text = version;
            jobPanel.Enabled = true;
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            port?.Close();
        }

        private void originButton_Click(object sender, EventArgs e)
        {
            connecter.Back_To_Origin();
        }

        private void graspButton_Click(object sender, EventArgs e)
        {
            connecter.Grasp_Start();
        }

        private void regraspButton_Click(object sender, EventArgs e)
        {
            connecter.ReGrasp_Start(CommandValue);
        }

        private void releaseButton_Click(object sender, EventArgs e)
        {
            connecter.ToBe_Free();
        }

        private void moveButton_Click(object sender, EventArgs e)
        {
            connecter.Move_Driver(CommandValue);
        }

        private void resetAlarmButton_Click(object sender, EventArgs e)
        {
            connecter.Reset_Alert();
        }

        private void initButton_Click(object sender, EventArgs e)
        {
            connecter.Init();
        }

        private void cmd51Button_Click(object sender, EventArgs e)
        {
            connecter.Adjust_51(CommandValue);
        }

        private void cmd23Button_Click(object sender, EventArgs e)
        {
            // In an unchecked context a negative value wraps, so -1 is sent as 4294967295.
            connecter.SetCmd23((uint)CommandValue);
        }

        /// <summary>
        /// ドライバーの状態とアラームを表示する
        /// </summary>
        private void stateButton_Click(object sender, EventArgs e)
        {
            int[] values = new int[7];
            int? status;
            try
            {
                status = connecter.Driver_State(ref values);
            }
            catch (Exception)
            {
                ShowError(Resources.CommunicationError);
                return;
            }

            // A null alarm reading is treated as no alarm.
            int alarm = connecter.Alert_Value() ?? 0;
            // Each set bit among the low 16 picks a resource named by that bit as four hex digits;
            // for alarm 0x0005, bits 0 and 2 give Alarm0001 and Alarm0004, joined with commas.
            string alarmText = alarm == 0 ? Resources.NoAlarm : string.Join(", ", Enumerable.Range(0, 16)
                .Where(b => (alarm & (1 << b)) != 0)
                .Select(b => Resources.ResourceManager.GetString("Alarm" + (1 << b).ToString("X4"), Resources.Culture)));
            // When status is null the formatted part is empty, leaving just "0x".
            stateLabel.Text = $"0x{status:X2}  {string.Join("  ", values)}  {alarmText}";
        }

        private void parameterReadButton_Click(object sender, EventArgs e)
        {
            double[] values = connecter.ReadData_From_Driver();
            if (values == null)
            {
                ShowError(Resources.CommunicationError);
                return;
            }

            // Rows are added in the same order as savedData.data, keeping row index equal to
            // segment index.
            savedData = new SavedData(values);
            parameterGridView.Rows.Clear();
            foreach (DataSegment ds in savedData.data)
            {
                parameterGridView.Rows.Add(ds.Name, ds.ViewValue, ds.Unit);
            }
        }

        private void parameterWriteButton_Click(object sender, EventArgs e)
        {
            if (Ask(Resources.WriteOntoDriver))
            {
                connecter.WriteData_To_Driver(savedData);
                connecter.Write_End();
            }
        }

        private void parameterDefaultButton_Click(object sender, EventArgs e)
        {
            if (Ask(Resources.ResetToDefault))
            {
                connecter.SettingValue_Init();
                // Reading again shows the driver's reset values in the grid.
                parameterReadButton_Click(sender, e);
            }
        }

        /// <summary>
        /// 編集された値を範囲内のときだけ受け付ける
        /// </summary>
        private void parameterGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex != valueColumn.Index) { return; }

            double value;
            // Indexing by RowIndex is sound because users cannot add or delete rows.
            DataSegment ds = savedData.data[e.RowIndex];
            // Parsing uses the current culture; setting Cancel keeps the edit open until a valid
            // in-range number is entered.
            if (!double.TryParse(e.FormattedValue.ToString(), out value) || !ds.TryViewValueRange(value))
            {
                MessageBox.Show(Resources.OutOfRange, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
                return;
            }
            // Storing the accepted value in the segment is what a later Write sends.
            ds.ViewValue = value;
        }

        private void readAdjustButton_Click(object sender, EventArgs e)
        {
            int[] values = new int[2];
            connecter.AdjustValue_Read(ref values);
            // Both boxes accept the full int range, so any read value can be assigned without an
            // out-of-range exception.
            adjustInputNumericUpDown.Value = values[0];
            adjustOutputNumericUpDown.Value = values[1];
        }

        private void writeAdjustButton_Click(object sender, EventArgs e)
        {
            connecter.Adjust_6f(3, (int)adjustInputNumericUpDown.Value);
            connecter.Adjust_6f(6, (int)adjustOutputNumericUpDown.Value);
        }

        private void confirmAdjustButton_Click(object sender, EventArgs e)
        {
            connecter.Adjust_Confirm();
        }

        private void monStartButton_Click(object sender, EventArgs e)
        {
            // The period box has a minimum of 1, so zero is never sent.
            connecter.MonStart(triggerComboBox.SelectedIndex, (int)periodNumericUpDown.Value);
        }

        private void monStopButton_Click(object sender, EventArgs e)
        {
            connecter.MonEnd();
        }

        private void monStatusButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The resource key is "WaveStatus" followed by the string form of IsExitLog's
                // result.
                monStatusLabel.Text = Resources.ResourceManager.GetString("WaveStatus" + connecter.IsExitLog(), Resources.Culture);
            }
            catch (Exception)
            {
                ShowError(Resources.CommunicationError);
            }
        }

        private void monReadButton_Click(object sender, EventArgs e)
        {
            // The reading task refills monDatas, so the grid lets go of it until the read ends.
            monitorGridView.DataSource = null;
            monitorProgressBar.Value = 0;
            // When reading ends, ExitMonRead runs ShowMonitorLog, which rebinds the grid.
            connecter.MonRead(monDatas);
        }

        private void ShowMonitorLog()
        {
            monitorGridView.DataSource = monDatas;
            readDateLabel.Text = monDatas.ReadDate.ToString();
        }
    }
}
