namespace D6180
{
    partial class MainForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.mainPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.connectionPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.portComboBox = new System.Windows.Forms.ComboBox();
            this.addrNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.connectButton = new System.Windows.Forms.Button();
            this.versionLabel = new System.Windows.Forms.Label();
            this.jobPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.valueNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.originButton = new System.Windows.Forms.Button();
            this.graspButton = new System.Windows.Forms.Button();
            this.regraspButton = new System.Windows.Forms.Button();
            this.releaseButton = new System.Windows.Forms.Button();
            this.moveButton = new System.Windows.Forms.Button();
            this.resetAlarmButton = new System.Windows.Forms.Button();
            this.initButton = new System.Windows.Forms.Button();
            this.cmd51Button = new System.Windows.Forms.Button();
            this.cmd23Button = new System.Windows.Forms.Button();
            this.stateButton = new System.Windows.Forms.Button();
            this.stateLabel = new System.Windows.Forms.Label();
            this.adjustInputLabel = new System.Windows.Forms.Label();
            this.adjustInputNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.adjustOutputLabel = new System.Windows.Forms.Label();
            this.adjustOutputNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.readAdjustButton = new System.Windows.Forms.Button();
            this.writeAdjustButton = new System.Windows.Forms.Button();
            this.confirmAdjustButton = new System.Windows.Forms.Button();
            this.parameterReadButton = new System.Windows.Forms.Button();
            this.parameterWriteButton = new System.Windows.Forms.Button();
            this.parameterDefaultButton = new System.Windows.Forms.Button();
            this.triggerComboBox = new System.Windows.Forms.ComboBox();
            this.periodNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.monStartButton = new System.Windows.Forms.Button();
            this.monStopButton = new System.Windows.Forms.Button();
            this.monStatusButton = new System.Windows.Forms.Button();
            this.monReadButton = new System.Windows.Forms.Button();
            this.monitorProgressBar = new System.Windows.Forms.ProgressBar();
            this.monStatusLabel = new System.Windows.Forms.Label();
            this.readDateLabel = new System.Windows.Forms.Label();
            this.parameterGridView = new System.Windows.Forms.DataGridView();
            this.nameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.valueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.unitColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.monitorGridView = new System.Windows.Forms.DataGridView();
            this.mainPanel.SuspendLayout();
            this.connectionPanel.SuspendLayout();
            this.jobPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.addrNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.adjustInputNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.adjustOutputNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.periodNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.AutoScroll = true;
            this.mainPanel.Controls.Add(this.connectionPanel);
            this.mainPanel.Controls.Add(this.jobPanel);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.WrapContents = false;
            // 
            // connectionPanel
            // 
            this.connectionPanel.AutoSize = true;
            this.connectionPanel.Controls.Add(this.portComboBox);
            this.connectionPanel.Controls.Add(this.addrNumericUpDown);
            this.connectionPanel.Controls.Add(this.connectButton);
            this.connectionPanel.Controls.Add(this.versionLabel);
            this.connectionPanel.Name = "connectionPanel";
            // 
            // portComboBox
            // 
            this.portComboBox.Name = "portComboBox";
            this.portComboBox.Size = new System.Drawing.Size(200, 20);
            // 
            // addrNumericUpDown
            // 
            this.addrNumericUpDown.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.addrNumericUpDown.Name = "addrNumericUpDown";
            this.addrNumericUpDown.Size = new System.Drawing.Size(60, 19);
            this.addrNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // connectButton
            // 
            this.connectButton.Name = "connectButton";
            this.connectButton.Text = "Connect";
            this.connectButton.Click += new System.EventHandler(this.connectButton_Click);
            // 
            // versionLabel
            // 
            this.versionLabel.AutoSize = true;
            this.versionLabel.Name = "versionLabel";
            // 
            // jobPanel
            // 
            this.jobPanel.AutoSize = true;
            this.jobPanel.Controls.Add(this.valueNumericUpDown);
            this.jobPanel.Controls.Add(this.originButton);
            this.jobPanel.Controls.Add(this.graspButton);
            this.jobPanel.Controls.Add(this.regraspButton);
            this.jobPanel.Controls.Add(this.releaseButton);
            this.jobPanel.Controls.Add(this.moveButton);
            this.jobPanel.Controls.Add(this.resetAlarmButton);
            this.jobPanel.Controls.Add(this.initButton);
            this.jobPanel.Controls.Add(this.cmd51Button);
            this.jobPanel.Controls.Add(this.cmd23Button);
            this.jobPanel.Controls.Add(this.stateButton);
            this.jobPanel.Controls.Add(this.stateLabel);
            this.jobPanel.Controls.Add(this.adjustInputLabel);
            this.jobPanel.Controls.Add(this.adjustInputNumericUpDown);
            this.jobPanel.Controls.Add(this.adjustOutputLabel);
            this.jobPanel.Controls.Add(this.adjustOutputNumericUpDown);
            this.jobPanel.Controls.Add(this.readAdjustButton);
            this.jobPanel.Controls.Add(this.writeAdjustButton);
            this.jobPanel.Controls.Add(this.confirmAdjustButton);
            this.jobPanel.Controls.Add(this.parameterReadButton);
            this.jobPanel.Controls.Add(this.parameterWriteButton);
            this.jobPanel.Controls.Add(this.parameterDefaultButton);
            this.jobPanel.Controls.Add(this.triggerComboBox);
            this.jobPanel.Controls.Add(this.periodNumericUpDown);
            this.jobPanel.Controls.Add(this.monStartButton);
            this.jobPanel.Controls.Add(this.monStopButton);
            this.jobPanel.Controls.Add(this.monStatusButton);
            this.jobPanel.Controls.Add(this.monReadButton);
            this.jobPanel.Controls.Add(this.monitorProgressBar);
            this.jobPanel.Controls.Add(this.monStatusLabel);
            this.jobPanel.Controls.Add(this.readDateLabel);
            this.jobPanel.Controls.Add(this.parameterGridView);
            this.jobPanel.Controls.Add(this.monitorGridView);
            this.jobPanel.Enabled = false;
            this.jobPanel.Name = "jobPanel";
            this.jobPanel.SetFlowBreak(this.stateButton, true);
            this.jobPanel.SetFlowBreak(this.stateLabel, true);
            this.jobPanel.SetFlowBreak(this.confirmAdjustButton, true);
            this.jobPanel.SetFlowBreak(this.monReadButton, true);
            this.jobPanel.SetFlowBreak(this.readDateLabel, true);
            // 
            // valueNumericUpDown
            // 
            this.valueNumericUpDown.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.valueNumericUpDown.Minimum = new decimal(new int[] {
            -2147483648,
            0,
            0,
            -2147483648});
            this.valueNumericUpDown.Name = "valueNumericUpDown";
            this.valueNumericUpDown.Size = new System.Drawing.Size(100, 19);
            // 
            // originButton
            // 
            this.originButton.Name = "originButton";
            this.originButton.Text = "Origin";
            this.originButton.Click += new System.EventHandler(this.originButton_Click);
            // 
            // graspButton
            // 
            this.graspButton.Name = "graspButton";
            this.graspButton.Text = "Grasp";
            this.graspButton.Click += new System.EventHandler(this.graspButton_Click);
            // 
            // regraspButton
            // 
            this.regraspButton.Name = "regraspButton";
            this.regraspButton.Text = "Re-grasp";
            this.regraspButton.Click += new System.EventHandler(this.regraspButton_Click);
            // 
            // releaseButton
            // 
            this.releaseButton.Name = "releaseButton";
            this.releaseButton.Text = "Release";
            this.releaseButton.Click += new System.EventHandler(this.releaseButton_Click);
            // 
            // moveButton
            // 
            this.moveButton.Name = "moveButton";
            this.moveButton.Text = "Move";
            this.moveButton.Click += new System.EventHandler(this.moveButton_Click);
            // 
            // resetAlarmButton
            // 
            this.resetAlarmButton.Name = "resetAlarmButton";
            this.resetAlarmButton.Text = "Reset alarm";
            this.resetAlarmButton.Click += new System.EventHandler(this.resetAlarmButton_Click);
            // 
            // initButton
            // 
            this.initButton.Name = "initButton";
            this.initButton.Text = "Init";
            this.initButton.Click += new System.EventHandler(this.initButton_Click);
            // 
            // cmd51Button
            // 
            this.cmd51Button.Name = "cmd51Button";
            this.cmd51Button.Text = "0x51";
            this.cmd51Button.Click += new System.EventHandler(this.cmd51Button_Click);
            // 
            // cmd23Button
            // 
            this.cmd23Button.Name = "cmd23Button";
            this.cmd23Button.Text = "0x23";
            this.cmd23Button.Click += new System.EventHandler(this.cmd23Button_Click);
            // 
            // stateButton
            // 
            this.stateButton.Name = "stateButton";
            this.stateButton.Text = "State";
            this.stateButton.Click += new System.EventHandler(this.stateButton_Click);
            // 
            // stateLabel
            // 
            this.stateLabel.AutoSize = true;
            this.stateLabel.Name = "stateLabel";
            // 
            // adjustInputLabel
            // 
            this.adjustInputLabel.AutoSize = true;
            this.adjustInputLabel.Name = "adjustInputLabel";
            this.adjustInputLabel.Text = global::D6180.Properties.Resources.PresentAdjustedInput;
            // 
            // adjustInputNumericUpDown
            // 
            this.adjustInputNumericUpDown.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.adjustInputNumericUpDown.Minimum = new decimal(new int[] {
            -2147483648,
            0,
            0,
            -2147483648});
            this.adjustInputNumericUpDown.Name = "adjustInputNumericUpDown";
            this.adjustInputNumericUpDown.Size = new System.Drawing.Size(100, 19);
            // 
            // adjustOutputLabel
            // 
            this.adjustOutputLabel.AutoSize = true;
            this.adjustOutputLabel.Name = "adjustOutputLabel";
            this.adjustOutputLabel.Text = global::D6180.Properties.Resources.PresentAdjustedOutput;
            // 
            // adjustOutputNumericUpDown
            // 
            this.adjustOutputNumericUpDown.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.adjustOutputNumericUpDown.Minimum = new decimal(new int[] {
            -2147483648,
            0,
            0,
            -2147483648});
            this.adjustOutputNumericUpDown.Name = "adjustOutputNumericUpDown";
            this.adjustOutputNumericUpDown.Size = new System.Drawing.Size(100, 19);
            // 
            // readAdjustButton
            // 
            this.readAdjustButton.Name = "readAdjustButton";
            this.readAdjustButton.Size = new System.Drawing.Size(100, 23);
            this.readAdjustButton.Text = "Read adjust";
            this.readAdjustButton.Click += new System.EventHandler(this.readAdjustButton_Click);
            // 
            // writeAdjustButton
            // 
            this.writeAdjustButton.Name = "writeAdjustButton";
            this.writeAdjustButton.Size = new System.Drawing.Size(100, 23);
            this.writeAdjustButton.Text = "Write adjust";
            this.writeAdjustButton.Click += new System.EventHandler(this.writeAdjustButton_Click);
            // 
            // confirmAdjustButton
            // 
            this.confirmAdjustButton.Name = "confirmAdjustButton";
            this.confirmAdjustButton.Size = new System.Drawing.Size(100, 23);
            this.confirmAdjustButton.Text = "Confirm adjust";
            this.confirmAdjustButton.Click += new System.EventHandler(this.confirmAdjustButton_Click);
            // 
            // parameterReadButton
            // 
            this.parameterReadButton.Name = "parameterReadButton";
            this.parameterReadButton.Text = "Read";
            this.parameterReadButton.Click += new System.EventHandler(this.parameterReadButton_Click);
            // 
            // parameterWriteButton
            // 
            this.parameterWriteButton.Name = "parameterWriteButton";
            this.parameterWriteButton.Text = "Write";
            this.parameterWriteButton.Click += new System.EventHandler(this.parameterWriteButton_Click);
            // 
            // parameterDefaultButton
            // 
            this.parameterDefaultButton.Name = "parameterDefaultButton";
            this.parameterDefaultButton.Text = "Default";
            this.parameterDefaultButton.Click += new System.EventHandler(this.parameterDefaultButton_Click);
            // 
            // triggerComboBox
            // 
            this.triggerComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.triggerComboBox.Name = "triggerComboBox";
            this.triggerComboBox.Size = new System.Drawing.Size(150, 20);
            // 
            // periodNumericUpDown
            // 
            this.periodNumericUpDown.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.periodNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.periodNumericUpDown.Name = "periodNumericUpDown";
            this.periodNumericUpDown.Size = new System.Drawing.Size(80, 19);
            this.periodNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // monStartButton
            // 
            this.monStartButton.Name = "monStartButton";
            this.monStartButton.Text = "Start";
            this.monStartButton.Click += new System.EventHandler(this.monStartButton_Click);
            // 
            // monStopButton
            // 
            this.monStopButton.Name = "monStopButton";
            this.monStopButton.Text = "Stop";
            this.monStopButton.Click += new System.EventHandler(this.monStopButton_Click);
            // 
            // monStatusButton
            // 
            this.monStatusButton.Name = "monStatusButton";
            this.monStatusButton.Text = "Status";
            this.monStatusButton.Click += new System.EventHandler(this.monStatusButton_Click);
            // 
            // monReadButton
            // 
            this.monReadButton.Name = "monReadButton";
            this.monReadButton.Text = "Read";
            this.monReadButton.Click += new System.EventHandler(this.monReadButton_Click);
            // 
            // monitorProgressBar
            // 
            this.monitorProgressBar.Name = "monitorProgressBar";
            this.monitorProgressBar.Size = new System.Drawing.Size(200, 23);
            // 
            // monStatusLabel
            // 
            this.monStatusLabel.AutoSize = true;
            this.monStatusLabel.Name = "monStatusLabel";
            // 
            // readDateLabel
            // 
            this.readDateLabel.AutoSize = true;
            this.readDateLabel.Name = "readDateLabel";
            // 
            // parameterGridView
            // 
            this.parameterGridView.AllowUserToAddRows = false;
            this.parameterGridView.AllowUserToDeleteRows = false;
            this.parameterGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nameColumn,
            this.valueColumn,
            this.unitColumn});
            this.parameterGridView.Name = "parameterGridView";
            this.parameterGridView.Size = new System.Drawing.Size(420, 300);
            this.parameterGridView.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.parameterGridView_CellValidating);
            // 
            // nameColumn
            // 
            this.nameColumn.HeaderText = "Name";
            this.nameColumn.Name = "nameColumn";
            this.nameColumn.ReadOnly = true;
            // 
            // valueColumn
            // 
            this.valueColumn.HeaderText = "Value";
            this.valueColumn.Name = "valueColumn";
            // 
            // unitColumn
            // 
            this.unitColumn.HeaderText = "Unit";
            this.unitColumn.Name = "unitColumn";
            this.unitColumn.ReadOnly = true;
            // 
            // monitorGridView
            // 
            this.monitorGridView.AllowUserToAddRows = false;
            this.monitorGridView.AllowUserToDeleteRows = false;
            this.monitorGridView.Name = "monitorGridView";
            this.monitorGridView.ReadOnly = true;
            this.monitorGridView.Size = new System.Drawing.Size(420, 300);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 640);
            this.Controls.Add(this.mainPanel);
            this.Icon = global::D6180.Properties.Resources.アイコン;
            this.Name = "MainForm";
            this.Text = global::D6180.Properties.Resources.D6180App;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.jobPanel.ResumeLayout(false);
            this.jobPanel.PerformLayout();
            this.connectionPanel.ResumeLayout(false);
            this.connectionPanel.PerformLayout();
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.addrNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.adjustInputNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.adjustOutputNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.periodNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.monitorGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel mainPanel;
        private System.Windows.Forms.FlowLayoutPanel connectionPanel;
        private System.Windows.Forms.ComboBox portComboBox;
        private System.Windows.Forms.NumericUpDown addrNumericUpDown;
        private System.Windows.Forms.Button connectButton;
        private System.Windows.Forms.Label versionLabel;
        private System.Windows.Forms.FlowLayoutPanel jobPanel;
        private System.Windows.Forms.NumericUpDown valueNumericUpDown;
        private System.Windows.Forms.Button originButton;
        private System.Windows.Forms.Button graspButton;
        private System.Windows.Forms.Button regraspButton;
        private System.Windows.Forms.Button releaseButton;
        private System.Windows.Forms.Button moveButton;
        private System.Windows.Forms.Button resetAlarmButton;
        private System.Windows.Forms.Button initButton;
        private System.Windows.Forms.Button cmd51Button;
        private System.Windows.Forms.Button cmd23Button;
        private System.Windows.Forms.Button stateButton;
        private System.Windows.Forms.Label stateLabel;
        private System.Windows.Forms.Label adjustInputLabel;
        private System.Windows.Forms.NumericUpDown adjustInputNumericUpDown;
        private System.Windows.Forms.Label adjustOutputLabel;
        private System.Windows.Forms.NumericUpDown adjustOutputNumericUpDown;
        private System.Windows.Forms.Button readAdjustButton;
        private System.Windows.Forms.Button writeAdjustButton;
        private System.Windows.Forms.Button confirmAdjustButton;
        private System.Windows.Forms.Button parameterReadButton;
        private System.Windows.Forms.Button parameterWriteButton;
        private System.Windows.Forms.Button parameterDefaultButton;
        private System.Windows.Forms.ComboBox triggerComboBox;
        private System.Windows.Forms.NumericUpDown periodNumericUpDown;
        private System.Windows.Forms.Button monStartButton;
        private System.Windows.Forms.Button monStopButton;
        private System.Windows.Forms.Button monStatusButton;
        private System.Windows.Forms.Button monReadButton;
        private System.Windows.Forms.ProgressBar monitorProgressBar;
        private System.Windows.Forms.Label monStatusLabel;
        private System.Windows.Forms.Label readDateLabel;
        private System.Windows.Forms.DataGridView parameterGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn nameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn valueColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn unitColumn;
        private System.Windows.Forms.DataGridView monitorGridView;
    }
}
