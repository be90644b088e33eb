/*
 * Shows a marquee progress dialog with a message and an optional cancel button. The caller passes
 * the title to the constructor, updates the text with SetMessage and polls IsCanceled, since
 * clicking cancel only sets that flag and disables the button. The close command is removed from
 * the system menu, so the title bar cannot dismiss the dialog.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ScoreContactReport
{
	public partial class WaitingForm : Form
	{
		public bool IsCanceled { get; private set; }

		[DllImport("user32.dll")]
		private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

		[DllImport("user32.dll")]
		private static extern bool RemoveMenu(IntPtr hMenu, uint uPosition, uint uFlags);

		public WaitingForm(string _strTitle)
		{
			InitializeComponent();

			this.Text = _strTitle;

			// 閉じるボタンを削除
			IntPtr menu = GetSystemMenu(this.Handle, false);
			RemoveMenu(menu, 5, 0x400); // MF_BYPOSITION
			RemoveMenu(menu, 0xF060, 0x0); // SC_CLOSE

			IsCanceled = false;
		}

		private void WaitingForm_Load(object sender, EventArgs e)
		{
			try
			{
				// Centers the dialog over Owner; with no owner the designer's CenterParent
				// placement stays. When the cancel button is hidden, the form shrinks by its height.
				if (Owner != null)
				{
					Left = Owner.Left + (Owner.Width - this.Width) / 2;
					Top = Owner.Top + (Owner.Height - this.Height) / 2;
				}
				if (!btnCancel.Visible)
				{
					this.Height -= btnCancel.Height;
				}
			}
			catch { }
		}

		public void SetMessage(string _strMsg)
		{
			lblMessage.Text = _strMsg;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			try
			{
				btnCancel.Enabled = false;
				IsCanceled = true;
			}
			catch { }
		}
	}
}
