using System.Windows.Forms;

namespace USB_DEMO
{
	/// <summary>
	/// Control window of the repeater, opened by the start window after the handshake. Closing it
	/// brings the hidden start window back.
	/// </summary>
	public class AudioExtrator : System.Windows.Forms.Form
	{
		private PX_USB mainPage;

		public AudioExtrator(PX_USB mainPage)
		{
			InitializeComponent();
			this.mainPage = mainPage;
		}

		private void AudioExtrator_FormClosed(object sender, FormClosedEventArgs e)
		{
			mainPage.showMainPage();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// AudioExtrator
			// 
			this.ClientSize = new System.Drawing.Size(477, 115);
			this.Name = "AudioExtrator";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Repeater";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AudioExtrator_FormClosed);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
