/*
 * Runs the servo settings page of the main form, where event handlers copy values from numeric
 * boxes, sliders, check boxes and a time bar into the shared conf object and push them to the
 * controller through usb, mostly via DownloadBodyServos. Most handlers return at once while
 * allow_events is false, and the bulk copy handlers lower allow_downloads around their
 * assignments. One timer polls the USB connection, and another turns conf.controller.SeqPos into
 * button, panel and label states, redrawing only when it differs from SeqPosPrev. Dragging
 * timeBar1 turns a percentage into a pulse value through SetServoPos and updates servoDrawing1.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;
using System.IO;

namespace RALRIRO
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public partial class Form1 : System.Windows.Forms.Form
	{

		/// <summary>
		/// Queries the device twice, first for version details, serial and the three text strings,
		/// then for the controller type, and stores the results in conf and the text fields, with a
		/// delay_time pause before, between and after the two queries.
		/// </summary>
		public void GetAllHWSWDetails()
		{
			int delay_time = 5; // ms delay between usb commands.

			Sleep(delay_time);

			// The first pause runs even when no device is connected, so every call costs at least
			// one delay before returning with conf unchanged.
			if (!usb.bDeviceIsConnected) return;

			// Get HW and SW Details
			USB.HW_SW_Details hsd = usb.GetHWSWDetails();
			conf.HWMajor = hsd.HW_Major;
			conf.HWMinor = hsd.HW_Minor;
			conf.SWMajor = hsd.SW_Major;
			conf.SWMinor = hsd.SW_Minor;
			conf.SWRelease = hsd.SW_Release;
			conf.HWSerial = hsd.serial;
			hw_text = hsd.Get_HW();
			sw_text = hsd.Get_SW();
			sw_type_text = hsd.Get_SW_Type();

			Sleep(delay_time);

			// Get Controller Type.
			USB.Type_Details td = usb.GetControllerType();
			conf.HWType = td.iType;

			Sleep(delay_time);
		}


		/// <summary>
		/// While the device is disconnected, each tick calls FindDevice. On the first tick after a
		/// connection, bDeviceIsSetup is set and tmrMonitor is started; later ticks while still
		/// connected do nothing.
		/// </summary>
		private void tmrUSBDevice_Tick(object sender, EventArgs e)
		{
			if (usb.bDeviceIsConnected)
			{
				if (!usb.bDeviceIsSetup)
				{
					usb.bDeviceIsSetup = true;
					tmrMonitor.Enabled = true;
				}
			}
			else
			{
				usb.FindDevice();
			}

		}

		/// <summary>
		/// Copies servo 1's cycle time to servos 2 to 6. allow_downloads is false during the first
		/// four copies and true again before the sixth, so only that last assignment runs with
		/// downloads allowed.
		/// </summary>
		private void lbl_AllCycleTime_Click(object sender, EventArgs e)
		{
			DisableDownloads();
			tb21.Value = tb11.Value;
			tb31.Value = tb11.Value;
			tb41.Value = tb11.Value;
			tb51.Value = tb11.Value;
			EnableDownloads();
			tb61.Value = tb11.Value;
		}
	
		/// <summary>
		/// Same pattern as the cycle time copy, applied to the open endpoint column.
		/// </summary>
		private void lbl_AllServoOpen_Click(object sender, EventArgs e)
		{
			DisableDownloads();
			tb22.Value = tb12.Value;
			tb32.Value = tb12.Value;
			tb42.Value = tb12.Value;
			tb52.Value = tb12.Value;
			EnableDownloads();
			tb62.Value = tb12.Value;

		}

		/// <summary>
		/// Same pattern again for the closed endpoint column; only the servo 6 assignment happens
		/// after EnableDownloads.
		/// </summary>
		private void lbl_AllServoClosed_Click(object sender, EventArgs e)
		{
			DisableDownloads();
			tb23.Value = tb13.Value;
			tb33.Value = tb13.Value;
			tb43.Value = tb13.Value;
			tb53.Value = tb13.Value;
			EnableDownloads();
			tb63.Value = tb13.Value;
		}

		/// <summary>
		/// Raises the flag that the bulk copy handlers lower before their first assignments.
		/// </summary>
		public void EnableDownloads()
		{
			allow_downloads = true;
		}

		public void DisableDownloads()
		{
			allow_downloads = false;
		}

		private void cb_Gear1_Active_CheckedChanged(object sender, EventArgs e)
		{
			GearActiveButtonBody();
		}

		/// <summary>
		/// Sets Active to 1 or 0 on motors 0, 1 and 2 from the check box, downloads with true, sets
		/// flag2, then labels both gear buttons to match the same check box.
		/// </summary>
		public void GearActiveButtonBody()
		{
			byte temp;
			if (cb_Gear1_Active.Checked)
			{
				temp = 1;
			}
			else
			{
				temp = 0;
			}
			conf.motors.motors[0].Active = temp;
			conf.motors.motors[1].Active = temp;
			conf.motors.motors[2].Active = temp;
			DownloadBodyServos(true);
			flag2 = true;
		
			if (cb_Gear1_Active.Checked)
			{
				btnGearActive.Text = "Gear Active";
				btnGearActive2.Text = "Gear Active";
			}
			else
			{
				btnGearActive.Text = "Gear NOT Active";
				btnGearActive2.Text = "Gear NOT Active";
			}
		}



		/// <summary>
		/// Unchecks the box first, then follows the same steps as GearActiveButtonBody using the
		/// box's state at that point. Unlike that method, flag2 is left untouched.
		/// </summary>
		public void SetGearNotActive()
		{

				cb_Gear1_Active.Checked = false; // Not Active


				byte temp;
				if (cb_Gear1_Active.Checked)
				{
					temp = 1;
				}
				else
				{
					temp = 0;
				}
				conf.motors.motors[0].Active = temp;
				conf.motors.motors[1].Active = temp;
				conf.motors.motors[2].Active = temp;
				DownloadBodyServos(true);
				if (cb_Gear1_Active.Checked)
				{
					btnGearActive.Text = "Gear Active";
					btnGearActive2.Text = "Gear Active";
				}
				else
				{
					btnGearActive.Text = "Gear NOT Active";
					btnGearActive2.Text = "Gear NOT Active";
				}
		}



		public void CheckConfigDownloaded()
		{
			// The full configuration is sent only when config_downloaded is still false.
			if (!config_downloaded)
			{
				downloadConfigToControlUnit_Body();
			}
		}

		/// <summary>
		/// Maps perc_value (0 to 100) onto a pulse range around 1500, sends the pulse to channel ch
		/// and stores its offset from 1500, divided by 5, in timeBar1.PercValue.
		/// </summary>
		public void SetServoPos(int Open_Ms, int Closed_Ms, int perc_value, byte Normal_Config, int ch)
		{
			int pwmvalue;
			int range_active;
			decimal startpoint;
			decimal temp;

			// The low end lies Closed_Ms*5 below 1500 and the high end Open_Ms*5 above it, so temp
			// is the span (Open_Ms + Closed_Ms) * 5.
			startpoint = (1500 - (Closed_Ms * 5));
			temp = (1500 + (Open_Ms * 5)) - startpoint;
			if (Normal_Config == 0) // Normal
			{
				// Example: Open_Ms 40, Closed_Ms 60, perc_value 25 gives startpoint 1200 and temp
				// 500, so pwmvalue = 1200 + 125 = 1325.
				pwmvalue = ((int)startpoint) + (int)((perc_value / 100.0) * (double)temp);

				// Integer division truncates toward zero; for 1325 this gives -175 / 5 = -35.
				range_active = (pwmvalue-1500)/5;
				timeBar1.PercValue = range_active;
			}
			else // Reverse
			{
				// Reverse runs the percentage from the other end: with the same inputs
				// (75/100)*500 = 375, so pwmvalue = 1575 and range_active = (1500 - 1575) / 5 =
				// -15.
				pwmvalue = ((int)startpoint) + (int)(((100.0 - perc_value) / 100.0) * (double)temp);

				range_active = (1500-pwmvalue)/5;
				timeBar1.PercValue = range_active;
			}
	
			usb.Servo_Set_Pos(pwmvalue, (byte)ch);
		}

		/// <summary>
		/// Uses a marker file in the startup folder to show the servo guide message and help file
		/// once. The file is written before the message, so later calls skip the whole block; a
		/// failed write throws before anything is shown.
		/// </summary>
		public void CheckHelpDisplay()
		{
			if (!File.Exists(Application.StartupPath + "\\" + "ss_done.txt"))
			{
				File.WriteAllText(Application.StartupPath + "\\" + "ss_done.txt", "True");
				MessageBox.Show("Please read the guide to adjusting the servos. You can access in the help menu under Servo Settings", "Info", MessageBoxButtons.OK);
				Help.ShowHelp(this, Application.StartupPath + "\\Help\\Help.chm");
			}
		}

		/// <summary>
		/// Dispatches on the sender's Tag string. A failed cast or a null Tag throws before any
		/// case runs.
		/// </summary>
		private void ServoValuesChanged(object sender, EventArgs e)
		{
			if (!allow_events) return;
	
			CheckHelpDisplay();

			// Runtime boxes (tags ending in 1) store their value and download with false. Each
			// open/closed pair shares one case, so changing either box rewrites both conf values,
			// updates timeBar1 and servoDrawing1, and sends both values with the servo index to
			// Servo_Set_Sequence2.
			switch(((RALRIRONumericUpDown)sender).Tag.ToString())
			{
				case "tb11":
					conf.servos.servos[0].Runtime = tb11.Value;
					DownloadBodyServos(false);

					break;

				case "tb12":
				case "tb13":
					// The explicit decimal-to-byte conversion drops any fraction and throws
					// OverflowException for values outside 0 to 255.
					conf.S0O = (byte)tb12.Value;
					conf.S0C = (byte)tb13.Value;
					timeBar1.MsMin = conf.S0O;
					timeBar1.MsMax = conf.S0C;
					servoDrawing1.ClosedPerc = conf.S0O;
					servoDrawing1.OpenPerc = conf.S0C;
					usb.Servo_Set_Sequence2(0, conf.S0O, conf.S0C);

					break;

				case "tb21":
					conf.servos.servos[1].Runtime = tb21.Value;
					DownloadBodyServos(false);
					break;

				case "tb22":
				case "tb23":
					conf.S1O = (byte)tb22.Value;
					conf.S1C = (byte)tb23.Value;
					timeBar1.MsMin = conf.S1O;
					timeBar1.MsMax = conf.S1C;
					servoDrawing1.ClosedPerc = conf.S1O;
					servoDrawing1.OpenPerc = conf.S1C;
					usb.Servo_Set_Sequence2(1, conf.S1O, conf.S1C);
					break;

				case "tb31":
					conf.servos.servos[2].Runtime = tb31.Value;
					DownloadBodyServos(false);
					break;

				case "tb32":
				case "tb33":
					conf.S2O = (byte)tb32.Value;
					conf.S2C = (byte)tb33.Value;
					timeBar1.MsMin = conf.S2O;
					timeBar1.MsMax = conf.S2C;
					servoDrawing1.ClosedPerc = conf.S2O;
					servoDrawing1.OpenPerc = conf.S2C;
					usb.Servo_Set_Sequence2(2, conf.S2O, conf.S2C);
					break;

				case "tb41":
					conf.servos.servos[3].Runtime = tb41.Value;
					DownloadBodyServos(false);
					break;

				case "tb42":
				case "tb43":
					conf.S3O = (byte)tb42.Value;
					conf.S3C = (byte)tb43.Value;
					timeBar1.MsMin = conf.S3O;
					timeBar1.MsMax = conf.S3C;
					servoDrawing1.ClosedPerc = conf.S3O;
					servoDrawing1.OpenPerc = conf.S3C;
					usb.Servo_Set_Sequence2(3, conf.S3O, conf.S3C);
					break;

				case "tb51":
					conf.servos.servos[4].Runtime = tb51.Value;
					DownloadBodyServos(false);
					break;

				case "tb52":
				case "tb53":
					conf.S4O = (byte)tb52.Value;
					conf.S4C = (byte)tb53.Value;
					timeBar1.MsMin = conf.S4O;
					timeBar1.MsMax = conf.S4C;
					servoDrawing1.ClosedPerc = conf.S4O;
					servoDrawing1.OpenPerc = conf.S4C;
					usb.Servo_Set_Sequence2(4, conf.S4O, conf.S4C);
					break;

				case "tb61":
					conf.servos.servos[5].Runtime = tb61.Value;
					DownloadBodyServos(false);
					break;

				case "tb62":
				case "tb63":
					conf.S5O = (byte)tb62.Value;
					conf.S5C = (byte)tb63.Value;
					timeBar1.MsMin = conf.S5O;
					timeBar1.MsMax = conf.S5C;
					servoDrawing1.ClosedPerc = conf.S5O;
					servoDrawing1.OpenPerc = conf.S5C;
					usb.Servo_Set_Sequence2(5, conf.S5O, conf.S5C);
					break;
			}

			// While a gear is selected, the bar is reset to the end that matches iSliderPos after
			// the endpoints change: 0 for SLIDER_OPEN, 100 otherwise.
			if (trackbar_selected) // Gear is selected
				{
				if (iSliderPos == SLIDER_OPEN)
				{
					timeBar1.Value = 0; // Open
				}
				else
				{
					timeBar1.Value = 100; // Closed
				}
			}

		}

		/// <summary>
		/// Flips the gear active check box and then downloads with false; lbl_All_Activate_Click
		/// below does the same thing.
		/// </summary>
		private void label83_Click(object sender, EventArgs e)
		{
			if (!allow_events) return;
			if (cb_Gear1_Active.Checked)
			{
				cb_Gear1_Active.Checked = false;
			}
			else
			{
				cb_Gear1_Active.Checked = true;
			}
			DownloadBodyServos(false);
		}

		private void lbl_All_Activate_Click(object sender, EventArgs e)
		{
			if (!allow_events) return;
			if (cb_Gear1_Active.Checked)
			{
				cb_Gear1_Active.Checked = false;
			}
			else
			{
				cb_Gear1_Active.Checked = true;
			}
			DownloadBodyServos(false);
		}

		/// <summary>
		/// endpoint_servo_number is -1 when no servo is selected (MoveLabelDeselectAll sets it), so
		/// bar movement is ignored until one is chosen.
		/// </summary>
		private void timeBar1_ScrollingEvent(object sender, EventArgs e)
		{
			if (!allow_events) return;
			if (endpoint_servo_number == -1) return;
			ScrollEventBody((byte)endpoint_servo_number, timeBar1.Value);
		}

		/// <summary>
		/// The slider state uses hysteresis: above 60 it becomes closed, below 40 it becomes open,
		/// and from 40 to 60 it keeps its previous state. The thresholds read timeBar1.Value, but
		/// the servo is positioned from v.
		/// </summary>
		public void ScrollEventBody(byte servo_number, int v)
		{
			int PercBarValue = 0;

			if (!allow_events) return;

			if (timeBar1.Value > 60)
			{
				iSliderPos = SLIDER_CLOSED;
				if (sl1.Value != 1) sl1.Value = 1;
			}
	
			if (timeBar1.Value < 40)
			{
				iSliderPos = SLIDER_OPEN;
				if (sl1.Value != 0) sl1.Value = 0;
			}

			// Each case passes that servo's open and closed values and direction byte to
			// SetServoPos. A number outside 0 to 5 skips positioning, but the drawing is still
			// updated below.
			switch (servo_number)
			{
				case 0:
					SetServoPos(conf.S0O, conf.S0C, v, conf.S0D, servo_number);
					break;
				case 1:
					SetServoPos(conf.S1O, conf.S1C, v, conf.S1D, servo_number);
					break;
				case 2:
					SetServoPos(conf.S2O, conf.S2C, v, conf.S2D, servo_number);
					break;
				case 3:
					SetServoPos(conf.S3O, conf.S3C, v, conf.S3D, servo_number);
					break;
				case 4:
					SetServoPos(conf.S4O, conf.S4C, v, conf.S4D, servo_number);
					break;
				case 5:
					SetServoPos(conf.S5O, conf.S5C, v, conf.S5D, servo_number);
					break;
			}
			
			// PercValue was just set by SetServoPos, so the drawing's angle follows the pulse that
			// was sent.
			PercBarValue = timeBar1.PercValue;
			servoDrawing1.AnglePerc = PercBarValue;
		}

		/// <summary>
		/// Picks servo_number's open and closed boxes, labels and reverse check box. Any other
		/// number, including -1, falls back to servo 0's controls.
		/// </summary>
		public void SetColorEndPointBoxes(int servo_number)
		{
			RALRIRONumericUpDown t1;
			RALRIRONumericUpDown t2;
			Label l1;
			Label l2;
			RALRIROCheckBox cb;

			switch (servo_number)
			{
				case 0:
					t1 = tb12;
					t2 = tb13;
					l1 = (label11);
					l2 = (label12);
					cb = cb_G1D1_Reverse;
					break;
				case 1:
					t1 = tb22;
					t2 = tb23;
					l1 = (label14);
					l2 = (label13);
					cb = cb_G1D2_Reverse;
					break;
				case 2:
					t1 = tb32;
					t2 = tb33;
					l1 = (label17);
					l2 = (label16);
					cb = cb_G2D1_Reverse;
					break;
				case 3:
					t1 = tb42;
					t2 = tb43;
					l1 = (label20);
					l2 = (label19);
					cb = cb_G2D2_Reverse;
					break;
				case 4:
					t1 = tb52;
					t2 = tb53;
					l1 = (label23);
					l2 = (label22);
					cb = cb_G3D1_Reverse;
					break;
				case 5:
					t1 = tb62;
					t2 = tb63;
					l1 = (label26);
					l2 = (label25);
					cb = cb_G3D2_Reverse;
					break;
				default:
					t1 = tb12;
					t2 = tb13;
					l1 = (label11);
					l2 = (label12);
					cb = cb_G1D1_Reverse;
					break;
			}

			SetColorEndPointBoxesBody(t1, t2, cb, l1, l2);

		}

		/// <summary>
		/// Centres the bar at 50 unless a mouse drag is active; the sl1 null check skips the whole
		/// step.
		/// </summary>
		public void SetTimebarOpenClose()
		{
			if (sl1 != null)
			{
				if (!bMouseDownActive)
				{
					timeBar1.Value = 50;
				}
			}
		}

		/// <summary>
		/// Mirrors the reverse check box into the drawing, then chooses between the open and closed
		/// highlighting by iSliderPos.
		/// </summary>
		public void SetColorEndPointBoxesBody(RALRIRONumericUpDown aa, RALRIRONumericUpDown bb, RALRIROCheckBox cb, Label l1, Label l2)
		{
			servoDrawing1.Reversed = cb.Checked;

			if (iSliderPos == SLIDER_OPEN)
			{
				SetOpenPoints(aa, bb, cb, l1, l2);
			}
			else
			{
				SetClosedPoints(aa, bb, cb, l1, l2);
			}
		}

		/// <summary>
		/// Exactly one of the two boxes ends up enabled and coloured C1, and the other turns white.
		/// Across this method and SetOpenPoints, aa is the enabled box when the slider is closed
		/// and not reversed, or open and reversed.
		/// </summary>
		public void SetClosedPoints(RALRIRONumericUpDown aa, RALRIRONumericUpDown bb, RALRIROCheckBox cb, Label l1, Label l2)
		{
			string text_normal_1 = "Servo Open %";
			string text_normal_2 = "Servo Closed %";

			string text_reverse_1 = "Servo Open %";
			string text_reverse_2 = "Servo Closed %";

			// Both string pairs hold the same texts, so the labels depend only on cb: reversed
			// puts "Servo Open %" on l1, and normal swaps the two labels.
			if (cb.Checked)
			{
				aa.Enabled = false;
				bb.Enabled = true;
				bb.BackColor = C1;
				l1.Text = text_normal_1;
				aa.BackColor = System.Drawing.Color.White;
				l2.Text = text_normal_2;
			}
			else
			{
				aa.Enabled = true;
				bb.Enabled = false;
				aa.BackColor = C1;
				l1.Text = text_reverse_2;
				bb.BackColor = System.Drawing.Color.White;
				l2.Text = text_reverse_1;
			}
		}


		/// <summary>
		/// Mirror image of SetClosedPoints: here a checked reverse box enables aa instead of bb.
		/// </summary>
		public void SetOpenPoints(RALRIRONumericUpDown aa, RALRIRONumericUpDown bb, RALRIROCheckBox cb, Label l1, Label l2)
		{

			string text_normal_1 = "Servo Open %";
			string text_normal_2 = "Servo Closed %";

			string text_reverse_1 = "Servo Open %";
			string text_reverse_2 = "Servo Closed %";

			if (cb.Checked)
			{
				aa.Enabled = true;
				bb.Enabled = false;
				aa.BackColor = C1;
				l1.Text = text_normal_1;
				bb.BackColor = System.Drawing.Color.White;
				l2.Text = text_normal_2;
			}
			else
			{
				aa.Enabled = false;
				bb.Enabled = true;
				bb.BackColor = C1;
				l2.Text = text_reverse_1;
				aa.BackColor = System.Drawing.Color.White;
				l1.Text = text_reverse_2;
			}
		}

		/// <summary>
		/// An empty Tag or a false allow_events returns before CustomSettingsHaveChanged is set;
		/// otherwise the flag is set before dispatch.
		/// </summary>
		private void cbGearActions(object sender, EventArgs e)
		{
			string aa = "";
			aa = ((RALRIROCheckBox)sender).Tag.ToString();
			if (aa == null) return;
			if (aa == "") return;
			if (!allow_events) return;
			CustomSettingsHaveChanged = true;
			cbGearActionsBody(aa);
		}

		/// <summary>
		/// Each "a"/"b" check box pair is kept linked by copying the changed box's nChecked into
		/// its partner's neChecked. The digit in the tag, minus one, is the servo index.
		/// </summary>
		public void cbGearActionsBody(string s)
		{
			int current_servo_number;
			current_servo_number = -1;

			switch (s)
			{
				case "csr1a":
					cbsr1b.neChecked = cbsr1a.nChecked;
					current_servo_number = 0;
					break;
				case "csr2a":
					cbsr2b.neChecked = cbsr2a.nChecked;
					current_servo_number = 1;
					break;
				case "csr3a":
					cbsr3b.neChecked = cbsr3a.nChecked;
					current_servo_number = 2;
					break;
				case "csr4a":
					cbsr4b.neChecked = cbsr4a.nChecked;
					current_servo_number = 3;
					break;
				case "csr5a":
					cbsr5b.neChecked = cbsr5a.nChecked;
					current_servo_number = 4;
					break;
				case "csr6a":
					cbsr6b.neChecked = cbsr6a.nChecked;
					current_servo_number = 5;
					break;
				case "csr1b":
					cbsr1a.neChecked = cbsr1b.nChecked;
					current_servo_number = 0;
					break;
				case "csr2b":
					cbsr2a.neChecked = cbsr2b.nChecked;
					current_servo_number = 1;
					break;
				case "csr3b":
					cbsr3a.neChecked = cbsr3b.nChecked;
					current_servo_number = 2;
					break;
				case "csr4b":
					cbsr4a.neChecked = cbsr4b.nChecked;
					current_servo_number = 3;
					break;
				case "csr5b":
					cbsr5a.neChecked = cbsr5b.nChecked;
					current_servo_number = 4;
					break;
				case "csr6b":
					cbsr6a.neChecked = cbsr6b.nChecked;
					current_servo_number = 5;
					break;

				case "cse1a":
					cbse1b.neChecked = cbse1a.nChecked;
					current_servo_number = 0;
					break;
				case "cse2a":
					cbse2b.neChecked = cbse2a.nChecked;
					current_servo_number = 1;
					break;
				case "cse3a":
					cbse3b.neChecked = cbse3a.nChecked;
					current_servo_number = 2;
					break;
				case "cse4a":
					cbse4b.neChecked = cbse4a.nChecked;
					current_servo_number = 3;
					break;
				case "cse5a":
					cbse5b.neChecked = cbse5a.nChecked;
					current_servo_number = 4;
					break;
				case "cse6a":
					cbse6b.neChecked = cbse6a.nChecked;
					current_servo_number = 5;
					break;
				case "cse1b":
					cbse1a.neChecked = cbse1b.nChecked;
					current_servo_number = 0;
					break;
				case "cse2b":
					cbse2a.neChecked = cbse2b.nChecked;
					current_servo_number = 1;
					break;
				case "cse3b":
					cbse3a.neChecked = cbse3b.nChecked;
					current_servo_number = 2;
					break;
				case "cse4b":
					cbse4a.neChecked = cbse4b.nChecked;
					current_servo_number = 3;
					break;
				case "cse5b":
					cbse5a.neChecked = cbse5b.nChecked;
					current_servo_number = 4;
					break;
				case "cse6b":
					cbse6a.neChecked = cbse6b.nChecked;
					current_servo_number = 5;
					break;

				// The reverse check box cases store the box's state in conf and download with
				// false. An unknown tag leaves current_servo_number at -1, which
				// SetColorEndPointBoxes treats as servo 0.
				case "cbG1D1":
					conf.S0bD = cb_G1D1_Reverse.Checked;
					DownloadBodyServos(false);
					current_servo_number = 0;
					break;
				case "cbG1D2":
					conf.S1bD = cb_G1D2_Reverse.Checked;
					DownloadBodyServos(false);
					current_servo_number = 1;
					break;
				case "cbG2D1":
					conf.S2bD = cb_G2D1_Reverse.Checked;
					DownloadBodyServos(false);
					current_servo_number = 2;
					break;
				case "cbG2D2":
					conf.S3bD = cb_G2D2_Reverse.Checked;
					DownloadBodyServos(false);
					current_servo_number = 3;
					break;
				case "cbG3D1":
					conf.S4bD = cb_G3D1_Reverse.Checked;
					DownloadBodyServos(false);
					current_servo_number = 4;
					break;
				case "cbG3D2":
					conf.S5bD = cb_G3D2_Reverse.Checked;
					DownloadBodyServos(false);
					current_servo_number = 5;
					break; 
			}

			// MoveLabelDeselectAll turns timeBar1 off; while it is off, the endpoint boxes are not
			// recoloured.
			if (timeBar1.Enabled)
			{
				SetColorEndPointBoxes(current_servo_number);
			}
		}

		/// <summary>
		/// Both radio buttons hand off to the steering handler with the original sender.
		/// </summary>
		private void radioButton1_CheckedChanged(object sender, EventArgs e)
		{
			checkBoxSteering_ValueChanged(sender, e);
		}

		private void radioButton2_CheckedChanged(object sender, EventArgs e)
		{
			checkBoxSteering_ValueChanged(sender, e);
		}

		private void rbGearDefaultOpenClosed_CheckedChanged(object sender, EventArgs e)
		{
			if (!allow_events) return;
			DownloadBodyServos(false);
		}

		private void slidersValueChangedEvent(object sender, EventArgs e)
		{
			sliderValueChangedChangedEventBody(sender);
		}

		/// <summary>
		/// A slider stores its value as that servo's NormalConfig, then reuses the reverse check
		/// box path, which rereads the check box into conf and downloads with false. A second
		/// download with true follows for every tag, including unknown ones.
		/// </summary>
		public void sliderValueChangedChangedEventBody(object sender)
		{
			string aa = "";
			aa = ((Slider2)sender).Tag.ToString();
			if (aa == null) return;
			if (aa == "") return;


			if (!allow_events) return;
			// Changes made while ui_init is set are ignored, so filling the sliders does not write
			// back to conf.
			if (ui_init) return;

			switch (aa)
			{
				case "sl1a":
					conf.servos.servos[0].NormalConfig = (byte)slG1D1.Value; 
					cbGearActionsBody("cbG1D1");
					break;
				case "sl1b":
					conf.servos.servos[1].NormalConfig = (byte)slG1D2.Value; 
					cbGearActionsBody("cbG1D2");
					break;
				case "sl2a":
					conf.servos.servos[2].NormalConfig = (byte)slG2D1.Value; 
					cbGearActionsBody("cbG2D1");
					break;
				case "sl2b":
					conf.servos.servos[3].NormalConfig = (byte)slG2D2.Value; 
					cbGearActionsBody("cbG2D2");
					break;
				case "sl3a":
					conf.servos.servos[4].NormalConfig = (byte)slG3D1.Value;
					cbGearActionsBody("cbG3D1");
					break;
				case "sl3b":
					conf.servos.servos[5].NormalConfig = (byte)slG3D2.Value;
					cbGearActionsBody("cbG3D2");
					break;
			}

			DownloadBodyServos(true);

			// Recolours for endpoint_servo_number, the selected servo, not necessarily the one
			// whose slider moved.
			if (timeBar1.Enabled)
			{
				SetColorEndPointBoxes(endpoint_servo_number);
			}
		}

		/// <summary>
		/// Sent straight to the device, with no allow_events check.
		/// </summary>
		private void pWMActiveToolStripMenuItem_Click(object sender, EventArgs e)
		{
			usb.PWMEnable();
		}

		private void pWMDisableToolStripMenuItem_Click(object sender, EventArgs e)
		{
			usb.PWMDisable();
		}

		/// <summary>
		/// Each radio handler acts only when its own button becomes checked. The event for the
		/// button being unchecked still sets CustomSettingsHaveChanged.
		/// </summary>
		private void rbNA1_CheckedChanged(object sender, EventArgs e)
		{
			if (!allow_events) return;
			CustomSettingsHaveChanged = true;
			if (rbNA1.Checked)
			{
				cbsr1a.Enabled = false;
				cbsr1b.Enabled = false;

				cbsr2b.Enabled = false;
				cbsr2a.Enabled = false;

				cbsr4b.Enabled = false;
				cbsr4a.Enabled = false;

				cbsr3b.Enabled = false;
				cbsr3a.Enabled = false;

				cbsr6b.Enabled = false;
				cbsr6a.Enabled = false;

				cbsr5b.Enabled = false;
				cbsr5a.Enabled = false;
			}
		}

		private void rbCA1_CheckedChanged(object sender, EventArgs e)
		{
			if (!allow_events) return;
			CustomSettingsHaveChanged = true;
			if (rbCA1.Checked)
			{
				cbsr1a.Enabled = true;
				cbsr1b.Enabled = true;

				cbsr2b.Enabled = true;
				cbsr2a.Enabled = true;

				cbsr4b.Enabled = true;
				cbsr4a.Enabled = true;

				cbsr3b.Enabled = true;
				cbsr3a.Enabled = true;

				cbsr6b.Enabled = true;
				cbsr6a.Enabled = true;

				cbsr5b.Enabled = true;
				cbsr5a.Enabled = true;

			}
		}

		private void rbNA2_CheckedChanged(object sender, EventArgs e)
		{
			if (!allow_events) return;
			CustomSettingsHaveChanged = true;
			if (rbNA2.Checked)
			{
				cbse6b.Enabled = false;
				cbse6a.Enabled = false;

				cbse5b.Enabled = false; 
				cbse5a.Enabled = false;

				cbse4b.Enabled = false;
				cbse4a.Enabled = false;

				cbse3b.Enabled = false;
				cbse3a.Enabled = false;

				cbse2b.Enabled = false;
				cbse2a.Enabled = false;

				cbse1b.Enabled = false;
				cbse1a.Enabled = false;
			}
		}

		private void rbCA2_CheckedChanged(object sender, EventArgs e)
		{
			if (!allow_events) return;
			CustomSettingsHaveChanged = true;
			if (rbCA2.Checked)
			{
				cbse6b.Enabled = true;
				cbse6a.Enabled = true;

				cbse5b.Enabled = true;
				cbse5a.Enabled = true;

				cbse4b.Enabled = true;
				cbse4a.Enabled = true;

				cbse3b.Enabled = true;
				cbse3a.Enabled = true;

				cbse2b.Enabled = true;
				cbse2a.Enabled = true;

				cbse1b.Enabled = true;
				cbse1a.Enabled = true;
			}
		}

		/// <summary>
		/// Sends the offset field's current value as the sequence position.
		/// </summary>
		private void button2_Click(object sender, EventArgs e)
		{
			usb.SetServoSeqPosition(offset);
		}

		private void button3_Click(object sender, EventArgs e)
		{
			usb.SetServoSeqPosition(20);
		}

		private void tmrTimeBarRefresh_Tick(object sender, EventArgs e)
		{
			timeBar2.Refresh();
		}

		/// <summary>
		/// Runs only once seq_timebar_ready is set. Without a loaded config it disables and hides
		/// the controls and returns; otherwise it enables them and, only when SeqPos has changed,
		/// applies the state for values 1 to 4.
		/// </summary>
		private void tmrControlButtons_Tick(object sender, EventArgs e)
		{
			// A new event args object is built on every tick, but it is raised only inside a state
			// case.
			Form1.GearMovementStatusEventArgs xg = new Form1.GearMovementStatusEventArgs();

			if (!seq_timebar_ready)
				return;

			if (bConfigHasBeenLoaded)
			{
				// This menu item is enabled here but never disabled by this method.
				miDownloadControllerConfig.Enabled = true;
				btnRetract.Enabled = true;
				btnExtend.Enabled = true;
				btnRetract2.Enabled = true;
				btnExtend2.Enabled = true;
				panel2.Visible = true;
				panel6.Visible = true;
			}
			else
			{
				btnRetract.Enabled = false;
				btnExtend.Enabled = false;
				btnRetract2.Enabled = false;
				btnExtend2.Enabled = false;
				gearbuttonflag = 1;
				panel2text = "";
				panel2.Visible = false;
				panel6text = "";
				panel6.Visible = false;
				// Without loaded configuration, the method returns before the sequence state is
				// read. SeqPosPrev is reset, so a config loaded later shows the position again.
				SeqPosPrev = 0x0A;
				return;
			}

			if (config_downloaded == true)
				miSaveControllerConfig.Enabled = true;


			// States 1 and 2 (moving) lock the gear active buttons and label83 and show plain gear
			// names. States 3 and 4 unlock them and show failure marks through SetGearString. The
			// FTP menu items are enabled only in state 4.
			if (conf.controller.SeqPos != SeqPosPrev)
			{
				switch (conf.controller.SeqPos)
				{
					case 1: // Retracting
								gearbuttoncolor = GD3Color;
								gearbuttonflag = 1;
								panel2text = "Gear is: Busy Retracting";
								panel2.Refresh();
								panel6text = "Gear is: Busy Retracting";
								panel6.Refresh();
								xg.status = 1;
								RaiseGearMovementStatusEvent(xg);
								btnRetract.Enabled = false;
								btnExtend.Enabled = true;
								btnRetract2.Enabled = false;
								btnExtend2.Enabled = true;
								UI_FTP_MenuItems(false);
								btnGearActive.Enabled = false;
								btnGearActive2.Enabled = false;
								timeBar2.SetText(0, strNG);
								timeBar2.SetText(1, strMGL);
								timeBar2.SetText(2, strMGR);
								label83.Enabled = false;
								break;

					case 2: // Extending
								gearbuttoncolor = GD4Color;
								gearbuttonflag = 1;
								panel2text = "Gear is: Busy Extending";
								panel2.Refresh();
								panel6text = "Gear is: Busy Extending";
								panel6.Refresh();
								xg.status = 2;
								RaiseGearMovementStatusEvent(xg);
								btnRetract.Enabled = true;
								btnExtend.Enabled = false;
								btnRetract2.Enabled = true;
								btnExtend2.Enabled = false;
								UI_FTP_MenuItems(false);
								btnGearActive.Enabled = false;
								btnGearActive2.Enabled = false;
								timeBar2.SetText(0, strNG);
								timeBar2.SetText(1, strMGL);
								timeBar2.SetText(2, strMGR);
								label83.Enabled = false;
								break;

					case 3: // Retracted
								gearbuttoncolor = GD3Color;
								gearbuttonflag = 0;
								panel2text = "Gear is: Retracted";
								panel2.Refresh();
								panel6text = "Gear is: Retracted";
								panel6.Refresh();
								xg.status = 3;
								RaiseGearMovementStatusEvent(xg);
								btnRetract.Enabled = false;
								btnExtend.Enabled = true;
								btnRetract2.Enabled = false;
								btnExtend2.Enabled = true;
								UI_FTP_MenuItems(false);
								btnGearActive.Enabled = true;
								btnGearActive2.Enabled = true;
								SetGearString(0);
								SetGearString(1);
								SetGearString(2);
								label83.Enabled = true;
								break;
					case 4: // Extended
								gearbuttoncolor = GD4Color;
								gearbuttonflag = 0;
								panel2text = "Gear is: Extended";
								panel2.Refresh();
								panel6text = "Gear is: Extended";
								panel6.Refresh();
								xg.status = 4;
								RaiseGearMovementStatusEvent(xg);
								btnRetract.Enabled = true;
								btnExtend.Enabled = false;
								btnRetract2.Enabled = true;
								btnExtend2.Enabled = false;
								UI_FTP_MenuItems(true);
								btnGearActive.Enabled = true;
								btnGearActive2.Enabled = true;
								SetGearString(0);
								SetGearString(1);
								SetGearString(2);
								label83.Enabled = true;
								break;
				}
			}
	
			// Updated even when SeqPos is outside 1 to 4, so an unknown value is handled at most
			// once and later ticks skip it.
			SeqPosPrev = conf.controller.SeqPos;

		}

		/// <summary>
		/// For SeqPos 1 or 3 the up failure reason is used, otherwise the down one. A current,
		/// stall or timeout code shows that gear's clear and error panels and appends a warning to
		/// its text; any other code hides them.
		/// </summary>
		private void SetGearString(int gear_no)
		{
			string t = "";
			byte Failreason;

			if (conf.controller.SeqPos == 1 || conf.controller.SeqPos == 3)
				Failreason = conf.motors.motors[gear_no].FailReasonUp;
			else
				Failreason = conf.motors.motors[gear_no].FailReasonDown;

			if (Failreason == (byte)TCODES.M_CURRENT || Failreason == (byte)TCODES.M_STALL ||  Failreason == ((byte)TCODES.M_TIMEDOUT))
			{
				switch(gear_no)
				{
					case 0:
						pClearNose.Visible = true;
						pErrorNG.Visible = true;
						t = strNG;
						break;
					case 1:
						pClearLeft.Visible = true;
						pErrorMGLeft.Visible = true;
						t = strMGL;
						break;
					case 2:
						pClearRight.Visible = true;
						pErrorMGRight.Visible = true;
						t = strMGR;
						break;
				}
				timeBar2.SetText(gear_no, t + " - Gear may have failed to run correctly");
			}
			else
			{
				switch(gear_no)
				{
					case 0:
						pClearNose.Visible = false;
						pErrorNG.Visible = false;
						t = strNG;
						break;
					case 1:
						pClearLeft.Visible = false;
						pErrorMGLeft.Visible = false;
						t = strMGL;
						break;
					case 2:
						pClearRight.Visible = false;
						pErrorMGRight.Visible = false;
						t = strMGR;
						break;
				}
				timeBar2.SetText(gear_no, t);
			}
		}

		private void MoveLabel_Click(object sender, EventArgs e)
		{
			MoveLabelClickBody(sender);
		}

		/// <summary>
		/// Does nothing unless a servo is selected. endpoint_servo_number is set to -1 only after
		/// the download, and from then on the bar's scroll handler returns at once.
		/// </summary>
		public void MoveLabelDeselectAll()
		{
			if (!trackbar_selected)
				return;

			DisableServoAdjustments();
			tmrMonitor.Enabled = true;

			first_move_button.BackColor = System.Drawing.Color.Gainsboro;
			first_move_button.Enabled = true;

			slG1D1.Enabled = true;
			slG1D2.Enabled = true;
			slG2D1.Enabled = true;
			slG2D2.Enabled = true;
			slG3D1.Enabled = true;
			slG3D2.Enabled = true;

			trackbar_selected = false;
			timeBar1.Enabled = false;
			DownloadBodyServos(false);
			endpoint_servo_number = -1;
		}



	}

}
