/*
 * Lets the user view and change one power meter resource's channel settings (units, vertical scale
 * and center, averaging, peak hold, filter, bandwidth, frequency, offset) and run zero and
 * calibration actions. The constructor looks the meter up by resource name and fills the channel
 * list. Picking a channel sets ChannelNames, which is the set of channels every edit handler
 * writes to: one channel, or every measurement channel for "All". SetupControls then copies the
 * meter's values into the controls. Two flags keep the two directions apart: PropertyUpdating
 * makes edit handlers return while controls are filled from the meter, and SettingsChanging makes
 * meter notifications be dropped while the form writes. Meter notifications are subscribed in
 * Shown and removed on close.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using PowerMeterManagement;
using Telerik.WinControls.UI;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Telerik.WinControls;
using Telerik.WinControls.Enumerations;

namespace CommonControls
{
	internal partial class ChannelControlForm : NonBlurScrollForm
	{
		/// <summary>
		/// Sends a synthetic mouse button event. DoMouseClick passes zero for dx and dy, so the
		/// event acts at the current cursor position.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
		public static extern void mouse_event(uint dwFlags, uint dx, uint dy, uint
			dwData, int dwExtraInfo);

		/// <summary>
		/// Raw key-state query. The private GetKeyState(Keys) overload below wraps it and turns the
		/// result into a KeyStateInfo.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32", EntryPoint = "GetKeyState")]
		private static extern short GetKeyState(int vKey);


		// Constant value was found in the "winuser.h" header file.
		private const int MOUSEEVENTF_LEFTDOWN = 0x02; // left button down
		private const int MOUSEEVENTF_LEFTUP = 0x04;   // left button up
		private const int MOUSEEVENTF_MOVE = 0x0001; /* Mouse move */

		/// <summary>
		/// Multiplying a natural logarithm by this value gives the base-2 logarithm. NextPowerOfTwo
		/// uses it to find the exponent.
		/// </summary>
		private double invLogof2 = 1 / Math.Log(2.0);


		/// <summary>
		/// Names of meter properties whose change means the displayed settings are out of date.
		/// IsMatch finds substrings without regard to case, so "VerticalScale" or
		/// "PeakHoldTracking" also match. The form raises "reset" itself to force a refresh.
		/// </summary>
		private Regex m_regex1 = new Regex("reset|units|averaging|env|bandwidth|frequency|verticalcenter|verticalscale|channelonoff|offset|peakhold|filter",
			RegexOptions.IgnoreCase | RegexOptions.Compiled);

		/// <summary>
		/// Names of meter properties that change which channels exist. A match rebuilds the channel
		/// list.
		/// </summary>
		private Regex m_regex2 = new Regex("open|createmem|deletemem",
			RegexOptions.IgnoreCase | RegexOptions.Compiled);

		private VirtualPowerMeter m_meter;
		/// <summary>
		/// Factor between the number shown in the Center editor and the meter's vertical center:
		/// shown = center / m_Multiplier, and written = m_Multiplier * shown. It is 1 for dBm; for
		/// Watts and Volts it comes from the selected scale label.
		/// </summary>
		private double m_Multiplier;
		private ScenarioWindow m_Owner;

		public string ResourceName { get; set; }
		/// <summary>
		/// Channels that every edit handler writes to. The channel-list selection handler replaces
		/// it: a single name for a real or memory channel, or the meter's measurement channel names
		/// for "All".
		/// </summary>
		public string[] ChannelNames { get; protected set; }

		public ScenarioWindow ScenarioWin
		{
			get { return m_Owner; }
			set
			{
				m_Owner = value;
			}
		}

		/// <summary>
		/// True while the form is writing to the meter. m_meter_PropertyChanged drops notifications
		/// while it is set, so the form's own writes do not trigger a refresh of the same controls.
		/// </summary>
		private volatile bool SettingsChanging;

		/// <summary>
		/// Builds the controls, hooks the power-of-two stepping handlers and resolves the meter,
		/// then fills the channel list. Any exception is reported and the form closes. Subscribing
		/// to the owner's FormClosed lets the owning scenario window tear this form down.
		/// </summary>
		public ChannelControlForm(string resourceName, ScenarioWindow owner = null)
		{
			// Styles are set before InitializeComponent so the child controls are created on a
			// double-buffered, user-painted form.
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true); // don't allow background paint
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true); // double buffer the entire control

			InitializeComponent();
			// The designer leaves the Info panel expanded. It starts collapsed here, and expanding
			// it later re-runs the channel selection handler to refresh the labels.
			radCollapsiblePanel3.IsExpanded = false;
			try
			{
				ResourceName = resourceName;
				m_Multiplier = 1;
				m_Owner = owner;

				KeyPreview = true;

				chanDropDownList.MouseWheel += MouseWheelhandler;
				ScaleDropdown.MouseWheel += MouseWheelhandler;
				radDropDownList1.MouseWheel += MouseWheelhandler;
				radSpinEditor2.MouseWheel += MouseWheelhandler;
				radSpinEditor4.MouseWheel += MouseWheelhandler;
				radSpinEditor3.MouseWheel += MouseWheelhandler;

				// For the Trace Avg editor, the inner text box's wheel and the arrow buttons are
				// routed to handlers that snap to powers of two, with a minimum of 1.
				radSpinEditor1.SpinElement.TextBoxControl.MouseWheel += radSpinEditor1_MouseWheel;
				radSpinEditor1.SpinElement.ButtonUp.Click += UpButton_Click;
				radSpinEditor1.SpinElement.ButtonDown.Click += ButtonDown_Click;

				radSpinEditor1.ValueChanging += radSpinEditor1_ValueChanging;
				radSpinEditor1.ValueChanged += radSpinEditor1_ValueChanged;

				// The same routing for the peak-hold decay count, except that stepping down may
				// reach zero, which is shown as "Infinite".
				radSpinEditor5.SpinElement.TextBoxControl.MouseWheel += radSpinEditor5_MouseWheel;
				radSpinEditor5.SpinElement.ButtonUp.Click += ButtonUp_Click;
				radSpinEditor5.SpinElement.ButtonDown.Click += ButtonDown_Click5;

				// Typing hides the "Infinite" overlay so the digits show; leaving the box shows it
				// again when the value is zero.
				radSpinEditor5.SpinElement.TextBoxControl.KeyPress += new KeyPressEventHandler(TextBoxControl_KeyPress);
				radSpinEditor5.SpinElement.TextBoxControl.Leave += new EventHandler(TextBoxControl_Leave);

				m_meter = VirtualPowerMeter.GetByResourceName(ResourceName);

				// Ends by selecting index 0. That raises the selection handler, so ChannelNames is
				// set and SetupControls runs here, before Load.
				CreateChannelInfo();
			}
			catch (Exception e)
			{
				AppMessageBox.Instance.Show("Error occurred during channel control creation: " + e.Message, "Error",
					MessageBoxButtons.OK, RadMessageIcon.Error);
				this.Close();
			}

			if (m_Owner != null)
				m_Owner.FormClosed += ScenarioWin_FormClosed;

			KeyPress += new KeyPressEventHandler(ChannelControlForm_KeyPress);
		}

		/// <summary>
		/// Runs the closing and closed handlers by hand when the owning scenario window closes.
		/// Owned forms are then closed and the meter subscription is removed.
		/// </summary>
		void ScenarioWin_FormClosed(object sender,
		FormClosedEventArgs e)
		{
			ChannelControlForm_FormClosing(sender, new FormClosingEventArgs(CloseReason.FormOwnerClosing, false));
			ChannelControlForm_FormClosed(sender, e);
		}

		//Simulates a mouse click near the form's top-left corner
		public void DoMouseClick()
		{
			// Saves the cursor, moves it to client point (1,1) in screen coordinates, sends a
			// press and a release there, then puts the cursor back.
			var savePosition = Cursor.Position;
			Cursor.Position = this.PointToScreen(new Point(1, 1));
			try
			{
				mouse_event(MOUSEEVENTF_LEFTDOWN, 0, 0, 0, 0);
				mouse_event(MOUSEEVENTF_LEFTUP, 0, 0, 0, 0);
			}
			catch (Exception)
			{
				// user32 exists on Windows only; elsewhere the form is activated without the click.
			}
			Cursor.Position = savePosition;
		}

		private void radSpinEditor1_ValueChanging(object sender, ValueChangingEventArgs e)
		{
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
		}

		void TextBoxControl_KeyPress(object sender, KeyPressEventArgs e)
		{
			if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == '.' || e.KeyChar == '-')
			{
				InfiniteLabel.Visible = false;
				InfiniteLabel.Update();
			}
		}

		/// <summary>
		/// A value below 0.5 (only zero, since the editor holds whole numbers) shows "Infinite".
		/// BringToFront keeps the label above the spin editor's text box, inside which it sits.
		/// </summary>
		void TextBoxControl_Leave(object sender, EventArgs e)
		{
			try
			{
				InfiniteLabel.Visible = radSpinEditor5.Value < (decimal).5;
				InfiniteLabel.Update();
				InfiniteLabel.BringToFront();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Snaps the decay count to a power of two above the value read. A value of 5 gives
		/// exponent 2 from log2, plus one for ascending, so 8. The result is clamped to Maximum.
		/// </summary>
		private void ButtonUp_Click(object sender, EventArgs e)
		{
			//for peak hold
			radSpinEditor5.Value = (Math.Min((decimal)NextPowerOfTwo((int)radSpinEditor5.Value, true, true), radSpinEditor5.Maximum));
		}

		/// <summary>
		/// Each wheel notch jumps one power of two in the wheel's direction. Handled keeps the text
		/// box from also applying its own step, so the handler takes that step of one itself before
		/// snapping, as the arrow buttons do. The result is clamped to Maximum, so 16384 stepped
		/// up gives 32768 and is clamped back to 16384.
		/// </summary>
		private void radSpinEditor5_MouseWheel(object sender, MouseEventArgs e)
		{
			//for peak hold
			radSpinEditor5.Value = (Math.Min((decimal) NextPowerOfTwo((int) radSpinEditor5.Value + (e.Delta >= 0 ? 1 : -1), e.Delta >= 0, true), radSpinEditor5.Maximum));
			((HandledMouseEventArgs)e).Handled = true;
		}

		/// <summary>
		/// With KeyPreview on, the form sees key presses first. When Up reads as held and the units
		/// list has focus, the units, scale and channel lists each move one item forward, stopping
		/// at their last item. Down moves each back, stopping at 0. Each change raises that list's
		/// own SelectedIndexChanged handler, so this can rewrite units and scale and switch the
		/// channel.
		/// </summary>
		private void ChannelControlForm_KeyPress(object sender, KeyPressEventArgs e)
		{
			KeyStateInfo kisup = KeyStateInfo.Default;
			KeyStateInfo kisdown = KeyStateInfo.Default;

			kisup = GetKeyState(Keys.Up);
			kisdown = GetKeyState(Keys.Down);

			if (kisup.IsPressed && radDropDownList1.Focused)
			{
				if (radDropDownList1.SelectedIndex < radDropDownList1.Items.Count - 1)
				{
					radDropDownList1.SelectedIndex = radDropDownList1.SelectedIndex + 1;
				}

				if (ScaleDropdown.SelectedIndex < ScaleDropdown.Items.Count - 1)
				{
					ScaleDropdown.SelectedIndex = ScaleDropdown.SelectedIndex + 1;
				}

				if (chanDropDownList.SelectedIndex < chanDropDownList.Items.Count - 1)
				{
					chanDropDownList.SelectedIndex = chanDropDownList.SelectedIndex + 1;
				}
			}

			if (kisdown.IsPressed && radDropDownList1.Focused)
			{
				if (radDropDownList1.SelectedIndex > 0)
				{
					radDropDownList1.SelectedIndex = radDropDownList1.SelectedIndex - 1;
				}

				if (ScaleDropdown.SelectedIndex > 0)
				{
					ScaleDropdown.SelectedIndex = ScaleDropdown.SelectedIndex - 1;
				}

				if (chanDropDownList.SelectedIndex > 0)
				{
					chanDropDownList.SelectedIndex = chanDropDownList.SelectedIndex - 1;
				}
			}
		}

		/// <summary>
		/// Returns a power of two near val. The exponent is 0 for val up to 2, 1 for 3, and
		/// floor(log2 val) from 4 upward; ascending adds one when val &gt; 1. For example, 3 gives
		/// 2 descending or 4 ascending, and 6 gives 4 or 8. With allowZero, any val below 1 gives
		/// 0. Without it, 0 or a negative val gives 1.
		/// </summary>
		private int NextPowerOfTwo(int val, bool isAscending, bool allowZero = false)
		{
			//ex val == 4
			if (allowZero && val < 1)
				return 0;
			int shift = 0;
			if (val > 2)
				shift = 1;
			if (val >= 4)
				shift = (int)(Math.Log(val) * invLogof2);

			if (isAscending && val > 1) //if we are asc, we should just move to the next value, unless its '1'.  then 1->2
				shift++;

			return (int)Math.Pow(2, shift); //ex. 2
		}

		/// <summary>
		/// allowZero lets the decay count step down to 0 ("Infinite"). A value read as 3 gives 2,
		/// and 0 stays 0.
		/// </summary>
		private void ButtonDown_Click5(object sender, EventArgs e)
		{
			//for peak hold

			radSpinEditor5.Value = (Math.Min((decimal)NextPowerOfTwo((int)radSpinEditor5.Value, false, true), radSpinEditor5.Maximum));
		}

		/// <summary>
		/// Without allowZero the result is never below 1, which matches the editor's Minimum of 1.
		/// A value of 7 gives 4.
		/// </summary>
		private void ButtonDown_Click(object sender, EventArgs e)
		{
			//for averages

			radSpinEditor1.Value = (Math.Min((decimal)NextPowerOfTwo((int)radSpinEditor1.Value, false, false), radSpinEditor1.Maximum));
		}

		private void UpButton_Click(object sender, EventArgs e)
		{
			//for averages

			radSpinEditor1.Value = (Math.Min((decimal)NextPowerOfTwo((int)radSpinEditor1.Value, true, false), radSpinEditor1.Maximum));
		}

		/// <summary>
		/// Same as the peak-hold wheel handler, but without zero. The clamp keeps 16384 stepped up
		/// at 16384.
		/// </summary>
		private void radSpinEditor1_MouseWheel(object sender, MouseEventArgs e)
		{
			//for averages
			radSpinEditor1.Value = (Math.Min((decimal)NextPowerOfTwo((int)radSpinEditor1.Value + (e.Delta >= 0 ? 1 : -1), e.Delta >= 0, false), radSpinEditor1.Maximum));
			((HandledMouseEventArgs)e).Handled = true;
		}

		/// <summary>
		/// Rebuilds the channel list with a solid 16x16 colour swatch per channel. The colour comes
		/// from a settings key derived from the name: "MEM1" gives "MEM1Color", and "CH2" gives
		/// "Channel2Color". Exceptions other than from Clear propagate to the caller.
		/// </summary>
		private void CreateChannelInfo()
		{
			try
			{
				chanDropDownList.Items.Clear();
			}
			catch
			{
			}

			// ChannelNames holds the single name CH1 until the SelectedIndex assignment at the end
			// replaces it through the selection handler.
			ChannelNames = new[] {"CH1"};
			// The meter is fetched again only when it is missing and the form is visible.
			// Unsubscribing first keeps the handler from being attached twice.
			if (m_meter == null && this.Visible)
			{
				m_meter = VirtualPowerMeter.GetByResourceName(ResourceName);
				m_meter.PropertyChanged -= m_meter_PropertyChanged;
				m_meter.PropertyChanged += m_meter_PropertyChanged;
			}

			var names = m_meter.GetChannelNames();


			for (var i = 0; i < names.Length; i++)
			{
				var chanName = names[i];
				var channelColor = "";
				if (chanName.ToLower().Contains("mem"))
				{
					channelColor = chanName.ToUpper() + "Color";
				}
				else
				{
					channelColor = "Channel" + chanName.ToLower().Replace("ch", "") + "Color";
				}

				var color = (Color) Settings.Default[channelColor];
				var image = new Bitmap(16, 16);
				for (var x = 0; x < 16; x++)
				{
					for (var y = 0; y < 16; y++)
					{
						image.SetPixel(x, y, color);
					}
				}
				chanDropDownList.Items.Add(new RadListDataItem(names[i]) {Image = image});
			}

			//if there are more than 1 channels, add an option for All
			if (m_meter.GetMeasChannelNames().Length > 1)
			{
				// "All" is offered only when the meter reports more than one measurement channel;
				// the full list from GetChannelNames is not what is counted.
				CommonControls.Properties.Resources.AllChannels.SetResolution(16, 16);
				chanDropDownList.Items.Add(new RadListDataItem("All")
				{
					Image = CommonControls.Properties.Resources.AllChannels
				});
			}
			// Raises chanDropDownList_SelectedIndexChanged, which sets ChannelNames and refreshes
			// the controls.
			chanDropDownList.SelectedIndex = 0;
		}

		/// <summary>
		/// Refreshes from each channel in turn. Every pass writes the same controls, so the last
		/// channel's values are the ones left on screen.
		/// </summary>
		private void SetupControls()
		{
			foreach (var channel in ChannelNames)
			{
				SetupControls(channel);
			}
		}

		/// <summary>
		/// Copies refChannel's settings into the controls. The Center step is the exception: it
		/// uses ChannelName's vertical scale. Each setter checks the current value first so
		/// unchanged controls are left alone. The do loop repeats the whole read when the user
		/// picks Retry; Abort closes the form. dresult is reset at the top of each try, so a read
		/// without errors leaves the loop.
		/// </summary>
		private void SetupControls(string ChannelName, string refChannel = null)
		{
			refChannel = refChannel ?? ChannelName; 
			var dresult = DialogResult.Ignore;
			do
			{
				try
				{
					dresult = DialogResult.Ignore;

					var onoff = m_meter.GetChannelOnOff(refChannel);
					var peakHoldTracking = m_meter.GetPeakHoldTracking(refChannel);
					var units = m_meter.GetChannelUnits(refChannel);
					var unitIndex = 0;
					var averaging = m_meter.GetAveraging(refChannel);
					var peakhold = m_meter.GetPeakHoldAveraging(refChannel);
					var bandwidth = m_meter.GetBandwidth(refChannel);
					var multiplier = 1.0;

					var verticalCenter = m_meter.GetVerticalCenter(refChannel);
					var verticalScale = m_meter.GetVerticalScale(refChannel);

					double frequency = m_meter.GetFrequency(refChannel);

					string[] scales = null;

					// unitIndex follows the units list order in the designer: dBm is 0, Watts 1,
					// Volts 2.
					switch (units)
					{
						case PwrSnsrUnitsEnum.VOLTS:
							scales = Utilities.VoltScaleLabels;
							unitIndex = 2;
							break;
						case PwrSnsrUnitsEnum.WATTS:
							scales = Utilities.WattScaleLabels;
							unitIndex = 1;
							break;
						default:
							scales = Utilities.dBmScaleLabels;
							break;
					}

					var scaleLabel = "";
					switch (units)
					{
						case PwrSnsrUnitsEnum.VOLTS:
							scaleLabel = Utilities.GetLabelFromVoltsScale(verticalScale);
							multiplier = Utilities.GetVoltsMultiplierFromLabel(scaleLabel);
							break;
						case PwrSnsrUnitsEnum.WATTS:
							scaleLabel = Utilities.GetLabelFromWattsScale(verticalScale);
							multiplier = Utilities.GetWattsMultiplierFromLabel(scaleLabel);
							break;
						default:
							scaleLabel = Utilities.GetLabelFromdBScale(verticalScale);
							multiplier = 1;
							break;
					}

					// The scale list is refilled only when the unit family changes, detected by
					// its first label being absent.
					if (!ScaleDropdown.Items.Contains(scales[0]))
					{
						ScaleDropdown.Items.Clear();
						ScaleDropdown.Items.AddRange(scales);
					}
					if (!string.IsNullOrEmpty(scaleLabel))
					{
						if (ScaleDropdown.SelectedItem == null || ScaleDropdown.SelectedItem.Text != scaleLabel)
							ScaleDropdown.SelectedIndex = ScaleDropdown.Items.IndexOf(scaleLabel);
					}

					if (radDropDownList1.SelectedIndex != unitIndex)
					{
						radDropDownList1.SelectedIndex = unitIndex;
					}

					if (radSpinEditor1.Value != averaging)
					{
						radSpinEditor1.Value = averaging;
					}

					if (radSpinEditor5.Value != peakhold)
					{
						radSpinEditor5.Value = peakhold;
					}

					try
					{
						// Zero shows the "Infinite" overlay in place of the number.
						InfiniteLabel.Visible = Math.Abs(radSpinEditor5.Value - (decimal).0) < (decimal).5;
						InfiniteLabel.BringToFront();
						InfiniteLabel.Update();
					}
					catch
					{
					}

					// A missing or out-of-range unit selection falls back to GHz.
					if (radDropDownList3.SelectedIndex != 0 && radDropDownList3.SelectedIndex != 1)
					{
						radDropDownList3.SelectedIndex = 0;
					}
					bool forceUpdate = false;
					// Below 1 MHz the display switches to MHz and the value is always rewritten.
					// In GHz, 5E5 Hz would be 0.0005, which three decimal places cannot show; in
					// MHz it is 0.5.
					if (frequency < 1E6)
					{
						forceUpdate = true;
						radDropDownList3.SelectedIndex = 1;
					}
					float divideNum = 1E9f;
					if (radDropDownList3.SelectedIndex == 1)
					{
						divideNum = 1E6f;
					}

					// The comparison rounds both sides to the editor's decimal places, so 2.4E9 Hz
					// matches a displayed 2.400 and the editor is not rewritten.
					if (forceUpdate || Math.Round(radSpinEditor3.Value, radSpinEditor3.DecimalPlaces) != Math.Round((decimal)(frequency / divideNum), radSpinEditor3.DecimalPlaces))
					{
						radSpinEditor3.Value = (decimal)(frequency / divideNum);
					}

					// Only the button that should be on is set. The two radio buttons share a
					// group box, so checking one clears the other.
					if (bandwidth == PwrSnsrBandwidthEnum.PWR_SENSOR_HIGH_BANDWIDTH && !radRadioButton2.IsChecked)
					{
						radRadioButton2.IsChecked = true;
					}

					if (bandwidth == PwrSnsrBandwidthEnum.PWR_SENSOR_LOW_BANDWIDTH && !radRadioButton1.IsChecked)
					{
						radRadioButton1.IsChecked = true;
					}

					// The on/off button is synced only while it is enabled. Under "All" it is
					// disabled and keeps its own state.
					if (onoff != (OnOffToggleButton.ToggleState == ToggleState.On) && OnOffToggleButton.Enabled)
					{
						if (onoff)
						{
							OnOffToggleButton.ToggleState = ToggleState.On;
							OnOffToggleButton.Text = "On";
						}
						else
						{
							OnOffToggleButton.ToggleState = ToggleState.Off;
							OnOffToggleButton.Text = "Off";
						}
					}

					if (peakHoldTracking != (radToggleButton1.ToggleState == ToggleState.On))
					{
						if (peakHoldTracking)
						{
							radToggleButton1.ToggleState = ToggleState.On;
						}
						else
						{
							radToggleButton1.ToggleState = ToggleState.Off;
						}
					}

					m_Multiplier = multiplier;
					// The Center step is 10% of the vertical scale in displayed units. A scale of
					// 10 dB gives a step of 1.0 with one decimal; a scale of 0.5 gives 0.05 with
					// two decimals, because tempV <= 0.6.
					var tempV = (float) (m_meter.GetVerticalScale(ChannelName) / m_Multiplier);
					var digits = 1;
					if (tempV <= .6)
						digits = 2;
					decimal step = (decimal) tempV * (decimal) 0.1;
					radSpinEditor2.DecimalPlaces = digits;
					radSpinEditor2.Step = step;

					// The units label takes the text after the first space in FormatAutomeas's
					// result. The center is rewritten when the meter's value differs from
					// multiplier * shown value.
					var formattedUnits = Utilities.FormatAutomeas(m_Multiplier, units, PwrSnsrCondCodeEnum.PWR_SENSOR_NORMAL, -12);
					if ((double) verticalCenter != multiplier*(double) radSpinEditor2.Value ||
						!unitsLabel.Text.Contains(formattedUnits))
					{
						radSpinEditor2.Value = (decimal) (verticalCenter/multiplier);
						formattedUnits = formattedUnits.Split(' ')[1];
						unitsLabel.Text = formattedUnits;
					}

					var offset = m_meter.GetdBOffset(refChannel);

					if (
						 (float) radSpinEditor4.Value
							!= offset)
						try
						{
							radSpinEditor4.Value = (decimal) offset;
						}
						catch
						{
						}



					try
					{
						radSpinEditor6.Value = (decimal)m_meter.GetFilterTime(refChannel);
					}
					catch
					{
					}

					try
					{
						
						// List order is On, None, Auto (indices 0, 1, 2). This differs from the
						// enum order in the comment, so each state is mapped explicitly. The
						// filter time editor is enabled only for On on a non-memory channel.
						var filterEnabled = m_meter.GetFilterState(refChannel);
						//AUTO_FILTER = 0,FILTER_ON,FILTER_OFF
						if (filterEnabled == PwrSnsrFilterStateEnum.FILTER_ON)
						{
							radDropDownList2.SelectedIndex = 0;
							if (!refChannel.ToLower().Contains("mem"))
							{
								radSpinEditor6.Enabled = true;
							}
						}
						else if (filterEnabled == PwrSnsrFilterStateEnum.FILTER_OFF)
						{
							radDropDownList2.SelectedIndex = 1;
							radSpinEditor6.Enabled = false;
						}
						else
						{
							radDropDownList2.SelectedIndex = 2;
							radSpinEditor6.Enabled = false;
						}
					}
					catch
					{
					}
				}
				catch (Exception e)
				{
					// Button2 of AbortRetryIgnore is Retry, so the default answer reads the
					// settings again.
					dresult = AppMessageBox.Instance.Show(this, "An error ocurred during instrument communication:\r\n" + e.Message, "Error",
						MessageBoxButtons.AbortRetryIgnore, RadMessageIcon.Error, MessageBoxDefaultButton.Button2);
					if (dresult == DialogResult.Abort)
					{
						Close();
					}
				}
			} while (dresult == DialogResult.Retry);
		}

		/// <summary>
		/// Copies the first channel's settings to every channel in ChannelNames, including the
		/// first itself. Filter state is read before averaging and filter time are written and is
		/// written after them. Peak-hold tracking likewise is written after peak-hold averaging.
		/// </summary>
		private void MatchChannelSettings()
		{
			foreach (var channel in ChannelNames)
			{
				var units = m_meter.GetChannelUnits(ChannelNames[0]);
				m_meter.SetChannelUnits(units, channel);

				var vScale = m_meter.GetVerticalScale(ChannelNames[0]);
				m_meter.SetVerticalScale(channel, vScale);

				var vCenter = m_meter.GetVerticalCenter(ChannelNames[0]);
				m_meter.SetVerticalCenter(channel, vCenter);


				var filterEnabled = m_meter.GetFilterState(ChannelNames[0]);
				var aver = m_meter.GetAveraging(ChannelNames[0]);
				m_meter.SetAveraging(aver, channel);

				var filtSecs = m_meter.GetFilterTime(ChannelNames[0]);
				m_meter.SetFilterTime(filtSecs, channel);

				m_meter.SetFilterState(filterEnabled, channel);

				bool peakHoldTracking = m_meter.GetPeakHoldTracking(ChannelNames[0]);

				var peakAver = m_meter.GetPeakHoldAveraging(ChannelNames[0]);
				m_meter.SetPeakHoldAveraging(peakAver, channel);

				m_meter.SetPeakHoldTracking(peakHoldTracking, channel);

				var bw = m_meter.GetBandwidth(ChannelNames[0]);
				m_meter.SetBandwidth(bw, channel);

				var freq = m_meter.GetFrequency(ChannelNames[0]);
				m_meter.SetFrequency(freq, channel);
			}
		}

		/// <summary>
		/// Refreshes the controls once per channel, each time reading from the first channel's
		/// settings.
		/// </summary>
		private void MatchChannels()
		{
			foreach (var channel in ChannelNames)
			{
				SetupControls(channel, ChannelNames[0]);
			}
		}

		/// <summary>
		/// The guards run in order: no handle, not loaded, or the form's own write in progress all
		/// drop the notification, and a disposed form also unsubscribes. A name can match both
		/// patterns, rebuilding the channel list and then refreshing values. SettingsChanging is
		/// held across the marshalled refresh so notifications raised during it are dropped.
		/// PropertyUpdating, set inside the lambda, stops the edit handlers from writing the
		/// refreshed values back.
		/// </summary>
		private void m_meter_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (!IsHandleCreated)
				return;

			if (!IsLoaded)
				return;

			if (SettingsChanging)
				return;

			if (IsDisposed)
			{
				m_meter.PropertyChanged -= m_meter_PropertyChanged;
				return;
			}

			string propName = e.PropertyName;
			if (m_regex2.IsMatch(propName))
			{
				ResourceName = m_meter.ResourceName;
				this.InvokeIfRequired(() =>
					{
						CreateChannelInfo();
					});
			}

			if (m_regex1.IsMatch(propName))
			{
				SettingsChanging = true;

				this.InvokeIfRequired(() =>
				{
					PropertyUpdating = true;
					SetupControls();
					PropertyUpdating = false;

				} );
				SettingsChanging = false;
			}

		}

		/// <summary>
		/// m_closing lets the owned info and simulator forms really close instead of hiding.
		/// Leaving SettingsChanging set blocks any later refresh.
		/// </summary>
		private void ChannelControlForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			m_closing = true;
			foreach (System.Windows.Forms.Form f in this.OwnedForms)
			{
				try
				{
					f.Close();
				}
				catch
				{
				}
			}
			SettingsChanging = true;
		}

		/// <summary>
		/// Each show or hide resets the scroll position to the top.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			AutoScrollPosition = new Point(0, 0);
		}

		private void ChannelControlForm_Load(object sender, EventArgs e)
		{
			SetupControls();
			Show();
		}

		/// <summary>
		/// Set while controls are filled from the meter. Every edit handler that checks it returns
		/// without writing.
		/// </summary>
		private volatile bool PropertyUpdating = false;
		private bool m_closing = false;

		/// <summary>
		/// Writes the new state to every channel in ChannelNames and relabels the button.
		/// </summary>
		private void OnOffToggleButton_ToggleStateChanged(object sender, StateChangedEventArgs args)
		{
			if (PropertyUpdating)
				return;


			SettingsChanging = true;
			try
			{
				foreach (var channel in ChannelNames)
				{
					if (args.ToggleState == ToggleState.On)
					{
						m_meter.SetChannelOnOff(channel, true);
						OnOffToggleButton.Text = "On";
					}
					else
					{
						m_meter.SetChannelOnOff(channel, false);
						OnOffToggleButton.Text = "Off";
					}
				}
			}
			catch
			{
			}
			SettingsChanging = false;
		}

		/// <summary>
		/// Selecting "All" targets every measurement channel, blanks the hardware labels, hides the
		/// calibration buttons, disables on/off, and copies the first channel's settings to the
		/// rest. A memory channel, found by "mem" in its name regardless of case, disables the
		/// acquisition settings. Any other channel shows its hardware details and enables
		/// everything. Controls are then refreshed under PropertyUpdating. Errors are swallowed.
		/// The event args are never read, which is why the Info panel can pass null.
		/// </summary>
		private void chanDropDownList_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
		{
			try
			{
				if (chanDropDownList.SelectedItem == null)
				{
					return;
				}

				var chanText = chanDropDownList.SelectedItem.Text;
				if (chanText.ToLower() == "all")
				{
					radButton7.Visible = false;
					var sNames = m_meter.GetMeasChannelNames();
					ChannelNames = sNames;
					SerialLabel.Text = "N/A";
					ModelLabel.Text = "N/A";
					FirmwareLabel.Text = "N/A";
					FpgaLabel.Text = "N/A";
					radButton1.Visible = false;
					radButton2.Visible = false;
					radToggleButton1.Enabled = true;
					radButton4.Visible = true;
					radSpinEditor5.Visible = true;
					radSpinEditor1.Enabled = true;
					radSpinEditor6.Enabled = true;
					radDropDownList2.Enabled = true;
					radRadioButton1.Enabled = true;
					radRadioButton2.Enabled = true;
					radSpinEditor3.Enabled = true;
					radSpinEditor4.Enabled = true;
					OnOffToggleButton.Enabled = false;
					MatchChannelSettings();
				}
				else
				{
					if (chanText.ToLower().Contains("mem"))
					{
						OnOffToggleButton.Enabled = true;

						var sNames = new[] {chanText};
						ChannelNames = sNames;
						radButton7.Visible = true;
						SerialLabel.Text = m_meter.GetChannelSerialNumber(chanText);
						ModelLabel.Text = m_meter.GetChannelModelNumber(chanText);
						FirmwareLabel.Text = "N/A";
						FpgaLabel.Text = "N/A";

						radButton7.Visible = false;
						radButton1.Visible = false;
						radButton2.Visible = false;
						radToggleButton1.Enabled = false;
						radButton4.Visible = false;
						radSpinEditor5.Visible = false;
						radSpinEditor1.Enabled = false;
						radSpinEditor6.Enabled = false;
						radDropDownList2.Enabled = false;
						radRadioButton1.Enabled = false;
						radRadioButton2.Enabled = false;
						radSpinEditor3.Enabled = false;
						radSpinEditor4.Enabled = false;
					}
					else
					{
						OnOffToggleButton.Enabled = true;

						var sNames = new[] {chanText};
						ChannelNames = sNames;
						radButton7.Visible = true;
						SerialLabel.Text = m_meter.GetChannelSerialNumber(chanText);
						ModelLabel.Text = m_meter.GetChannelModelNumber(chanText);
						FirmwareLabel.Text = m_meter.GetChannelFirmware(chanText);
						FpgaLabel.Text = m_meter.GetChannelFpga(chanText);
						toolTip1.SetToolTip(radButton7, "Save to memory channel.");
						radButton7.Image = CommonControls.Properties.Resources.add;
						radButton7.Update();
						radButton1.Visible = true;
						radButton2.Visible = true;
						radToggleButton1.Enabled = true;
						radButton4.Visible = true;
						radSpinEditor5.Visible = true;
						radSpinEditor1.Enabled = true;
						radSpinEditor6.Enabled = true;
						radDropDownList2.Enabled = true;
						radRadioButton1.Enabled = true;
						radRadioButton2.Enabled = true;
						radSpinEditor3.Enabled = true;
						radSpinEditor4.Enabled = true;
					}

					// For an averaging sensor the peak-hold controls are disabled, overriding the
					// enables set above in either branch.
					var isMM = m_meter.GetIsAvgSensor(chanText);
					radToggleButton1.Enabled = !isMM;
					radSpinEditor5.Enabled = !isMM;
					radButton4.Enabled = !isMM;
				}

				PropertyUpdating = true;
				SetupControls();
				PropertyUpdating = false;

			}
			catch
			{

			}
		}

		/// <summary>
		/// Converts the chosen label to a scale and multiplier for the selected unit and writes the
		/// scale to each channel. The center is then shown again in the new multiplier; for dBm the
		/// multiplier is 1. SelectedItem is read without a null check, so an empty selection ends
		/// in the catch.
		/// </summary>
		private void ScaleDropdown_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
		{
			if (PropertyUpdating)
				return;

			SettingsChanging = true;
			try
			{
				var scale = 1.0;
				var pwrSnsrUnit = PwrSnsrUnitsEnum.DBM;
				var unit = radDropDownList1.SelectedIndex;
				switch (unit)
				{
					case 2:
						scale = Utilities.GetVoltsScaleFromLabel(ScaleDropdown.SelectedItem.ToString());
						m_Multiplier = Utilities.GetVoltsMultiplierFromLabel(ScaleDropdown.SelectedItem.ToString());
						pwrSnsrUnit = PwrSnsrUnitsEnum.VOLTS;
						break;
					case 1:
						scale = Utilities.GetWattsScaleFromLabel(ScaleDropdown.SelectedItem.ToString());
						m_Multiplier = Utilities.GetWattsMultiplierFromLabel(ScaleDropdown.SelectedItem.ToString());
						pwrSnsrUnit = PwrSnsrUnitsEnum.WATTS;
						break;
					default:
						scale = Utilities.GetdBScaleFromLabel(ScaleDropdown.SelectedItem.ToString());
						m_Multiplier = 1;
						break;
				}

				foreach (var channel in ChannelNames)
				{
					m_meter.SetVerticalScale(channel, (float) scale);
					radSpinEditor2.Value = (decimal) (m_meter.GetVerticalCenter(channel)/m_Multiplier);

					var formattedUnits = Utilities.FormatAutomeas(m_Multiplier, pwrSnsrUnit,
						PwrSnsrCondCodeEnum.PWR_SENSOR_NORMAL, -12);
					formattedUnits = formattedUnits.Split(' ')[1];
					unitsLabel.Text = formattedUnits;
				}
			}
			catch
			{
			}
			SettingsChanging = false;
		}

		/// <summary>
		/// Both handlers are detached while the units are written, so no scale change is sent
		/// mid-switch. After reattaching, a "reset" notification is raised by hand. With
		/// SettingsChanging cleared it refreshes the scale list, scale and center for the new unit.
		/// </summary>
		private void radDropDownList1_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
		{
			if (PropertyUpdating)
				return;

			SettingsChanging = true;
			try
			{
				radDropDownList1.SelectedIndexChanged -= radDropDownList1_SelectedIndexChanged;
				ScaleDropdown.SelectedIndexChanged -= ScaleDropdown_SelectedIndexChanged;

				var unit = radDropDownList1.SelectedIndex;
				try
				{
					foreach (var channel in ChannelNames)
					{
						switch (unit)
						{
							case 2:
								m_meter.SetChannelUnits(PwrSnsrUnitsEnum.VOLTS, channel);
								break;
							case 1:
								m_meter.SetChannelUnits(PwrSnsrUnitsEnum.WATTS, channel);
								break;
							default:
								m_meter.SetChannelUnits(PwrSnsrUnitsEnum.DBM, channel);
								break;
						}
					}
				}
				catch
				{

				}
			}
			catch
			{
			}

			SettingsChanging = false;

			radDropDownList1.SelectedIndexChanged += radDropDownList1_SelectedIndexChanged;
			ScaleDropdown.SelectedIndexChanged += ScaleDropdown_SelectedIndexChanged;

			try
			{
				m_meter_PropertyChanged(this, new PropertyChangedEventArgs("reset"));
			}
			catch
			{
			}
		}

		/// <summary>
		/// Writes m_Multiplier * shown value as the center, then shows whatever the meter reports
		/// back. The handler is detached around that write so it does not call itself again.
		/// </summary>
		private void radSpinEditor2_ValueChanged(object sender, EventArgs e)
		{
			if (PropertyUpdating)
				return;

			SettingsChanging = true;
			var pwrSnsrUnit = PwrSnsrUnitsEnum.DBM;
			try
			{

				foreach (var channel in ChannelNames)
				{
					m_meter.SetVerticalCenter(channel, (float) m_Multiplier*(float) radSpinEditor2.Value);
					GraphView.RenderAllGraphs();
					radSpinEditor2.ValueChanged -= radSpinEditor2_ValueChanged;
					radSpinEditor2.Value = (decimal) (m_meter.GetVerticalCenter(channel)/m_Multiplier);

					switch (radDropDownList1.SelectedIndex)
					{
						case 2:
							pwrSnsrUnit = PwrSnsrUnitsEnum.VOLTS;
							break;
						case 1:
							pwrSnsrUnit = PwrSnsrUnitsEnum.WATTS;
							break;
						default:
							pwrSnsrUnit = PwrSnsrUnitsEnum.DBM;
							break;
					}

					var formattedUnits = Utilities.FormatAutomeas(m_Multiplier, pwrSnsrUnit,
						PwrSnsrCondCodeEnum.PWR_SENSOR_NORMAL, -12);
					formattedUnits = formattedUnits.Split(' ')[1];
					unitsLabel.Text = formattedUnits;

					radSpinEditor2.ValueChanged += radSpinEditor2_ValueChanged;
				}
				GraphView.RenderAllGraphs();
			}
			catch
			{
			}
			SettingsChanging = false;
		}

		private void radSpinEditor2_Scroll(object sender, ScrollEventArgs e)
		{
		}

		/// <summary>
		/// Only the High button raises this handler. Its state alone picks High or Low for every
		/// channel.
		/// </summary>
		private void radRadioButton2_ToggleStateChanged(object sender, StateChangedEventArgs args)
		{
			if (PropertyUpdating)
				return;

			try
			{
				var bw = PwrSnsrBandwidthEnum.PWR_SENSOR_HIGH_BANDWIDTH;
				if (radRadioButton2.ToggleState != ToggleState.On)
				{
					bw = PwrSnsrBandwidthEnum.PWR_SENSOR_LOW_BANDWIDTH;
				}

				foreach (var refChan in ChannelNames)
				{
					m_meter.SetBandwidth(bw, refChan);
				}
			}
			catch
			{
			}
		}

		private void chanDropDownList_VisualListItemFormatting(object sender, VisualItemFormattingEventArgs args)
		{
		}

		/// <summary>
		/// The shown number times 1E9 (GHz) or 1E6 (MHz) is written in Hz and read back. Dropping
		/// below 1 MHz while in GHz switches to MHz. For example, 0.0005 GHz is written as 5E5 Hz,
		/// the editor becomes 0.5, and the unit handler then writes 0.5 * 1E6 = 5E5 again.
		/// </summary>
		private void radSpinEditor3_ValueChanged(object sender, EventArgs e)
		{
			if (PropertyUpdating)
				return;

			SettingsChanging = true;
			radSpinEditor3.ValueChanged -= radSpinEditor3_ValueChanged;

			try
			{
				foreach (var channel in ChannelNames)
				{
					float divideNum = 1E9f;
					if (radDropDownList3.SelectedIndex == 1)
					{
						divideNum = 1E6f;
					}

					//if freq is decreased below 1 MHz, display in MHz
					m_meter.SetFrequency((float)radSpinEditor3.Value * divideNum, channel);
					float frequency = m_meter.GetFrequency(channel);
					radSpinEditor3.Value = (decimal)m_meter.GetFrequency(channel) / (decimal)divideNum;

					if (frequency < 1E6)
					{
						// The editor holds the MHz number before the switch, as the unit handler reads it.
						radSpinEditor3.Value = (decimal)frequency / (decimal)1E6f;
						radDropDownList3.SelectedIndex = 1;
					}
				}

			}
			catch
			{
			}
			SettingsChanging = false;

			radSpinEditor3.ValueChanged += radSpinEditor3_ValueChanged;

		}

		private void MouseWheelhandler(object sender, MouseEventArgs e)
		{
		}

		/// <summary>
		/// Zeroes each channel after clearing the meter. A successful zero saves the user
		/// calibration. A failed zero shows the meter's error message and stops the loop unless the
		/// box returns Cancel. An exception is reported and the next channel is tried.
		/// </summary>
		private void radButton1_Click(object sender, EventArgs e)
		{
			Cursor = System.Windows.Forms.Cursors.WaitCursor;

			foreach (var channel in ChannelNames)
			{
				m_meter.Clear();
				try
				{
					if (!m_meter.ZeroQuery(channel))
					{
						var errorcode = 0;
						var message = "";
						m_meter.ErrorQuery(ref errorcode, ref message);
						if (DialogResult.Cancel != AppMessageBox.Instance.Show(this, channel + " zero returned an error: \r\n" + message,
							channel + " Zero Error", MessageBoxButtons.OK, RadMessageIcon.Error))
							break;
					}
					else
					{
						m_meter.SaveUserCal(channel);
					}
				}
				catch (Exception ex)
				{
					AppMessageBox.Instance.Show(this, channel + " zero returned an error: \r\n" + ex.Message, channel + " Zero Error",
						MessageBoxButtons.OK, RadMessageIcon.Error);
				}
			}
			Cursor = System.Windows.Forms.Cursors.Default;
		}

		/// <summary>
		/// Same pattern as Zero, using fixed calibration. Here the Clear call is inside the try, so
		/// a failed Clear is reported per channel.
		/// </summary>
		private void radButton2_Click(object sender, EventArgs e)
		{
			Cursor = System.Windows.Forms.Cursors.WaitCursor;
			foreach (var channel in ChannelNames)
			{
				try
				{
					m_meter.Clear();
					if (!m_meter.FixedCalQuery(channel))
					{
						var errorcode = 0;
						var message = "";
						m_meter.ErrorQuery(ref errorcode, ref message);
						if (DialogResult.Cancel != AppMessageBox.Instance.Show(this,
							channel + " fixed cal returned an error: \r\n" + message, channel + " Fixed Cal Error", MessageBoxButtons.OK,
							RadMessageIcon.Error))
							break;
					}
					else
					{
						m_meter.SaveUserCal(channel);
					}
				}
				catch (Exception ex)
				{
					AppMessageBox.Instance.Show(this, channel + " fixed cal returned an error: \r\n" + ex.Message,
						channel + " Fixed Cal Error", MessageBoxButtons.OK, RadMessageIcon.Error);
				}
			}
			Cursor = System.Windows.Forms.Cursors.Default;
		}

		private void radLabel6_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Writes the dB offset to every channel. The handler is detached while writing so it
		/// cannot run again.
		/// </summary>
		private void radSpinEditor4_ValueChanged(object sender, EventArgs e)
		{
			if (PropertyUpdating)
				return;

			radSpinEditor4.ValueChanged -= new EventHandler(this.radSpinEditor4_ValueChanged);

			var value = radSpinEditor4.Value;

			try
			{
				foreach (var channel in ChannelNames)
				{
					m_meter.SetdBOffset((float)value, channel);
				}
			}
			catch { }

			SettingsChanging = false;
			radSpinEditor4.ValueChanged += new EventHandler(this.radSpinEditor4_ValueChanged);
		}

		private void radSpinEditor1_KeyPress(object sender, KeyPressEventArgs e)
		{
		}

		/// <summary>
		/// If the user32 call fails, the state stays 0 and the key reads as neither pressed nor
		/// toggled. On a little-endian machine state[1] is the high byte: nonzero counts as
		/// pressed, and a nonzero low byte counts as toggled.
		/// </summary>
		private static KeyStateInfo GetKeyState(Keys key)
		{
			short keyState = 0;
			try
			{
				keyState = GetKeyState((int)key);
			}
			catch (Exception)
			{
				// user32 exists on Windows only; elsewhere no key reads as held.
			}
			Byte[] state = BitConverter.GetBytes(keyState);
			bool isPressed = (state[1] > 0);
			bool isToggled = (state[0] > 0);
			return new KeyStateInfo(key, isPressed, isToggled);
		}

		/// <summary>
		/// An immutable snapshot of one key's state, built only from GetKeyState or as Default (no
		/// key, not pressed).
		/// </summary>
		private struct KeyStateInfo
		{
			private Keys _key;
			private bool _isPressed;
			private bool _isToggled;

			public KeyStateInfo(Keys key, bool ispressed, bool istoggled)
			{
				_key = key;
				_isPressed = ispressed;
				_isToggled = istoggled;
			}

			public static KeyStateInfo Default
			{
				get
				{
					return new KeyStateInfo(Keys.None, false, false);
				}
			}

			public Keys Key
			{
				get { return _key; }
			}
			public bool IsPressed
			{
				get { return _isPressed; }
			}
			public bool IsToggled
			{
				get { return _isToggled; }
			}
		}

		/// <summary>
		/// When Up or Down is held, the keyboard's step is snapped to a power of two in that
		/// direction; for example, 4 stepped to 5 by Up becomes 8. The handler is detached so its
		/// own assignment does not run it again. The result goes to every channel.
		/// </summary>
		private void radSpinEditor1_ValueChanged(object sender, EventArgs e)
		{
			if (PropertyUpdating)
				return;

			radSpinEditor1.ValueChanged -= radSpinEditor1_ValueChanged;

			KeyStateInfo kisup = KeyStateInfo.Default;
			KeyStateInfo kisdown = KeyStateInfo.Default;

			kisup = GetKeyState(Keys.Up);
			kisdown = GetKeyState(Keys.Down);

			if (kisup.IsPressed)
			{
				radSpinEditor1.Value = (Math.Min((decimal)NextPowerOfTwo((int)radSpinEditor1.Value, true, false), radSpinEditor1.Maximum));
			}
			else if (kisdown.IsPressed)
			{
				radSpinEditor1.Value = (Math.Min((decimal)NextPowerOfTwo((int)radSpinEditor1.Value, false, false), radSpinEditor1.Maximum));
			}


			int aver = (int)radSpinEditor1.Value;
			try
			{
				foreach (var channel in ChannelNames)
				{
					m_meter.SetAveraging(aver, channel);
				}
			}
			catch
			{
			}
			radSpinEditor1.ValueChanged += radSpinEditor1_ValueChanged;
		}

		private void radSpinEditor1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
		}

		/// <summary>
		/// Marks every key except Up and Down as handled, and the KeyPress handler marks all typed
		/// characters. The lists therefore take arrows only, never typed text.
		/// </summary>
		private void radDropDownList1_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode != Keys.Up && e.KeyCode != Keys.Down)
			{
				e.Handled = true;
			}
		}

		private void radDropDownList1_KeyPress(object sender, KeyPressEventArgs e)
		{
			e.Handled = true;
		}

		private void radDropDownList1_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode != Keys.Up && e.KeyCode != Keys.Down)
			{
				e.Handled = true;
			}
		}

		private void ChannelControlForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			m_meter.PropertyChanged -= m_meter_PropertyChanged;
		}

		/// <summary>
		/// The overlay is updated before the PropertyUpdating check, so a zero read from the meter
		/// also shows "Infinite". The key-held snapping matches the averaging editor, except that
		/// stepping down may reach zero.
		/// </summary>
		private void radSpinEditor5_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				try
				{
					InfiniteLabel.Visible = Math.Abs(radSpinEditor5.Value - (decimal).0) < (decimal).5;
					InfiniteLabel.BringToFront();
					InfiniteLabel.Update();
				}
				catch
				{
				}

				if (PropertyUpdating)
					return;

				radSpinEditor5.ValueChanged -= radSpinEditor5_ValueChanged;

				KeyStateInfo kisup;
				KeyStateInfo kisdown;

				kisup = GetKeyState(Keys.Up);
				kisdown = GetKeyState(Keys.Down);

				if (kisup.IsPressed)
				{
					radSpinEditor5.Value = (Math.Min((decimal)NextPowerOfTwo((int)radSpinEditor5.Value, true, false), radSpinEditor5.Maximum));
				}
				else if (kisdown.IsPressed)
				{
					radSpinEditor5.Value = (Math.Min((decimal)NextPowerOfTwo((int)radSpinEditor5.Value, false, true), radSpinEditor5.Maximum));
				}

				var aver = (int) radSpinEditor5.Value;
				SettingsChanging = true;
				try
				{
					foreach (var channel in ChannelNames)
					{
						m_meter.SetPeakHoldAveraging(aver, channel);
					}
				}
				catch
				{
				}
				radSpinEditor5.ValueChanged += radSpinEditor5_ValueChanged;
				SettingsChanging = false;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Keeps the overlay exactly over the text box, so it hides the number when shown.
		/// </summary>
		private void radSpinEditor5_SizeChanged(object sender, EventArgs e)
		{
			try
			{
				InfiniteLabel.Size = radSpinEditor5.SpinElement.TextBoxControl.Size;
				InfiniteLabel.Location = radSpinEditor5.SpinElement.TextBoxControl.Location;
			}
			catch
			{
			}
		}

		/// <summary>
		/// A disabled button returns at once, so syncing it for memory channels or averaging
		/// sensors writes nothing. When enabled it has no PropertyUpdating check, so a state set
		/// during a refresh is written back to every channel. Tracking disables the manual decay
		/// count and the infinity button.
		/// </summary>
		private void radToggleButton1_ToggleStateChanged(object sender, StateChangedEventArgs args)
		{
			if (!radToggleButton1.Enabled)
				return;

			radToggleButton1.ToggleStateChanged -= radToggleButton1_ToggleStateChanged;

			var tracking = radToggleButton1.ToggleState == ToggleState.On;
			try
			{
				if (tracking)
				{
					radToggleButton1.Text = "Tracking";
					radSpinEditor5.Enabled = false;
					radButton4.Enabled = false;

				}
				else
				{
					radToggleButton1.Text = "Manual";
					radSpinEditor5.Enabled = true;
					radButton4.Enabled = true;

				}
				radSpinEditor5.Update();
			}
			catch
			{

			}
			try
			{
				foreach (var channel in ChannelNames)
				{
					m_meter.SetPeakHoldTracking(tracking, channel);
				}
			}
			catch
			{
			}
			radToggleButton1.ToggleStateChanged += radToggleButton1_ToggleStateChanged;
		}

		/// <summary>
		/// The label covers the text box, so a click on it is passed on as focus to the editor.
		/// </summary>
		private void InfiniteLabel_Click(object sender, EventArgs e)
		{
			try
			{
				radSpinEditor5.Select();
			}
			catch
			{
			}
		}

		private void radSpinEditor5_ValueChanging(object sender, ValueChangingEventArgs e)
		{
		}

		private void flowLayoutPanel2_Resize(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Sizes the Sensor panel to end 2 pixels below the frequency group: group height + group
		/// top + header height. For example, 62 + 224 plus the header. Toggling IsExpanded twice
		/// with layout suspended makes the panel apply the new height.
		/// </summary>
		private void radGroupBox2_LocationChanged(object sender, EventArgs e)
		{
			//resize to correct location
			try
			{
				radCollapsiblePanel2.Height = radGroupBox2.Height + radGroupBox2.Location.Y +
											  radCollapsiblePanel2.CollapsiblePanelElement.HeaderElement.Size.Height + 2;
				radCollapsiblePanel2.SuspendLayout();
				radCollapsiblePanel2.SuspendUpdate();
				radCollapsiblePanel2.IsExpanded = !radCollapsiblePanel2.IsExpanded;
				radCollapsiblePanel2.IsExpanded = !radCollapsiblePanel2.IsExpanded;
				radCollapsiblePanel2.ResumeLayout();
				radCollapsiblePanel2.ResumeUpdate();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Zero is the decay count that the editor shows as "Infinite".
		/// </summary>
		private void radButton4_Click(object sender, EventArgs e)
		{
			try
			{
				foreach (var channel in ChannelNames)
				{
					m_meter.SetPeakHoldAveraging(0, channel);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// A resource name containing ":SIM" (any case) opens the simulator form; otherwise the
		/// info form opens for the first selected channel. Each form is created once and reused,
		/// and made owned so FormClosing can close it.
		/// </summary>
		private void radButton3_Click(object sender, EventArgs e)
		{
			try
			{
				Form f = null;
				if (ResourceName.ToUpper().Contains(":SIM"))
				{
					if (m_SimSignalForm == null)
					{
						m_SimSignalForm = new SimSignalForm(ResourceName);
						m_SimSignalForm.FormClosing += M_SimSignalForm_FormClosing;
					}
					f = m_SimSignalForm;
				}
				else
				{
					if( m_SensorInfoForm == null)
					{
						m_SensorInfoForm = new SensorInfoForm(ResourceName, ChannelNames[0]);
						m_SensorInfoForm.FormClosing += M_SensorInfoForm_FormClosing;
					}
					f = m_SensorInfoForm;
				}
				AddOwnedForm(f);
				f.Show();
			}
			catch (Exception)
			{
				return;
			}
		}

		SensorInfoForm m_SensorInfoForm;

		/// <summary>
		/// Hides instead of closing unless this form is closing, so the same instance is shown next
		/// time.
		/// </summary>
		private void M_SensorInfoForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			e.Cancel = !m_closing;
			if (e.Cancel)
				m_SensorInfoForm.Hide();
		}


		SimSignalForm m_SimSignalForm;

		private void M_SimSignalForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			e.Cancel = !m_closing;
			if (e.Cancel)
				m_SimSignalForm.Hide();
		}

		private void radButton5_Click(object sender, EventArgs e)
		{
			ScenarioWin.AddMarkForm(null);
		}

		private void radButton6_Click(object sender, EventArgs e)
		{
			ScenarioWin.AddAddPulseDefForm(null);
		}

		/// <summary>
		/// Re-running the selection handler refreshes the serial, model, firmware and FPGA labels
		/// before the panel opens.
		/// </summary>
		private void radCollapsiblePanel3_Expanding(object sender, CancelEventArgs e)
		{
			chanDropDownList_SelectedIndexChanged(radCollapsiblePanel3, null);
		}

		/// <summary>
		/// For a real channel, creates a memory channel named by replacing "CH" with "MEM", so
		/// "CH2" gives "MEM2". For a memory channel it raises a "reset" refresh.
		/// </summary>
		private void radButton7_Click(object sender, EventArgs e)
		{
			string mchan = ChannelNames[0];
			var originalCursor = Cursor;
			Cursor = Cursors.WaitCursor;
			Update();

			if (!mchan.ToLower().Contains("mem"))
			{
				try
				{
					var memChan = mchan.Replace("CH", "MEM");
					m_meter.CreateMemoryChannel(mchan, memChan);
				}
				catch (Exception ex)
				{
					AppMessageBox.Instance.Show(this, ex.Message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
				}

			}
			else
			{
				try
				{
					m_meter_PropertyChanged(this, new PropertyChangedEventArgs("reset"));
				}
				catch (Exception ex)
				{
					AppMessageBox.Instance.Show(this, ex.Message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
				}
			}

			Cursor = originalCursor;
			Update();
		}

		/// <summary>
		/// Loads MEM1 from the archive name the meter returns for it.
		/// </summary>
		private void radLabel9_DoubleClick(object sender, EventArgs e)
		{
			try
			{
				var fName = m_meter.GetMemChanArchive("MEM1");
				m_meter.LoadMemoryChannel("MEM1", fName);
			}
			catch (Exception ex)
			{
				AppMessageBox.Instance.Show(this, ex.Message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
			}
		}

		private void chanDropDownList_ParentChanged(object sender, EventArgs e)
		{
			try
			{
				this.ScrollControlIntoView(chanDropDownList);
			}
			catch
			{
			}
		}

		private void ChannelControlForm_Scroll(object sender, ScrollEventArgs e)
		{
		}

		private void ChannelControlForm_VisibleChanged(object sender, EventArgs e)
		{
		}

		private void radSpinEditor1_ValueChanged_1(object sender, EventArgs e)
		{
		}

		private void radSpinEditor6_ValueChanged(object sender, EventArgs e)
		{
			if (PropertyUpdating)
				return;

			var filtSecs = (float)radSpinEditor6.Value;
			try
			{
				foreach (var channel in ChannelNames)
				{
					m_meter.SetFilterTime(filtSecs, channel);
				}
			}
			catch
			{
			}
			
		}

		/// <summary>
		/// e.Position follows the list order On, None, Auto. Only On enables the filter time
		/// editor.
		/// </summary>
		private void radDropDownList2_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
		{
			if (PropertyUpdating)
				return;
			try
			{
				//AUTO_FILTER = 0,FILTER_ON,FILTER_OFF
				var filterEnabled = e.Position;
				foreach (var channel in ChannelNames)
				{
					if (filterEnabled == 0)
					{
						m_meter.SetFilterState(PwrSnsrFilterStateEnum.FILTER_ON, channel);
						radSpinEditor6.Enabled = true;
					}
					else if (filterEnabled == 1)
					{
						m_meter.SetFilterState(PwrSnsrFilterStateEnum.FILTER_OFF, channel);
						radSpinEditor6.Enabled = false;
					}
					else
					{
						m_meter.SetFilterState(PwrSnsrFilterStateEnum.FILTER_AUTO, channel);
						radSpinEditor6.Enabled = false;
					}
				}
			}
			catch
			{
			}
		}

		private void radSpinEditor1_RootElement_MouseWheel(object sender, MouseEventArgs e)
		{
		}

		/// <summary>
		/// Meter notifications are subscribed only once the form is shown; until then SetupControls
		/// in Load is the only refresh. The synthetic click at the corner then activates the form.
		/// </summary>
		private void ChannelControlForm_Shown(object sender, EventArgs e)
		{
			m_meter.PropertyChanged += m_meter_PropertyChanged;
			// do activate mouse click

			DoMouseClick();

		}

		/// <summary>
		/// A one-shot tick: stops the timer and resets the scroll to the top.
		/// </summary>
		private void t_Tick(object sender, EventArgs e)
		{
			try
			{
				mtimer.Stop();
				AutoScrollPosition = new Point(0, 0);
				this.AutoScrollOffset = new Point(0, 0);
			}
			catch
			{
			}
		}


		/// <summary>
		/// Moves the frequency group 4 pixels below the peak-hold panel. The group's
		/// LocationChanged handler then resizes the Sensor panel to fit.
		/// </summary>
		private void radCollapsiblePanel5_Collapsed_1(object sender, EventArgs e)
		{
			radGroupBox2.Location = new Point(radGroupBox2.Location.X, radCollapsiblePanel5.Location.Y + radCollapsiblePanel5.Height + 4);
		}

		private void radCollapsiblePanel5_Expanded(object sender, EventArgs e)
		{
			radGroupBox2.Location = new Point(radGroupBox2.Location.X, radCollapsiblePanel5.Location.Y + radCollapsiblePanel5.Height + 4);
		}

		private void radCollapsiblePanel2_Collapsing(object sender, CancelEventArgs e)
		{

		}

		private void radCollapsiblePanel2_Expanding(object sender, CancelEventArgs e)
		{

		}

		private void radButton8_Click(object sender, EventArgs e)
		{

			Cursor = System.Windows.Forms.Cursors.WaitCursor;

			foreach (var channel in ChannelNames)
			{
				try
				{
					m_meter.Clear();
					m_meter.ClearUserCal(channel);
				}
				catch (Exception ex)
				{
					AppMessageBox.Instance.Show(this, channel + " clear user cal returned an error: \r\n" + ex.Message,
						channel + " Clear User Cal Error", MessageBoxButtons.OK, RadMessageIcon.Error);
				}
			}
				Cursor = System.Windows.Forms.Cursors.Default;
		}

		/// <summary>
		/// Reinterprets the shown number in the new unit and writes it, rather than converting it.
		/// For example, 2.4 shown in GHz and switched to MHz is written as 2.4E6 Hz.
		/// </summary>
		private void radDropDownList3_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
		{
			if (PropertyUpdating)
				return;

			SettingsChanging = true;
			radDropDownList3.SelectedIndexChanged -= radDropDownList3_SelectedIndexChanged;
			try
			{
				foreach (var channel in ChannelNames)
				{
					float divideNum = 1E9f;
					if (radDropDownList3.SelectedIndex == 1)
					{
						divideNum = 1E6f;
					}

					m_meter.SetFrequency((float)radSpinEditor3.Value * divideNum, channel);
					radSpinEditor3.Value = (decimal)m_meter.GetFrequency(channel) / (decimal)divideNum;
				}

			}
			catch
			{
			}
			SettingsChanging = false;

			radDropDownList3.SelectedIndexChanged += radDropDownList3_SelectedIndexChanged;
		}

		/// <summary>
		/// Same key filter as the units list: only Up and Down reach the list.
		/// </summary>
		private void radDropDownList3_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode != Keys.Up && e.KeyCode != Keys.Down)
			{
				e.Handled = true;
			}
		}

		private void radDropDownList3_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode != Keys.Up && e.KeyCode != Keys.Down)
			{
				e.Handled = true;
			}
		}
		private void radDropDownList3_KeyPress(object sender, KeyPressEventArgs e)
		{
			e.Handled = true;
		}

		/// <summary>
		/// Repaints the form after scrolling.
		/// </summary>
		private void radScrollablePanel1_Scroll(object sender, ScrollEventArgs e)
		{
			Invalidate();
		}
	}
}
