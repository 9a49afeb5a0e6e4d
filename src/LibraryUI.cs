/*
 * A list box of library item names that reports selection changes by index, and a text-box control
 * that holds an item name.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace LibraryUI
{
	public interface ILibraryUserControl : IWin32Window
	{
		event Action<int> ItemSelected;

		void ReloadSelectionList(ArrayList list, int iIndexToSelect);
	}

	// The list of the library's items.
	public class LibraryUserControl : UserControl, ILibraryUserControl
	{
		private readonly ListBox m_listBox = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false, Name = "m_listBox" };

		public event Action<int> ItemSelected;

		public LibraryUserControl()
		{
			Controls.Add(m_listBox);
			// Reports -1 when nothing is selected.
			m_listBox.SelectedIndexChanged += delegate { ItemSelected?.Invoke(m_listBox.SelectedIndex); };
		}

		public virtual void ReloadSelectionList(ArrayList list, int iIndexToSelect)
		{
			m_listBox.Items.Clear();
			m_listBox.Items.AddRange(list.ToArray());
			// An index past the end selects nothing; setting SelectedIndex raises ItemSelected
			// when it changes, so the controller's model index follows.
			m_listBox.SelectedIndex = iIndexToSelect < list.Count ? iIndexToSelect : -1;
		}
	}

	public interface INameUserControl
	{
		string ItemName { get; set; }
	}

	public class NameUserControl : UserControl, INameUserControl
	{
		private readonly TextBox m_txtName = new TextBox { Dock = DockStyle.Fill };

		public NameUserControl()
		{
			Controls.Add(m_txtName);
		}

		public string ItemName { get { return m_txtName.Text; } set { m_txtName.Text = value; } }
	}
}
