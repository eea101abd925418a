namespace RaldaVo
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.connectionButton = new System.Windows.Forms.Button();
            this.ComboBox1 = new System.Windows.Forms.ComboBox();
            this.RunForwardButton = new System.Windows.Forms.Button();
            this.RunReverseButton = new System.Windows.Forms.Button();
            this.StopButton = new System.Windows.Forms.Button();
            this.MoveByDistanceN = new System.Windows.Forms.Button();
            this.MoveByDistanceP = new System.Windows.Forms.Button();
            this.SpeedTextBox = new System.Windows.Forms.TextBox();
            this.SpeedButton = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.DistanceTextBox = new System.Windows.Forms.TextBox();
            this.MoveToPositionButton = new System.Windows.Forms.Button();
            this.PositionTextBox = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.EnableButton = new System.Windows.Forms.Button();
            this.DisableButton = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.FreeButton = new System.Windows.Forms.Button();
            this.RedButton = new System.Windows.Forms.RadioButton();
            this.GreenButton = new System.Windows.Forms.RadioButton();
            this.BlueButton = new System.Windows.Forms.RadioButton();
            this.OrangeButton = new System.Windows.Forms.RadioButton();
            this.YellowButton = new System.Windows.Forms.RadioButton();
            this.PurpleButton = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.teachingStartButton = new System.Windows.Forms.Button();
            this.stopTeachingButton = new System.Windows.Forms.Button();
            this.prepareTeachingButton = new System.Windows.Forms.Button();
            this.reloadButton = new System.Windows.Forms.Button();
            this.preparePlaybackButton = new System.Windows.Forms.Button();
            this.startPlaybackButton = new System.Windows.Forms.Button();
            this.eraseAllTasksetsButton = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.playback1_startButton = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.stopPlaybackButton = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.PlaybackIntervalSetButton = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.PlaybackIntervalTextBox = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.TeachingIntervalSetButton = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.TeachingIntervalTextBox = new System.Windows.Forms.TextBox();
            this.arrow = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.EraseGroup = new System.Windows.Forms.GroupBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.PositionPButtton = new System.Windows.Forms.Button();
            this.PositionPTextBox = new System.Windows.Forms.TextBox();
            this.PositionPLabel = new System.Windows.Forms.Label();
            this.PositionDButton = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.PositionDTextBox = new System.Windows.Forms.TextBox();
            this.SpeedDButton = new System.Windows.Forms.Button();
            this.SpeedDTextBox = new System.Windows.Forms.TextBox();
            this.SpeedILabel = new System.Windows.Forms.Label();
            this.positionIButton = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.PositionITextBox = new System.Windows.Forms.TextBox();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.label14 = new System.Windows.Forms.Label();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.checkedListInterfaceBox = new System.Windows.Forms.CheckedListBox();
            this.button1 = new System.Windows.Forms.Button();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.rebootButton = new System.Windows.Forms.Button();
            this.ReadDeviceName = new System.Windows.Forms.Button();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.eraseMotionButton = new System.Windows.Forms.Button();
            this.eraseAllMotionButton = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.motionUpDown = new System.Windows.Forms.NumericUpDown();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.EraseGroup.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.motionUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // connectionButton
            // 
            this.connectionButton.Location = new System.Drawing.Point(567, 42);
            this.connectionButton.Name = "connectionButton";
            this.connectionButton.Size = new System.Drawing.Size(182, 82);
            this.connectionButton.TabIndex = 0;
            this.connectionButton.Text = "connect";
            this.connectionButton.UseVisualStyleBackColor = true;
            this.connectionButton.Click += new System.EventHandler(this.ConnectionButton_Click);
            // 
            // ComboBox1
            // 
            this.ComboBox1.FormattingEnabled = true;
            this.ComboBox1.Location = new System.Drawing.Point(68, 70);
            this.ComboBox1.Name = "ComboBox1";
            this.ComboBox1.Size = new System.Drawing.Size(411, 26);
            this.ComboBox1.TabIndex = 1;
            // 
            // RunForwardButton
            // 
            this.RunForwardButton.Location = new System.Drawing.Point(272, 135);
            this.RunForwardButton.Name = "RunForwardButton";
            this.RunForwardButton.Size = new System.Drawing.Size(183, 70);
            this.RunForwardButton.TabIndex = 2;
            this.RunForwardButton.Text = "runForward";
            this.RunForwardButton.UseVisualStyleBackColor = true;
            this.RunForwardButton.Click += new System.EventHandler(this.RunForwardButton_Click);
            // 
            // RunReverseButton
            // 
            this.RunReverseButton.Location = new System.Drawing.Point(28, 135);
            this.RunReverseButton.Name = "RunReverseButton";
            this.RunReverseButton.Size = new System.Drawing.Size(183, 70);
            this.RunReverseButton.TabIndex = 3;
            this.RunReverseButton.Text = "runReverse";
            this.RunReverseButton.UseVisualStyleBackColor = true;
            this.RunReverseButton.Click += new System.EventHandler(this.RunReverseButton_Click);
            // 
            // StopButton
            // 
            this.StopButton.Location = new System.Drawing.Point(67, 302);
            this.StopButton.Name = "StopButton";
            this.StopButton.Size = new System.Drawing.Size(182, 68);
            this.StopButton.TabIndex = 4;
            this.StopButton.Text = "stop";
            this.StopButton.UseVisualStyleBackColor = true;
            this.StopButton.Click += new System.EventHandler(this.StopButton_Click);
            // 
            // MoveByDistanceN
            // 
            this.MoveByDistanceN.Location = new System.Drawing.Point(272, 162);
            this.MoveByDistanceN.Name = "MoveByDistanceN";
            this.MoveByDistanceN.Size = new System.Drawing.Size(183, 76);
            this.MoveByDistanceN.TabIndex = 5;
            this.MoveByDistanceN.Text = "moveByDistance (-)";
            this.MoveByDistanceN.UseVisualStyleBackColor = true;
            this.MoveByDistanceN.Click += new System.EventHandler(this.MoveByDistanceN_Click);
            // 
            // MoveByDistanceP
            // 
            this.MoveByDistanceP.Location = new System.Drawing.Point(527, 162);
            this.MoveByDistanceP.Name = "MoveByDistanceP";
            this.MoveByDistanceP.Size = new System.Drawing.Size(183, 76);
            this.MoveByDistanceP.TabIndex = 6;
            this.MoveByDistanceP.Text = "moveByDistance (+)";
            this.MoveByDistanceP.UseVisualStyleBackColor = true;
            this.MoveByDistanceP.Click += new System.EventHandler(this.MoveByDistanceP_Click);
            // 
            // SpeedTextBox
            // 
            this.SpeedTextBox.Location = new System.Drawing.Point(28, 76);
            this.SpeedTextBox.Name = "SpeedTextBox";
            this.SpeedTextBox.Size = new System.Drawing.Size(184, 25);
            this.SpeedTextBox.TabIndex = 7;
            this.SpeedTextBox.Text = "0";
            // 
            // SpeedButton
            // 
            this.SpeedButton.Location = new System.Drawing.Point(272, 38);
            this.SpeedButton.Name = "SpeedButton";
            this.SpeedButton.Size = new System.Drawing.Size(183, 63);
            this.SpeedButton.TabIndex = 8;
            this.SpeedButton.Text = "speed (RPM)";
            this.SpeedButton.UseVisualStyleBackColor = true;
            this.SpeedButton.Click += new System.EventHandler(this.SpeedButton_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.DistanceTextBox);
            this.groupBox1.Controls.Add(this.MoveToPositionButton);
            this.groupBox1.Controls.Add(this.PositionTextBox);
            this.groupBox1.Controls.Add(this.MoveByDistanceN);
            this.groupBox1.Controls.Add(this.MoveByDistanceP);
            this.groupBox1.Location = new System.Drawing.Point(44, 350);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(743, 272);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Position";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(27, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(183, 18);
            this.label2.TabIndex = 11;
            this.label2.Text = "Absolute Position (deg.)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 162);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(119, 18);
            this.label1.TabIndex = 10;
            this.label1.Text = "Distance (deg.)";
            // 
            // DistanceTextBox
            // 
            this.DistanceTextBox.Location = new System.Drawing.Point(27, 188);
            this.DistanceTextBox.Name = "DistanceTextBox";
            this.DistanceTextBox.Size = new System.Drawing.Size(186, 25);
            this.DistanceTextBox.TabIndex = 9;
            this.DistanceTextBox.Text = "0";
            // 
            // MoveToPositionButton
            // 
            this.MoveToPositionButton.Location = new System.Drawing.Point(272, 50);
            this.MoveToPositionButton.Name = "MoveToPositionButton";
            this.MoveToPositionButton.Size = new System.Drawing.Size(183, 69);
            this.MoveToPositionButton.TabIndex = 8;
            this.MoveToPositionButton.Text = "moveToPosition";
            this.MoveToPositionButton.UseVisualStyleBackColor = true;
            this.MoveToPositionButton.Click += new System.EventHandler(this.MoveToPositionButton_Click);
            // 
            // PositionTextBox
            // 
            this.PositionTextBox.Location = new System.Drawing.Point(27, 74);
            this.PositionTextBox.Name = "PositionTextBox";
            this.PositionTextBox.Size = new System.Drawing.Size(184, 25);
            this.PositionTextBox.TabIndex = 7;
            this.PositionTextBox.Text = "0";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.RunReverseButton);
            this.groupBox2.Controls.Add(this.RunForwardButton);
            this.groupBox2.Controls.Add(this.SpeedTextBox);
            this.groupBox2.Controls.Add(this.SpeedButton);
            this.groupBox2.Location = new System.Drawing.Point(44, 50);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(487, 225);
            this.groupBox2.TabIndex = 10;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Speed";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(27, 56);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(105, 18);
            this.label3.TabIndex = 15;
            this.label3.Text = "Speed (RPM)";
            // 
            // EnableButton
            // 
            this.EnableButton.Location = new System.Drawing.Point(27, 38);
            this.EnableButton.Name = "EnableButton";
            this.EnableButton.Size = new System.Drawing.Size(183, 60);
            this.EnableButton.TabIndex = 11;
            this.EnableButton.Text = "enable";
            this.EnableButton.UseVisualStyleBackColor = true;
            this.EnableButton.Click += new System.EventHandler(this.EnableButton_Click);
            // 
            // DisableButton
            // 
            this.DisableButton.Location = new System.Drawing.Point(272, 38);
            this.DisableButton.Name = "DisableButton";
            this.DisableButton.Size = new System.Drawing.Size(183, 60);
            this.DisableButton.TabIndex = 12;
            this.DisableButton.Text = "disable";
            this.DisableButton.UseVisualStyleBackColor = true;
            this.DisableButton.Click += new System.EventHandler(this.DisableButton_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.EnableButton);
            this.groupBox3.Controls.Add(this.DisableButton);
            this.groupBox3.Location = new System.Drawing.Point(40, 141);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(495, 124);
            this.groupBox3.TabIndex = 13;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Power";
            // 
            // FreeButton
            // 
            this.FreeButton.Location = new System.Drawing.Point(313, 306);
            this.FreeButton.Name = "FreeButton";
            this.FreeButton.Size = new System.Drawing.Size(182, 64);
            this.FreeButton.TabIndex = 14;
            this.FreeButton.Text = "free";
            this.FreeButton.UseVisualStyleBackColor = true;
            this.FreeButton.Click += new System.EventHandler(this.FreeButton_Click);
            // 
            // RedButton
            // 
            this.RedButton.AutoSize = true;
            this.RedButton.Location = new System.Drawing.Point(567, 170);
            this.RedButton.Name = "RedButton";
            this.RedButton.Size = new System.Drawing.Size(62, 22);
            this.RedButton.TabIndex = 15;
            this.RedButton.TabStop = true;
            this.RedButton.Text = "Red";
            this.RedButton.UseVisualStyleBackColor = true;
            this.RedButton.CheckedChanged += new System.EventHandler(this.RedButton_CheckedChanged);
            // 
            // GreenButton
            // 
            this.GreenButton.AutoSize = true;
            this.GreenButton.Location = new System.Drawing.Point(567, 207);
            this.GreenButton.Name = "GreenButton";
            this.GreenButton.Size = new System.Drawing.Size(78, 22);
            this.GreenButton.TabIndex = 16;
            this.GreenButton.TabStop = true;
            this.GreenButton.Text = "Green";
            this.GreenButton.UseVisualStyleBackColor = true;
            this.GreenButton.CheckedChanged += new System.EventHandler(this.GreenButton_CheckedChanged);
            // 
            // BlueButton
            // 
            this.BlueButton.AutoSize = true;
            this.BlueButton.Location = new System.Drawing.Point(567, 244);
            this.BlueButton.Name = "BlueButton";
            this.BlueButton.Size = new System.Drawing.Size(66, 22);
            this.BlueButton.TabIndex = 17;
            this.BlueButton.TabStop = true;
            this.BlueButton.Text = "Blue";
            this.BlueButton.UseVisualStyleBackColor = true;
            this.BlueButton.CheckedChanged += new System.EventHandler(this.BlueButton_CheckedChanged);
            // 
            // OrangeButton
            // 
            this.OrangeButton.AutoSize = true;
            this.OrangeButton.Location = new System.Drawing.Point(663, 170);
            this.OrangeButton.Name = "OrangeButton";
            this.OrangeButton.Size = new System.Drawing.Size(87, 22);
            this.OrangeButton.TabIndex = 18;
            this.OrangeButton.TabStop = true;
            this.OrangeButton.Text = "Orange";
            this.OrangeButton.UseVisualStyleBackColor = true;
            this.OrangeButton.CheckedChanged += new System.EventHandler(this.OrangeButton_CheckedChanged);
            // 
            // YellowButton
            // 
            this.YellowButton.AutoSize = true;
            this.YellowButton.Location = new System.Drawing.Point(663, 206);
            this.YellowButton.Name = "YellowButton";
            this.YellowButton.Size = new System.Drawing.Size(82, 22);
            this.YellowButton.TabIndex = 19;
            this.YellowButton.TabStop = true;
            this.YellowButton.Text = "Yellow";
            this.YellowButton.UseVisualStyleBackColor = true;
            this.YellowButton.CheckedChanged += new System.EventHandler(this.YellowButton_CheckedChanged);
            // 
            // PurpleButton
            // 
            this.PurpleButton.AutoSize = true;
            this.PurpleButton.Location = new System.Drawing.Point(663, 244);
            this.PurpleButton.Name = "PurpleButton";
            this.PurpleButton.Size = new System.Drawing.Size(81, 22);
            this.PurpleButton.TabIndex = 20;
            this.PurpleButton.TabStop = true;
            this.PurpleButton.Text = "Purple";
            this.PurpleButton.UseVisualStyleBackColor = true;
            this.PurpleButton.CheckedChanged += new System.EventHandler(this.PurpleButton_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(37, 33);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(230, 18);
            this.label4.TabIndex = 21;
            this.label4.Text = "Select SolreraMotor USB Port";
            // 
            // teachingStartButton
            // 
            this.teachingStartButton.Location = new System.Drawing.Point(336, 111);
            this.teachingStartButton.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.teachingStartButton.Name = "teachingStartButton";
            this.teachingStartButton.Size = new System.Drawing.Size(213, 81);
            this.teachingStartButton.TabIndex = 22;
            this.teachingStartButton.Text = "startTeaching";
            this.teachingStartButton.UseVisualStyleBackColor = true;
            this.teachingStartButton.Click += new System.EventHandler(this.teachingStartButton_Click);
            // 
            // stopTeachingButton
            // 
            this.stopTeachingButton.Location = new System.Drawing.Point(611, 108);
            this.stopTeachingButton.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.stopTeachingButton.Name = "stopTeachingButton";
            this.stopTeachingButton.Size = new System.Drawing.Size(213, 84);
            this.stopTeachingButton.TabIndex = 23;
            this.stopTeachingButton.Text = "stopTeaching";
            this.stopTeachingButton.UseVisualStyleBackColor = true;
            this.stopTeachingButton.Click += new System.EventHandler(this.stopTeachingButton_Click);
            // 
            // prepareTeachingButton
            // 
            this.prepareTeachingButton.Location = new System.Drawing.Point(58, 110);
            this.prepareTeachingButton.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.prepareTeachingButton.Name = "prepareTeachingButton";
            this.prepareTeachingButton.Size = new System.Drawing.Size(213, 81);
            this.prepareTeachingButton.TabIndex = 24;
            this.prepareTeachingButton.Text = "prepareTeaching";
            this.prepareTeachingButton.UseVisualStyleBackColor = true;
            this.prepareTeachingButton.Click += new System.EventHandler(this.prepareTeachingButton_Click);
            // 
            // reloadButton
            // 
            this.reloadButton.Location = new System.Drawing.Point(357, 26);
            this.reloadButton.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.reloadButton.Name = "reloadButton";
            this.reloadButton.Size = new System.Drawing.Size(125, 34);
            this.reloadButton.TabIndex = 26;
            this.reloadButton.Text = "reload";
            this.reloadButton.UseVisualStyleBackColor = true;
            this.reloadButton.Click += new System.EventHandler(this.reloadButton_Click);
            // 
            // preparePlaybackButton
            // 
            this.preparePlaybackButton.Location = new System.Drawing.Point(56, 111);
            this.preparePlaybackButton.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.preparePlaybackButton.Name = "preparePlaybackButton";
            this.preparePlaybackButton.Size = new System.Drawing.Size(213, 81);
            this.preparePlaybackButton.TabIndex = 27;
            this.preparePlaybackButton.Text = "preparePlayback";
            this.preparePlaybackButton.UseVisualStyleBackColor = true;
            this.preparePlaybackButton.Click += new System.EventHandler(this.preparePlaybackButton_Click);
            // 
            // startPlaybackButton
            // 
            this.startPlaybackButton.Location = new System.Drawing.Point(337, 111);
            this.startPlaybackButton.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.startPlaybackButton.Name = "startPlaybackButton";
            this.startPlaybackButton.Size = new System.Drawing.Size(213, 81);
            this.startPlaybackButton.TabIndex = 28;
            this.startPlaybackButton.Text = "startPlayback";
            this.startPlaybackButton.UseVisualStyleBackColor = true;
            this.startPlaybackButton.Click += new System.EventHandler(this.startPlaybackButton_Click);
            // 
            // eraseAllTasksetsButton
            // 
            this.eraseAllTasksetsButton.Location = new System.Drawing.Point(569, 45);
            this.eraseAllTasksetsButton.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.eraseAllTasksetsButton.Name = "eraseAllTasksetsButton";
            this.eraseAllTasksetsButton.Size = new System.Drawing.Size(203, 82);
            this.eraseAllTasksetsButton.TabIndex = 30;
            this.eraseAllTasksetsButton.Text = "eraseAllTasksets";
            this.eraseAllTasksetsButton.UseVisualStyleBackColor = true;
            this.eraseAllTasksetsButton.Click += new System.EventHandler(this.eraseAllTasksetsButton_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(40, 474);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(709, 181);
            this.textBox1.TabIndex = 31;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Location = new System.Drawing.Point(961, 42);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1006, 824);
            this.tabControl1.TabIndex = 32;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Location = new System.Drawing.Point(4, 28);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(998, 792);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Control";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox8);
            this.tabPage2.Controls.Add(this.label6);
            this.tabPage2.Controls.Add(this.motionUpDown);
            this.tabPage2.Controls.Add(this.groupBox5);
            this.tabPage2.Controls.Add(this.groupBox4);
            this.tabPage2.Location = new System.Drawing.Point(4, 28);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(998, 792);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "TeachingPlayback";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.playback1_startButton);
            this.groupBox5.Controls.Add(this.label10);
            this.groupBox5.Controls.Add(this.stopPlaybackButton);
            this.groupBox5.Controls.Add(this.label8);
            this.groupBox5.Controls.Add(this.PlaybackIntervalSetButton);
            this.groupBox5.Controls.Add(this.label5);
            this.groupBox5.Controls.Add(this.PlaybackIntervalTextBox);
            this.groupBox5.Controls.Add(this.preparePlaybackButton);
            this.groupBox5.Controls.Add(this.startPlaybackButton);
            this.groupBox5.Location = new System.Drawing.Point(71, 535);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(878, 228);
            this.groupBox5.TabIndex = 34;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Playback";
            // 
            // playback1_startButton
            // 
            this.playback1_startButton.Location = new System.Drawing.Point(195, 35);
            this.playback1_startButton.Name = "playback1_startButton";
            this.playback1_startButton.Size = new System.Drawing.Size(208, 49);
            this.playback1_startButton.TabIndex = 34;
            this.playback1_startButton.Text = "playback1_start";
            this.playback1_startButton.UseVisualStyleBackColor = true;
            this.playback1_startButton.Click += new System.EventHandler(this.playback1_startButton_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(562, 142);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(35, 18);
            this.label10.TabIndex = 32;
            this.label10.Text = "-->";
            // 
            // stopPlaybackButton
            // 
            this.stopPlaybackButton.Location = new System.Drawing.Point(611, 111);
            this.stopPlaybackButton.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.stopPlaybackButton.Name = "stopPlaybackButton";
            this.stopPlaybackButton.Size = new System.Drawing.Size(213, 81);
            this.stopPlaybackButton.TabIndex = 33;
            this.stopPlaybackButton.Text = "stopPlayback";
            this.stopPlaybackButton.UseVisualStyleBackColor = true;
            this.stopPlaybackButton.Click += new System.EventHandler(this.StopPlaybackButton_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(288, 142);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(35, 18);
            this.label8.TabIndex = 27;
            this.label8.Text = "-->";
            // 
            // PlaybackIntervalSetButton
            // 
            this.PlaybackIntervalSetButton.Location = new System.Drawing.Point(797, 57);
            this.PlaybackIntervalSetButton.Name = "PlaybackIntervalSetButton";
            this.PlaybackIntervalSetButton.Size = new System.Drawing.Size(63, 29);
            this.PlaybackIntervalSetButton.TabIndex = 31;
            this.PlaybackIntervalSetButton.Text = "Set";
            this.PlaybackIntervalSetButton.UseVisualStyleBackColor = true;
            this.PlaybackIntervalSetButton.Click += new System.EventHandler(this.PlaybackIntervalSetButton_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(608, 32);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(227, 18);
            this.label5.TabIndex = 30;
            this.label5.Text = "Playback Interval (2-1000ms)";
            // 
            // PlaybackIntervalTextBox
            // 
            this.PlaybackIntervalTextBox.Location = new System.Drawing.Point(611, 60);
            this.PlaybackIntervalTextBox.Name = "PlaybackIntervalTextBox";
            this.PlaybackIntervalTextBox.Size = new System.Drawing.Size(159, 25);
            this.PlaybackIntervalTextBox.TabIndex = 29;
            this.PlaybackIntervalTextBox.Text = "10";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.TeachingIntervalSetButton);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Controls.Add(this.TeachingIntervalTextBox);
            this.groupBox4.Controls.Add(this.arrow);
            this.groupBox4.Controls.Add(this.prepareTeachingButton);
            this.groupBox4.Controls.Add(this.teachingStartButton);
            this.groupBox4.Controls.Add(this.stopTeachingButton);
            this.groupBox4.Location = new System.Drawing.Point(71, 286);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(879, 220);
            this.groupBox4.TabIndex = 33;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Teaching";
            // 
            // TeachingIntervalSetButton
            // 
            this.TeachingIntervalSetButton.Location = new System.Drawing.Point(796, 60);
            this.TeachingIntervalSetButton.Name = "TeachingIntervalSetButton";
            this.TeachingIntervalSetButton.Size = new System.Drawing.Size(63, 29);
            this.TeachingIntervalSetButton.TabIndex = 34;
            this.TeachingIntervalSetButton.Text = "Set";
            this.TeachingIntervalSetButton.UseVisualStyleBackColor = true;
            this.TeachingIntervalSetButton.Click += new System.EventHandler(this.TeachingIntervalSetButton_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(565, 143);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(35, 18);
            this.label7.TabIndex = 26;
            this.label7.Text = "-->";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(608, 36);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(227, 18);
            this.label9.TabIndex = 33;
            this.label9.Text = "Teaching Interval (2-1000ms)";
            // 
            // TeachingIntervalTextBox
            // 
            this.TeachingIntervalTextBox.Location = new System.Drawing.Point(611, 61);
            this.TeachingIntervalTextBox.Name = "TeachingIntervalTextBox";
            this.TeachingIntervalTextBox.Size = new System.Drawing.Size(159, 25);
            this.TeachingIntervalTextBox.TabIndex = 32;
            this.TeachingIntervalTextBox.Text = "10";
            // 
            // arrow
            // 
            this.arrow.AutoSize = true;
            this.arrow.Location = new System.Drawing.Point(289, 143);
            this.arrow.Name = "arrow";
            this.arrow.Size = new System.Drawing.Size(35, 18);
            this.arrow.TabIndex = 25;
            this.arrow.Text = "-->";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.EraseGroup);
            this.tabPage3.Controls.Add(this.groupBox7);
            this.tabPage3.Controls.Add(this.groupBox6);
            this.tabPage3.Location = new System.Drawing.Point(4, 28);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(998, 792);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Taskset";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // EraseGroup
            // 
            this.EraseGroup.Controls.Add(this.eraseAllTasksetsButton);
            this.EraseGroup.Location = new System.Drawing.Point(92, 69);
            this.EraseGroup.Name = "EraseGroup";
            this.EraseGroup.Size = new System.Drawing.Size(835, 163);
            this.EraseGroup.TabIndex = 2;
            this.EraseGroup.TabStop = false;
            this.EraseGroup.Text = "Erase";
            // 
            // groupBox7
            // 
            this.groupBox7.Location = new System.Drawing.Point(94, 531);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(829, 217);
            this.groupBox7.TabIndex = 1;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Doing";
            // 
            // groupBox6
            // 
            this.groupBox6.Location = new System.Drawing.Point(94, 273);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(834, 187);
            this.groupBox6.TabIndex = 0;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Recording";
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.groupBox9);
            this.tabPage5.Location = new System.Drawing.Point(4, 28);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(998, 792);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "Settings";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.PositionPButtton);
            this.groupBox9.Controls.Add(this.PositionPTextBox);
            this.groupBox9.Controls.Add(this.PositionPLabel);
            this.groupBox9.Controls.Add(this.PositionDButton);
            this.groupBox9.Controls.Add(this.label12);
            this.groupBox9.Controls.Add(this.PositionDTextBox);
            this.groupBox9.Controls.Add(this.SpeedDButton);
            this.groupBox9.Controls.Add(this.SpeedDTextBox);
            this.groupBox9.Controls.Add(this.SpeedILabel);
            this.groupBox9.Controls.Add(this.positionIButton);
            this.groupBox9.Controls.Add(this.label11);
            this.groupBox9.Controls.Add(this.PositionITextBox);
            this.groupBox9.Location = new System.Drawing.Point(102, 100);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(624, 500);
            this.groupBox9.TabIndex = 0;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "PID";
            // 
            // PositionPButtton
            // 
            this.PositionPButtton.Location = new System.Drawing.Point(286, 156);
            this.PositionPButtton.Name = "PositionPButtton";
            this.PositionPButtton.Size = new System.Drawing.Size(173, 44);
            this.PositionPButtton.TabIndex = 11;
            this.PositionPButtton.Text = "Position P";
            this.PositionPButtton.UseVisualStyleBackColor = true;
            this.PositionPButtton.Click += new System.EventHandler(this.PositionPButtton_Click);
            // 
            // PositionPTextBox
            // 
            this.PositionPTextBox.Location = new System.Drawing.Point(65, 173);
            this.PositionPTextBox.Name = "PositionPTextBox";
            this.PositionPTextBox.Size = new System.Drawing.Size(179, 25);
            this.PositionPTextBox.TabIndex = 10;
            // 
            // PositionPLabel
            // 
            this.PositionPLabel.AutoSize = true;
            this.PositionPLabel.Location = new System.Drawing.Point(63, 146);
            this.PositionPLabel.Name = "PositionPLabel";
            this.PositionPLabel.Size = new System.Drawing.Size(79, 18);
            this.PositionPLabel.TabIndex = 9;
            this.PositionPLabel.Text = "PositionP";
            // 
            // PositionDButton
            // 
            this.PositionDButton.Location = new System.Drawing.Point(284, 336);
            this.PositionDButton.Name = "PositionDButton";
            this.PositionDButton.Size = new System.Drawing.Size(173, 53);
            this.PositionDButton.TabIndex = 8;
            this.PositionDButton.Text = "Position D";
            this.PositionDButton.UseVisualStyleBackColor = true;
            this.PositionDButton.Click += new System.EventHandler(this.PositionDButton_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(60, 322);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(85, 18);
            this.label12.TabIndex = 7;
            this.label12.Text = "Position D";
            // 
            // PositionDTextBox
            // 
            this.PositionDTextBox.Location = new System.Drawing.Point(60, 346);
            this.PositionDTextBox.Name = "PositionDTextBox";
            this.PositionDTextBox.Size = new System.Drawing.Size(181, 25);
            this.PositionDTextBox.TabIndex = 6;
            // 
            // SpeedDButton
            // 
            this.SpeedDButton.Location = new System.Drawing.Point(286, 35);
            this.SpeedDButton.Name = "SpeedDButton";
            this.SpeedDButton.Size = new System.Drawing.Size(173, 43);
            this.SpeedDButton.TabIndex = 5;
            this.SpeedDButton.Text = "Speed D";
            this.SpeedDButton.UseVisualStyleBackColor = true;
            this.SpeedDButton.Click += new System.EventHandler(this.SpeedDButton_Click);
            // 
            // SpeedDTextBox
            // 
            this.SpeedDTextBox.Location = new System.Drawing.Point(62, 53);
            this.SpeedDTextBox.Name = "SpeedDTextBox";
            this.SpeedDTextBox.Size = new System.Drawing.Size(182, 25);
            this.SpeedDTextBox.TabIndex = 4;
            // 
            // SpeedILabel
            // 
            this.SpeedILabel.AutoSize = true;
            this.SpeedILabel.Location = new System.Drawing.Point(62, 31);
            this.SpeedILabel.Name = "SpeedILabel";
            this.SpeedILabel.Size = new System.Drawing.Size(72, 18);
            this.SpeedILabel.TabIndex = 3;
            this.SpeedILabel.Text = "Speed D";
            // 
            // positionIButton
            // 
            this.positionIButton.Location = new System.Drawing.Point(284, 244);
            this.positionIButton.Name = "positionIButton";
            this.positionIButton.Size = new System.Drawing.Size(173, 40);
            this.positionIButton.TabIndex = 2;
            this.positionIButton.Text = "Position I";
            this.positionIButton.UseVisualStyleBackColor = true;
            this.positionIButton.Click += new System.EventHandler(this.positionIButton_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(57, 238);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(77, 18);
            this.label11.TabIndex = 1;
            this.label11.Text = "Position I";
            // 
            // PositionITextBox
            // 
            this.PositionITextBox.Location = new System.Drawing.Point(60, 259);
            this.PositionITextBox.Name = "PositionITextBox";
            this.PositionITextBox.Size = new System.Drawing.Size(182, 25);
            this.PositionITextBox.TabIndex = 0;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.label14);
            this.tabPage4.Controls.Add(this.groupBox10);
            this.tabPage4.Controls.Add(this.button1);
            this.tabPage4.Controls.Add(this.radioButton2);
            this.tabPage4.Controls.Add(this.radioButton1);
            this.tabPage4.Location = new System.Drawing.Point(4, 28);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(998, 792);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Others";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(59, 548);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(264, 18);
            this.label14.TabIndex = 4;
            this.label14.Text = "TODO (CRC is NOT implemented)";
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.label13);
            this.groupBox10.Controls.Add(this.checkedListInterfaceBox);
            this.groupBox10.Location = new System.Drawing.Point(66, 61);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(632, 164);
            this.groupBox10.TabIndex = 3;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Interface";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(437, 70);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(0, 18);
            this.label13.TabIndex = 5;
            // 
            // checkedListInterfaceBox
            // 
            this.checkedListInterfaceBox.CheckOnClick = true;
            this.checkedListInterfaceBox.FormattingEnabled = true;
            this.checkedListInterfaceBox.Items.AddRange(new object[] {
            "Bluetooth Low Energy",
            "USB",
            "I2C",
            "Buttons"});
            this.checkedListInterfaceBox.Location = new System.Drawing.Point(37, 34);
            this.checkedListInterfaceBox.Name = "checkedListInterfaceBox";
            this.checkedListInterfaceBox.Size = new System.Drawing.Size(270, 104);
            this.checkedListInterfaceBox.TabIndex = 4;
            this.checkedListInterfaceBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListInterfaceBox_ItemCheck);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(103, 328);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(222, 76);
            this.button1.TabIndex = 2;
            this.button1.Text = "saveAllRegisters";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.SaveAllRegisters_Click);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(81, 653);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(168, 22);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "DisableCheckSum";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.DisableCheckSum_CheckedChanged);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(81, 615);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(163, 22);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "EnableCheckSum";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.EnableCheckSum_CheckedChanged);
            // 
            // rebootButton
            // 
            this.rebootButton.Location = new System.Drawing.Point(559, 306);
            this.rebootButton.Name = "rebootButton";
            this.rebootButton.Size = new System.Drawing.Size(184, 63);
            this.rebootButton.TabIndex = 33;
            this.rebootButton.Text = "reboot";
            this.rebootButton.UseVisualStyleBackColor = true;
            this.rebootButton.Click += new System.EventHandler(this.rebootButton_Click);
            // 
            // ReadDeviceName
            // 
            this.ReadDeviceName.Location = new System.Drawing.Point(68, 698);
            this.ReadDeviceName.Name = "ReadDeviceName";
            this.ReadDeviceName.Size = new System.Drawing.Size(184, 73);
            this.ReadDeviceName.TabIndex = 34;
            this.ReadDeviceName.Text = "readDeviceName";
            this.ReadDeviceName.UseVisualStyleBackColor = true;
            this.ReadDeviceName.Click += new System.EventHandler(this.ReadDeviceName_Click);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.eraseMotionButton);
            this.groupBox8.Controls.Add(this.eraseAllMotionButton);
            this.groupBox8.Location = new System.Drawing.Point(71, 100);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(717, 155);
            this.groupBox8.TabIndex = 39;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Erase";
            // 
            // eraseMotionButton
            // 
            this.eraseMotionButton.Location = new System.Drawing.Point(57, 52);
            this.eraseMotionButton.Name = "eraseMotionButton";
            this.eraseMotionButton.Size = new System.Drawing.Size(212, 66);
            this.eraseMotionButton.TabIndex = 38;
            this.eraseMotionButton.Text = "eraseMotion";
            this.eraseMotionButton.UseVisualStyleBackColor = true;
            this.eraseMotionButton.Click += new System.EventHandler(this.eraseMotionButton_Click);
            // 
            // eraseAllMotionButton
            // 
            this.eraseAllMotionButton.Location = new System.Drawing.Point(335, 52);
            this.eraseAllMotionButton.Name = "eraseAllMotionButton";
            this.eraseAllMotionButton.Size = new System.Drawing.Size(215, 66);
            this.eraseAllMotionButton.TabIndex = 37;
            this.eraseAllMotionButton.Text = "eraseAllMotion";
            this.eraseAllMotionButton.UseVisualStyleBackColor = true;
            this.eraseAllMotionButton.Click += new System.EventHandler(this.eraseAllMotionButton_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(74, 15);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(102, 18);
            this.label6.TabIndex = 36;
            this.label6.Text = "Motion Index";
            // 
            // motionUpDown
            // 
            this.motionUpDown.Location = new System.Drawing.Point(71, 39);
            this.motionUpDown.Maximum = new decimal(new int[] {
            19,
            0,
            0,
            0});
            this.motionUpDown.Name = "motionUpDown";
            this.motionUpDown.Size = new System.Drawing.Size(229, 25);
            this.motionUpDown.TabIndex = 35;
            this.motionUpDown.ValueChanged += new System.EventHandler(this.motionUpDown_ValueChanged);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(2107, 1038);
            this.Controls.Add(this.ReadDeviceName);
            this.Controls.Add(this.rebootButton);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.reloadButton);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.PurpleButton);
            this.Controls.Add(this.YellowButton);
            this.Controls.Add(this.OrangeButton);
            this.Controls.Add(this.BlueButton);
            this.Controls.Add(this.GreenButton);
            this.Controls.Add(this.RedButton);
            this.Controls.Add(this.FreeButton);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.StopButton);
            this.Controls.Add(this.ComboBox1);
            this.Controls.Add(this.connectionButton);
            this.Name = "Form1";
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.EraseGroup.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.motionUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Button connectionButton;
        private System.Windows.Forms.ComboBox ComboBox1;
        private System.Windows.Forms.Button RunForwardButton;
        private System.Windows.Forms.Button RunReverseButton;
        private System.Windows.Forms.Button StopButton;
        private System.Windows.Forms.Button MoveByDistanceN;
        private System.Windows.Forms.Button MoveByDistanceP;
        private System.Windows.Forms.TextBox SpeedTextBox;
        private System.Windows.Forms.Button SpeedButton;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox DistanceTextBox;
        private System.Windows.Forms.Button MoveToPositionButton;
        private System.Windows.Forms.TextBox PositionTextBox;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button EnableButton;
        private System.Windows.Forms.Button DisableButton;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button FreeButton;

        private System.Windows.Forms.RadioButton RedButton;
        private System.Windows.Forms.RadioButton GreenButton;
        private System.Windows.Forms.RadioButton BlueButton;
        private System.Windows.Forms.RadioButton OrangeButton;
        private System.Windows.Forms.RadioButton YellowButton;
        private System.Windows.Forms.RadioButton PurpleButton;

        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button teachingStartButton;
        private System.Windows.Forms.Button stopTeachingButton;
        private System.Windows.Forms.Button prepareTeachingButton;
        private System.Windows.Forms.Button reloadButton;
        private System.Windows.Forms.Button preparePlaybackButton;
        private System.Windows.Forms.Button startPlaybackButton;
        private System.Windows.Forms.Button eraseAllTasksetsButton;
        private System.Windows.Forms.TextBox textBox1;
        private System.IO.Ports.SerialPort serialPort1;

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Button PlaybackIntervalSetButton;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox PlaybackIntervalTextBox;
        private System.Windows.Forms.Button rebootButton;
        private System.Windows.Forms.NumericUpDown motionUpDown;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button eraseAllMotionButton;
        private System.Windows.Forms.Button eraseMotionButton;
        private System.Windows.Forms.Label arrow;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button TeachingIntervalSetButton;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox TeachingIntervalTextBox;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button stopPlaybackButton;
        private System.Windows.Forms.GroupBox EraseGroup;
        private System.Windows.Forms.Button playback1_startButton;

        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.Button positionIButton;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox PositionITextBox;
        private System.Windows.Forms.Label SpeedILabel;
        private System.Windows.Forms.Button SpeedDButton;
        private System.Windows.Forms.TextBox SpeedDTextBox;
        private System.Windows.Forms.Button PositionDButton;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox PositionDTextBox;
        private System.Windows.Forms.Label PositionPLabel;
        private System.Windows.Forms.Button PositionPButtton;
        private System.Windows.Forms.TextBox PositionPTextBox;
        private System.Windows.Forms.Button ReadDeviceName;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.CheckedListBox checkedListInterfaceBox;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
    }
}
