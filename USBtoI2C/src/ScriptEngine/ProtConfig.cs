using System;
using PortLibrary;

namespace ScriptEngine
{
	/// <summary>
	/// Protocol settings of the bridge: SPI, I2C, MP3/RX8 and COM port. PersistantData
	/// restores and saves them as one structure.
	/// </summary>
	public struct ProtConfig
	{
		// SPI
		public enum_SpiBitOrder bitOrder;
		public enum_SpiMode mode;
		public int freq;

		// I2C
		public enum_I2CSpeed speed;
		public byte interfaceVersion;
		public byte slaveSelect;
		public byte ttBridgeI2CPins;
		public byte dvkProg1I2CPins;

		// MP3/RX8
		public int mp3BitsPerSec;
		public int mp3DataBits;
		public string mp3ParityType;
		public int mp3StopBit;
		public string mp3FlowControl;
		public string mp3Pins;

		// ComPort
		public int comportBitsPerSec;
		public int comportDataBits;
		public int comportParityType;
		public int comportStopBit;
		public string comportFlowControl;
	}
}
