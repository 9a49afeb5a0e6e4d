/*
 * Base controller and model for a library editor: the controller binds an IEditorActionsView and
 * an ILibraryUserControl to a LibraryModel, which holds the item names and the selected index.
 * Each click runs a handler a subclass supplies, and selecting a list item stores its index in the
 * model and refreshes which buttons are enabled. Rename is done here: it asks for a name checked
 * by GetGoodItemNameInformation, renames through the model and reloads the list.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using ATSIICore.Editors;
using ATSIICore.Library.Model;
using ATSIICore.Util;
using GenericGUI;
using LibraryUI;
using XRite.Help.UI;
using XRite.UI.TigerStudio.Dialogs;

namespace ATSIICore.Library
{
	// The editor of a library: its list of items and its actions.
	public abstract class LibraryController
	{
		protected readonly ILibraryUserControl m_userControl;
		protected readonly LibraryModel m_model;
		protected readonly Shower m_shower;
		protected readonly ATS2IniFile _ats2INIFile;
		private readonly IEditorActionsView m_actionsView;

		protected LibraryController(ILibraryUserControl userControl, IEditorActionsView actionsView, LibraryModel model, Shower shower, HelpEvent helpEvent, ATS2IniFile ats2INIFile, InstrumentOptions instrumentOptions, IMeasurementOptions measurementOptions)
		{
			m_userControl = userControl;
			m_actionsView = actionsView;
			m_model = model;
			m_shower = shower;
			_ats2INIFile = ats2INIFile;
			actionsView.CreateClick += delegate { CreateEventHandler(); };
			actionsView.EditClick += delegate { EditEventHandler(); };
			actionsView.DuplicateClick += delegate { DuplicateEventHandler(); };
			actionsView.DeleteClick += delegate { DeleteEventHandler(); };
			actionsView.RenameClick += delegate { RenameEventHandler(); };
			actionsView.ExportClick += delegate { ExportEventHandler(); };
			actionsView.ImportClick += delegate { ImportEventHandler(); };
			// The list reports -1 when it loses its selection, which disables the actions that
			// need an item.
			userControl.ItemSelected += delegate(int index)
			{
				m_model.ItemListIndex = index;
				RefreshWidgetsEnabled();
			};
			// Runs in the base constructor, before any subclass constructor body; these two
			// methods use only fields set above.
			ReloadSelectionList();
			RefreshWidgetsEnabled();
		}

		protected abstract bool IsMatchingEditorType(EEditorType editorType);
		protected abstract string CreateEventHandler();
		protected abstract void EditEventHandler();
		protected abstract void DuplicateEventHandler();
		protected abstract void DeleteEventHandler();
		protected abstract void ExportEventHandler();
		protected abstract void ImportEventHandler();

		protected virtual void RenameEventHandler()
		{
			if (m_model.IsItemSelectionListSelected)
			{
				FrmEditName editName = new FrmEditName();
				editName.ItemName = m_model.GetItemNames()[m_model.ItemListIndex] as string;
				editName.TitleText = "Rename " + m_model.GetLibraryType();
				editName.Load += delegate { editName.FireEditBoxClick(); };
				try
				{
					// A refused name shows its message and leaves the item unchanged; a failure in
					// the rename itself is shown by the catch below.
					if (GetGoodItemNameInformation(editName))
					{
						m_model.RenameSelectedItem(editName.ItemName);
					}
				}
				catch (Exception ex)
				{
					m_shower.PopupErrorMessageBox(ex);
				}
				// Reloaded even after a cancel or a failure, so the list shows what the store now
				// holds.
				ReloadSelectionList();
				RefreshWidgetsEnabled();
			}
		}

		protected void ReloadSelectionList()
		{
			m_model.ReloadItemNames();
			m_userControl.ReloadSelectionList(m_model.GetItemNames(), m_model.ItemListIndex);
		}

		protected void RefreshWidgetsEnabled()
		{
			bool bSelected = m_model.IsItemSelectionListSelected;
			// Create and Import need no selection; the other five need an item selected.
			m_actionsView.CreateEnabled = true;
			m_actionsView.ImportEnabled = true;
			m_actionsView.EditEnabled = bSelected;
			m_actionsView.DuplicateEnabled = bSelected;
			m_actionsView.DeleteEnabled = bSelected;
			m_actionsView.RenameEnabled = bSelected;
			m_actionsView.ExportEnabled = bSelected;
		}

		// Shows the name dialog; true when it gives a name that is not empty and not in the library.
		protected virtual bool GetGoodItemNameInformation(INameUserControl nameControl)
		{
			// Shown as a Form, so the control passed in must derive from Form or the cast throws
			// InvalidCastException.
			if (m_shower.PopupDialogAndBlock((Form)nameControl) != DialogResult.OK)
			{
				return false;
			}
			// Whitespace-only names are refused, but an accepted name is kept as typed, spaces
			// included.
			if (nameControl.ItemName.Trim().Length == 0)
			{
				m_shower.PopupMessageBox("Please enter a name.");
				return false;
			}
			// An exact, case-sensitive match, so on a rename, keeping the current name is refused
			// too.
			if (m_model.GetItemNames().Contains(nameControl.ItemName))
			{
				m_shower.PopupMessageBox(string.Format("A {0} named {1} already exists.", m_model.GetLibraryType(), nameControl.ItemName));
				return false;
			}
			return true;
		}
	}
}

namespace ATSIICore.Library.Model
{
	public abstract class LibraryModel
	{
		protected ArrayList m_itemNames = new ArrayList();
		private int m_iItemListIndex = -1;

		public virtual bool IsItemSelectionListSelected
		{
			// False for -1 and for an index left past the end after the names shrink.
			get { return ItemListIndex >= 0 && ItemListIndex < GetItemNames().Count; }
		}

		public virtual int ItemListIndex
		{
			get { return m_iItemListIndex; }
			set { m_iItemListIndex = value; }
		}

		public virtual ArrayList GetItemNames()
		{
			return m_itemNames;
		}

		public abstract void ReloadItemNames();
		public abstract void RemoveSelectedItem();
		public abstract void RenameSelectedItem(string strNewName);
		public abstract string GetLibraryType();

		public virtual bool CanRemoveLibraryItem(string strName)
		{
			return true;
		}

		public virtual string GetFileFilterString(bool bImport)
		{
			string filter = GetLibraryType() + " (*.xml)|*.xml";
			// For "Profile Chart" the import filter is "Profile Chart (*.xml)|*.xml|All files
			// (*.*)|*.*"; export gets only the first pair.
			return bImport ? filter + "|All files (*.*)|*.*" : filter;
		}
	}
}
