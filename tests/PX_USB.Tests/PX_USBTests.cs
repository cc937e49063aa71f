/*
 * Drives the PX_USB start window end to end against the UsbLibrary HID component, whose attached
 * devices are read from the file named by USB_DEVICES. Each test gets its own devices file and
 * window, rewrites the file to plug devices in or out, clicks buttons and pumps messages until the
 * expected effect shows. Tests run one at a time because they share the environment variable, the
 * current directory and Application.OpenForms.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace USB_DEMO.Tests
{
	/// <summary>
	/// Each test shows a real start window with USB_DEVICES pointing at a devices file of its own, clicks
	/// its buttons and pumps its messages. Message boxes are closed as they come and their texts kept.
	/// </summary>
	public class PX_USBTests : IDisposable
	{
		private readonly string devices = Path.GetTempFileName();
		private readonly List<string> messages = new List<string>();
		/// <summary>
		/// A Forms timer ticks on the UI thread even inside a modal message box's loop, so a click
		/// that shows a box still returns.
		/// </summary>
		private readonly System.Windows.Forms.Timer boxCloser = new System.Windows.Forms.Timer();
		private readonly PX_USB form;

		public PX_USBTests()
		{
			// Set before the window is built, so the port reads only this test's file.
			Environment.SetEnvironmentVariable("USB_DEVICES", devices);
			boxCloser.Interval = 20;
			boxCloser.Tick += CloseMessageBoxes;
			boxCloser.Start();
			form = new PX_USB();
			form.Show();
		}

		public void Dispose()
		{
			boxCloser.Dispose();
			form.Dispose();
			File.Delete(devices);
		}

		private void CloseMessageBoxes(object sender, EventArgs e)
		{
			// Boxes are matched by their type name and their text is read from a private field;
			// ToArray copies the list first because Close changes OpenForms.
			foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
			{
				messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
				box.Close();
			}
		}

		/// <summary>
		/// Writes the devices file in one step, as a device is plugged in or out.
		/// </summary>
		private void Attach(params string[] lines)
		{
			// Swapping in a finished file keeps the 200 ms plug poll from reading a half-written
			// list.
			string next = devices + ".next";
			File.WriteAllLines(next, lines);
			File.Replace(next, devices, null);
		}

		private T Find<T>(string name) where T : Control
		{
			return (T)form.Controls.Find(name, true).Single();
		}

		private void Click(string button)
		{
			Find<Button>(button).PerformClick();
		}

		private bool PumpUntil(Func<bool> done)
		{
			// The limit is ten seconds, and the final check is returned for the caller to assert.
			DateTime end = DateTime.Now.AddSeconds(10);
			while (!done() && DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			return done();
		}

		private Form ControlWindow()
		{
			// Any open form from the application's assembly except the start window counts; null
			// if none is open.
			return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Assembly == typeof(PX_USB).Assembly && !(f is PX_USB));
		}

		[Fact]
		public void CodeTablesMapKnownCodesAndFallBackToTheirDefaults()
		{
			Assert.Equal("1920x1080p@60", form.CTA861_Table(0x10));
			Assert.Equal("No Signal ", form.CTA861_Table(0x74));
			Assert.Equal("FRL-4Lanes/12G", form.OutputFormat_Table(6));
			Assert.Equal("Unknow", form.OutputFormat_Table(7));
		}

		[Theory]
		[InlineData("BN_AudioExtractor", "3534 5245", "Repeater")]
		[InlineData("BN_Splitter", "3534 5350", "Splitter")]
		[InlineData("BN_Splitter", "3534 7370", "Splitter 4-Port")]
		[InlineData("BN_Matrix", "3534 4d41", "Matrix")]
		[InlineData("BN_Switcher", "3534 5357", "Switcher")]
		public void DeviceButtonOpensItsControlWindowAndClosingItBringsTheStartWindowBack(string button, string device, string title)
		{
			Attach(device);
			Click(button);

			Assert.Empty(messages);
			Assert.False(form.Visible);
			// The window may appear only after pumping, and Invoke below needs its handle, hence
			// both checks.
			Assert.True(PumpUntil(() => ControlWindow() != null && ControlWindow().IsHandleCreated));
			Form window = ControlWindow();
			Assert.Equal(title, window.Text);

			window.Invoke(new MethodInvoker(window.Close));
			Assert.True(PumpUntil(() => form.Visible));
		}

		[Theory]
		[InlineData("BN_AudioExtractor", "Not found repeater device!")]
		[InlineData("BN_Splitter", "Not found splitter device!")]
		[InlineData("BN_Matrix", "Not found matrix device!")]
		[InlineData("BN_Switcher", "Not found switcher device!")]
		public void DeviceButtonWithoutItsDeviceSaysSoAndOpensNothing(string button, string message)
		{
			Attach("3534 0001");
			Click(button);

			Assert.Equal(new[] { message }, messages);
			Assert.True(form.Visible);
			Assert.Null(ControlWindow());
		}

		[Fact]
		public void FilterOkFindsAnAttachedDeviceByItsHexIds()
		{
			Attach("3534 5245");
			// Only the product ID is typed, so the form's preset vendor ID must be 3534 to match.
			Find<TextBox>("tb_product").Text = "5245";
			Click("btn_ok");

			Assert.Equal("The device was found", Find<TextBox>("lb_message").Text);
		}

		[Fact]
		public void DataSendShowsTheReplyAndRefusesATokenThatIsNotHex()
		{
			Attach("3534 5350");
			Click("btn_ok");

			Click("btn_send");
			RichTextBox board = Find<RichTextBox>("ReadBoard");
			// The port echoes the payload after 0xAA, so the board shows the bytes of the preset
			// send text.
			Assert.True(PumpUntil(() => board.Text.Contains("AA 4B 4C")));
			Assert.StartsWith("Data: ", board.Text);

			Find<TextBox>("tb_send").Text = "4b zz";
			Click("btn_send");
			Assert.Equal(new[] { "Command is error" }, messages);
		}

		[Fact]
		public void SendDataAndWaitForDataExchangeAFrameAndWrapTheSequenceNumber()
		{
			Assert.False(form.SendData(new byte[] { 0x4b, 0x4c }));
			Assert.Equal(new[] { "Sorry but your device is not present. Plug it in!! " }, messages);

			Attach("3534 5350");
			Click("btn_ok");
			form.RecieveNum = 127;
			byte[] reply = new byte[64];
			Assert.True(form.SendData(new byte[] { 0x4b, 0x4c }));
			// From 127 the sequence number wraps, and the test expects 19 afterwards.
			Assert.Equal(19, form.RecieveNum);
			Assert.True(form.WaitForData(ref reply, 200));
			// The reply is expected to begin at the 0xAA marker, followed by the two sent bytes.
			Assert.Equal(new byte[] { 0xAA, 0x4B, 0x4C, 0 }, reply.Take(4));
		}

		[Fact]
		public void PluggingDevicesInAndOutIsReported()
		{
			TextBox message = Find<TextBox>("lb_message");
			// The filter is applied while nothing is attached, so the device must be opened later
			// by the plug poll.
			Click("btn_ok");
			Attach("3534 5350");
			Assert.True(PumpUntil(() => message.Text == "The device was found"));

			// Another device coming or going leaves the open one alone and gives only general
			// reports.
			Attach("3534 5350", "3534 5245");
			Assert.True(PumpUntil(() => message.Text == "Found a Device"));
			Attach("3534 5350");
			Assert.True(PumpUntil(() => message.Text == "Device was removed"));
			Attach();
			Assert.True(PumpUntil(() => message.Text == "My device was removed"));
			Assert.False(form.DeviceFound);
		}

		[Fact]
		public void FirmwareUpdateStartsFirmwareWirterFromTheCurrentDirectory()
		{
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(folder);
			string writer = Path.Combine(folder, "FirmwareWirter.exe");
			// A shell script named as the writer records the folder it starts in, and chmod makes
			// it executable.
			File.WriteAllText(writer, "#!/bin/sh\npwd > started\n");
			System.Diagnostics.Process.Start("chmod", "+x " + writer).WaitForExit();
			string before = Environment.CurrentDirectory;
			// The button starts the writer from the current directory, which finally restores for
			// later tests.
			Environment.CurrentDirectory = folder;
			try
			{
				Click("BN_FirmwareUpdate");
			}
			finally
			{
				Environment.CurrentDirectory = before;
			}
			string started = Path.Combine(folder, "started");
			// The file can exist before pwd writes to it, so the wait also needs text; Trim drops
			// the newline.
			Assert.True(PumpUntil(() => File.Exists(started) && File.ReadAllText(started) != ""));
			Assert.Equal(folder, File.ReadAllText(started).Trim());
			Directory.Delete(folder, true);
		}
	}
}
