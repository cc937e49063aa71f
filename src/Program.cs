/*
 * Runs the PX_USB start window as the application's main message loop.
 */
using System;
using System.Windows.Forms;

namespace USB_DEMO
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new PX_USB());
		}
	}
}
