// Stand-in for the maker's dialogs (XRite.UI.Scalable.Form, XRite.UI.TigerStudio): a dialog template
// with close, cancel and help, and the name dialog.
using System;
using System.Drawing;
using System.Windows.Forms;
using LibraryUI;
using XRite.UI.Scalable.Control;
using XRite.UI.TigerStudio.Buttons;

namespace XRite.UI.Scalable.Form
{
	public delegate void OnHelpEvent(object sender, EventArgs e);

	public class DlgTemplate : System.Windows.Forms.Form
	{
		protected ScalableLabel m_lblClose;
		protected ScalableLabel m_lblAdmin;
		protected ScalableLabel m_lblCancel;
		protected ScalableLabel m_lblHelp;
		protected ScalableLabel m_lblInfo;
		protected BtnMediumWidth m_btnClose;
		protected BtnMediumWidth m_btnCancel;

		public event OnHelpEvent eOnHelpEvent;

		public DlgTemplate()
		{
			m_lblInfo = new ScalableLabel { Name = "m_lblInfo", Location = new Point(16, 12), Height = 40, XRiteFontSize = EFontSize.Large };
			m_lblAdmin = new ScalableLabel { Name = "m_lblAdmin", Visible = false };
			m_lblCancel = new ScalableLabel { Name = "m_lblCancel", Visible = false };
			m_lblClose = new ScalableLabel { Name = "m_lblClose", Visible = false };
			m_lblHelp = new ScalableLabel { Name = "m_lblHelp", Text = "Help", ForeColor = Color.Blue, Cursor = Cursors.Hand, TextAlign = ContentAlignment.MiddleCenter, Size = new Size(100, 40) };
			m_btnCancel = new BtnMediumWidth { Name = "m_btnCancel", Text = "Cancel", Size = new Size(100, 40) };
			m_btnClose = new BtnMediumWidth { Name = "m_btnClose", Text = "Close", Size = new Size(100, 40) };
			Controls.AddRange(new System.Windows.Forms.Control[] { m_lblInfo, m_lblAdmin, m_lblCancel, m_lblClose, m_lblHelp, m_btnCancel, m_btnClose });
			m_btnCancel.Click += delegate { Close(); };
			m_btnClose.Click += delegate { Close(); };
			m_lblHelp.Click += delegate(object sender, EventArgs e) { eOnHelpEvent?.Invoke(this, e); };
			StartPosition = FormStartPosition.CenterScreen;
		}

		public string TitleText { get { return m_lblInfo.Text; } set { m_lblInfo.Text = Text = value; } }
		public bool ShowHelpButton { get { return m_lblHelp.Visible; } set { m_lblHelp.Visible = value; } }

		// The dialog's size, with the title above and Cancel, Help and Close below.
		public Size SizeOfDialog
		{
			get { return ClientSize; }
			set
			{
				ClientSize = value;
				m_lblInfo.Width = value.Width - 32;
				m_btnCancel.Location = new Point(16, value.Height - 56);
				m_lblHelp.Location = new Point(value.Width / 2 - 50, value.Height - 56);
				m_btnClose.Location = new Point(value.Width - 116, value.Height - 56);
			}
		}

		// Shrinks the dialog, with its controls, until it fits the screen.
		protected void AdjustFormToUsersResolution()
		{
			Rectangle screen = Screen.PrimaryScreen.WorkingArea;
			float factor = Math.Min(screen.Width * 0.95f / Width, screen.Height * 0.95f / Height);
			if (factor < 1f)
			{
				Scale(new SizeF(factor, factor));
			}
		}
	}
}

namespace XRite.UI.TigerStudio.Buttons
{
	public interface IEditBox
	{
		void FireEditBoxClick();
	}
}

namespace XRite.UI.TigerStudio.Dialogs
{
	public class FrmEditName : System.Windows.Forms.Form, INameUserControl, IEditBox
	{
		private readonly TextBox m_txtName = new TextBox { Bounds = new Rectangle(12, 12, 260, 24), Name = "m_txtName" };

		public FrmEditName()
		{
			Button ok = new Button { Text = "OK", Name = "m_btnOK", DialogResult = DialogResult.OK, Location = new Point(116, 48) };
			Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(197, 48) };
			Controls.AddRange(new System.Windows.Forms.Control[] { m_txtName, ok, cancel });
			AcceptButton = ok;
			CancelButton = cancel;
			ClientSize = new Size(284, 84);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
		}

		public string ItemName { get { return m_txtName.Text; } set { m_txtName.Text = value; } }
		public string TitleText { get { return Text; } set { Text = value; } }

		public void FireEditBoxClick()
		{
			ActiveControl = m_txtName;
			m_txtName.SelectAll();
		}
	}
}
