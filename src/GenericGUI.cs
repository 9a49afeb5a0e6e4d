/*
 * Wraps message boxes and file and form dialogs so each opens modal over the one owner window
 * given at construction; every method is virtual, so a subclass can replace any popup.
 */
using System;
using System.Windows.Forms;

namespace GenericGUI
{
	// Shows messages and dialogs over the owner window.
	public class Shower
	{
		private readonly IWin32Window m_owner;

		public Shower(IWin32Window owner)
		{
			m_owner = owner;
		}

		public virtual void PopupErrorMessageBox(Exception ex)
		{
			MessageBox.Show(m_owner, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public virtual void PopupMessageBox(string message)
		{
			MessageBox.Show(m_owner, message);
		}

		public virtual bool PopupYesNoMessageBox(string message, string title)
		{
			// True only when Yes is chosen.
			return MessageBox.Show(m_owner, message, title, MessageBoxButtons.YesNo) == DialogResult.Yes;
		}

		public virtual DialogResult PopupDialogAndBlock(Form form)
		{
			// Blocks until the form closes and hands back its DialogResult.
			return form.ShowDialog(m_owner);
		}

		// The file chosen, or null when the dialog is cancelled.
		public virtual string PopupExportFileDialogWithDefaultFileName(string filter, string fileName)
		{
			SaveFileDialog dialog = new SaveFileDialog { Filter = filter, FileName = fileName };
			return dialog.ShowDialog(m_owner) == DialogResult.OK ? dialog.FileName : null;
		}

		public virtual string PopupImportFileDialog(string filter, string libraryType, string folder)
		{
			// The title reads e.g. "Import Profile Chart"; as with export, cancelling gives null.
			OpenFileDialog dialog = new OpenFileDialog { Filter = filter, Title = "Import " + libraryType, InitialDirectory = folder };
			return dialog.ShowDialog(m_owner) == DialogResult.OK ? dialog.FileName : null;
		}
	}
}
