/*
 * Windows Forms test panel that drives one SolreraMotor_USB over a serial port. The connect button
 * builds the motor object, opens it and subscribes the form's handlers to its events, and most
 * other buttons check that a motor exists, parse a text box and forward one command. Replies come
 * back through those events (status, errors, PID table lines, motion data, position arrivals and
 * measurements) and reach the text boxes through setters that hop to the UI thread with Invoke.
 * Each measurement is charted through a queued BeginInvoke and, once saving is switched on,
 * appended as a timestamped row to a CSV file. Fields such as motionIndex, tableIndex, paramType,
 * repeating and playbackOption hold what the up-down and list controls last set, so those controls
 * must be adjusted before the buttons that send their values.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Threading;
using System.Windows.Forms.DataVisualization.Charting;

using System.IO;               // save measurement

namespace FenlaRix_1_Inspection
{
    public partial class Form1 : Form
	{
		/// <summary>
		/// Null until Connect succeeds and again after Disconnect. The command handlers test it
		/// through TargetMotorExists before each use, and ReceivedPosArrival and the queued chart
		/// delegate read it too.
		/// </summary>
		public SolreraMotor_USB targetMotor;
		/// <summary>
		/// Turned on by MotorMeasurementSaveButton_Click and turned off again only if that button
		/// cannot create the file; AppendMotorMeasData checks it on every sample.
		/// </summary>
		bool shouldSaveMotorMeasurement = false;
		/// <summary>
		/// Path used by AppendMotorMeasData. The save button replaces it with the text box value
		/// plus .csv, so before that button runs it holds "test" with no extension.
		/// </summary>
		string fileName = "test";
		/// <summary>
		/// Static, so every Form1 instance shares it. The arrival-test button sets it and Stop,
		/// Free and Disable clear it; while it is false, arrival events are ignored.
		/// </summary>
		private static bool isPosArrivalTestEnabled = false;
		/// <summary>
		/// Arrivals seen since the test started; its parity picks the direction of the next move in
		/// ReceivedPosArrival.
		/// </summary>
		private static uint posArrivalCount = 0;

		/// <summary>
		/// Signature used to re-enter the text setters on the UI thread through Invoke.
		/// </summary>
		delegate void StringArgReturningVoidDelegate(string text);

		/// <summary>
		/// Off the UI thread, Invoke re-runs this method on the UI thread and blocks the caller
		/// until the text has been appended.
		/// </summary>
		private void LogAppendText(string text) {
			if (MeasTextBox.InvokeRequired) {
				StringArgReturningVoidDelegate d = new StringArgReturningVoidDelegate(LogAppendText);
				this.Invoke(d, new object[] { text });
			} else {
				LogTextBox.AppendText(text);
			}
		}

		/// <summary>
		/// Replaces the whole log. ReadStatus uses it, so each status reply overwrites the one
		/// before, and ReadAllInfoButton_Click clears the box with an empty string.
		/// </summary>
		private void LogSetText(string text) {
			if (MeasTextBox.InvokeRequired) {
				StringArgReturningVoidDelegate d = new StringArgReturningVoidDelegate(LogSetText);
				this.Invoke(d, new object[] { text });
			} else {
				LogTextBox.Text = text;
			}
		}

		/// <summary>
		/// Shows only the latest error, because each ReceivedError call replaces the box.
		/// </summary>
		private void ErrorSetText(string text) {
			if (ErrorTextBox.InvokeRequired) {
				StringArgReturningVoidDelegate d = new StringArgReturningVoidDelegate(ErrorSetText);
				this.Invoke(d, new object[] { text });
			} else {
				ErrorTextBox.Text = text;
			}
		}

		/// <summary>
		/// Replaces the measurement line on each sample; nothing accumulates here.
		/// </summary>
		private void MeasurementSetText(string text) {
			if (MeasTextBox.InvokeRequired) {
				StringArgReturningVoidDelegate d = new StringArgReturningVoidDelegate(MeasurementSetText);
				this.Invoke(d, new object[] { text });
			} else {
				MeasTextBox.Text = text;
			}
		}

		/// <summary>
		/// Appends on the UI thread by reading the whole text and writing it back through
		/// PIDSetText. Each ReadPIDTable reply adds one line.
		/// </summary>
		private void PIDAddText(string text) {
			if (ReadPIDTableTextBox.InvokeRequired) {
				StringArgReturningVoidDelegate d = new StringArgReturningVoidDelegate(PIDAddText);
				this.Invoke(d, new object[] { text });
				return;
			}
			// This line only runs on the UI thread, so two appends cannot interleave their read
			// and write of Text.
			PIDSetText(ReadPIDTableTextBox.Text + text);
		}

		/// <summary>
		/// Called with an empty string before each ReadPIDTable request, so afterwards the box
		/// holds only the lines of the new reply.
		/// </summary>
		private void PIDSetText(string text) {
			if (ReadPIDTableTextBox.InvokeRequired) {
				StringArgReturningVoidDelegate d = new StringArgReturningVoidDelegate(PIDSetText);
				this.Invoke(d, new object[] { text });
			} else {
				ReadPIDTableTextBox.Text = text;
			}
		}
		/// <summary>
		/// Turns the five status flags into one line each. For example, an enabled motor with a
		/// paused queue shows "Motor: isEnabled" and "Queue: isPaused". The motor argument is not
		/// used.
		/// </summary>
		public void ReadStatus(SolreraMotor_USB motor, SolreraMotor_USB.Status status) {
			string e, q, m, im, cs;
			e = status.isEnabled ? "isEnabled" : "isDisabled";
			q = status.isQueuePaused ? "isPaused": "isResumed";
			m = status.isMotorMeasurementEnabled ? "isEnabled" : "isDisabled";
			im= status.isIMUMeasurementEnabled ? "isEnabled" : "isDisabled";
			cs = status.isCheckSumEnabled ? "isEnabled" : "isDisabled";
			LogSetText("Motor: " + e + "\r\nQueue: " + q + "\r\nMotor Mesurement: " + m + "\r\nIMU Mesurement: " + im + "\r\nCheckSum " + cs);

		}

		/// <summary>
		/// The command byte prints as two uppercase hex digits, so 10 shows as 0x0A, and the error
		/// code prints as its enum name.
		/// </summary>
		public void ReceivedError(SolreraMotor_USB motor, ushort id, byte cmd, SolreraMotor_USB.ErrorCode code, uint info) {
			ErrorSetText("ID: " + id.ToString() + "\r\nCommand: 0x" + cmd.ToString("X2") + "\r\nErrorCode: " + code.ToString() + "\r\nInfo: " + info.ToString());
		}

		/// <summary>
		/// Drives the arrival test, where each arrival bumps the count and sends the next relative
		/// move. The first arrival makes the count 1, which is odd, and moves -360 degrees. The
		/// second makes it 2 and moves +360. The motor keeps swinging between two points until
		/// Stop, Free or Disable clears the flag.
		/// </summary>
		public void ReceivedPosArrival(SolreraMotor_USB motor, ushort id, float arrivalPos) {
			if (isPosArrivalTestEnabled) {
				posArrivalCount++;
				Console.WriteLine("Pos Arrival Count:{0}, Pos:{1}", posArrivalCount, arrivalPos);
				// Checked after counting, so a Disconnect during the test stops further moves
				// instead of calling into a null motor.
				if (!TargetMotorExists()) return;
				if (posArrivalCount % 2 == 0) {
					targetMotor.MoveByDistanceDegree(360.0f);
				} else {
					targetMotor.MoveByDistanceDegree(-360.0f);
				} 

			}
		}
		
		/// <summary>
		/// Motion slot chosen in motionUpDown. The erase, teaching, read-motion and playback
		/// buttons send this value.
		/// </summary>
		private ushort motionIndex = 0;
		/// <summary>
		/// Amplitude in degrees for the cosine test in WritePosTestButton_Click. AmpButton_Click
		/// replaces it.
		/// </summary>
		private float ampDeg = 30.0f;
		/// <summary>
		/// X value passed with each charted point.
		/// </summary>
		private int cnt = 0;
		/// <summary>
		/// Prints the chunk's index, its count against the total and its positions as a
		/// comma-separated list to the console. Nothing is shown in the form.
		/// </summary>
		public void ReadMotion(SolreraMotor_USB motor, ushort id, uint totalPosNum, uint posIndex, uint posNum, float[] posArray) {
			Console.WriteLine("ReadMotion Index: {0}, Counts: {1} / total {2}", posIndex, posNum, totalPosNum);
			Console.WriteLine(string.Join(", ", posArray));
		}

		/// <summary>
		/// Each row opens the file in append mode, writes one line and closes the file again, so
		/// nothing is buffered between samples. The row is the local time from
		/// DateTime.Now.ToString(), then a comma, then the degree, rpm and torque text built by
		/// MotorMeasurement.
		/// </summary>
		public void AppendMotorMeasData(string meas) {
			if (shouldSaveMotorMeasurement) {
				bool append = true;
				meas = System.DateTime.Now.ToString() + "," + meas;

				using (System.IO.StreamWriter sw = new StreamWriter(fileName, append)) {
					Console.WriteLine("Write file.");
					sw.WriteLine(meas);
					sw.Close();
				}
			}
		}

		/// <summary>
		/// Queues a chart update, then shows and saves the same text. Degree and rpm are read from
		/// the motor object, not from the position and velocity arguments, while torque comes from
		/// the argument. Each value gets three decimals, so 12.3456 becomes 12.346.
		/// </summary>
		public void MotorMeasurement(SolreraMotor_USB motor, float position, float velocity, float torque) {
			DrawMeasurementGraph();
			
			string m = motor.degree.ToString("F3") + ", " + motor.rpm.ToString("F3") + ", " + torque.ToString("F3");
			MeasurementSetText("degree, rpm, torque = " + m);
			AppendMotorMeasData(m);
		}

		/// <summary>
		/// Each reply parameter becomes one line, such as "Table: 2, &lt;type name&gt;, value =
		/// 0.5". The lines pile up until the next PIDSetText("").
		/// </summary>
		public void ReadPIDTable(SolreraMotor_USB motor, ushort id, byte tableIndex, SolreraMotor_USB.PIDParamType type, float value) {
				PIDAddText("Table: " + tableIndex.ToString() + ", " + type.ToString() + ", value = " + value.ToString() + "\r\n");
		}

		public void ReadText(SolreraMotor_USB motor, string text) {

		}

		public Form1() {
			InitializeComponent();

			// Sends Debug output to the console, where the handlers' Console.WriteLine traces also
			// go.
			System.Diagnostics.Debug.Listeners.Add(new System.Diagnostics.TextWriterTraceListener(
				Console.Out));
		}

		/// <summary>
		/// Works as a toggle. With an open port, it closes the port and drops the motor object, so
		/// later command handlers return early. Otherwise it builds a motor on the selected port at
		/// 115200 baud, opens it and only then attaches the form's handlers. The button text names
		/// the action the next click will take.
		/// </summary>
		private void ConnectionButton_Click(object sender, EventArgs e) {
			if (targetMotor != null && targetMotor.serialPort.IsOpen) {
                targetMotor.serialPort.Close();
                targetMotor = null;
                connectionButton.Text = "Connect";
            } else {
                // No port is selected, for example when none were found, so no connection is
                // tried.
                if (ComboBox1.SelectedItem == null)
                    return;
                string port = ComboBox1.SelectedItem.ToString();
                try {
                    targetMotor = new SolreraMotor_USB(port, 115200);
                    targetMotor.Open();

					// A fresh object is built on each connect, so each connection gets one
					// subscription per event.
					targetMotor.ReadPIDTableEvent += ReadPIDTable;
					targetMotor.MotorMeasurementEvent += MotorMeasurement;
					targetMotor.ReadStatusEvent += ReadStatus;
					targetMotor.ReadTextEvent += ReadText;
					targetMotor.ReceivedErrorEvent += ReceivedError;
					targetMotor.ReceivedPosArrivalEvent += ReceivedPosArrival;
					targetMotor.ReadMotionEvent += ReadMotion;

					connectionButton.Text = "Disconnect";
				} catch (Exception error) {
                    MessageBox.Show(error.Message);
                }
            }
        }

		/// <summary>
		/// Only tests for null, so an object whose port has been closed still counts as present.
		/// </summary>
		private bool TargetMotorExists() {
			if (targetMotor == null) {
				return false;
			}
			return true;
		}


		private void Form1_Load(object sender, EventArgs e)
        {
            Update_PortNames();
        }

        private void reloadButton_Click(object sender, EventArgs e)
        {
            Update_PortNames();
        }

        /// <summary>
        /// Refills the list from the ports the system reports and selects the last one. With COM1
        /// and COM3 present, COM3 is preselected; with none, nothing is selected.
        /// </summary>
        private void Update_PortNames()
        {
            string[] portnames = System.IO.Ports.SerialPort.GetPortNames();
            ComboBox1.Items.Clear();

            foreach (string port in portnames)
            {
                ComboBox1.Items.Add(port);
            }

            /* display last port*/
            if (ComboBox1.Items.Count > 0)
            {
                ComboBox1.SelectedIndex = ComboBox1.Items.Count - 1;
            }
        }

        /// <summary>
        /// Status is requested right after the command, so the log shows the new state once the
        /// reply arrives.
        /// </summary>
        private void EnableButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;
			targetMotor.Enable();
			targetMotor.ReadStatus();
		}

        private void DisableButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;
			targetMotor.Disable();
			targetMotor.ReadStatus();
			// Disabling also ends the arrival test, so a late arrival event sends no further move.
			isPosArrivalTestEnabled = false;
		}

        /// <summary>
        /// Text that does not parse as a float is rejected with a message and nothing is sent. Most
        /// numeric command buttons below follow this parse-or-warn pattern.
        /// </summary>
        private void SpeedButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			float number;
            bool result = float.TryParse(SpeedTextBox.Text, out number);
            if (result)
            {
                targetMotor.SpeedRpm(number);
            }
            else
            {
                MessageBox.Show("Invalid Speed.");
            }
        }

        private void RunForwardButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			targetMotor.RunForward();
        }

        private void RunReverseButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;
			targetMotor.RunReverse();
        }

        private void MoveToPositionButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			float number;
            bool result = float.TryParse(PositionTextBox.Text, out number);
            if (result)
            {
                targetMotor.MoveToPositionDegree(number);
            }
            else
            {
                MessageBox.Show("Invalid Position.");
            }
        }

        private void MoveByDistanceP_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			float number;
            bool result = float.TryParse(DistanceTextBox.Text, out number);
            if (result)
            {
                targetMotor.MoveByDistanceDegree(number);
            }
            else
            {
                MessageBox.Show("Invalid Position.");
            }
        }

        private void MoveByDistanceN_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			float number;
            bool result = float.TryParse(DistanceTextBox.Text, out number);
            if (result)
            {
                // Negates the parsed distance, so entering 90 moves -90 degrees here.
                targetMotor.MoveByDistanceDegree(-number);
            }
            else
            {
                MessageBox.Show("Invalid Position.");
            }
        }

        private void StopButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

            targetMotor.Stop();
			// Stopping also ends the arrival test, so the next arrival does not restart motion.
			isPosArrivalTestEnabled = false;
        }

        private void FreeButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			targetMotor.Free();
			// Free likewise ends the arrival test.
			isPosArrivalTestEnabled = false;
        }

        private void rebootButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;
			
			targetMotor.Reboot();
        }

        /// <summary>
        /// CheckedChanged fires when the control becomes unchecked as well as checked, and both
        /// cases send this colour. The three numbers follow the button's colour as red, green and
        /// blue levels from 0 to 255.
        /// </summary>
        private void RedButton_CheckedChanged(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			Console.WriteLine("RedButton_CheckedChanged");
            targetMotor.Led(SolreraMotor_USB.LedState.touchOn, 255, 0, 0);
        }

        private void GreenButton_CheckedChanged(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			Console.WriteLine("GreenButton_CheckedChanged");
            targetMotor.Led(SolreraMotor_USB.LedState.touchOn, 0, 255, 0);
        }

        private void BlueButton_CheckedChanged(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			targetMotor.Led(SolreraMotor_USB.LedState.touchOn, 0, 0, 255);
        }

        private void OrangeButton_CheckedChanged(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			targetMotor.Led(SolreraMotor_USB.LedState.touchOn, 255, 165, 0);
        }

        private void YellowButton_CheckedChanged(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			targetMotor.Led(SolreraMotor_USB.LedState.touchOn, 255, 255, 0);
        }

        private void PurpleButton_CheckedChanged(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			targetMotor.Led(SolreraMotor_USB.LedState.touchOn, 128, 0, 128);
        }

        private void motionUpDown_ValueChanged(object sender, EventArgs e)
        {
            // The up-down value is a decimal and is cast to ushort. The control's own limits
            // decide the range.
            motionIndex = (ushort)motionUpDown.Value;
        }

        private void eraseMotionButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			targetMotor.EraseMotion(motionIndex);
        }

        private void eraseAllMotionButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			targetMotor.EraseAllMotion();
        }

        private void prepareTeachingButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			// Prepares teaching into the chosen slot with a second argument of 0.
			// teachingStartButton_Click then starts from that preparation.
			targetMotor.PrepareTeachingMotion(motionIndex, 0);
        }

        private void teachingStartButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			targetMotor.StartTeachingMotionFromPrep();
        }

        private void stopTeachingButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			targetMotor.StopTeachingMotion();
        }

        private void TeachingIntervalSetButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			uint number;
            // uint.TryParse rejects negative or fractional text such as -5 or 2.5, so only whole
            // non-negative intervals are sent.
            bool result = uint.TryParse(TeachingIntervalTextBox.Text, out number);
            if (result)
            {
                targetMotor.TeachingInterval(number);
            }
            else
            {
                MessageBox.Show("Invalid Teaching Interval.");
            }
        }

		private void WritePosTestButton_Click(object sender, EventArgs e) {
			if (!TargetMotorExists())
				return;

			// frequency is in Hz, so period is in seconds and div is the number of 10 ms steps
			// in one period. With frequency 1.0, period is 1 s and div is 100.
			float frequency = 1.0f; // Hz
			float period = 1.0f / frequency;
			// Converts the stored amplitude to radians, so the default 30 degrees becomes about
			// 0.5236, and that radian value is written on each step.
			float ampRad = (float)(ampDeg * Math.PI / 180.0f);

			int div = (int)(period * 1000.0f / 10.0f); // (period * ms) / 10
			// Sends one full cosine period starting at +ampRad: i = 25 gives 0 and i = 50 gives
			// -ampRad. The Sleep blocks the UI thread for the whole run, about div × 10 ms.
			for (int i = 0; i < div; i++) {
				float s = (float)(ampRad * Math.Cos(2.0 * Math.PI * i / div));
				targetMotor.WriteMotionPosition(s);
				System.Threading.Thread.Sleep(10);
			}

		}

		private void ReadMotionButton_Click(object sender, EventArgs e) {
			if (!TargetMotorExists())
				return;
			
			// The reply arrives later through ReadMotionEvent and is printed by ReadMotion.
			targetMotor.ReadMotion(motionIndex);
		}

		/// <summary>
		/// PID parameter type code taken from the list box text, cast to PIDParamType when a table
		/// value is set.
		/// </summary>
		byte paramType = 0;
        private void preparePlaybackButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			// repeating and playbackOption are whatever RepeatingButton and PlaybackOptionUpDown
			// last stored, by default 1 and Ignore.
			targetMotor.PreparePlaybackMotion(motionIndex, repeating, playbackOption);
        }

        private void startPlaybackButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			// Starts whatever preparePlaybackButton_Click set up.
			targetMotor.StartPlaybackMotionFromPrep();
        }

        private void StopPlaybackButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			targetMotor.StopPlaybackMotion();
        }

        private void PlaybackIntervalSetButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			uint number;
            bool result = uint.TryParse(PlaybackIntervalTextBox.Text, out number);
            if (result)
            {
                targetMotor.PlaybackInterval(number);
            }
            else
            {
                MessageBox.Show("Invalid Playback Interval.");
            }
        }

        private void eraseAllTasksetsButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			targetMotor.EraseAllTasksets();
        }

		/// <summary>
		/// Playback repeat count, changed only by RepeatingButton_Click.
		/// </summary>
		uint repeating = 1;
		/// <summary>
		/// The up-down value is cast straight to this enum, so a number with no named member is
		/// still passed on.
		/// </summary>
		SolreraMotor_USB.PlaybackOption playbackOption = SolreraMotor_USB.PlaybackOption.Ignore;
        /// <summary>
        /// One-click playback. It enables the motor, sets the interval from the same text box as
        /// PlaybackIntervalSetButton, then starts the selected slot with the stored repeat count
        /// and option. If the interval text does not parse, none of the three commands is sent.
        /// </summary>
        private void playback1_startButton_Click(object sender, EventArgs e)
		{
			if (!TargetMotorExists())
				return;

			uint number;
            bool result = uint.TryParse(PlaybackIntervalTextBox.Text, out number);

            if (result)
            {
				targetMotor.Enable();
				targetMotor.PlaybackInterval(number);
				targetMotor.StartPlaybackMotion(motionIndex, repeating, playbackOption);
			}
            else
            {
                MessageBox.Show("Invalid Playback Interval.");
            }
		}

		/// <summary>
		/// Runs on every CheckedChanged of this control, so it sends false both when the control
		/// becomes checked and when it becomes unchecked.
		/// </summary>
		private void DisableCheckSum_CheckedChanged(object sender, EventArgs e) {
			if (!TargetMotorExists())
				return;

			targetMotor.EnableCheckSum(false);
			
		}

		/// <summary>
		/// Likewise sends true on either change of this control's check state.
		/// </summary>
		private void EnableCheckSum_CheckedChanged(object sender, EventArgs e) {
			if (!TargetMotorExists())
				return;

			targetMotor.EnableCheckSum(true);
			
		}


		private void SpeedPButton_Click(object sender, EventArgs e) {
			if (!TargetMotorExists())
				return;

			float number;
            bool result = float.TryParse(SpeedPTextBox.Text, out number);
            if (result)
            {
                targetMotor.SpeedPIDP(number);
            }
            else
            {
                MessageBox.Show("Invalid PID Parameter.");
            }
        }

        private void SpeedIButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			float number;
            bool result = float.TryParse(SpeedITextBox.Text, out number);
            if (result)
            {
                targetMotor.SpeedPIDI(number);
            }
            else
            {
                MessageBox.Show("Invalid PID Parameter.");
            }
        }

        private void SpeedDButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			float number;
            bool result = float.TryParse(SpeedDTextBox.Text, out number);
            if (result)
            {
                targetMotor.SpeedPIDD(number);
            }
            else
            {
                MessageBox.Show("Invalid PID Parameter.");
            }
        }

        private void PositionPButtton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			float number;
            bool result = float.TryParse(PositionPTextBox.Text, out number);
            if (result)
            {
                targetMotor.PositionPIDP(number);
            }
            else
            {
                MessageBox.Show("Invalid PID Parameter.");
            }
        }

        private void positionIButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			float number;
            bool result = float.TryParse(PositionITextBox.Text, out number);
            if (result)
            {
                targetMotor.PositionPIDI(number);
            }
            else
            {
                MessageBox.Show("Invalid PID Parameter.");
            }
        }

        private void PositionDButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			float number;
            bool result = float.TryParse(PositionDTextBox.Text, out number);
            if (result)
            {
                targetMotor.PositionPIDD(number);
            }
            else
            {
                MessageBox.Show("Invalid PID Parameter.");
            }
        }

        private void SaveAllRegistersButton2_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			// Same command as SaveAllRegisters_Click and SaveAllRegistersButton_Click; three
			// buttons send it.
			targetMotor.SaveAllRegisters();
        }

        private void ReadDeviceName_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;
			targetMotor.ReadDeviceName();
        }

        private void SaveAllRegisters_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			targetMotor.SaveAllRegisters();
        }

        /// <summary>
        /// Rebuilds the whole mask from all four items and sends it on every call, rather than
        /// toggling one bit. Item 0 sets 0x01, item 1 0x08, item 2 0x10 and item 3 0x80. With items
        /// 1 and 3 checked, the byte is 0x88 and the console shows 8, then 136. The list must hold
        /// at least four items, or GetItemChecked throws ArgumentOutOfRangeException.
        /// </summary>
        private void checkedListInterfaceBox_SelectedIndexChanged(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			byte flag = 0x00;

			if (checkedListInterfaceBox.GetItemChecked(0)) {
				flag |= 0x01;
				Console.WriteLine("0: {0}", flag);
			}
			if (checkedListInterfaceBox.GetItemChecked(1)) {
				flag |= 0x08;
				Console.WriteLine("1: {0}", flag);
			}
			if (checkedListInterfaceBox.GetItemChecked(2)) {
				flag |= 0x10;
				Console.WriteLine("2: {0}", flag);
			}
			if (checkedListInterfaceBox.GetItemChecked(3)) {
				flag |= 0x80;
				Console.WriteLine("3: {0}", flag);
			}
			
			targetMotor.Interface(flag);
		}

		/// <summary>
		/// Raised for every tick and untick, the selected item's too, but before the check
		/// changes: the mask is built and sent once it has.
		/// </summary>
		private void checkedListInterfaceBox_ItemCheck(object sender, ItemCheckEventArgs e) {
			BeginInvoke(new EventHandler(checkedListInterfaceBox_SelectedIndexChanged), sender, e);
		}

        private void ReadMotorMeasurementButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;
			targetMotor.ReadMotorMeasurement();
        }

        private void ReadStatusButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;
			targetMotor.ReadStatus();
        }

        private void ReadAllInfoButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			// Clears the log before the request, so only text written after it is shown.
			LogSetText("");
			targetMotor.ReadAllInfo();
		}

		/// <summary>
		/// Runs on the UI thread through BeginInvoke, so it returns at once and the chart work
		/// happens later. degree, rpm and torque are read from the motor when the queued delegate
		/// runs, not when the measurement event fired; after a Disconnect it draws nothing.
		/// </summary>
		private void DrawMeasurementGraph() {
			this.BeginInvoke(new Action(() => 
				{
					if (!TargetMotorExists())
						return;
					float pos = targetMotor.degree;
					float vel = targetMotor.rpm;
					float trq = targetMotor.torque;

					// Each chart widens its Y axis by trim_ratio of its current span when a sample
					// falls outside it. With chart1 spanning -100 to 100, a span of 200, a sample
					// of 150 raises the maximum to 120 only. Later samples keep widening it one
					// step at a time.
					double pos_max = chart1.ChartAreas[0].AxisY.Maximum;
					double pos_min = chart1.ChartAreas[0].AxisY.Minimum;
					double pos_range = pos_max - pos_min;
					chart1.ChartAreas[0].AxisY.LabelStyle.Format = "{0:0.00}";
					chart2.ChartAreas[0].AxisY.LabelStyle.Format = "{0:0.00}";
					chart3.ChartAreas[0].AxisY.LabelStyle.Format = "{0:0.00}";

					if (pos > pos_max) {
						chart1.ChartAreas[0].AxisY.Maximum += pos_range * trim_ratio;
					} else if (pos < pos_min) {
						chart1.ChartAreas[0].AxisY.Minimum -= pos_range * trim_ratio;
					}
					// The series is kept at max_plot + 1 points. It grows through AddXY until it
					// holds 201; after that, each sample copies every Y value one place toward the
					// front, removes the last point and appends the new one, so the oldest value
					// drops out.
					if (chart1.Series[0].Points.Count > max_plot) {
						for (int i = 1; i <= max_plot; i++) {
							chart1.Series[0].Points[i - 1].YValues = chart1.Series[0].Points[i].YValues;
						}
						chart1.Series[0].Points.RemoveAt(max_plot);
						chart1.Series[0].Points.AddXY(cnt, pos);
					} else {
						chart1.Series[0].Points.AddXY(cnt, pos);
					}

					// Velocity on chart2 follows the same axis-growth and window rules.
					double vel_max = chart2.ChartAreas[0].AxisY.Maximum;
					double vel_min = chart2.ChartAreas[0].AxisY.Minimum;
					double vel_range = vel_max - vel_min;
					if (vel > vel_max) {
						chart2.ChartAreas[0].AxisY.Maximum += vel_range * trim_ratio;
					} else if (vel < vel_min) {
						chart2.ChartAreas[0].AxisY.Minimum -= vel_range * trim_ratio;
					}
					if (chart2.Series[0].Points.Count > max_plot) {
						for (int i = 1; i <= max_plot; i++) {
							chart2.Series[0].Points[i - 1].YValues = chart2.Series[0].Points[i].YValues;
						}
						chart2.Series[0].Points.RemoveAt(max_plot);
						chart2.Series[0].Points.AddXY(cnt, vel);
					} else {
						chart2.Series[0].Points.AddXY(cnt, vel);
					}

					// Torque on chart3 follows the same rules.
					double trq_max = chart3.ChartAreas[0].AxisY.Maximum;
					double trq_min = chart3.ChartAreas[0].AxisY.Minimum;
					double trq_range = trq_max - trq_min;
					if (trq > trq_max) {
						chart3.ChartAreas[0].AxisY.Maximum += trq_range * trim_ratio;
					} else if (trq < trq_min) {
						chart3.ChartAreas[0].AxisY.Minimum -= trq_range * trim_ratio;
					}
					if (chart3.Series[0].Points.Count > max_plot) {
						for (int i = 1; i <= max_plot; i++) {
							chart3.Series[0].Points[i - 1].YValues = chart3.Series[0].Points[i].YValues;
						}
						chart3.Series[0].Points.RemoveAt(max_plot);
						chart3.Series[0].Points.AddXY(cnt, trq);
					} else {
						chart3.Series[0].Points.AddXY(cnt, trq);
					}

					
					if (shouldSaveMotorMeasurement) {
						AppendMotorMeasurement(pos, vel, trq);
					}
				}));
		}
		private void AppendMotorMeasurement(float pos, float vel, float trq) {
		}

		byte tableIndex = 0;
        private void MotorMeasurementSaveButton_Click(object sender, EventArgs e)
        {
			Console.WriteLine("MotorMeasurementSaveButton_Click.");
			// Saving is switched on here; from now on every measurement row is appended through
			// AppendMotorMeasData, unless the file cannot be created below.
			shouldSaveMotorMeasurement = true;
			string fn = SaveMotorMeasTextBox.Text;
			if (fn.Length == 0) {
				Console.WriteLine("Input filename.");
				fileName = "test";
			} else {
				fileName = fn;
			}
			// The .csv extension is always added, so entering run1 writes run1.csv and an empty
			// box writes test.csv.
			fileName += ".csv";

			try {
				// append false truncates any existing file of that name before the header is
				// written.
				bool append = false;

				// Create a new file.
				using (StreamWriter sw = new StreamWriter(fileName, append)) {
					Console.WriteLine("Write file.");

					// Add some text to the file.
					sw.WriteLine("time, degree, rpm, torque");
					sw.Close();
				}
			} catch (Exception ex) {
				// If the file cannot be created, the error goes only to the console and saving is
				// switched back off.
				Console.WriteLine(ex.Message);
				shouldSaveMotorMeasurement = false;
			}
		}

		private void SetI2CAddressButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			byte number;
            // byte.TryParse accepts decimal text from 0 to 255 only, so hex text such as 0x20 is
            // rejected.
            bool result = byte.TryParse(I2CAddressTextBox.Text, out number);
            if (result)
            {
                targetMotor.I2CAddress(number);
            }
            else
            {
                MessageBox.Show("Invalid I2C Address.");
            }
        }

        private void DecrementButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			targetMotor.DecrementPhasediff();
		}

        private void IncrementButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			targetMotor.IncrementPhasediff();
		}

        private void AutoPhasediffAdjustmentButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			targetMotor.AutoPhasediffAdjustment();
		}

        private void SavePhasediffButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			targetMotor.SavePhasediff();
		}

        /// <summary>
        /// Only item 0 is read, so a checked item sends 0x01 and an unchecked one sends 0x00.
        /// </summary>
        private void SafetySettingsListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			byte flag = 0x00;

			if (SafetySettingsListBox.GetItemChecked(0)) {
				flag |= 0x01;
				Console.Write("0: {0}", flag);
			}

			targetMotor.SafetySettings(flag);
		}

		private void SafetySettingsListBox_ItemCheck(object sender, ItemCheckEventArgs e) {
			// Deferred for the same reason as checkedListInterfaceBox_ItemCheck: ItemCheck fires
			// before the new state is stored, so reading it here would see the old state.
			BeginInvoke(new EventHandler(SafetySettingsListBox_SelectedIndexChanged), sender, e);
		}

        private void calibrationButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			targetMotor.adcCalibration();
		}

        private void SetKM1Button_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			// The model buttons differ only in the fixed string they pass to SetMotorModel.
			targetMotor.SetMotorModel("KM1");
		}

        private void SetM6829Button_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			targetMotor.SetMotorModel("M6829");
		}

        private void SetM4625Button_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			targetMotor.SetMotorModel("M4625");
		}

        private void SetM4021Button_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			targetMotor.SetMotorModel("M4021");
		}

        private void LedOffButton_CheckedChanged(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			// Sends off with all levels at zero, on check and uncheck alike.
			targetMotor.Led(SolreraMotor_USB.LedState.off, 0, 0, 0);
		}

        private void SetPhaseDiffButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			short number;
            // short.TryParse accepts -32768 to 32767; text outside that range is rejected.
            bool result = short.TryParse(PhaseDiffTextBox.Text, out number);
            if (result)
            {
                targetMotor.SetPhasediff(number);
            }
            else
            {
                MessageBox.Show("Invalid Phasediff.");
            }
        }

        /// <summary>
        /// One LowPassFilter command serves three filters, picked by the type argument. The
        /// velocity and position buttons below differ only in that argument and their text box.
        /// </summary>
        private void LPFCurrentButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			float number;
            bool result = float.TryParse(LPFCurrentTextBox.Text, out number);
            if (result)
            {
                targetMotor.LowPassFilter(SolreraMotor_USB.LowpassFilterType.current, number);
            }
            else
            {
                MessageBox.Show("Invalid Low-pass filter.");
            }
        }

        private void LPFVelocityButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			float number;
            bool result = float.TryParse(LPFVelocityTextBox.Text, out number);
            if (result)
            {
                targetMotor.LowPassFilter(SolreraMotor_USB.LowpassFilterType.velocity, number);
            }
            else
            {
                MessageBox.Show("Invalid Low-pass filter.");
            }
        }

        private void LPFPositionButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			float number;
            bool result = float.TryParse(LPFPositionTextBox.Text, out number);
            if (result)
            {
                targetMotor.LowPassFilter(SolreraMotor_USB.LowpassFilterType.position, number);
            }
            else
            {
                MessageBox.Show("Invalid Low-pass filter.");
            }
        }

        private void ReadPIDParamsButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			targetMotor.ReadPIDParams();
		}

        private void PositionIThresholdButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			float number;
            bool result = float.TryParse(PosIThresholdTextBox.Text, out number);
            if (result)
            {
                targetMotor.PosControlThreshold(number);
            }
            else
            {
                MessageBox.Show("Invalid PositionIThreshold.");
            }
        }

        private void tableIndexUpDown_ValueChanged(object sender, EventArgs e)
        {
            // The up-down value is cast to byte; it is sent by select, read, set-value and other
            // table buttons.
            tableIndex = (byte)tableIndexUpDown.Value;
        }

        private void PIDParamsListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
			byte num;
            // The selected item's text must be a number from 0 to 255; any other text leaves
            // paramType unchanged.
            bool result = byte.TryParse(PIDParamsListBox.Text, out num);
            if (result)
            {
				paramType = num;
			}
		}

        /// <summary>
        /// After writing the value, the box is cleared and the table is read back, so the reply
        /// lines from ReadPIDTable list the table as it stands after the write.
        /// </summary>
        private void SetPIDTableValueButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			float number;
            bool result = float.TryParse(PIDValueTextBox.Text, out number);
            if (result)
            {
                targetMotor.SetPIDTableValue(tableIndex, (SolreraMotor_USB.PIDParamType)paramType, number);
				PIDSetText("");
				targetMotor.ReadPIDTable(tableIndex);
			}
            else
            {
                MessageBox.Show("Invalid PIDParam.");
            }
        }

        private void PIDTableSelectButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			targetMotor.SelectPIDTable(tableIndex);
        }

        private void ReadPIDTableButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			PIDSetText("");
			// The box is cleared first because PIDAddText keeps appending reply lines to whatever
			// is there.
			targetMotor.ReadPIDTable(tableIndex);
		}

        private void SaveButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			targetMotor.SavePIDTable();
        }

        private void LimitCurrentButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			float number;
            bool result = float.TryParse(LimitCurrentTextBox.Text, out number);
            if (result)
            {
                targetMotor.LimitCurrent(number);
            }
            else
            {
                MessageBox.Show("Invalid Limit Current.");
            }
        }

        private void AutoAdjPD_testButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

		}

        private void ResetAllRegistersButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			targetMotor.ResetAllRegisters();
        }

        /// <summary>
        /// Only stores the count. It goes out with the next prepare or one-click playback.
        /// </summary>
        private void RepeatingButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			uint number;
            bool result = uint.TryParse(RepeatingTextBox.Text, out number);
            if (result)
            {
                repeating = number;
            }
            else
            {
                MessageBox.Show("Invalid repeating times.");
            }
        }

        private void EnterDFUButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			targetMotor.EnterDFU();
        }

        private void PlaybackOptionUpDown_ValueChanged(object sender, EventArgs e)
        {
			// Takes effect at the next prepare or one-click playback; nothing is sent here.
			playbackOption = (SolreraMotor_USB.PlaybackOption)PlaybackOptionUpDown.Value;
        }

        private void M6829_24V_Button_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			targetMotor.SetMotorModel("M6829-24V");
		}

		private void M4625_24V_Button_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			targetMotor.SetMotorModel("M4625-24V");
		}

		private void M4021_24V_Button_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			targetMotor.SetMotorModel("M4021-24V");
		}

		private void SetBlankModelButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			targetMotor.SetMotorModel("blank");
		}

        /// <summary>
        /// Only stores the amplitude for the next cosine test. Nothing is sent to the motor.
        /// </summary>
        private void AmpButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			float number;
            bool result = float.TryParse(AmpTextBox.Text, out number);
            if (result) {
                ampDeg = number;
            } else {
                MessageBox.Show("Invalid Amp.");
            }
        }

        private void PresetPositionButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			float number;
            bool result = float.TryParse(PresetPositionTextBox.Text, out number);
            if (result) {
                targetMotor.PresetPositionDegree(number);
            } else {
                MessageBox.Show("Invalid Position.");
            }
        }

        private void SetUARTBaudRateButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			// The up-down value is cast to byte and sent as it is.
			targetMotor.UARTBaudRate((byte)UARTBaudRateUpDown.Value);

		}

        private void SaveAllRegistersButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			targetMotor.SaveAllRegisters();
        }

        /// <summary>
        /// Reads the same MaxTorqueTextBox as MaxTorqueButton_Click, so both buttons send whatever
        /// number is in that box.
        /// </summary>
        private void HoldTorqueButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			float number;
            bool result = float.TryParse(MaxTorqueTextBox.Text, out number);
            if (result) {
                targetMotor.HoldTorque(number);
            } else {
                MessageBox.Show("Invalid Torque.");
            }
        }
		// Graph Settings
		private const int max_plot = 200;
		private const double p_max_range = 10800.0;
		private const double v_max_range = 300.0;
		private const double t_max_range = 0.6;

		private const double p_trim = 1080.0;
		private const double v_trim = 30.0;
		private const double t_trim = 0.06;
		/// <summary>
		/// Fraction of an axis's current span added when a sample falls outside it. With a 200-wide
		/// axis, that adds 20 on the side the sample crossed.
		/// </summary>
		private const double trim_ratio = 0.1;

        /// <summary>
        /// Runs on every keystroke. A value is applied only if it parses and stays above the
        /// current minimum. With a minimum of -100, typing 50 sets the maximum, while an
        /// intermediate "-" fails to parse and changes nothing.
        /// </summary>
        private void PosMaxTextBox_TextChanged(object sender, EventArgs e)
        {
			float number;
			bool result = float.TryParse(PosMaxTextBox.Text, out number);
			double pos_min = chart1.ChartAreas[0].AxisY.Minimum;
			if (result && pos_min < number) {
				chart1.ChartAreas[0].AxisY.Maximum = number;
			}
		}

        /// <summary>
        /// Mirror of the maximum box: a value is applied only below the current maximum, so moving
        /// both limits past each other needs an order that keeps min below max.
        /// </summary>
        private void PosMinTextBox_TextChanged(object sender, EventArgs e)
        {
			float number;
			bool result = float.TryParse(PosMinTextBox.Text, out number);
			double pos_max = chart1.ChartAreas[0].AxisY.Maximum;
			if (result && pos_max > number) {
				chart1.ChartAreas[0].AxisY.Minimum = number;
			}
		}

        /// <summary>
        /// Same rules as the position boxes, for chart2's maximum.
        /// </summary>
        private void VelMaxTextBox_TextChanged(object sender, EventArgs e)
        {
			float number;
			bool result = float.TryParse(VelMaxTextBox.Text, out number);
			double vel_min = chart2.ChartAreas[0].AxisY.Minimum;
			if (result && vel_min < number) {
				chart2.ChartAreas[0].AxisY.Maximum = number;
			}
		}

        /// <summary>
        /// Same rule for chart2's minimum.
        /// </summary>
        private void VelMinTextBox_TextChanged(object sender, EventArgs e)
        {
			float number;
			bool result = float.TryParse(VelMinTextBox.Text, out number);
			double vel_max = chart2.ChartAreas[0].AxisY.Maximum;
			if (result && vel_max > number) {
				chart2.ChartAreas[0].AxisY.Minimum = number;
			}
		}

        /// <summary>
        /// Same rules for chart3's torque axis.
        /// </summary>
        private void TrqMaxTextBox_TextChanged(object sender, EventArgs e)
        {
			float number;
			bool result = float.TryParse(TrqMaxTextBox.Text, out number);
			double trq_min = chart3.ChartAreas[0].AxisY.Minimum;
			if (result && trq_min < number) {
				chart3.ChartAreas[0].AxisY.Maximum = number;
			}
		}

        private void TrqMinTextBox_TextChanged(object sender, EventArgs e)
        {
			float number;
			bool result = float.TryParse(TrqMinTextBox.Text, out number);
			double trq_max = chart3.ChartAreas[0].AxisY.Maximum;
			if (result && trq_max > number) {
				chart3.ChartAreas[0].AxisY.Minimum = number;
			}
		}

        private void Factory_Click(object sender, EventArgs e)
        {

        }

        private void MaxTorqueButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			float number;
            bool result = float.TryParse(MaxTorqueTextBox.Text, out number);
            if (result) {
                targetMotor.MaxTorque(number);
            } else {
                MessageBox.Show("Invalid Torque.");
            }
        }

        private void ReadRegTestButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			// Requests one register at a fixed address; the reply is handled by the motor object's
			// events.
			targetMotor.ReadRegister(0x1E);
        }

        /// <summary>
        /// Starts the back-and-forth test: the motor is enabled, speed is set to 300 rpm and a
        /// first +360 degree move is sent. ReceivedPosArrival sends every later move.
        /// </summary>
        private void PosArrivalTestButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			// Set before the first move so the first arrival is already counted; Stop, Free and
			// Disable end the test.
			isPosArrivalTestEnabled = true;
			posArrivalCount = 0;
			targetMotor.Enable();
			targetMotor.SpeedRpm(300);
			targetMotor.MoveByDistanceDegree(360.0f);

		}

        private void M2813_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			targetMotor.SetMotorModel("M2813");
		}

        private void OufukuSyncButton_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// async void with Task.Delay keeps the UI responsive. 50 rounds of two 100 ms steps
        /// alternate the velocity between -20 and -10 for about 10 s, then Free releases the motor.
        /// A Disconnect ends it.
        /// </summary>
        private async void ACCButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			for (int i=0; i<50; i++) {
				targetMotor.RunAtVelocity(-20.0f);
				await Task.Delay(100);
				// Checked after each await because a Disconnect can run while the loop is
				// suspended, leaving targetMotor null.
				if (!TargetMotorExists())
					return;
				targetMotor.RunAtVelocity(-10.0f);
				await Task.Delay(100);
				if (!TargetMotorExists())
					return;
            }
			targetMotor.Free();
		}
		/// <summary>
		/// Last value of MotorMeasIntvlNumericUpDown, starting at 3. It is sent only when
		/// MotorMeasIntvlButton_Click runs.
		/// </summary>
		private byte motorIntvlFlag = 3;
        private void MotorMeasIntvlNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
			motorIntvlFlag = (byte)MotorMeasIntvlNumericUpDown.Value;
        }

        private void MotorMeasIntvlButton_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			targetMotor.MotorMeasurementInterval(motorIntvlFlag);
		}

        private void ExecBurn_Click(object sender, EventArgs e)
        {
			if (!TargetMotorExists())
				return;

			targetMotor.BurnPhasediff();
        }
    }
}
