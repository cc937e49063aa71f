using System.Windows.Forms;

namespace USB_DEMO
{
	/// <summary>
	/// Control window of the switcher, opened by the start window after the handshake. Closing it
	/// brings the hidden start window back.
	/// </summary>
	public class Switcher : System.Windows.Forms.Form
	{
		private PX_USB mainPage;

		public Switcher(PX_USB mainPage)
		{
			InitializeComponent();
			this.mainPage = mainPage;
		}

		private void Switcher_FormClosed(object sender, FormClosedEventArgs e)
		{
			mainPage.showMainPage();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// Switcher
			// 
			this.ClientSize = new System.Drawing.Size(477, 115);
			this.Name = "Switcher";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Switcher";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Switcher_FormClosed);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
