using System;

namespace USBtoI2C
{
	/// <summary>
	/// Remote object that Program registers on the "IPC_Tester" channel for test clients.
	/// </summary>
	public class RemoteTester : MarshalByRefObject
	{
	}
}
