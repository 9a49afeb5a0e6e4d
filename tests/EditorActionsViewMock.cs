/*
 * Holds each Enabled flag in a plain auto-property that a test can read back, and declares the
 * seven click events without raising any of them.
 */
using System;
using ATSIICore.Editors;

namespace ProfileTargetEditor
{
	public class EditorActionsViewMock : IEditorActionsView
	{
		public bool CreateEnabled { get; set; }
		public bool EditEnabled { get; set; }
		public bool DuplicateEnabled { get; set; }
		public bool DeleteEnabled { get; set; }
		public bool RenameEnabled { get; set; }
		public bool ExportEnabled { get; set; }
		public bool ImportEnabled { get; set; }

		public event EventHandler CreateClick;
		public event EventHandler EditClick;
		public event EventHandler DuplicateClick;
		public event EventHandler DeleteClick;
		public event EventHandler RenameClick;
		public event EventHandler ExportClick;
		public event EventHandler ImportClick;
	}
}
