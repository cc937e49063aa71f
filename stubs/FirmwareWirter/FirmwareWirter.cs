// Stand-in for FirmwareWirter.exe, the separate program that writes firmware into a device. It is not
// rebuilt here: it prints one line naming itself and the folder it runs in, and exits.
using System;

namespace FirmwareWirter
{
	static class Program
	{
		static void Main()
		{
			Console.WriteLine("FirmwareWirter stand-in running in " + Environment.CurrentDirectory);
		}
	}
}
