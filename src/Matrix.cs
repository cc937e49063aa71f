using System.Windows.Forms;

namespace USB_DEMO
{
	/// <summary>
	/// Control window of the matrix, opened by the start window after the handshake. Closing it
	/// brings the hidden start window back.
	/// </summary>
	public class Matrix : System.Windows.Forms.Form
	{
		private PX_USB mainPage;

		public Matrix(PX_USB mainPage)
		{
			InitializeComponent();
			this.mainPage = mainPage;
		}

		private void Matrix_FormClosed(object sender, FormClosedEventArgs e)
		{
			mainPage.showMainPage();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// Matrix
			// 
			this.ClientSize = new System.Drawing.Size(477, 115);
			this.Name = "Matrix";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Matrix";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Matrix_FormClosed);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
