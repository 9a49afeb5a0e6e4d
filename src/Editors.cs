/*
 * Defines the seven library actions as enable flags and click events, and a vertical panel of
 * buttons that implements them. Each property and event forwards straight to its own button, so a
 * presenter working through IEditorActionsView drives real buttons without seeing them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ATSIICore.Editors
{
	public enum EEditorType
	{
		ProfileTargetEditor
	}

	public interface IEditorActionsView
	{
		/// <summary>
		/// Each Enabled property pairs with the Click event of the same action.
		/// </summary>
		bool CreateEnabled { get; set; }
		bool EditEnabled { get; set; }
		bool DuplicateEnabled { get; set; }
		bool DeleteEnabled { get; set; }
		bool RenameEnabled { get; set; }
		bool ExportEnabled { get; set; }
		bool ImportEnabled { get; set; }

		event EventHandler CreateClick;
		event EventHandler EditClick;
		event EventHandler DuplicateClick;
		event EventHandler DeleteClick;
		event EventHandler RenameClick;
		event EventHandler ExportClick;
		event EventHandler ImportClick;
	}

	// The editor's buttons, one an action.
	public class EditorActionsView : FlowLayoutPanel, IEditorActionsView
	{
		/// <summary>
		/// Field initializers run before the constructor body, so all buttons exist when they are
		/// added below.
		/// </summary>
		private readonly Button m_btnCreate = NewButton("Create");
		private readonly Button m_btnEdit = NewButton("Edit");
		private readonly Button m_btnDuplicate = NewButton("Duplicate");
		private readonly Button m_btnDelete = NewButton("Delete");
		private readonly Button m_btnRename = NewButton("Rename");
		private readonly Button m_btnExport = NewButton("Export");
		private readonly Button m_btnImport = NewButton("Import");

		public EditorActionsView()
		{
			FlowDirection = FlowDirection.TopDown;
			Width = 120;
			// With a top-down flow the buttons stack in this order, Create at the top.
			Controls.AddRange(new Control[] { m_btnCreate, m_btnEdit, m_btnDuplicate, m_btnDelete, m_btnRename, m_btnExport, m_btnImport });
		}

		public bool CreateEnabled { get { return m_btnCreate.Enabled; } set { m_btnCreate.Enabled = value; } }
		public bool EditEnabled { get { return m_btnEdit.Enabled; } set { m_btnEdit.Enabled = value; } }
		public bool DuplicateEnabled { get { return m_btnDuplicate.Enabled; } set { m_btnDuplicate.Enabled = value; } }
		public bool DeleteEnabled { get { return m_btnDelete.Enabled; } set { m_btnDelete.Enabled = value; } }
		public bool RenameEnabled { get { return m_btnRename.Enabled; } set { m_btnRename.Enabled = value; } }
		public bool ExportEnabled { get { return m_btnExport.Enabled; } set { m_btnExport.Enabled = value; } }
		public bool ImportEnabled { get { return m_btnImport.Enabled; } set { m_btnImport.Enabled = value; } }

		/// <summary>
		/// Handlers go onto the button's own Click, so they get the Button as sender and stay
		/// attached until removed through the matching remove accessor.
		/// </summary>
		public event EventHandler CreateClick { add { m_btnCreate.Click += value; } remove { m_btnCreate.Click -= value; } }
		public event EventHandler EditClick { add { m_btnEdit.Click += value; } remove { m_btnEdit.Click -= value; } }
		public event EventHandler DuplicateClick { add { m_btnDuplicate.Click += value; } remove { m_btnDuplicate.Click -= value; } }
		public event EventHandler DeleteClick { add { m_btnDelete.Click += value; } remove { m_btnDelete.Click -= value; } }
		public event EventHandler RenameClick { add { m_btnRename.Click += value; } remove { m_btnRename.Click -= value; } }
		public event EventHandler ExportClick { add { m_btnExport.Click += value; } remove { m_btnExport.Click -= value; } }
		public event EventHandler ImportClick { add { m_btnImport.Click += value; } remove { m_btnImport.Click -= value; } }

		private static Button NewButton(string text)
		{
			// The name equals the text, e.g. "Delete", so a button can be found by name; 100 wide
			// fits the 120-wide panel.
			return new Button { Text = text, Name = text, Size = new Size(100, 30) };
		}
	}
}
