/*
 * Drives one USB bridge through the static Port API and the IPort it opens. MainForm_Load
 * initializes the library, subscribes to attach and remove events, restores settings, lists ports
 * and refreshes the buttons. MainForm_FormClosing does the reverse. m_port is the shared state: it
 * is null while no port is open, and UpdateControls uses it to enable or disable controls. Each
 * library call returns an int tested by SUCCEEDED and leaves its error text in m_sLastError, which
 * goes to the log.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PortLibrary;
using ScriptEngine;

namespace USBtoI2C
{
	/// <summary>
	/// Main window of the bridge control panel: port, target power and protocol of the bridge,
	/// kept in PersistantData between runs.
	/// </summary>
	public partial class MainForm : Form
	{
		private const int S_OK = 0;

		// Items of comboBoxVoltage: the setting keeps the enum value, the port takes the text.
		private static readonly enum_Voltages[] m_voltages = { enum_Voltages.VOLT_50V, enum_Voltages.VOLT_33V, enum_Voltages.VOLT_25V, enum_Voltages.VOLT_18V };
		/// <summary>
		/// Parallel to m_voltages by index, so index 1 pairs VOLT_33V with "3.3".
		/// </summary>
		private static readonly string[] m_voltageNames = { "5.0", "3.3", "2.5", "1.8" };
		// Items of comboBoxProtocol and comboBoxI2CSpeed.
		private static readonly enum_Interfaces[] m_protocols = { enum_Interfaces.I2C, enum_Interfaces.SPI };
		/// <summary>
		/// Positions match the items of comboBoxI2CSpeed, and m_protocols matches comboBoxProtocol,
		/// so a SelectedIndex converts directly.
		/// </summary>
		private static readonly enum_I2CSpeed[] m_i2cSpeeds = { enum_I2CSpeed.CLK_50K, enum_I2CSpeed.CLK_100K, enum_I2CSpeed.CLK_400K, enum_I2CSpeed.CLK_1000K };

		/// <summary>
		/// Null means no port is open; the power and protocol handlers dereference it unchecked.
		/// </summary>
		private IPort m_port = null;
		private ProtConfig m_protConfig = new ProtConfig();
		private string m_sLastError = "";

		public MainForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Any non-negative result counts as success: 0 and 1 pass, -1 fails.
		/// </summary>
		private static bool SUCCEEDED(int hr)
		{
			return hr >= S_OK;
		}

		private void AddToLog(string text)
		{
			textBoxLog.AppendText(text + Environment.NewLine);
		}

		private void MainForm_Load(object sender, EventArgs e)
		{
			// A failure is only logged; loading carries on.
			int hr = Port.Initialize(out m_sLastError);
			if (!SUCCEEDED(hr))
				AddToLog("Failed to initialize ports! " + m_sLastError);
			Port.DeviceAttached += Port_DeviceChanged;
			Port.DeviceRemoved += Port_DeviceChanged;

			// Settings come first because GetPorts falls back to the stored port name when nothing
			// is selected.
			LoadSettings();
			GetPorts();
			UpdateControls();
		}

		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Runs before the port is closed, while the controls still hold their values.
			SaveSettings();
			Port.DeviceAttached -= Port_DeviceChanged;
			Port.DeviceRemoved -= Port_DeviceChanged;
			if (m_port != null)
				Port.ClosePort(ref m_port, out m_sLastError);
			Port.Finalize(out m_sLastError);
		}

		#region Settings
		private void LoadSettings()
		{
			int top, left, right, bottom, value;
			// All four edges must be read and the rectangle must be non-empty; left 100 with right
			// 100 is rejected and the default position stays.
			if (PersistantData.GetTop(out top) && PersistantData.GetLeft(out left) &&
				PersistantData.GetRight(out right) && PersistantData.GetBottom(out bottom) && right > left && bottom > top)
			{
				StartPosition = FormStartPosition.Manual;
				Bounds = Rectangle.FromLTRB(left, top, right, bottom);
			}
			if (PersistantData.GetMaximized(out value) && value != 0)
				WindowState = FormWindowState.Maximized;
			// The distance must lie strictly between 0 and the container height.
			if (PersistantData.GetSplitterDistance(out value) && value > 0 && value < splitContainer.Height)
				splitContainer.SplitterDistance = value;

			// Defaults to 3.3 V, kept if the stored value is missing or not in m_voltages.
			comboBoxVoltage.SelectedIndex = 1;
			if (PersistantData.GetVoltageSource(out value) && Array.IndexOf(m_voltages, (enum_Voltages)value) >= 0)
				comboBoxVoltage.SelectedIndex = Array.IndexOf(m_voltages, (enum_Voltages)value);
			comboBoxProtocol.SelectedIndex = 0;
			if (PersistantData.GetProtocol(out value) && value >= 0 && value < m_protocols.Length)
				comboBoxProtocol.SelectedIndex = value;

			PersistantData.GetProtocolConfig(ref m_protConfig);
			// IndexOf gives -1 for an unlisted speed, so Max falls back to index 0, CLK_50K.
			comboBoxI2CSpeed.SelectedIndex = Math.Max(0, Array.IndexOf(m_i2cSpeeds, m_protConfig.speed));
			// Enum values are used as item positions, so they must match the combo order.
			comboBoxSpiBitOrder.SelectedIndex = (int)m_protConfig.bitOrder;
			comboBoxSpiMode.SelectedIndex = (int)m_protConfig.mode;
			// Clamped into Minimum..Maximum because setting a NumericUpDown value outside its
			// range throws.
			numericUpDownSpiFreq.Value = Math.Min(Math.Max(m_protConfig.freq, numericUpDownSpiFreq.Minimum), numericUpDownSpiFreq.Maximum);
		}

		private void SaveSettings()
		{
			// While maximized or minimized, Bounds is not the normal rectangle, so RestoreBounds
			// is saved; LoadSettings then restores it and maximizes.
			Rectangle bounds = (WindowState == FormWindowState.Normal) ? Bounds : RestoreBounds;
			PersistantData.SetTop(bounds.Top);
			PersistantData.SetLeft(bounds.Left);
			PersistantData.SetRight(bounds.Right);
			PersistantData.SetBottom(bounds.Bottom);
			PersistantData.SetMaximized((WindowState == FormWindowState.Maximized) ? 1 : 0);
			PersistantData.SetSplitterDistance(splitContainer.SplitterDistance);

			if (comboBoxPorts.SelectedItem != null)
				PersistantData.SetPort(comboBoxPorts.SelectedItem.ToString());
			PersistantData.SetVoltageSource((int)m_voltages[comboBoxVoltage.SelectedIndex]);
			PersistantData.SetProtocol(comboBoxProtocol.SelectedIndex);
			// Copies the controls into m_protConfig, so unapplied edits are saved too.
			ReadProtocolSettings();
			PersistantData.SaveProtocolConfig(m_protConfig);
		}

		private void ReadProtocolSettings()
		{
			m_protConfig.speed = m_i2cSpeeds[comboBoxI2CSpeed.SelectedIndex];
			m_protConfig.bitOrder = (enum_SpiBitOrder)comboBoxSpiBitOrder.SelectedIndex;
			m_protConfig.mode = (enum_SpiMode)comboBoxSpiMode.SelectedIndex;
			m_protConfig.freq = (int)numericUpDownSpiFreq.Value;
		}
		#endregion

		#region Ports
		// Raised by PortLibrary from its own threads when a device is plugged or pulled.
		private void Port_DeviceChanged(string portName)
		{
			// BeginInvoke needs a window handle, and it moves the refresh onto the UI thread.
			if (IsHandleCreated)
				BeginInvoke(new MethodInvoker(GetPorts));
		}

		private void GetPorts()
		{
			object ports;
			// The current selection is preferred; the stored port name is the fallback.
			string selected = (comboBoxPorts.SelectedItem != null) ? comboBoxPorts.SelectedItem.ToString() : null;
			if (selected == null)
				PersistantData.GetPort(out selected);

			// A removed port that was open has been closed by PortLibrary already.
			if (m_port != null && !Port.IsPortOpen())
			{
				AddToLog(m_port.GetPortName() + " removed.");
				m_port = null;
			}

			// Clearing the items drops the selection, which is why it was captured above.
			comboBoxPorts.Items.Clear();
			int hr = Port.GetPorts(out ports, out m_sLastError);
			if (!SUCCEEDED(hr))
				AddToLog("Failed to get ports! " + m_sLastError);
			else
				comboBoxPorts.Items.AddRange((string[])ports);

			// An open port's name overrides the choice, so the list shows the port in use.
			if (m_port != null)
				selected = m_port.GetPortName();
			// If the wanted name is gone, the first port is chosen; with no ports nothing is
			// selected.
			if (comboBoxPorts.Items.Contains(selected))
				comboBoxPorts.SelectedItem = selected;
			else if (comboBoxPorts.Items.Count > 0)
				comboBoxPorts.SelectedIndex = 0;
			UpdateControls();
		}

		private void buttonOpenPort_Click(object sender, EventArgs e)
		{
			int hr;
			if (m_port != null)
			{
				string portName = m_port.GetPortName();
				hr = Port.ClosePort(ref m_port, out m_sLastError);
				// Cleared even when closing failed, so the form treats the port as closed.
				m_port = null;
				AddToLog(SUCCEEDED(hr) ? portName + " closed." : "Failed to close " + portName + "! " + m_sLastError);
			}
			else if (comboBoxPorts.SelectedItem != null)
			{
				bool fwUpgradeRequired;
				string portName = comboBoxPorts.SelectedItem.ToString();
				// A port that needs a firmware upgrade still counts as opened and stays in m_port.
				hr = Port.OpenPort(portName, out m_port, out fwUpgradeRequired, out m_sLastError);
				if (!SUCCEEDED(hr))
					AddToLog("Failed to open " + portName + "! " + m_sLastError);
				else if (fwUpgradeRequired)
					AddToLog(portName + " opened. Its firmware must be upgraded: " + m_sLastError);
				else
					AddToLog(portName + " opened.");
			}
			UpdateControls();
		}

		private void UpdateControls()
		{
			int power = 0;
			buttonOpenPort.Text = (m_port != null) ? "Close" : "Open";
			comboBoxPorts.Enabled = (m_port == null);
			// These buttons are enabled only with an open port, which keeps their handlers away
			// from a null m_port.
			buttonPower.Enabled = buttonApplyProtocol.Enabled = (m_port != null);
			if (m_port != null)
				m_port.GetPower(out power, out m_sLastError);
			buttonPower.Text = (power != 0) ? "Power Off" : "Power On";
		}
		#endregion

		#region Power and protocol
		private void buttonPower_Click(object sender, EventArgs e)
		{
			int hr, power;
			// Toggles power from the state read now; if the read fails, neither action runs.
			hr = m_port.GetPower(out power, out m_sLastError);
			if (SUCCEEDED(hr) && power != 0)
			{
				hr = m_port.PowerOff(out m_sLastError);
				AddToLog(SUCCEEDED(hr) ? "Power off." : "Failed to power off! " + m_sLastError);
			}
			else if (SUCCEEDED(hr))
			{
				string voltage = m_voltageNames[comboBoxVoltage.SelectedIndex];
				// The voltage must be set before PowerOn, which is skipped if that step fails.
				hr = m_port.SetPowerVoltage(voltage, out m_sLastError);
				if (SUCCEEDED(hr))
					hr = m_port.PowerOn(out m_sLastError);
				AddToLog(SUCCEEDED(hr) ? "Power on at " + voltage + " V." : "Failed to power on! " + m_sLastError);
			}
			else
				AddToLog("Failed to read power! " + m_sLastError);
			UpdateControls();
		}

		private void buttonApplyProtocol_Click(object sender, EventArgs e)
		{
			enum_Interfaces protocol = m_protocols[comboBoxProtocol.SelectedIndex];
			// Refreshes m_protConfig, so the applied values match the controls.
			ReadProtocolSettings();
			int hr = m_port.SetProtocol(protocol, out m_sLastError);
			// The bus is configured only after SetProtocol succeeds; the last call's result
			// decides the log line.
			if (SUCCEEDED(hr) && protocol == enum_Interfaces.I2C)
				hr = m_port.I2C_SetSpeed(m_protConfig.speed, out m_sLastError);
			else if (SUCCEEDED(hr) && protocol == enum_Interfaces.SPI)
				hr = m_port.SPI_ConfigureBus(m_protConfig.bitOrder, m_protConfig.mode, m_protConfig.freq, null, out m_sLastError);
			AddToLog(SUCCEEDED(hr) ? protocol + " set." : "Failed to set " + protocol + "! " + m_sLastError);
		}
		#endregion
	}
}
