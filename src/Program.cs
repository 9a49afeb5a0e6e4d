/*
 * Starts the editor: Main makes sure the per-user settings folder exists, and JoinMainForm puts
 * the chart list and the action buttons into a bare window. It then hands them to a controller,
 * along with the chart store, the INI settings and a shower tied to that window, and after that
 * the message loop runs.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ATSIICore;
using ATSIICore.ColorLibrary;
using ATSIICore.Editors;
using ATSIICore.Profiling;
using ATSIICore.Util;
using GenericGUI;
using LibraryUI;
using XRite.Help.UI;
using XRite.Utility.IniFile;

namespace ProfileTargetEditor
{
	public static class Program
	{
		[STAThread]
		public static void Main()
		{
			string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ProfileTargetEditor");
			Directory.CreateDirectory(folder);
			Form mainForm = new Form { Text = "Profile Target Editor", ClientSize = new Size(480, 320) };
			JoinMainForm(mainForm, new ProfilingTargetDataSourceFactory(), new INIFileFactory(Path.Combine(folder, "ProfileTargetEditor.ini")), new Shower(mainForm));
			Application.Run(mainForm);
		}

		// Puts the list of charts and the editor's actions into the main window and joins them to the store.
		public static void JoinMainForm(Form mainForm, ProfilingTargetDataSourceFactory targetDataSourceFactory, IINIFileFactory iniFileFactory, Shower shower)
		{
			ATS2IniFile ats2INIFile = new ATS2IniFile(iniFileFactory);
			LibraryUserControl userControl = new LibraryUserControl { Dock = DockStyle.Fill };
			EditorActionsView actionsView = new EditorActionsView { Dock = DockStyle.Right };
			// Added before the actions view because WinForms docks the last-added control first,
			// so the actions view takes its strip on the right and the list fills what is left.
			mainForm.Controls.Add(userControl);
			mainForm.Controls.Add(actionsView);
			new ProfileTargetEditorController(userControl, actionsView, new ProfileTargetEditorModel(targetDataSourceFactory, new ColorDataSourceFactory(), ats2INIFile), shower, new HelpEvent(), ats2INIFile, new InstrumentOptions(iniFileFactory), new PressToolOptionsFromIniFile(iniFileFactory));
		}
	}
}
