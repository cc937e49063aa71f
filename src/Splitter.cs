using System.Windows.Forms;

namespace USB_DEMO
{
	/// <summary>
	/// Control window of the splitter, opened by the start window after the handshake. Closing it
	/// brings the hidden start window back.
	/// </summary>
	public class Splitter : System.Windows.Forms.Form
	{
		private PX_USB mainPage;

		public Splitter(PX_USB mainPage, int mode)
		{
			InitializeComponent();
			this.mainPage = mainPage;
			// Mode 1 is the 4-port splitter (product ID 0x7370).
			if (mode == 1) this.Text = "Splitter 4-Port";
		}

		private void Splitter_FormClosed(object sender, FormClosedEventArgs e)
		{
			mainPage.showMainPage();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// Splitter
			// 
			this.ClientSize = new System.Drawing.Size(477, 115);
			this.Name = "Splitter";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Splitter";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Splitter_FormClosed);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
