/*
 * Backs the profile chart library with ProfilingTargetDataSourceFactory and runs the creating and
 * editing of a chart. Both go through LaunchSetup, which shows the ink chooser and then the second
 * set-up page on the same ProfilingTargetItem; the chart is written only when the second page was
 * saved. Item names come from the store's file names, so each reload re-reads the folder.
 */
using System;
using System.Windows.Forms;
using ATSIICore;
using ATSIICore.ColorLibrary;
using ATSIICore.Library.Model;
using ATSIICore.Profiling;
using ATSIICore.UI;
using ColorBar;
using ColorLibrary.UI;
using ProfileTargetEditor.Create;
using XRite.UI.TigerStudio.Dialogs;

namespace ProfileTargetEditor
{
	// The library of profile charts over their store, and the launch of a chart's set-up.
	public class ProfileTargetEditorModel : LibraryModel
	{
		private readonly ProfilingTargetDataSourceFactory m_targetDataSourceFactory;
		private readonly ColorDataSourceFactory m_colorDataSourceFactory;
		private readonly ATS2IniFile _ats2INIFile;

		/// <summary>
		/// No settings file is given here, so the ink presenter gets null for it.
		/// </summary>
		public ProfileTargetEditorModel() : this(new ProfilingTargetDataSourceFactory(), new ColorDataSourceFactory(), null)
		{
		}

		public ProfileTargetEditorModel(ProfilingTargetDataSourceFactory targetDataSourceFactory, ColorDataSourceFactory colorDataSourceFactory, ATS2IniFile ats2INIFile)
		{
			m_targetDataSourceFactory = targetDataSourceFactory;
			m_colorDataSourceFactory = colorDataSourceFactory;
			_ats2INIFile = ats2INIFile;
		}

		public override string GetLibraryType()
		{
			return "Profile Chart";
		}

		public override void ReloadItemNames()
		{
			// Replaces the list, so an old ItemListIndex may now point past the end or at another
			// name.
			m_itemNames = m_targetDataSourceFactory.GetTargetNames();
		}

		public override void RemoveSelectedItem()
		{
			m_targetDataSourceFactory.DeleteTarget((string)GetItemNames()[ItemListIndex]);
			// Reset because the deleted name no longer exists in the store.
			ItemListIndex = -1;
		}

		public override void RenameSelectedItem(string strNewName)
		{
			// Read under the old name; after the save under the new one, RemoveSelectedItem
			// deletes the old file, since the list still holds the old name at ItemListIndex.
			// Renaming "A" to "B" writes B.xml, then deletes A.xml.
			ProfilingTargetItem target = GetProfilingSelectedTarget();
			target.Name = strNewName;
			m_targetDataSourceFactory.SaveTarget(target);
			RemoveSelectedItem();
		}

		public virtual ProfilingTargetItem GetProfilingSelectedTarget()
		{
			return m_targetDataSourceFactory.ReadTarget((string)GetItemNames()[ItemListIndex]);
		}

		// Stores a new chart; false when a chart of that name is stored already.
		public virtual bool WriteProfilingTarget(ProfilingTargetItem target)
		{
			if (m_targetDataSourceFactory.GetTargetNames().Contains(target.Name))
			{
				return false;
			}
			m_targetDataSourceFactory.SaveTarget(target);
			return true;
		}

		public virtual void LaunchCreate(IWin32Window window, ProfilingTargetItem item)
		{
			FrmEditName editName = new FrmEditName();
			editName.TitleText = string.Format(ResourceBundleProfileTargetEditor.GetResourceBundleProfileTargetEditor().GetString("Create {0}"), GetLibraryType());
			editName.Load += delegate { editName.FireEditBoxClick(); };
			if (editName.ShowDialog(window) != DialogResult.OK)
			{
				return;
			}
			// Problems are thrown, not shown, so the caller has to catch them.
			if (editName.ItemName.Trim().Length == 0)
			{
				throw new Exception(ResourceBundleProfileTargetEditor.GetResourceBundleProfileTargetEditor().GetString("Please enter a name."));
			}
			if (m_targetDataSourceFactory.GetTargetNames().Contains(editName.ItemName))
			{
				throw new Exception(string.Format(ResourceBundleProfileTargetEditor.GetResourceBundleProfileTargetEditor().GetString("The database already contains a Profile Chart named {0}."), editName.ItemName));
			}
			// Set before set-up so the second page's title and the saved file both use the new
			// name.
			item.Name = editName.ItemName;
			if (LaunchSetup(window, item))
			{
				WriteProfilingTarget(item);
			}
		}

		public virtual void LaunchEdit(IWin32Window window, ProfilingTargetItem item)
		{
			if (LaunchSetup(window, item))
			{
				// Written under item.Name, replacing the stored chart of that name.
				m_targetDataSourceFactory.SaveTarget(item);
			}
		}

		// The ink chooser, then the second page; true when the chart was saved on both.
		private bool LaunchSetup(IWin32Window window, ProfilingTargetItem item)
		{
			InkChooserForm inkChooser = new InkChooserForm();
			new InkColorChangerProfilingPresenter(inkChooser, item, new ColorLibraryModel(m_colorDataSourceFactory), new ProfilingInkUnitLabeler(item), new InkColorChangerModel(), new ColorLibraryControllerConstructor(), new InkColorChangerConstructor(), m_colorDataSourceFactory, _ats2INIFile);
			if (inkChooser.ShowDialog(window) != DialogResult.OK)
			{
				// Cancelling the ink chooser ends set-up before the second page is shown.
				return false;
			}
			return new ProfileTargetSecondCreatePresenter(new DlgProfileTargetSecondCreate(), item).ShowDialog(window);
		}
	}
}
