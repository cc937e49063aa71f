// Stand-in for the outside UsbLibrary HID component, which talks to USB HID devices through Windows
// API calls and can't run here. It holds only the members PX_USB uses.
// Attached devices are the lines of the text file named by the environment variable USB_DEVICES,
// vendor and product ID in hex ("3534 5245"); no variable or no file means nothing is attached.
// An opened device answers each frame [sequence, n, payload...] with the 65-byte input report
// [0, sequence, n + 1, 0xAA, payload...].
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace UsbLibrary
{
	public delegate void DataRecievedEventHandler(object sender, DataRecievedEventArgs args);

	public class DataRecievedEventArgs : EventArgs
	{
		public byte[] data;

		public DataRecievedEventArgs(byte[] data)
		{
			this.data = data;
		}
	}

	public class SpecifiedDevice
	{
		private UsbHidPort port;
		private Queue<byte[]> reports = new Queue<byte[]>();

		internal SpecifiedDevice(UsbHidPort port)
		{
			this.port = port;
		}

		/// <summary>
		/// The device's answer waits until ReadData fetches it.
		/// </summary>
		public void SendData(byte[] data)
		{
			byte[] report = new byte[65];
			report[1] = data[0];
			report[2] = (byte)(data[1] + 1);
			report[3] = 0xAA;
			Array.Copy(data, 2, report, 4, data[1]);
			reports.Enqueue(report);
		}

		/// <summary>
		/// Hands one waiting report to OnDataRecieved on the calling thread.
		/// </summary>
		public void ReadData()
		{
			if (reports.Count > 0) port.DataRecieved(reports.Dequeue());
		}
	}

	public class UsbHidPort : Component
	{
		private Timer plugTimer = new Timer();
		private int[] attached = new int[0];

		public int VendorId { get; set; }
		public int ProductId { get; set; }
		public bool DeviceFound { get; set; }
		public SpecifiedDevice SpecifiedDevice { get; private set; }

		public event EventHandler OnSpecifiedDeviceArrived;
		public event EventHandler OnSpecifiedDeviceRemoved;
		public event EventHandler OnDeviceArrived;
		public event EventHandler OnDeviceRemoved;
		public event DataRecievedEventHandler OnDataRecieved;

		public UsbHidPort()
		{
			plugTimer.Interval = 200;
			plugTimer.Tick += new EventHandler(plugTimer_Tick);
		}

		public UsbHidPort(IContainer container) : this()
		{
			container.Add(this);
		}

		/// <summary>
		/// Opens the device with VendorId and ProductId when it is attached and raises
		/// OnSpecifiedDeviceArrived at once; else closes it, raising OnSpecifiedDeviceRemoved if one was open.
		/// </summary>
		public void CheckDevicePresent()
		{
			if (Devices().Contains(Filter()))
			{
				SpecifiedDevice = new SpecifiedDevice(this);
				DeviceFound = true;
				if (OnSpecifiedDeviceArrived != null) OnSpecifiedDeviceArrived(this, EventArgs.Empty);
				return;
			}
			bool wasOpen = SpecifiedDevice != null;
			SpecifiedDevice = null;
			DeviceFound = false;
			if (wasOpen && OnSpecifiedDeviceRemoved != null) OnSpecifiedDeviceRemoved(this, EventArgs.Empty);
		}

		/// <summary>
		/// From here on, changes of the devices file are handled on the calling (form's) thread as
		/// Windows' device-change message would be.
		/// </summary>
		public void RegisterHandle(IntPtr handle)
		{
			attached = Devices();
			plugTimer.Start();
		}

		/// <summary>
		/// No device-change message reaches a window under Mono; plugging is seen by plugTimer instead.
		/// </summary>
		public void ParseMessages(ref Message m)
		{
		}

		internal void DataRecieved(byte[] report)
		{
			if (OnDataRecieved != null) OnDataRecieved(this, new DataRecievedEventArgs(report));
		}

		private void plugTimer_Tick(object sender, EventArgs e)
		{
			int[] now = Devices();
			bool changed = now.Contains(Filter()) != attached.Contains(Filter());
			if (now.Except(attached).Any() && OnDeviceArrived != null) OnDeviceArrived(this, EventArgs.Empty);
			if (attached.Except(now).Any() && OnDeviceRemoved != null) OnDeviceRemoved(this, EventArgs.Empty);
			attached = now;
			if (changed) CheckDevicePresent();
		}

		private int Filter()
		{
			return (VendorId << 16) | ProductId;
		}

		private static int[] Devices()
		{
			string path = Environment.GetEnvironmentVariable("USB_DEVICES");
			if (path == null || !File.Exists(path)) return new int[0];
			return File.ReadAllLines(path)
				.Select(line => line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
				.Where(ids => ids.Length == 2)
				.Select(ids => (Convert.ToInt32(ids[0], 16) << 16) | Convert.ToInt32(ids[1], 16))
				.ToArray();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) plugTimer.Dispose();
			base.Dispose(disposing);
		}
	}
}
