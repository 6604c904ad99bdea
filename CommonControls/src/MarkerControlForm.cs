/*
 * Edits the two marker time positions and the reference-line settings of the power meter looked up
 * by ResourceName. The constructor builds the channel list, Load runs SetupControls to copy meter
 * values into the controls, and each control's change handler writes back to the meter, converting
 * with m_multiplier (time) or m_verticalMultiplier (level). After Shown, meter property changes
 * whose names match m_regex1 rerun SetupControls; that subscription is removed on FormClosed.
 * Handlers detach the events of the controls they are about to write and reattach them afterwards,
 * so values set by code are not sent back to the meter.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PowerMeterManagement;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;
using System.Text.RegularExpressions;

namespace CommonControls
{
	internal partial class MarkerControlForm : NonBlurScrollForm
	{
        public string ResourceName { get; set; }
        /// <summary>
        /// The channels that every edit applies to: "CH1" at first, then set by the channel
        /// drop-down to one name or, for "all", every channel the meter reports.
        /// </summary>
        public string[] ChannelNames { get; protected set; }
		VirtualPowerMeter m_meter;
        /// <summary>
        /// Fills the channel drop-down with each meter channel and a 16x16 swatch of its colour
        /// from Settings. Names containing "mem" in any case use the upper-cased name plus "Color"
        /// ("Mem1" gives "MEM1Color"); other names are lower-cased with "ch" removed ("CH2" gives
        /// "Channel2Color"). The setting must hold a Color for the cast to succeed.
        /// </summary>
        void CreateChannelInfo()
        {
            chanDropDownList.Items.Clear();
            ChannelNames = new string[] { "CH1" };
            m_meter = VirtualPowerMeter.GetByResourceName(ResourceName);
            
            var names = m_meter.GetChannelNames();
            for (var i = 0; i < names.Length; i++)
            {
                var name = names[i];

                string settingChannelName = "";
                if (name.ToLower().Contains("mem"))
                {
                    settingChannelName = name.ToUpper() + "Color";
                }
                else
                {
                    settingChannelName = "Channel" + name.ToLower().Replace("ch", "") + "Color";
                }
                Color c = (Color)Settings.Default[settingChannelName];
                Bitmap b = new Bitmap(16, 16);

                for (int x = 0; x < 16; x++)
                {
                    for (int y = 0; y < 16; y++)
                    {
                        b.SetPixel(x, y, c);
                    }
                }

                chanDropDownList.Items.Add( new RadListDataItem( names[i] ) { Image = b } );

            }

            // Raises chanDropDownList_SelectedIndexChanged, wired in InitializeComponent, which
            // replaces ChannelNames with the first channel and runs SetupControls.
            chanDropDownList.SelectedIndex = 0;
        }
		// Regex used to detect if a property should trigger an update
        Regex m_regex1 = new Regex("reset|vernier|timebase|marker|refline|units|offset|delay|verticalcenter|verticalscale|deletemem|loadmem", RegexOptions.Compiled | RegexOptions.IgnoreCase);

		/// <summary>
		/// Seconds per unit shown in the marker editors, with its suffix; set by
		/// DetermineMultiplier. With 1e-6, an editor value of 3.5 means 3.5e-6 s.
		/// </summary>
		float m_multiplier = 1;
		string m_UnitString = " μs";

        /// <summary>
        /// Scale and SI prefix for reference-line levels, set by DetermineVerticalMultiplier; stays
        /// 1 and "" unless the first channel is in Volts or Watts.
        /// </summary>
        float m_verticalMultiplier = 1;
        string m_VerticalPrefix = "";

        /// <summary>
        /// ResourceName must be set before the meter lookup, and InitializeComponent must run
        /// before CreateChannelInfo fills chanDropDownList. DetermineVerticalMultiplier then reads
        /// ChannelNames[0], which CreateChannelInfo has set.
        /// </summary>
        public MarkerControlForm(string resourceName)
		{

			InitializeComponent();
			ResourceName = resourceName;
			m_meter = VirtualPowerMeter.GetByResourceName(ResourceName);
			this.Load += MarkerControlForm_Load;
			KeyPreview = true;
            CreateChannelInfo();

            radSpinEditor1.MouseWheel += radSpinEditor_MouseWheel;
            radSpinEditor2.MouseWheel += radSpinEditor_MouseWheel;
            radSpinEditor3.MouseWheel += radSpinEditor_MouseWheel;
            radSpinEditor4.MouseWheel += radSpinEditor_MouseWheel;
            DetermineVerticalMultiplier();

            // The mode items are added after CreateChannelInfo, so a SetupControls run during it
            // finds this list empty; the Load call sets the mode. Items follow enum declaration
            // order, because SetupControls uses the mode's int value as the index and the change
            // handler parses the item text back.
            ReflineModeDropdowm.Items.AddRange(Enum.GetNames(typeof(ReflineTrackingMode)));
		}

        void radSpinEditor_MouseWheel(object sender, MouseEventArgs e)
        {
        }
        void MarkerControlForm_Load(object sender, EventArgs e)
        {
			SetupControls();
		}

		/// <summary>
		/// Returns until the form is loaded and has a window handle, because the refresh is
		/// marshalled to the UI thread. A property name containing "open" refreshes ResourceName
		/// from the meter. A name matching m_regex1 reruns SetupControls, with this handler
		/// detached while that call is made.
		/// </summary>
		void m_meter_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            if (!IsLoaded) return;
            if (!IsHandleCreated) return;
            var name = e.PropertyName.ToLower();
            if (name.Contains("open")) {
                ResourceName = m_meter.ResourceName;
            }

			if (m_regex1.IsMatch(name)) {
				m_meter.PropertyChanged -= m_meter_PropertyChanged;
				this.InvokeIfRequired(() => {
					SetupControls();
				});
       
                m_meter.PropertyChanged += m_meter_PropertyChanged;
			}
		}

        /// <summary>
        /// Copies meter state into four groups of controls: markers, tracking mode, on/off, and
        /// level editors. Each group detaches the handlers of the controls it writes and has its
        /// own try, so a failure in one leaves the others running. When given, referenceChan
        /// replaces each channel name in the on/off and level groups, but not in the mode group.
        /// </summary>
        void SetupControls(string referenceChan = null) {
            radSpinEditor1.ValueChanged -= radSpinEditor1_ValueChanged;
            radSpinEditor2.ValueChanged -= radSpinEditor2_ValueChanged;
			try {

				DetermineMultiplier();
				// Marker positions come in seconds and are divided into display units: 2.5e-6 s
				// with m_multiplier 1e-6 shows 2.5.
				decimal m1Time = (decimal)m_meter.get_MarkerTimePosition(PwrSnsrMarkerNumberEnum.Marker1);
				decimal m2Time = (decimal)m_meter.get_MarkerTimePosition(PwrSnsrMarkerNumberEnum.Marker2);
				radSpinEditor1.Value = m1Time / (decimal)m_multiplier;
				radSpinEditor2.Value = m2Time / (decimal)m_multiplier;

				// Delta is taken from the unscaled seconds, so its unit comes from FormatAutomeas
				// rather than m_UnitString.
				DeltaValLable.Text = Utilities.FormatAutomeas((double)(m2Time - m1Time), "s   ", PwrSnsrCondCodeEnum.Normal, 4);

                Mk1UnitsLabel.Text = m_UnitString;
                Mk2UnitsLabel.Text = m_UnitString;

				// The step is 2% of the timebase in display units, and the decimal places are
				// minus the floor of its log10, clamped at 0. A 1 µs timebase gives 1 × 0.02 =
				// 0.02 and log10 of -1.7, so 2 places; a 10 ms timebase gives 0.2, so 1 place; a
				// step of 1 or more gives 0.
				decimal increment = (decimal)m_meter.Timebase / (decimal)m_multiplier * 0.02m;
				int decimalPlaces = Math.Max( -(int)Math.Floor( Math.Log10( (double)increment ) ), 0 );
				radSpinEditor1.DecimalPlaces = decimalPlaces;
				radSpinEditor2.DecimalPlaces = decimalPlaces;
				radSpinEditor1.Increment = increment;
				radSpinEditor2.Increment = increment;
			} catch {
			}
            radSpinEditor1.ValueChanged += radSpinEditor1_ValueChanged;
            radSpinEditor2.ValueChanged += radSpinEditor2_ValueChanged;

            this.ReflineModeDropdowm.SelectedIndexChanged -= ReflineModeDropdowm_SelectedIndexChanged;
            try {
                foreach (var name in ChannelNames)
                {
                    // Each pass overwrites the selection, so the last name in ChannelNames decides
                    // what is shown.
                    ReflineModeDropdowm.SelectedIndex = (int)m_meter.GetReflineMode(name);
                }
            } catch {
            }
            this.ReflineModeDropdowm.SelectedIndexChanged += ReflineModeDropdowm_SelectedIndexChanged;

            OnOffToggleButton.ToggleStateChanged -= OnOffToggleButton_ToggleStateChanged;
            try {
                foreach (var name in ChannelNames)
                {
                    // A given referenceChan replaces every name, so that one channel decides the
                    // toggle state.
                    string chanName = referenceChan ?? name;
                    if (m_meter.GetReflinesOn(chanName))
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
            } catch {
            }
            OnOffToggleButton.ToggleStateChanged += OnOffToggleButton_ToggleStateChanged;

            this.radSpinEditor3.ValueChanged -= radSpinEditor3_ValueChanged;
            this.radSpinEditor4.ValueChanged -= radSpinEditor4_ValueChanged;
            try {
                DetermineVerticalMultiplier();
                foreach (var name in ChannelNames)
                {
                    string chanName = referenceChan ?? name;
                    // Level editors are shown only when tracking is Off. Otherwise the read-only
                    // labels radLabel11 and radLabel12 are shown on top and timer1 refreshes them.
                    bool enabled = m_meter.GetReflineMode(chanName) == ReflineTrackingMode.Off;
                    radSpinEditor3.Enabled = enabled;
                    radSpinEditor4.Enabled = enabled;
                    radSpinEditor3.Visible = enabled;
                    radSpinEditor4.Visible = enabled;
                    timer1.Enabled = !enabled;
                    radLabel11.Visible = !enabled;
                    radLabel12.Visible = !enabled;
                    radLabel11.BringToFront();
                    radLabel12.BringToFront();
                    float ref1Level = m_meter.GetRefline1Level(chanName);
                    float ref2Level = m_meter.GetRefline2Level(chanName);
                    // This return skips the rest of the loop and the unit labels, but the finally
                    // block still reattaches the level handlers.
                    if (float.IsNaN(ref1Level) || float.IsNaN(ref2Level)) return;
                    radLabel11.Text = Utilities.FormatAutomeasFixed(ref1Level / m_verticalMultiplier, "", PwrSnsrCondCodeEnum.Normal, 1);
                    radLabel12.Text = Utilities.FormatAutomeasFixed(ref2Level / m_verticalMultiplier, "", PwrSnsrCondCodeEnum.Normal, 1);
                    float verticalScale =  (float)(m_meter.GetVerticalScale(chanName) / m_verticalMultiplier);
                    int decimalPlaces = 1;
                    // A scale of at most 0.6 display units per division gets 2 decimals, and the
                    // step is 10% of the scale. A 0.5 mW scale with multiplier 1e-3 gives 0.5, so
                    // 2 places and a step of 0.05.
                    if (verticalScale <= 600e-3)
                    {
                        decimalPlaces = 2;
                    }
                    decimal increment = (decimal)verticalScale * 0.1m;
                    radSpinEditor3.DecimalPlaces = decimalPlaces;
                    radSpinEditor4.DecimalPlaces = decimalPlaces;
                    radSpinEditor3.Step = increment;
                    radSpinEditor4.Step = increment;
                    radSpinEditor3.Value = (decimal)(ref1Level / m_verticalMultiplier);
                    radSpinEditor4.Value = (decimal)(ref2Level / m_verticalMultiplier);

                    // The dB units are shown without a prefix; Volts and Watts take
                    // m_VerticalPrefix.
                    switch (m_meter.GetChannelUnits(chanName))
                    {
                        case PwrSnsrUnitsEnum.dBm:
                            radLabel6.Text = "dBm";
                            radLabel8.Text = "dBm";
                            break;
                        case PwrSnsrUnitsEnum.dBmV:
                            radLabel6.Text = "dBmV";
                            radLabel8.Text = "dBmV";
                            break;
                        case PwrSnsrUnitsEnum.dBuV:
                            radLabel6.Text = "dBµV";
                            radLabel8.Text = "dBµV";
                            break;
                        case PwrSnsrUnitsEnum.Volts:
                            radLabel6.Text = m_VerticalPrefix + "V";
                            radLabel8.Text = m_VerticalPrefix + "V";
                            break;
                        case PwrSnsrUnitsEnum.Watts:
                            radLabel6.Text = m_VerticalPrefix + "W";
                            radLabel8.Text = m_VerticalPrefix + "W";
                            break;
                    }
                }
            } catch {
            } finally {
                this.radSpinEditor3.ValueChanged += radSpinEditor3_ValueChanged;
                this.radSpinEditor4.ValueChanged += radSpinEditor4_ValueChanged;
            }

		}

        /// <summary>
        /// Picks the level scale from the first channel's vertical scale only. A 2e-4 W scale is
        /// below 1e-3, so it gets 1e-6 and "μ", and a level of 1.5e-4 W then shows as 150. On any
        /// exception the previous values stay.
        /// </summary>
        void DetermineVerticalMultiplier()
        {
            try
            {
                float verticalScale = m_meter.GetVerticalScale(ChannelNames[0]);
                if ( !( m_meter.GetChannelUnits( ChannelNames[0] ) == PwrSnsrUnitsEnum.Volts || m_meter.GetChannelUnits( ChannelNames[0] ) == PwrSnsrUnitsEnum.Watts ) )
                {
                    m_verticalMultiplier = 1;
                    m_VerticalPrefix = "";
                    return;
                }
                if (verticalScale < 1e-6f)
                {
                    m_verticalMultiplier = 1e-9f;
                    m_VerticalPrefix = "n";
                }
                else if (verticalScale < 1e-3f)
                {
                    m_verticalMultiplier = 1e-6f;
                    m_VerticalPrefix = "μ";
                }
                else if (verticalScale < 1)
                {
                    m_verticalMultiplier = 1e-3f;
                    m_VerticalPrefix = "m";
                }
                else if (verticalScale < 1e3f)
                {
                    m_verticalMultiplier = 1;
                    m_VerticalPrefix = "";
                }
                else if (verticalScale < 1e6f)
                {
                    m_verticalMultiplier = 1e3f;
                    m_VerticalPrefix = "k";
                }
                else
                {
                    m_verticalMultiplier = 1e6f;
                    m_VerticalPrefix = "M";
                }
            }
            catch
            {
            }
        }
		/// <summary>
		/// Each threshold sits at 750 of the smaller unit: a 500 ns timebase shows ns, while 800 ns
		/// shows µs as 0.8. On an exception the previous unit stays.
		/// </summary>
		void DetermineMultiplier() {
			try {
				float timebase = m_meter.Timebase;
				if (timebase < 750e-9f) {
					m_multiplier = 1e-9f;
					m_UnitString = " ns";
				} else if (timebase < 750e-6f) {
					m_multiplier = 1e-6f;
					m_UnitString = " μs";
				} else if (timebase < 750e-3f) {
					m_multiplier = 1e-3f;
					m_UnitString = " ms";
				} else {
					m_multiplier = 1;
					m_UnitString = " s";
				}
			} catch {
			}
		}

		/// <summary>
		/// Converts the editor value back to seconds (2.5 × 1e-6) before sending it to the meter,
		/// then redraws every graph. SetupControls detaches this handler while it writes the
		/// editor.
		/// </summary>
		void radSpinEditor1_ValueChanged( object sender, EventArgs e ) {
			try {
				float val = (float)radSpinEditor1.Value * m_multiplier;
				m_meter.set_MarkerTimePosition( PwrSnsrMarkerNumberEnum.Marker1, val );
                GraphView.RenderAllGraphs();
			} catch {
			}
		}

		void radSpinEditor2_ValueChanged( object sender, EventArgs e ) {
			try {
				float val = (float)radSpinEditor2.Value * m_multiplier;
				m_meter.set_MarkerTimePosition( PwrSnsrMarkerNumberEnum.Marker2, val );
         
                GraphView.RenderAllGraphs();
			} catch {
			}
		}

		/// <summary>
		/// Removes the meter subscription added in MarkerControlForm_Shown.
		/// </summary>
		void MarkerControlForm_FormClosed( object sender, FormClosedEventArgs e ) {
			m_meter.PropertyChanged -= m_meter_PropertyChanged;
		}

		/// <summary>
		/// Parses the selected text back to the enum and applies the mode to every channel in
		/// ChannelNames. Level editors are enabled only for Off; their visibility and the timer are
		/// left to SetupControls.
		/// </summary>
		private void ReflineModeDropdowm_SelectedIndexChanged( object sender, PositionChangedEventArgs e ) {
            this.ReflineModeDropdowm.SelectedIndexChanged -= ReflineModeDropdowm_SelectedIndexChanged;
            try
            {
                ReflineTrackingMode value = (ReflineTrackingMode)Enum.Parse(typeof(ReflineTrackingMode), ReflineModeDropdowm.SelectedItem.ToString());
                foreach (var name in ChannelNames)
                {
                    m_meter.SetReflineMode(value, name);
                }
                radSpinEditor4.Enabled = radSpinEditor3.Enabled = (value == ReflineTrackingMode.Off);
            }
            catch 
            {
            }
            this.ReflineModeDropdowm.SelectedIndexChanged += ReflineModeDropdowm_SelectedIndexChanged;
		}

        /// <summary>
        /// "all" in any case selects every channel the meter reports; any other item selects just
        /// that channel. Either way the controls are refilled for the new set. The handler is
        /// reattached even if this fails, because the catch swallows every error.
        /// </summary>
        private void chanDropDownList_SelectedIndexChanged( object sender, PositionChangedEventArgs e )
        {
            this.chanDropDownList.SelectedIndexChanged -= chanDropDownList_SelectedIndexChanged;
            try
            {
                string chan = chanDropDownList.SelectedItem.Text;
                if (chan.ToLower() == "all")
                {
                    var names = m_meter.GetChannelNames();
                    ChannelNames = names;
                    SetupControls();
                }
                else
                {
                    ChannelNames = new string[] { chan };
                    SetupControls();
                }
            }
            catch 
            {
            }
            this.chanDropDownList.SelectedIndexChanged += chanDropDownList_SelectedIndexChanged;
        }

		/// <summary>
		/// While the form is visible, the meter listener is detached so that SetReflinesOn
		/// notifications do not start a SetupControls refresh in the middle of the loop.
		/// </summary>
		private void OnOffToggleButton_ToggleStateChanged( object sender, StateChangedEventArgs args ) {
            if (Visible) m_meter.PropertyChanged -= m_meter_PropertyChanged;
            try
            {
                foreach (var chan in ChannelNames)
                {
                    if (args.ToggleState == ToggleState.On)
                    {
                        m_meter.SetReflinesOn(true, chan);
                        OnOffToggleButton.Text = "On";
                    }
                    else
                    {
                        m_meter.SetReflinesOn(false, chan);
                        OnOffToggleButton.Text = "Off";
                    }
                }
            } catch
            {
            }
            if (Visible) m_meter.PropertyChanged += m_meter_PropertyChanged;
		}

		/// <summary>
		/// Sends the level times the multiplier to each channel, then reads the stored value back
		/// into the editor, so any change the meter makes shows. An entry of 150 with multiplier
		/// 1e-6 is sent as 1.5e-4. Both level handlers are detached so the write-back does not
		/// recurse.
		/// </summary>
		private void radSpinEditor3_ValueChanged( object sender, EventArgs e )
		{
            DetermineVerticalMultiplier();
            this.radSpinEditor4.ValueChanged -= radSpinEditor4_ValueChanged;
            this.radSpinEditor3.ValueChanged -= radSpinEditor3_ValueChanged;
            try
            {
                foreach(var chan in ChannelNames)
                {
                    m_meter.SetRefline1Level((float)radSpinEditor3.Value * m_verticalMultiplier, chan);
                    radSpinEditor3.Value = (decimal)m_meter.GetRefline1Level( chan ) / (decimal)m_verticalMultiplier;
                }
            }
            catch 
            {
            }
            this.radSpinEditor3.ValueChanged += radSpinEditor3_ValueChanged;
            this.radSpinEditor4.ValueChanged += radSpinEditor4_ValueChanged;
		}

		/// <summary>
		/// Same write-and-read-back as the Refline 1 handler, for the second level.
		/// </summary>
		private void radSpinEditor4_ValueChanged( object sender, EventArgs e )
		{
            DetermineVerticalMultiplier();
            this.radSpinEditor3.ValueChanged -= radSpinEditor3_ValueChanged;
            this.radSpinEditor4.ValueChanged -= radSpinEditor4_ValueChanged;
            try
            {
                foreach(var chan in ChannelNames)
                {
			        m_meter.SetRefline2Level((float)radSpinEditor4.Value * m_verticalMultiplier, chan);
			        radSpinEditor4.Value = (decimal)m_meter.GetRefline2Level( chan ) / (decimal)m_verticalMultiplier;
                }
            }
            catch 
            {
            }
            this.radSpinEditor3.ValueChanged += radSpinEditor3_ValueChanged;
            this.radSpinEditor4.ValueChanged += radSpinEditor4_ValueChanged;
		}

		/// <summary>
		/// Runs only while tracking is not Off, because SetupControls enables timer1 then; the
		/// interval set in InitializeComponent is 250 ms. It reads the first channel only and picks
		/// 1 or 2 decimals as SetupControls does for the editors, where SetupControls always uses 1
		/// for these labels.
		/// </summary>
		private void timer1_Tick( object sender, EventArgs e ) {
			try {
                string chanName = ChannelNames[0];
                float ref1Level = m_meter.GetRefline1Level(chanName);
                float ref2Level = m_meter.GetRefline2Level(chanName);
                if (float.IsNaN(ref1Level) || float.IsNaN(ref2Level)) return;
                float verticalScale = (float)(m_meter.GetVerticalScale(chanName) / m_verticalMultiplier);
                int decimalPlaces = 1;
                if (verticalScale <= 600e-3)
                {
                    decimalPlaces = 2;
                }
                radLabel11.Text = Utilities.FormatAutomeasFixed(ref1Level / m_verticalMultiplier, "", PwrSnsrCondCodeEnum.Normal, decimalPlaces);
                radLabel12.Text = Utilities.FormatAutomeasFixed(ref2Level / m_verticalMultiplier, "", PwrSnsrCondCodeEnum.Normal, decimalPlaces);
            } catch
            {
            }
		}

		/// <summary>
		/// The meter subscription starts only once the form is shown, and
		/// MarkerControlForm_FormClosed removes it.
		/// </summary>
		private void MarkerControlForm_Shown( object sender, EventArgs e ) {
			m_meter.PropertyChanged += m_meter_PropertyChanged;
		}
	}
}
