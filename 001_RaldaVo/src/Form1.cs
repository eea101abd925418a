/*
 * Drives one motor from a Windows Forms window: the operator picks a serial port and connects,
 * then every button, radio button and list handler forwards its input to the single
 * SolreraMotor_USB held in targetMotor. Connecting creates and opens that object; disconnecting
 * closes its port and clears the field. Every handler returns early while the field is null, so
 * the controls do nothing before a connection. Text boxes are parsed here, as float for speed,
 * position, distance and PID gains or as uint for intervals, and a failed parse shows a message
 * instead of sending anything. The motion slot chosen in the up-down control is cached in
 * motionIndex and reused by the erase, teaching and playback handlers.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Management;

namespace RaldaVo
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// The one connected motor, or null when disconnected; every handler guards on it through
        /// TargetMotorExists before calling it.
        /// </summary>
        public SolreraMotor_USB targetMotor = null;

        /// <summary>
        /// Motion slot for erase, teaching and playback, copied from motionUpDown on each change;
        /// its starting 0 matches the control's default value, and the control's range of 0 to 19
        /// fits in a ushort.
        /// </summary>
        ushort motionIndex = 0;

        public Form1()
        {
            InitializeComponent();

            // Routes Debug output to the console as well, next to the Console.Write calls in the
            // interface handler.
            System.Diagnostics.Debug.Listeners.Add(new System.Diagnostics.TextWriterTraceListener(Console.Out));
        }

        /// <summary>
        /// Toggles the connection: with an open port it closes it and drops the motor object;
        /// otherwise it builds a new motor on the port chosen in ComboBox1 and opens it.
        /// </summary>
        private void ConnectionButton_Click(object sender, EventArgs e)
        {
            // The null test comes first so that && short-circuits and IsOpen is never read on a
            // missing object.
            if ((targetMotor != null) && (targetMotor.serialPort.IsOpen))
            {
                targetMotor.serialPort.Close();
                // Clearing the field is what turns every other handler into a no-op after
                // disconnecting.
                targetMotor = null;
                connectionButton.Text = "Connect";
            }
            else
            {
                if (ComboBox1.SelectedItem == null) return;
                String portName = ComboBox1.SelectedItem.ToString();

                try
                {
                    // The field is assigned before Open, so if Open throws, targetMotor stays set
                    // with its port closed and the button keeps its old text; the next click then
                    // takes this connect branch again.
                    targetMotor = new SolreraMotor_USB(portName);
                    targetMotor.Open();
                    connectionButton.Text = "Disconnect";

                }
                catch (Exception e2)
                {
                    // A failure from construction or Open is only shown to the operator; nothing
                    // is retried.
                    MessageBox.Show(e2.Message);
                }
            }
        }

        /// <summary>
        /// True whenever a motor object is held; it does not look at whether its port is still
        /// open.
        /// </summary>
        bool TargetMotorExists()
        {
            if (targetMotor == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }


        /// <summary>
        /// Fills the port list once at start-up; reloadButton repeats the same refresh on demand.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            Update_PortNames();
        }

        private void reloadButton_Click(object sender, EventArgs e)
        {
            Update_PortNames();
        }


        /// <summary>
        /// COMポート名を取得してコンボボックスに表示する
        /// </summary>
        /// <remarks>
        /// 本コードでは、COMポート名を取得する処理のみ
        /// </remarks>
        private void Update_PortNames()
        {
            #region COMポート名取得処理

            // 現在のポート情報リストを作成
            string[] current_portList = SerialPort.GetPortNames();

            // COMポート名取得処理
            ComboBox1.Items.Clear();
            // Clearing first and then refilling drops ports that have disappeared and lists no
            // name twice.
            foreach (string current_port in current_portList)
            {
                ComboBox1.Items.Add(current_port);
            }

            if (ComboBox1.Items.Count > 0)
            {
                // Selects the last name in the order GetPortNames returned it, e.g. COM1, COM4
                // gives COM4; with no ports nothing is selected.
                ComboBox1.SelectedIndex = ComboBox1.Items.Count - 1;
            }
            #endregion

        }


        private void EnableButton_Click(object sender, EventArgs e)
        {
            if (!TargetMotorExists()) return;

            targetMotor.Enable();
        }

        private void DisableButton_Click(object sender, EventArgs e)
        {
            if (!TargetMotorExists()) return;

            targetMotor.Disable();
        }

        private void SpeedButton_Click(object sender, EventArgs e)
        {
            if (!TargetMotorExists()) return;

            float speed;
            // float.TryParse uses the current culture, so the decimal separator follows the
            // Windows settings; e.g. 12.5 becomes 12.5f and is sent as RPM.
            bool isNumber = float.TryParse(this.SpeedTextBox.Text, out speed);
            if (isNumber)
            {
                targetMotor.SpeedRpm(speed);
            }
            else
            {
                MessageBox.Show("Invalid Speed.");
            }

        }


        private void RunForwardButton_Click(object sender, EventArgs e)
        {
            if (!TargetMotorExists()) return;

            targetMotor.RunForward();
        }

        private void RunReverseButton_Click(object sender, EventArgs e)
        {
            if (!TargetMotorExists()) return;

            targetMotor.RunReverse();

        }
        private void MoveToPositionButton_Click(object sender, EventArgs e)
        {
            if (!TargetMotorExists()) return;

            float position;
            bool isNumber = float.TryParse(this.PositionTextBox.Text, out position);
            if (isNumber)
            {
                targetMotor.MoveToPositionDegree(position);
            }
            else
            {
                MessageBox.Show("Invalid Position.");
            }
        }

        private void MoveByDistanceP_Click(object sender, EventArgs e)
        {
            if (!TargetMotorExists()) return;

            float distance;

            bool isNumber = float.TryParse(this.DistanceTextBox.Text, out distance);
            if (isNumber)
            {
                // The entered value is sent as is, so a negative entry moves the other way.
                targetMotor.MoveByDistanceDegree(distance);
            }
            else
            {
                MessageBox.Show("Invalid Position.");
            }

        }

        private void MoveByDistanceN_Click(object sender, EventArgs e)
        {
            if (!TargetMotorExists()) return;

            float distance;

            bool isNumber = float.TryParse(this.DistanceTextBox.Text, out distance);
            if (isNumber)
            {
                // Reads the same text box as the (+) button but negates it: entering 30 sends -30,
                // and entering -30 sends 30.
                targetMotor.MoveByDistanceDegree(-distance);
            }
            else
            {
                MessageBox.Show("Invalid Position.");
            }

        }

        private void StopButton_Click(object sender, EventArgs e)
        {
            if (!TargetMotorExists()) return;

            targetMotor.Stop();
        }

        private void FreeButton_Click(object sender, EventArgs e)
        {
            if (!TargetMotorExists()) return;

            targetMotor.Free();

        }

        private void rebootButton_Click(object sender, EventArgs e)
        {
            if (!TargetMotorExists()) return;

            targetMotor.Reboot();
        }

        private void RedButton_CheckedChanged(object sender, EventArgs e)
        {
            if (!TargetMotorExists()) return;

            // Each colour button sends OnSolid with 8-bit red, green and blue values, here full
            // red.
            targetMotor.Led(SolreraMotor_USB.LedState.OnSolid, 255, 0, 0);
        }

        private void GreenButton_CheckedChanged(object sender, EventArgs e)
        {
            if (!TargetMotorExists()) return;

            targetMotor.Led(SolreraMotor_USB.LedState.OnSolid, 0, 255, 0);
        }

        private void BlueButton_CheckedChanged(object sender, EventArgs e)
        {
            if (!TargetMotorExists()) return;

            targetMotor.Led(SolreraMotor_USB.LedState.OnSolid, 0, 0, 255);
        }

        private void OrangeButton_CheckedChanged(object sender, EventArgs e)
        {
            if (!TargetMotorExists()) return;

            targetMotor.Led(SolreraMotor_USB.LedState.OnSolid, 255, 165, 0);
        }

        private void YellowButton_CheckedChanged(object sender, EventArgs e)
        {
            if (!TargetMotorExists()) return;

            targetMotor.Led(SolreraMotor_USB.LedState.OnSolid, 255, 255, 0);
        }

        private void PurpleButton_CheckedChanged(object sender, EventArgs e)
        {
            if (!TargetMotorExists()) return;

            // Purple uses half intensity on red and blue only, 128, 0, 128.
            targetMotor.Led(SolreraMotor_USB.LedState.OnSolid, 128, 00, 128);
        }

        private void motionUpDown_ValueChanged(object sender, EventArgs e)
        {
            this.motionIndex = (ushort)motionUpDown.Value;
        }

        private void eraseMotionButton_Click(object sender, EventArgs e)
        {
            if (!TargetMotorExists()) return;

            targetMotor.EraseMotion(this.motionIndex);
        }

        private void eraseAllMotionButton_Click(object sender, EventArgs e)
        {
            if (!TargetMotorExists()) return;

            targetMotor.EraseAllMotion();
        }

        private void prepareTeachingButton_Click(object sender, EventArgs e)
        {
            if (!TargetMotorExists()) return;

            // Teaching runs as three steps driven by separate buttons: prepare here for the slot
            // in motionIndex, then StartTeachingMotionFromPrep, then StopTeachingMotion.
            targetMotor.PrepareTeachingMotion(this.motionIndex,
                0);
        }

        private void teachingStartButton_Click(object sender, EventArgs e)
        {
            if (!TargetMotorExists()) return;

            targetMotor.StartTeachingMotionFromPrep();

        }

        private void stopTeachingButton_Click(object sender, EventArgs e)
        {
            if (!TargetMotorExists()) return;

            targetMotor.StopTeachingMotion();
        }

        private void TeachingIntervalSetButton_Click(object sender, EventArgs e)
        {

            if (!TargetMotorExists()) return;

            uint interval;

            // uint.TryParse rejects negatives, decimals and empty text; any whole number from 0 up
            // to uint.MaxValue passes and is sent unchanged, e.g. 5000.
            bool isNumber = uint.TryParse(this.TeachingIntervalTextBox.Text, out interval);
            if (isNumber)
            {
                targetMotor.TeachingInterval(interval);
            }
            else
            {
                MessageBox.Show("Invalid Teaching Interval.");
            }
        }

        private void preparePlaybackButton_Click(object sender, EventArgs e)
        {
            if (!TargetMotorExists()) return;

            // Prepares one pass of the motion in motionIndex, starting from the current position;
            // startPlaybackButton then starts what was prepared here.
            targetMotor.PreparePlaybackMotion(this.motionIndex,
                1, //number of repeat
                SolreraMotor_USB.PlaybackOption.startFromCurrent //start Option
                );
        }

        private void startPlaybackButton_Click(object sender, EventArgs e)
        {
            if (!TargetMotorExists()) return;

            targetMotor.StartPlaybackMotionFromPrep();
        }

        private void StopPlaybackButton_Click(object sender, EventArgs e)
        {
            if (!TargetMotorExists()) return;

            targetMotor.StopPlaybackMotion();

        }

        private void PlaybackIntervalSetButton_Click(object sender, EventArgs e)
        {
            if (!TargetMotorExists()) return;

            uint interval;

            bool isNumber = uint.TryParse(this.PlaybackIntervalTextBox.Text, out interval);
            if (isNumber)
            {
                targetMotor.PlaybackInterval(interval);
            }
            else
            {
                MessageBox.Show("Invalid Playback Interval.");
            }
        }

        private void eraseAllTasksetsButton_Click(object sender, EventArgs e)
        {
            if (!TargetMotorExists()) return;

            targetMotor.EraseAllTasksets();
        }

        /// <summary>
        /// One-click playback that needs no separate prepare step; it reads the same
        /// PlaybackIntervalTextBox as the Set button.
        /// </summary>
        private void playback1_startButton_Click(object sender, EventArgs e)
        {
            if (!TargetMotorExists()) return;

            uint interval;

            bool isNumber = uint.TryParse(this.PlaybackIntervalTextBox.Text, out interval);
            if (isNumber)
            {
                // Enable, then the interval, then the start, in that order, so the interval is
                // already applied when the single run from the current position begins; nothing at
                // all is sent when the text fails to parse.
                targetMotor.Enable();
                targetMotor.PlaybackInterval(interval);
                targetMotor.StartPlaybackMotion(this.motionIndex,
                    1, //number of repeat
                    SolreraMotor_USB.PlaybackOption.startFromCurrent //start Option
                    );
            }
            else
            {
                MessageBox.Show("Invalid Playback Interval.");
            }
        }

        private void DisableCheckSum_CheckedChanged(object sender, EventArgs e)
        {
            if (!TargetMotorExists()) return;

            targetMotor.EnableCheckSum(false);
        }

        private void EnableCheckSum_CheckedChanged(object sender, EventArgs e)
        {
            if (!TargetMotorExists()) return;

            targetMotor.EnableCheckSum(true);
        }

        private void SpeedDButton_Click(object sender, EventArgs e)
        {
            if (!TargetMotorExists()) return;

            float speedD;
            bool isNumber = float.TryParse(this.SpeedDTextBox.Text, out speedD);
            if (isNumber)
            {
                // PID gains are parsed as float like the speed, and each button sends only its own
                // single gain.
                targetMotor.SpeedPIDD(speedD);
            }
            else
            {
                MessageBox.Show("Invalid PID Parameter.");
            }
        }

        private void PositionPButtton_Click(object sender, EventArgs e)
        {
            if (!TargetMotorExists()) return;

            float positionP;
            bool isNumber = float.TryParse(this.PositionPTextBox.Text, out positionP);
            if (isNumber)
            {
                targetMotor.PositionPIDP(positionP);
            }
            else
            {
                MessageBox.Show("Invalid PID Parameter.");
            }
        }

        private void positionIButton_Click(object sender, EventArgs e)
        {
            if (!TargetMotorExists()) return;

            float positionI;
            bool isNumber = float.TryParse(this.PositionITextBox.Text, out positionI);
            if (isNumber)
            {
                targetMotor.PositionPIDI(positionI);
            }
            else
            {
                MessageBox.Show("Invalid PID Parameter.");
            }
        }

        private void PositionDButton_Click(object sender, EventArgs e)
        {
            if (!TargetMotorExists()) return;

            float positionD;
            bool isNumber = float.TryParse(this.PositionDTextBox.Text, out positionD);
            if (isNumber)
            {
                targetMotor.PositionPIDD(positionD);
            }
            else
            {
                MessageBox.Show("Invalid PID Parameter.");
            }
        }


        private void ReadDeviceName_Click(object sender, EventArgs e)
        {
            if (!TargetMotorExists()) return;

            targetMotor.ReadDeviceName();
        }

        private void SaveAllRegisters_Click(object sender, EventArgs e)
        {
            if (!TargetMotorExists()) return;

            targetMotor.SaveAllRegisters();
        }

        private void checkedListInterfaceBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!TargetMotorExists()) return;

            // Builds a bitmask from the four checked items, one bit per interface: item 0 sets
            // 0x01, item 1 sets 0x08, item 2 sets 0x10 and item 3 sets 0x80. With items 1 and 3
            // checked the mode is 0x08 | 0x80 = 0x88 (136); with none checked it is 0.
            byte mode = 0;
            if (checkedListInterfaceBox.GetItemChecked(0))
            {
                mode |= 0x01;
                // Writes the mask so far after each bit, with no newline, so the console output
                // runs together, e.g. 1: 83: 136 for items 1 and 3.
                Console.Write("0: {0}", mode);
            }
            if (checkedListInterfaceBox.GetItemChecked(1))
            {
                mode |= 0x08;
                Console.Write("1: {0}", mode);
            }
            if (checkedListInterfaceBox.GetItemChecked(2))
            {
                mode |= 0x10;
                Console.Write("2: {0}", mode);
            }
            if (checkedListInterfaceBox.GetItemChecked(3))
            {
                mode |= 0x80;
                Console.Write("3: {0}", mode);
            }
            // The whole mask is rebuilt and sent on every change, so the motor receives the full
            // set of interfaces rather than one toggled bit.
            targetMotor.Interface(mode);
        }

        /// <summary>
        /// Raised for every tick and untick, the selected item's too, but before the check
        /// changes: the mask is built and sent once it has.
        /// </summary>
        private void checkedListInterfaceBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            BeginInvoke(new EventHandler(checkedListInterfaceBox_SelectedIndexChanged), sender, e);
        }
    }
}
