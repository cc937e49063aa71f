/*
 * A Windows Forms launcher window talks to USB HID video devices through a UsbHidPort and opens a
 * device-specific dialog for the product it finds. Each device button sets the wanted vendor and
 * product IDs, waits briefly for the arrival event to set DeviceFound, runs a handshake, then
 * shows the dialog on its own STA thread and hides this form until showMainPage is called.
 * Requests go out as [sequence, length, payload, 0]. A 5 ms timer then polls for input,
 * usb_DataRecieved keeps only the reply whose sequence byte matches, and WaitForData pumps
 * messages until the timer records success or timeout. The fields RecieveNum, RecieceCorrectData,
 * TimeoutCnt and RecieceDone tie these steps together, so a send or ClearReadBuffer must come
 * before each wait.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using UsbLibrary;

namespace USB_DEMO
{
	/// <summary>
	/// Main window; the device dialogs receive this instance in their constructors.
	/// </summary>
	public class PX_USB : System.Windows.Forms.Form
	{
        /// <summary>
        /// Delegate that showMainPage uses to re-post itself onto the UI thread when it is called
        /// from a dialog's thread.
        /// </summary>
        public delegate void ShowMainPage();
        /// <summary>
        /// After the constructor runs, this refers to the same port object as usb, not the instance
        /// created here.
        /// </summary>
        public UsbLibrary.UsbHidPort usb_backup = new UsbLibrary.UsbHidPort();
        

		#region Class members

		/// <summary>
		/// Owns the designer-created usb port and timerRead; Dispose releases them through it.
		/// </summary>
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// Thread of the most recently opened device dialog; it is replaced on each launch.
        /// </summary>
        System.Threading.Thread MainThread;
        /// <summary>
        /// Vendor and product IDs copied from the port on the last specified-device arrival. They
        /// stay 0 until one occurs, and the device buttons compare the requested IDs against them
        /// when no new arrival is seen within the wait.
        /// </summary>
        public int USB_VID;
        public int USB_PID;

        /// <summary>
        /// Set true by the specified-arrival handler and false on removal and at the start of each
        /// device button, which polls it.
        /// </summary>
        public bool DeviceFound;
        /// <summary>
        /// Set by usb_DataRecieved when a reply with the current sequence number arrives; the timer
        /// stops polling once it is true.
        /// </summary>
        public bool RecieceCorrectData;
        /// <summary>
        /// One-shot flag: when the Send button sets it, the next matching reply is shown as hex in
        /// ReadBoard and the flag is cleared.
        /// </summary>
        public bool showAckData ;
        /// <summary>
        /// Timer ticks counted since the last send or buffer clear.
        /// </summary>
        public int TimeoutCnt;
        /// <summary>
        /// 0 while waiting, 1 after a matching reply, 2 after TimeoutCnt passes timeOutMax;
        /// WaitForData reads it.
        /// </summary>
        public byte RecieceDone;
        /// <summary>
        /// Limit in timer ticks; Link_Check lowers it to 1 for its first try.
        /// </summary>
        public int timeOutMax = 400; // = 2000 milli-second
        /// <summary>
        /// Number of bytes cleared in, and copied into, RecieveData for each report.
        /// </summary>
        public byte RecieveLength = 65;
        /// <summary>
        /// Sequence number of the last request. It is raised before each send and the device echoes
        /// it at reply index 1, so starting at 18 makes the first packet use 19.
        /// </summary>
        public byte RecieveNum = 18;
        /// <summary>
        /// Copy of the last matching report: index 1 holds the sequence, index 2 the payload
        /// length, and the payload starts at index 3.
        /// </summary>
        public byte[] RecieveData = new byte[100];

        /// <summary>
        /// Port created by InitializeComponent, with its events wired to the handlers below.
        /// </summary>
        public UsbHidPort usb;
        private RichTextBox ReadBoard;
        private TextBox tb_send;
        private Button btn_send;
        private Label lb_messages;
        private System.Windows.Forms.Timer timerRead;
        private GroupBox gb_filter;
        private Button btn_ok;
        private Label lb_product;
        private Label lb_vendor;
        private TextBox tb_vendor;
        private TextBox tb_product;
        private Button BN_AudioExtractor;
        private Button BN_Splitter;
        private Button BN_Matrix;
        private TextBox lb_message;
        private GroupBox gb_send;
        private Button BN_FirmwareUpdate;
        private Button BN_Switcher;

		#endregion

		#region Constructor, cleanup

		public PX_USB()
		{
			InitializeComponent();
            // IDs start at 0, so the fallback comparison in the device buttons cannot match their
            // fixed product IDs before an arrival has been recorded.
            USB_VID = 0;
            USB_PID = 0;
            // Points the backup field at the designer-created port, so both names share one
            // object.
            this.usb_backup = usb;
		}

        /// <summary>
        /// Called from a dialog's thread to bring this hidden form back.
        /// </summary>
        public void showMainPage()
        {
            // From another thread the call is queued with BeginInvoke and returns without waiting;
            // the UI thread then runs this method again and shows the form.
            if (this.InvokeRequired)
            {
                ShowMainPage main = new ShowMainPage(showMainPage);
                this.BeginInvoke(main);
                return;
            }
            this.Show();
        }

        /// <summary>
        /// Thread body for Restart: launches the file named by obj as a new process.
        /// </summary>
        private void run(object obj)
        {            
            System.Diagnostics.Process pro = new System.Diagnostics.Process();
            pro.StartInfo.FileName = obj.ToString();
            pro.Start();
        }

        /// <summary>
        /// Starts another instance of the current executable on a worker thread after a 100 ms
        /// pause on the caller; it does not end this process.
        /// </summary>
        public void Restart()
        {
            Thread thread = new Thread(new ParameterizedThreadStart(run));
            object fileName = Application.ExecutablePath;
            Thread.Sleep(100);
            thread.Start(fileName);
        }
        
        


        /// <summary>
        /// Maps a link mode code to text: 0 is TMDS, 1 to 6 are FRL lane and rate combinations, and
        /// any other value gives "Unknow".
        /// </summary>
        public string OutputFormat_Table(byte mode)
        {
            switch(mode)
            {
                case 0: return "TMDS";
                case 1: return "FRL-3Lanes/3G";
                case 2: return "FRL-3Lanes/6G";
                case 3: return "FRL-4Lanes/6G";
                case 4 : return "FRL-4Lanes/8G";
                case 5: return "FRL-4Lanes/10G";
                case 6: return "FRL-4Lanes/12G";
                default: return "Unknow";
            }
        }

        /// <summary>
        /// Maps a video identification code byte to a resolution and rate string, with 0 giving
        /// "DVI". Several codes share a string. Codes that are not listed, such as 0x74, 0x80 to
        /// 0xC0, or anything above 0xDB, fall to the default "No Signal ", which ends in a space.
        /// </summary>
        public string CTA861_Table(byte vic)
        {
            switch(vic)
            {
                case 0x00: return "DVI";
                case 0x01: return "640x480p@60";
                case 0x02: return "720x480p@60";
                case 0x03: return "720x480p@60";
                case 0x04: return "1280x720p@60";
                case 0x05: return "1920x1080i@60";
                case 0x06: return "720x480i@60";
                case 0x07: return "720x480i@60";
                case 0x08: return "720x240p@60";
                case 0x09: return "720x240p@60";
                case 0x0A: return "2880x480i@60";
                case 0x0B: return "2880x480i@60";
                case 0x0C: return "2880x240p@60";
                case 0x0D: return "2880x240p@60";
                case 0x0E: return "1440x480p@60";
                case 0x0F: return "1440x480p@60";
                case 0x10: return "1920x1080p@60";
                case 0x11: return "720x576p@50";
                case 0x12: return "720x576p@50";
                case 0x13: return "1280x720p@50";
                case 0x14: return "1920x1080i@50";
                case 0x15: return "720x57i@50";
                case 0x16: return "720x57i@50";
                case 0x17: return "720x288p@50";
                case 0x18: return "720x288p@50";
                case 0x19: return "2880x576i@50";
                case 0x1A: return "2880x576i@50";
                case 0x1B: return "2880x288p@50";
                case 0x1C: return "2880x288p@50";
                case 0x1D: return "1440x576p@50";
                case 0x1E: return "1440x576p@50";
                case 0x1F: return "1920x1080p@50";
                case 0x20: return "1920x1080p@24";
                case 0x21: return "1920x1080p@25";
                case 0x22: return "1920x1080p@30";
                case 0x23: return "2880x480p@60";
                case 0x24: return "2880x480p@60";
                case 0x25: return "2880x576p@50";
                case 0x26: return "2880x576p@50";
                case 0x27: return "1920x1080i@50";
                case 0x28: return "1920x1080i@100";
                case 0x29: return "1280x720p@100";
                case 0x2A: return "720x576p@100";
                case 0x2B: return "720x576p@100";
                case 0x2C: return "720x576i@100";
                case 0x2D: return "720x576i@100";
                case 0x2E: return "1920x1080i@120";
                case 0x2F: return "1280x720p@120";
                case 0x30: return "720x480p@120";
                case 0x31: return "720x480p@120";
                case 0x32: return "720x480i@120";
                case 0x33: return "720x480i@120";
                case 0x34: return "720x576p@200";
                case 0x35: return "720x576p@200";
                case 0x36: return "720x576i@200";
                case 0x37: return "720x576i@200";
                case 0x38: return "720x480p@240";
                case 0x39: return "720x480p@240";
                case 0x3A: return "720x480i@240";
                case 0x3B: return "720x480i@240";
                case 0x3C: return "1280x720p@24";
                case 0x3D: return "1280x720p@25";
                case 0x3E: return "1280x720p@30";
                case 0x3F: return "1920x1080p@120";
                case 0x40: return "1920x1080p@100";
                case 0x41: return "1280x720p@24";
                case 0x42: return "1280x720p@25";
                case 0x43: return "1280x720p@30";
                case 0x44: return "1280x720p@50";
                case 0x45: return "1280x720p@60";
                case 0x46: return "1280x720p@100";
                case 0x47: return "1280x720p@120";
                case 0x48: return "1920x1080p@24";
                case 0x49: return "1920x1080p@25";
                case 0x4A: return "1920x1080p@30";
                case 0x4B: return "1920x1080p@50";
                case 0x4C: return "1920x1080p@60";
                case 0x4D: return "1920x1080p@100";
                case 0x4E: return "1920x1080p@120";
                case 0x4F: return "1680x720p@24";
                case 0x50: return "1680x720p@25";
                case 0x51: return "1680x720p@30";
                case 0x52: return "1680x720p@50";
                case 0x53: return "1680x720p@60";
                case 0x54: return "1680x720p@100";
                case 0x55: return "1680x720p@120";
                case 0x56: return "2560x1080p@24";
                case 0x57: return "2560x1080p@25";
                case 0x58: return "2560x1080p@30";
                case 0x59: return "2560x1080p@50";
                case 0x5A: return "2560x1080p@60";
                case 0x5B: return "2560x1080p@100";
                case 0x5C: return "2560x1080p@120";
                case 0x5D: return "3840x2160p@24";
                case 0x5E: return "3840x2160p@25";
                case 0x5F: return "3840x2160p@30";
                case 0x60: return "3840x2160p@50";
                case 0x61: return "3840x2160p@60";
                case 0x62: return "4096x2160p@24";
                case 0x63: return "4096x2160p@25";
                case 0x64: return "4096x2160p@30";
                case 0x65: return "4096x2160p@50";
                case 0x66: return "4096x2160p@60";
                case 0x67: return "3840x2160p@24";
                case 0x68: return "3840x2160p@25";
                case 0x69: return "3840x2160p@30";
                case 0x6A: return "3840x2160p@50";
                case 0x6B: return "3840x2160p@60";
                case 0x6C: return "1280x720p@48";
                case 0x6D: return "1280x720p@48";
                case 0x6E: return "1680x720p@48";
                case 0x6F: return "1920x1080p@48";
                case 0x70: return "1920x1080p@48";
                case 0x71: return "2560x1080p@48";
                case 0x72: return "3840x2160p@48";
                case 0x73: return "4096x2160p@48";
                case 0x75: return "3840x2160p@100";
                case 0x76: return "3840x2160p@120";
                case 0x77: return "3840x2160p@100";
                case 0x78: return "3840x2160p@120";
                case 0x79: return "5120x2160p@24";
                case 0x7A: return "5120x2160p@25";
                case 0x7B: return "5120x2160p@30";
                case 0x7C: return "5120x2160p@48";
                case 0x7D: return "5120x2160p@50";
                case 0x7E: return "5120x2160p@60";
                case 0x7F: return "5120x2160p@100";
                case 0xC1: return "5120x2160p@120";
                case 0xC2: return "7680x4320p@24";
                case 0xC3: return "7680x4320p@25";
                case 0xC4: return "7680x4320p@30";
                case 0xC5: return "7680x4320p@48";
                case 0xC6: return "7680x4320p@50";
                case 0xC7: return "7680x4320p@60";
                case 0xC8: return "7680x4320p@100";
                case 0xC9: return "7680x4320p@120";
                case 0xCA: return "7680x4320p@24";
                case 0xCB: return "7680x4320p@25";
                case 0xCC: return "7680x4320p@30";
                case 0xCD: return "7680x4320p@48";
                case 0xCE: return "7680x4320p@50";
                case 0xCF: return "7680x4320p@60";
                case 0xD0: return "7680x4320p@100";
                case 0xD1: return "7680x4320p@120";
                case 0xD2: return "10240x4320p@24";
                case 0xD3: return "10240x4320p@25";
                case 0xD4: return "10240x4320p@30";
                case 0xD5: return "10240x4320p@48";
                case 0xD6: return "10240x4320p@50";
                case 0xD7: return "10240x4320p@60";
                case 0xD8: return "10240x4320p@100";
                case 0xD9: return "10240x4320p@120";
                case 0xDA: return "4096x2160p@100";
                case 0xDB: return "4096x2160p@120";
                default : return "No Signal ";
            }
        }

        
        #region Dispose method

        /// <summary>
        /// Disposes the container, which holds the port and timer, before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        #region Usb DEMO

        /// <summary>
        /// This is our OnDeviceRemoved event. It fires when device has been removed.
        /// </summary>
        /// <param name="sender">The object who raised this event.</param>
        /// <param name="e">Empty event data.</param>
        private void usb_OnDeviceRemoved( object sender, EventArgs e )
        {
            // The sender is generally a thread different from thread that created the form.
            // So it is necessary to check.
            if ( InvokeRequired )
            {
                // Invoke blocks the raising thread until the handler has run again on the UI
                // thread.
                this.Invoke( new EventHandler( usb_OnDeviceRemoved ), new object[]{ sender, e } );
                return;
            }

            lb_message.Text = "Device was removed";
        }

        /// <summary>
        /// This is our OnDeviceArrived event. It fires when new device has been arrived.
        /// </summary>
        /// <param name="sender">The object who raised this event.</param>
        /// <param name="e">Empty event data.</param>
        private void usb_OnDeviceArrived( object sender, EventArgs e )
        {
            // Only updates the status text; DeviceFound is set by the specified-device handler,
            // not here.
            lb_message.Text = "Found a Device";
        }

        /// <summary>
        /// This is our OnSpecifiedDeviceArrived event. It fires when device with specified ProductId and VendorId
        /// has been arrived.
        /// </summary>
        /// <param name="sender">The object who raised this event.</param>
        /// <param name="e">Empty event data.</param>
        private void usb_OnSpecifiedDeviceArrived(object sender, EventArgs e)
        {
            // Records the IDs of the matched device so later button clicks can fall back on them
            // if no fresh arrival is seen.
            USB_VID = usb.VendorId;
            USB_PID = usb.ProductId;
            // Ends the polling loops in the device button handlers.
            DeviceFound = true;
            lb_message.Text = "The device was found";
        }

        /// <summary>
        /// This is our RegisterHandle method. We call it after we have created form. If we do not call
        /// this method, we will not get HID messages in our WndProc.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated (e);
            usb.RegisterHandle(this.Handle);
        }

        /// <summary>
        /// This is our WndProc method. Here we intercept HID messages and call Usb object
        /// to process it. Also see MSDN for more info about WndProc.
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // Let the device object peek into the message stream.
            usb.ParseMessages(ref m);

            // Let the base form process the message.
            base.WndProc (ref m);
        }

        /// <summary>
        /// This is our OnSpecifiedDeviceRemoved events. It fires when device with specified ProductId and VendorId
        /// has been removed.
        /// </summary>
        /// <param name="sender">The object who raised this event.</param>
        /// <param name="e">Empty event data.</param>
        private void usb_OnSpecifiedDeviceRemoved(object sender, EventArgs e)
        {
            // The sender is generally a thread different from thread that created the form.
            // So it is necessary to check.
            if ( InvokeRequired )
            {
                this.Invoke( new EventHandler( usb_OnSpecifiedDeviceRemoved ), new object[]{ sender, e } );
                return;
            }

            // USB_VID and USB_PID are left as they were, so the button fallback can still match
            // these IDs after removal.
            DeviceFound = false;
            lb_message.Text = "My device was removed";
        }

        /// <summary>
        /// Re-arms the receive state and timer without sending, so a following WaitForData collects
        /// the next report that carries the current sequence number. It does nothing when no device
        /// is open.
        /// </summary>
        public void ClearReadBuffer()
        {
            try
            {
                if (usb.SpecifiedDevice != null)
                {
                    RecieceDone = 0;
                    TimeoutCnt = 0;
                    RecieceCorrectData = false;
                    timerRead.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Frames CmdData and writes it, then arms the receive timer. It returns false and shows a
        /// message if no device is present or an exception occurs. Example: with RecieveNum at 20
        /// and CmdData {0x4b, 0x4c}, the packet is {21, 2, 0x4b, 0x4c, 0}.
        /// </summary>
        public bool SendData(byte[] CmdData)
        {
            // Sequence numbers run from 19 to 127: after 127 the increment gives 128, which wraps
            // to 19. The number is raised even when the send then fails.
            RecieveNum++;
            
            if (RecieveNum == 128)
            {
                RecieveNum = 19;
            }
            try
            {
                // The packet has three bytes beyond the payload: sequence, length and one trailing
                // zero.
                byte[] Data = new byte[CmdData.Length + 3];
                
                // Clears the previous reply so a stale payload is not read back after this
                // request.
                for( int i = 0 ; i<RecieveLength ; i++)
                {
                    RecieveData[i] = 0;
                }

                Data[0] = RecieveNum;
                // The length is cast to a byte, so a payload over 255 bytes would wrap the count.
                Data[1] = (byte)CmdData.Length;

	            Array.Copy(CmdData, 0, Data,2,CmdData.Length);

                if (usb.SpecifiedDevice != null)
                {
                    usb.SpecifiedDevice.SendData(Data);
                    // Reset after the write so the timer counts from this request; with
                    // RecieceCorrectData false, each tick keeps polling.
                    RecieceDone = 0;
                    TimeoutCnt = 0;
                    RecieceCorrectData = false;
                    timerRead.Enabled = true;
                }
                else
                {
                    
                    System.Windows.Forms.MessageBox.Show("Sorry but your device is not present. Plug it in!! ");
                    return false;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same framing as SendData, but after the write it blocks the calling thread for 200 ms
        /// before enabling the timer, giving the device time before polling starts.
        /// </summary>
        public bool SendData(byte[] CmdData, int delay)
        {
            RecieveNum++;

            if (RecieveNum == 128)
            {
                RecieveNum = 19;
            }
            try
            {
                byte[] Data = new byte[CmdData.Length + 3];

                for (int i = 0; i < RecieveLength; i++)
                {
                    RecieveData[i] = 0;
                }

                Data[0] = RecieveNum;
                Data[1] = (byte)CmdData.Length;

                Array.Copy(CmdData, 0, Data, 2, CmdData.Length);

                if (usb.SpecifiedDevice != null)
                {
                    usb.SpecifiedDevice.SendData(Data);
                    RecieceDone = 0;
                    TimeoutCnt = 0;
                    RecieceCorrectData = false;
                    // When called from the UI thread, the form does not respond for this time.
                    Thread.Sleep(200);
                    timerRead.Enabled = true;
                }
                else
                {

                    System.Windows.Forms.MessageBox.Show("Sorry but your device is not present. Plug it in!! ");
                    return false;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// This is our OnDataRecieved event. It fires when data is received from device.
        /// </summary>
        /// <param name="sender">The object who raised this event.</param>
        /// <param name="args">Usb input data.</param>
        private void usb_DataRecieved(object sender, DataRecievedEventArgs args)
        {
            // The sender is generally a thread different from thread that created the form.
            // So it is necessary to check.
            if ( InvokeRequired )
            {
                try
                {
                    this.Invoke(new DataRecievedEventHandler(usb_DataRecieved), new object[] { sender, args });
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                }
                return;
            }
            
            // Index into the report while dumping it.
            int i = 0;

            // Reports with any other sequence byte are dropped, so replies to earlier requests
            // cannot satisfy the current wait.
            if (args.data[1] == RecieveNum)
            {
                // Only reports of at most 65 bytes are copied into RecieveData; the flag below is
                // set even when the copy is skipped.
                if (args.data.Length <= RecieveLength)
                {
                    Array.Copy(args.data, 0, RecieveData, 0, RecieveLength);
                }

                RecieceCorrectData = true;
                // Payload length from the report header; the payload starts at index 3.
                int length = args.data[2];


                if (showAckData)
                {
                    showAckData = false;
                    string str = "Data: \r\n";
                    foreach (byte d in args.data)
                    {
                        // Prints only payload bytes, indices 3 through length + 2; indices 0 to 2
                        // are the header.
                        if ((i > 2) && (i < length + 3))
                        {
                            // "{0:X}" writes no leading zero, so PadLeft makes 0xA print as "0A".
                            string s = String.Format("{0:X}", d);
                            s = s.PadLeft(2, '0');
                            str += s + " ";
                            // Breaks the line after every 16th payload byte: index 18 gives (18 -
                            // 2) % 16 == 0.
                            if ((i - 2) % 16 == 0) str += "\r\n";
                        }
                        i++;
                    }
                    ReadBoard.Text = str;
                }
            }
        }

        /// <summary>
        /// Sends the hex bytes typed in tb_send and arms the timer with showAckData set, so the
        /// reply appears in ReadBoard.
        /// </summary>
        private void btn_send_Click(object sender, EventArgs e)
        {
            ReadBoard.Text = "";
            RecieveNum++;
            try
            {
                int i = 0;
                int value;
                // The appended space makes Split always end with an empty token, so strs.Length is
                // one more than the number of values and bytes gets one trailing zero. Example:
                // "4b 4c" becomes "4b 4c ", which gives the tokens "4b", "4c" and "", and the
                // packet {seq, 2, 0x4b, 0x4c, 0}.
                string origin = tb_send.Text + " ";
                origin.Trim();
                string[] strs = origin.Split(' ');

                byte[] bytes = new byte[strs.Length + 2];
                for (i = 0; i < strs.Length; i++)
                {
                    // Empty tokens, which come from doubled spaces, leave their byte as zero but
                    // still count toward the length.
                    if (strs[i] != "")
                    {
                        try
                        {
                            // Each token is parsed as hex; a value over 0xFF makes Convert.ToByte
                            // throw, and the command is rejected.
                            value = Convert.ToInt32(strs[i], 16);
                            bytes[i + 2] = Convert.ToByte(value);
                        }
                        catch
                        {
                            MessageBox.Show("Command is error");
                            return;
                        }
                    }
                }
                bytes[0] = RecieveNum;
                // After the loop, i equals strs.Length, so i - 1 drops the trailing empty token
                // from the count.
                bytes[1] = (byte)(i - 1);

                if (usb.SpecifiedDevice != null)
                {
                    showAckData = true;
                    usb.SpecifiedDevice.SendData(bytes);
                    RecieceDone = 0;
                    TimeoutCnt = 0;
                    RecieceCorrectData = false;
                    timerRead.Enabled = true;
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Sorry but your device is not present. Plug it in!! ");
                }
            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(exp.ToString());
            }
        }

        /// <summary>
        /// Worker-thread loop: returns once RecieceDone is nonzero, or after 500 checks 10 ms
        /// apart, about 5 seconds.
        /// </summary>
        private void WaitForAck()
        {
            for (int i = 0; i < 500; i++)
            {
                if(RecieceDone> 0) return;
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Waits for the timer to finish the current exchange while pumping messages with
        /// Application.DoEvents, because the timer ticks and the marshalled receive handler run on
        /// the UI thread. On RecieceDone 1 it copies the payload, whose length is RecieveData[2],
        /// into data from index 0 and returns true. On timeout it returns false and leaves data
        /// unchanged.
        /// </summary>
        public bool WaitForData(ref byte[] data,int timeout)
        {
            Thread thd = new Thread(new ThreadStart(WaitForAck));
            thd.Start();
            while (thd.IsAlive) Application.DoEvents();
            
            if(RecieceDone == 1)
            {
                // data must have room for length bytes, or Array.Copy throws.
                int length = RecieveData[2];
                Array.Copy(RecieveData, 3, data, 0, length);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Asks the device for the next input report; replies arrive through usb_DataRecieved.
        /// </summary>
        public void Read_USB_Data()
        {
            if (usb.SpecifiedDevice != null) usb.SpecifiedDevice.ReadData();
        }

        /// <summary>
        /// Each 5 ms tick counts toward the timeout and polls the device until a matching reply has
        /// been flagged.
        /// </summary>
        private void timerRead_Tick(object sender, EventArgs e)
        {
            TimeoutCnt++;
            if (RecieceCorrectData == false)
            {
                Read_USB_Data();
            }
            else
            {
                // Success is recorded only on a tick after the reply flag was set.
                timerRead.Enabled = false;
                RecieceDone = 1;
            }
            // The timeout check runs after the success branch, so with timeOutMax at 400 the wait
            // ends as 2 on tick 401, and a reply flagged on that same tick is overwritten with 2.
            if (TimeoutCnt > timeOutMax)
            {
                timerRead.Enabled = false;
                RecieceDone = 2;
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Applies the hex IDs from the filter boxes and asks the port to look for that device; a
        /// match raises the specified-arrival event.
        /// </summary>
        private void btn_ok_Click(object sender, EventArgs e)
        {
            DeviceFound = false;
            try
            {
                usb.ProductId = Int32.Parse(tb_product.Text, System.Globalization.NumberStyles.HexNumber);
                usb.VendorId = Int32.Parse(tb_vendor.Text, System.Globalization.NumberStyles.HexNumber);
                usb.CheckDevicePresent();
            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(exp.ToString());
            }
        }
        /// <summary>
        /// Runs on its own STA thread: ShowDialog blocks here until the dialog closes, and the
        /// dialog is then disposed.
        /// </summary>
        private void MainControlThread()
        {
            AudioExtrator a = new AudioExtrator(this);
            a.ShowDialog();
            a.Dispose();
        }
        private void SplitterThread()
        {
            // Mode 0 is used for product 0x5350; SplitterThread_4Port passes 1 for product 0x7370.
            Splitter d = new Splitter(this,0);
            d.ShowDialog();
            d.Dispose();
        }

        private void SwitcherThread()
        {
            Switcher d = new Switcher(this);
            d.ShowDialog();
            d.Dispose();
        }
        
        private void SplitterThread_4Port()
        {
            Splitter d = new Splitter(this,1);
            d.ShowDialog();
            d.Dispose();
        }
        private void MatrixThread()
        {
            Matrix d = new Matrix(this);
            d.ShowDialog();
            d.Dispose();
        }
        /// <summary>
        /// Handshake: sends 4B 4C and expects 0xAA as the first payload byte of the reply. The
        /// first try uses a one-tick limit so a device that answers at once is accepted quickly.
        /// The limit then goes back to the normal 400 ticks for the retry and later exchanges.
        /// </summary>
        private bool Link_Check()
        {
            byte[] sendbuf;
            byte[] readbuf = new byte[64];
            sendbuf = new byte[] { 0x4b, 0x4c };


            // With a limit of 1, the timer gives up on its second tick (TimeoutCnt 2 > 1), so the
            // first try succeeds only if the reply is flagged by the first tick.
            timeOutMax = 1;
            SendData(sendbuf);
            // readbuf stays all zero if no reply is copied in, so the check below then fails.
            WaitForData(ref readbuf, 1);
            timeOutMax = 400;
            // readbuf[0] is the first payload byte, which is report index 3.
            if (readbuf[0] != 0xaa)
            {
                sendbuf[0] = 0x4b;
                sendbuf[1] = 0x4c;
                // Undoes SendData's increment so the retry carries the same sequence number, and a
                // late reply to the first packet is still accepted.
                RecieveNum--;
                SendData(sendbuf);
                WaitForData(ref readbuf, 200);
                if (readbuf[0] != 0xaa) return false;
            }
            return true;
        }
        /// <summary>
        /// Looks for product 0x5245, then runs the handshake and opens the repeater dialog on an
        /// STA thread, hiding this form.
        /// </summary>
        private void BN_AudioExtractor_Click(object sender, EventArgs e)
        {
            DeviceFound = false;
            try
            {
                usb.ProductId = 0x5245;
                // 13620 equals hex 3534, the same vendor ID as the default in the filter box.
                usb.VendorId = 13620;
                usb.CheckDevicePresent();
                
            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(exp.ToString());
            }
            // Polls DeviceFound for up to 30 × 50 ms, or 1.5 s, while sleeping on the UI thread.
            for (int i = 0; i < 30; i++)
            {
                if (DeviceFound) break;
                Thread.Sleep(50);
            }
            if (DeviceFound)
            {
                if (Link_Check() == false)
                {
                    System.Windows.Forms.MessageBox.Show("connect device fail!");
                    return;
                }
                MainThread = new Thread(new ThreadStart(MainControlThread));
                // Windows Forms dialogs need a single-threaded apartment, so the apartment is set
                // before Start.
                MainThread.SetApartmentState(ApartmentState.STA);
                MainThread.Start();
                // The form stays hidden until a dialog calls showMainPage.
                this.Hide();
            }
            else
            {
                // Without a fresh arrival, the device is still tried when the requested IDs equal
                // those stored by the last arrival.
                if((usb.ProductId == USB_PID)&&(usb.VendorId == USB_VID))
                {
                    if (Link_Check() == false)
                    {
                        System.Windows.Forms.MessageBox.Show("connect device fail!");
                        return;
                    }
                    DeviceFound = true;
                    MainThread = new Thread(new ThreadStart(MainControlThread));
                    MainThread.SetApartmentState(ApartmentState.STA);
                    MainThread.Start();
                    this.Hide();
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Not found repeater device!");
                }
            }
        }

        /// <summary>
        /// Tries two splitter product IDs: 0x5350 opens the splitter dialog in mode 0 and 0x7370
        /// opens it in mode 1. It first reuses a device already recorded by an arrival, then probes
        /// each ID in turn with the same wait, fallback and handshake as the other buttons.
        /// </summary>
        private void BN_Splitter_Click(object sender, EventArgs e)
        {
            DeviceFound = false;
            // If the last recorded device is one of the splitters, only the handshake is run; if
            // the handshake fails, detection continues below.
            if ((USB_PID == 0x5350) && (USB_VID == 13620))
            {
                if (Link_Check())
                {
                    DeviceFound = true;
                    MainThread = new Thread(new ThreadStart(SplitterThread));
                    MainThread.SetApartmentState(ApartmentState.STA);
                    MainThread.Start();
                    this.Hide();
                    return;
                }
            }
            if ((USB_PID == 0x7370) && (USB_VID == 13620))
            {
                if (Link_Check())
                {
                    DeviceFound = true;
                    MainThread = new Thread(new ThreadStart(SplitterThread_4Port));
                    MainThread.SetApartmentState(ApartmentState.STA);
                    MainThread.Start();
                    this.Hide();
                    return;
                }
            }
            
            try
            {
                usb.ProductId = 0x5350;
                usb.VendorId = 13620;
                usb.CheckDevicePresent();

            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(exp.ToString());
            }
            for (int i = 0; i < 30; i++)
            {
                if (DeviceFound) break;
                Thread.Sleep(50);
            }
            if (DeviceFound)
            {
                if (Link_Check() == false)
                {
                    System.Windows.Forms.MessageBox.Show("connect device fail!");
                    return;
                }
                MainThread = new Thread(new ThreadStart(SplitterThread));
                MainThread.SetApartmentState(ApartmentState.STA);
                MainThread.Start();
                this.Hide();
                return;
            }
            if ((usb.ProductId == USB_PID) && (usb.VendorId == USB_VID))
            {
                if (Link_Check() == false)
                {
                    System.Windows.Forms.MessageBox.Show("connect device fail!");
                    return;
                }
                DeviceFound = true;
                MainThread = new Thread(new ThreadStart(SplitterThread));
                MainThread.SetApartmentState(ApartmentState.STA);
                MainThread.Start();
                this.Hide();
                return;
            }
            // Reached only when product 0x5350 produced neither an arrival nor a stored ID match.
            try
            {
                usb.ProductId = 0x7370;
                usb.VendorId = 13620;
                usb.CheckDevicePresent();

            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(exp.ToString());
            }
            for (int i = 0; i < 30; i++)
            {
                if (DeviceFound) break;
                Thread.Sleep(50);
            }
            if (DeviceFound)
            {
                if (Link_Check() == false)
                {
                    System.Windows.Forms.MessageBox.Show("connect device fail!");
                    return;
                }
                MainThread = new Thread(new ThreadStart(SplitterThread_4Port));
                MainThread.SetApartmentState(ApartmentState.STA);
                MainThread.Start();
                this.Hide();
                return;
            }
            if ((usb.ProductId == USB_PID) && (usb.VendorId == USB_VID))
            {
                if (Link_Check() == false)
                {
                    System.Windows.Forms.MessageBox.Show("connect device fail!");
                    return;
                }
                DeviceFound = true;
                MainThread = new Thread(new ThreadStart(SplitterThread_4Port));
                MainThread.SetApartmentState(ApartmentState.STA);
                MainThread.Start();
                this.Hide();
                return;
            }


            // Shown only after both IDs have failed detection.
            System.Windows.Forms.MessageBox.Show("Not found splitter device!");
        }

        /// <summary>
        /// Same detect, handshake and launch flow as the repeater button, for product 0x4d41.
        /// </summary>
        private void BN_Matrix_Click(object sender, EventArgs e)
        {
            DeviceFound = false;
            try
            {
                usb.ProductId = 0x4d41;
                usb.VendorId = 13620;
                usb.CheckDevicePresent();

            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(exp.ToString());
            }
            for (int i = 0; i < 30; i++)
            {
                if (DeviceFound) break;
                Thread.Sleep(50);
            }
            if (DeviceFound)
            {
                if (Link_Check() == false)
                {
                    System.Windows.Forms.MessageBox.Show("connect device fail!");
                    return;
                }
                MainThread = new Thread(new ThreadStart(MatrixThread));
                MainThread.SetApartmentState(ApartmentState.STA);
                MainThread.Start();
                this.Hide();
            }
            else
            {
                if ((usb.ProductId == USB_PID) && (usb.VendorId == USB_VID))
                {
                    if (Link_Check() == false)
                    {
                        System.Windows.Forms.MessageBox.Show("connect device fail!");
                        return;
                    }
                    DeviceFound = true;
                    MainThread = new Thread(new ThreadStart(MatrixThread));
                    MainThread.SetApartmentState(ApartmentState.STA);
                    MainThread.Start();
                    this.Hide();
                    return;
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Not found matrix device!");
                }
            }
        }

        /// <summary>
        /// Launches an external updater executable from the current working directory without
        /// checking for a device.
        /// </summary>
        private void BN_FirmwareUpdate_Click(object sender, EventArgs e)
        {
            string strCurPath = Environment.CurrentDirectory;
            System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
            
            startInfo.FileName = "FirmwareWirter.exe";
            startInfo.WorkingDirectory = strCurPath;
            System.Diagnostics.Process.Start(startInfo);
        }

        /// <summary>
        /// Same detect, handshake and launch flow as the repeater button, for product 0x5357.
        /// </summary>
        private void BN_Switcher_Click(object sender, EventArgs e)
        {
            DeviceFound = false;
            try
            {
                usb.ProductId = 0x5357;
                usb.VendorId = 13620;
                usb.CheckDevicePresent();

            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(exp.ToString());
            }
            for (int i = 0; i < 30; i++)
            {
                if (DeviceFound) break;
                Thread.Sleep(50);
            }
            if (DeviceFound)
            {
                if (Link_Check() == false)
                {
                    System.Windows.Forms.MessageBox.Show("connect device fail!");
                    return;
                }
                MainThread = new Thread(new ThreadStart(SwitcherThread));
                MainThread.SetApartmentState(ApartmentState.STA);
                MainThread.Start();
                this.Hide();
            }
            else
            {
                if ((usb.ProductId == USB_PID) && (usb.VendorId == USB_VID))
                {
                    if (Link_Check() == false)
                    {
                        System.Windows.Forms.MessageBox.Show("connect device fail!");
                        return;
                    }
                    DeviceFound = true;
                    MainThread = new Thread(new ThreadStart(SwitcherThread));
                    MainThread.SetApartmentState(ApartmentState.STA);
                    MainThread.Start();
                    this.Hide();
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Not found switcher device!");
                }
            }

        }
        #region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PX_USB));
            this.usb = new UsbLibrary.UsbHidPort(this.components);
            this.ReadBoard = new System.Windows.Forms.RichTextBox();
            this.tb_send = new System.Windows.Forms.TextBox();
            this.btn_send = new System.Windows.Forms.Button();
            this.lb_messages = new System.Windows.Forms.Label();
            this.timerRead = new System.Windows.Forms.Timer(this.components);
            this.gb_filter = new System.Windows.Forms.GroupBox();
            this.btn_ok = new System.Windows.Forms.Button();
            this.lb_product = new System.Windows.Forms.Label();
            this.lb_vendor = new System.Windows.Forms.Label();
            this.tb_vendor = new System.Windows.Forms.TextBox();
            this.tb_product = new System.Windows.Forms.TextBox();
            this.BN_AudioExtractor = new System.Windows.Forms.Button();
            this.BN_Splitter = new System.Windows.Forms.Button();
            this.BN_Matrix = new System.Windows.Forms.Button();
            this.lb_message = new System.Windows.Forms.TextBox();
            this.gb_send = new System.Windows.Forms.GroupBox();
            this.BN_FirmwareUpdate = new System.Windows.Forms.Button();
            this.BN_Switcher = new System.Windows.Forms.Button();
            this.gb_filter.SuspendLayout();
            this.gb_send.SuspendLayout();
            this.SuspendLayout();
            // 
            // usb
            // 
            this.usb.DeviceFound = false;
            this.usb.ProductId = 137;
            this.usb.VendorId = 4137;
            this.usb.OnSpecifiedDeviceArrived += new System.EventHandler(this.usb_OnSpecifiedDeviceArrived);
            this.usb.OnSpecifiedDeviceRemoved += new System.EventHandler(this.usb_OnSpecifiedDeviceRemoved);
            this.usb.OnDeviceArrived += new System.EventHandler(this.usb_OnDeviceArrived);
            this.usb.OnDeviceRemoved += new System.EventHandler(this.usb_OnDeviceRemoved);
            this.usb.OnDataRecieved += new UsbLibrary.DataRecievedEventHandler(this.usb_DataRecieved);
            // 
            // ReadBoard
            // 
            this.ReadBoard.Location = new System.Drawing.Point(504, 156);
            this.ReadBoard.Name = "ReadBoard";
            this.ReadBoard.Size = new System.Drawing.Size(448, 89);
            this.ReadBoard.TabIndex = 10;
            this.ReadBoard.Text = "";
            // 
            // tb_send
            // 
            this.tb_send.Location = new System.Drawing.Point(9, 19);
            this.tb_send.Name = "tb_send";
            this.tb_send.Size = new System.Drawing.Size(429, 22);
            this.tb_send.TabIndex = 11;
            this.tb_send.Text = "4b 4c";
            // 
            // btn_send
            // 
            this.btn_send.Location = new System.Drawing.Point(365, 47);
            this.btn_send.Name = "btn_send";
            this.btn_send.Size = new System.Drawing.Size(73, 34);
            this.btn_send.TabIndex = 12;
            this.btn_send.Text = "Send";
            this.btn_send.UseVisualStyleBackColor = true;
            this.btn_send.Click += new System.EventHandler(this.btn_send_Click);
            // 
            // lb_messages
            // 
            this.lb_messages.AutoSize = true;
            this.lb_messages.Location = new System.Drawing.Point(504, 104);
            this.lb_messages.Name = "lb_messages";
            this.lb_messages.Size = new System.Drawing.Size(72, 12);
            this.lb_messages.TabIndex = 16;
            this.lb_messages.Text = "Usb Messages:";
            // 
            // timerRead
            // 
            this.timerRead.Interval = 5;
            this.timerRead.Tick += new System.EventHandler(this.timerRead_Tick);
            // 
            // gb_filter
            // 
            this.gb_filter.Controls.Add(this.btn_ok);
            this.gb_filter.Controls.Add(this.lb_product);
            this.gb_filter.Controls.Add(this.lb_vendor);
            this.gb_filter.Controls.Add(this.tb_vendor);
            this.gb_filter.Controls.Add(this.tb_product);
            this.gb_filter.ForeColor = System.Drawing.Color.Black;
            this.gb_filter.Location = new System.Drawing.Point(505, 20);
            this.gb_filter.Name = "gb_filter";
            this.gb_filter.Size = new System.Drawing.Size(428, 74);
            this.gb_filter.TabIndex = 17;
            this.gb_filter.TabStop = false;
            this.gb_filter.Text = "Filter for Device:";
            // 
            // btn_ok
            // 
            this.btn_ok.ForeColor = System.Drawing.Color.Black;
            this.btn_ok.Location = new System.Drawing.Point(322, 40);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(75, 21);
            this.btn_ok.TabIndex = 7;
            this.btn_ok.Text = "OK";
            this.btn_ok.UseVisualStyleBackColor = true;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // lb_product
            // 
            this.lb_product.AutoSize = true;
            this.lb_product.ForeColor = System.Drawing.Color.Black;
            this.lb_product.Location = new System.Drawing.Point(9, 44);
            this.lb_product.Name = "lb_product";
            this.lb_product.Size = new System.Drawing.Size(94, 12);
            this.lb_product.TabIndex = 6;
            this.lb_product.Text = "Device Product ID:";
            // 
            // lb_vendor
            // 
            this.lb_vendor.AutoSize = true;
            this.lb_vendor.ForeColor = System.Drawing.Color.Black;
            this.lb_vendor.Location = new System.Drawing.Point(9, 20);
            this.lb_vendor.Name = "lb_vendor";
            this.lb_vendor.Size = new System.Drawing.Size(93, 12);
            this.lb_vendor.TabIndex = 5;
            this.lb_vendor.Text = "Device Vendor ID:";
            // 
            // tb_vendor
            // 
            this.tb_vendor.Location = new System.Drawing.Point(114, 18);
            this.tb_vendor.Name = "tb_vendor";
            this.tb_vendor.Size = new System.Drawing.Size(189, 22);
            this.tb_vendor.TabIndex = 1;
            this.tb_vendor.Text = "3534";
            // 
            // tb_product
            // 
            this.tb_product.Location = new System.Drawing.Point(114, 42);
            this.tb_product.Name = "tb_product";
            this.tb_product.Size = new System.Drawing.Size(189, 22);
            this.tb_product.TabIndex = 2;
            this.tb_product.Text = "5350";
            // 
            // BN_AudioExtractor
            // 
            this.BN_AudioExtractor.Location = new System.Drawing.Point(14, 13);
            this.BN_AudioExtractor.Name = "BN_AudioExtractor";
            this.BN_AudioExtractor.Size = new System.Drawing.Size(103, 39);
            this.BN_AudioExtractor.TabIndex = 20;
            this.BN_AudioExtractor.Text = "Repeater";
            this.BN_AudioExtractor.UseVisualStyleBackColor = true;
            this.BN_AudioExtractor.Click += new System.EventHandler(this.BN_AudioExtractor_Click);
            // 
            // BN_Splitter
            // 
            this.BN_Splitter.Location = new System.Drawing.Point(128, 13);
            this.BN_Splitter.Name = "BN_Splitter";
            this.BN_Splitter.Size = new System.Drawing.Size(103, 39);
            this.BN_Splitter.TabIndex = 21;
            this.BN_Splitter.Text = "Splitter";
            this.BN_Splitter.UseVisualStyleBackColor = true;
            this.BN_Splitter.Click += new System.EventHandler(this.BN_Splitter_Click);
            // 
            // BN_Matrix
            // 
            this.BN_Matrix.Location = new System.Drawing.Point(14, 58);
            this.BN_Matrix.Name = "BN_Matrix";
            this.BN_Matrix.Size = new System.Drawing.Size(103, 39);
            this.BN_Matrix.TabIndex = 22;
            this.BN_Matrix.Text = "Matrix";
            this.BN_Matrix.UseVisualStyleBackColor = true;
            this.BN_Matrix.Click += new System.EventHandler(this.BN_Matrix_Click);
            // 
            // lb_message
            // 
            this.lb_message.Location = new System.Drawing.Point(505, 128);
            this.lb_message.Name = "lb_message";
            this.lb_message.ReadOnly = true;
            this.lb_message.Size = new System.Drawing.Size(430, 22);
            this.lb_message.TabIndex = 23;
            // 
            // gb_send
            // 
            this.gb_send.Controls.Add(this.tb_send);
            this.gb_send.Controls.Add(this.btn_send);
            this.gb_send.Location = new System.Drawing.Point(504, 252);
            this.gb_send.Name = "gb_send";
            this.gb_send.Size = new System.Drawing.Size(448, 92);
            this.gb_send.TabIndex = 24;
            this.gb_send.TabStop = false;
            this.gb_send.Text = "Data Send";
            // 
            // BN_FirmwareUpdate
            // 
            this.BN_FirmwareUpdate.Location = new System.Drawing.Point(344, 15);
            this.BN_FirmwareUpdate.Name = "BN_FirmwareUpdate";
            this.BN_FirmwareUpdate.Size = new System.Drawing.Size(103, 71);
            this.BN_FirmwareUpdate.TabIndex = 25;
            this.BN_FirmwareUpdate.Text = "Firmware Update";
            this.BN_FirmwareUpdate.UseVisualStyleBackColor = true;
            this.BN_FirmwareUpdate.Click += new System.EventHandler(this.BN_FirmwareUpdate_Click);
            // 
            // BN_Switcher
            // 
            this.BN_Switcher.Location = new System.Drawing.Point(128, 58);
            this.BN_Switcher.Name = "BN_Switcher";
            this.BN_Switcher.Size = new System.Drawing.Size(103, 39);
            this.BN_Switcher.TabIndex = 26;
            this.BN_Switcher.Text = "Switcher";
            this.BN_Switcher.UseVisualStyleBackColor = true;
            this.BN_Switcher.Click += new System.EventHandler(this.BN_Switcher_Click);
            // 
            // PX_USB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(477, 115);
            this.Controls.Add(this.BN_Switcher);
            this.Controls.Add(this.BN_FirmwareUpdate);
            this.Controls.Add(this.gb_send);
            this.Controls.Add(this.lb_message);
            this.Controls.Add(this.BN_Matrix);
            this.Controls.Add(this.BN_Splitter);
            this.Controls.Add(this.BN_AudioExtractor);
            this.Controls.Add(this.gb_filter);
            this.Controls.Add(this.lb_messages);
            this.Controls.Add(this.ReadBoard);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "PX_USB";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PX tool   v1.0.17";
            this.gb_filter.ResumeLayout(false);
            this.gb_filter.PerformLayout();
            this.gb_send.ResumeLayout(false);
            this.gb_send.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
