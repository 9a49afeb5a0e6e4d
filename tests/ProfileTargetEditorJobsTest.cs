/*
 * Drives the chart editor through a shown main window built by Program.JoinMainForm, over a chart
 * store in a fresh temporary folder and settings kept in memory. Each modal dialog is answered by
 * a handler queued with WhenShown before the click that opens it, and the test checks the store,
 * the list and the recorded messages as soon as that click returns. UserShower replaces message
 * boxes and file pickers, and a failure inside a handler is reported by TearDown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;
using ATSIICore.Profiling;
using ATSIICore.Targets;
using ATSIICore.UI;
using GenericGUI;
using NUnit.Framework;
using ProfileTargetEditor.Create;
using XRite.UI.TigerStudio.Dialogs;
using XRite.Utility.IniFile;

namespace ProfileTargetEditor
{
	// The jobs, tried as a user would: the main window as Program joins it, over a store in the test's own folder.
	[TestFixture]
	public class ProfileTargetEditorJobsTest
	{
		/// <summary>
		/// Logs every message, yes/no question and default export file name in Messages, in the
		/// order they come, and answers with YesNoAnswer and FileName as the test last set them, so
		/// no real window opens.
		/// </summary>
		private class UserShower : Shower
		{
			public readonly List<string> Messages = new List<string>();
			public bool YesNoAnswer;
			public string FileName;
			public string ImportFolder;

			public UserShower() : base(null) { }
			public override void PopupErrorMessageBox(Exception ex) { Messages.Add(ex.Message); }
			public override void PopupMessageBox(string message) { Messages.Add(message); }
			public override bool PopupYesNoMessageBox(string message, string title) { Messages.Add(message); return YesNoAnswer; }
			public override string PopupExportFileDialogWithDefaultFileName(string filter, string fileName) { Messages.Add(fileName); return FileName; }
			/// <summary>
			/// The import picker logs no message; it keeps the folder it was offered so a test can
			/// check where importing starts.
			/// </summary>
			public override string PopupImportFileDialog(string filter, string libraryType, string folder) { ImportFolder = folder; return FileName; }
		}

		/// <summary>
		/// Marked Serializable so SoapFormatter can write it into a file; Built turns true only if
		/// something deserializes it, which lets the import test check that the importer never
		/// rebuilt it.
		/// </summary>
		[Serializable]
		private class NotAChart
		{
			public static bool Built;

			[OnDeserialized]
			private void OnDeserialized(StreamingContext context) { Built = true; }
		}

		private string m_folder;
		private ProfilingTargetDataSourceFactory m_store;
		private UserShower m_shower;
		private Form m_mainForm;
		/// <summary>
		/// Static because WhenShown is static and its handlers run from Application.Idle, outside
		/// any test method; SetUp clears it, since it outlives each test.
		/// </summary>
		private static Exception s_failure;

		[SetUp]
		public void SetUp()
		{
			m_folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			m_store = new ProfilingTargetDataSourceFactory(Path.Combine(m_folder, "Charts"));
			// A carries data to check later (limit 250, spots Orange, Gold, Green); B keeps its
			// defaults.
			m_store.SaveTarget(new ProfilingTargetItem { Name = "A", PreInkLimit = 250, SpotColors = new[] { new SpotColor(0, "Spot Colors", "Orange"), new SpotColor(1, "Spot Colors", "Gold"), new SpotColor(2, "Spot Colors", "Green") } });
			m_store.SaveTarget(new ProfilingTargetItem { Name = "B" });
			m_shower = new UserShower();
			m_mainForm = new Form();
			Program.JoinMainForm(m_mainForm, m_store, new TestingINIFileFactory(), m_shower);
			// Shown because Button.PerformClick raises Click only when the button can be selected,
			// which needs it visible as well as enabled.
			m_mainForm.Show();
			s_failure = null;
		}

		[TearDown]
		public void TearDown()
		{
			m_mainForm.Close();
			Directory.Delete(m_folder, true);
			// Asserted last so the window is closed and the folder removed even when a dialog
			// handler failed.
			Assert.IsNull(s_failure);
		}

		/// <summary>
		/// Searches all nested controls by Name and takes the first match; no match throws
		/// IndexOutOfRangeException and a wrong type throws InvalidCastException, and either one
		/// fails the test.
		/// </summary>
		private static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true)[0];
		}

		private void Click(string action)
		{
			// Action buttons are named after their action, as in "Create"; clicking a disabled one
			// does nothing.
			Find<Button>(m_mainForm, action).PerformClick();
		}

		private void Select(int index)
		{
			Find<ListBox>(m_mainForm, "m_listBox").SelectedIndex = index;
		}

		// Acts on the dialog of type T once it is shown; a failure closes it and fails the test.
		private static void WhenShown<T>(Action<T> act) where T : Form
		{
			// Declared first and assigned afterwards, so the handler can unhook itself.
			EventHandler idle = null;
			idle = delegate
			{
				T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
				if (form != null)
				{
					// Unhooked before act runs, since act may open further dialogs whose modal
					// loops raise Idle again, and this handler must act only once.
					Application.Idle -= idle;
					try
					{
						act(form);
					}
					catch (Exception ex)
					{
						s_failure = ex;
						// Closing the dialog ends its modal loop, so the click that opened it
						// returns and TearDown can report the failure.
						form.Close();
					}
				}
			};
			Application.Idle += idle;
		}

		private static void Name(string name)
		{
			WhenShown<FrmEditName>(dialog => { dialog.ItemName = name; Find<Button>(dialog, "m_btnOK").PerformClick(); });
		}

		[Test]
		public void Start_ListsTheStoredChartsAndEnablesTheActionsOfASelectedOne()
		{
			string[] selectedActions = { "Edit", "Duplicate", "Delete", "Rename", "Export" };
			CollectionAssert.AreEqual(new[] { "A", "B" }, Find<ListBox>(m_mainForm, "m_listBox").Items);
			Assert.IsTrue(Find<Button>(m_mainForm, "Create").Enabled && Find<Button>(m_mainForm, "Import").Enabled);
			// With nothing selected none of the five is enabled; selecting B (index 1) enables all
			// of them.
			Assert.IsFalse(selectedActions.Any(action => Find<Button>(m_mainForm, action).Enabled));
			Select(1);
			Assert.IsTrue(selectedActions.All(action => Find<Button>(m_mainForm, action).Enabled));
		}

		[Test]
		public void Create_NamesTheChartChoosesItsInksSetsItUpAndStoresIt()
		{
			// Each flag starts at the opposite of its expected value, so a handler that never ran
			// fails the asserts.
			bool bSaveEnabledEmpty = true, bSaveEnabledFull = false;
			Name("C");
			WhenShown<InkChooserForm>(chooser =>
			{
				bSaveEnabledEmpty = Find<Button>(chooser, "m_btnSave").Enabled;
				Find<ListBox>(chooser, "m_listLibraries").SelectedIndex = 0;
				// Wells 1 to 4 take colours 0 to 3 of the first library, which the asserts expect
				// to be Cyan, Magenta, Yellow and Black.
				for (int inkWell = 1; inkWell <= 4; inkWell++)
				{
					Find<Button>(chooser, "m_btnInkWell" + inkWell).PerformClick();
					Find<ListBox>(chooser, "m_listColors").SelectedIndex = inkWell - 1;
				}
				bSaveEnabledFull = Find<Button>(chooser, "m_btnSave").Enabled;
				Find<Button>(chooser, "m_btnSave").PerformClick();
			});
			WhenShown<DlgProfileTargetSecondCreate>(page =>
			{
				((IProfileTargetSecondCreateView)page).PreInkLimiting = 320;
				Find<Button>(page, "m_btnSmallAperture").PerformClick();
				Find<Button>(page, "m_btnSaveTarget").PerformClick();
			});
			Click("Create");
			ProfilingTargetItem chart = m_store.ReadTarget("C");
			Assert.IsFalse(bSaveEnabledEmpty);
			Assert.IsTrue(bSaveEnabledFull);
			CollectionAssert.AreEqual(new[] { "Cyan", "Magenta", "Yellow", "Black" }, chart.SpotColors.Select(spot => spot.ClrName));
			Assert.AreEqual(320f, chart.PreInkLimit);
			Assert.AreEqual(eApertureType.SMALL, chart.Aperture);
			CollectionAssert.Contains(Find<ListBox>(m_mainForm, "m_listBox").Items, "C");
		}

		[Test]
		public void Create_RefusesAnEmptyOrTakenNameAndStoresNothingWhenCancelled()
		{
			// There are four attempts: a blank name, a taken name, a chooser cancelled after
			// naming D, and a second page cancelled after naming E. Only the first two give
			// messages, and nothing is stored.
			Name(" ");
			Click("Create");
			Name("A");
			Click("Create");
			Name("D");
			// Setting DialogResult on a modal form closes it, standing in for the chooser's own
			// Cancel or OK.
			WhenShown<InkChooserForm>(chooser => chooser.DialogResult = DialogResult.Cancel);
			Click("Create");
			Name("E");
			WhenShown<InkChooserForm>(chooser => chooser.DialogResult = DialogResult.OK);
			WhenShown<DlgProfileTargetSecondCreate>(page => Find<Button>(page, "m_btnCancel").PerformClick());
			Click("Create");
			CollectionAssert.AreEqual(new[] { "Please enter a name.", "The database already contains a Profile Chart named A." }, m_shower.Messages);
			CollectionAssert.AreEqual(new[] { "A", "B" }, m_store.GetTargetNames());
		}

		[Test]
		public void Edit_ShowsTheChartAndStoresWhatIsChanged()
		{
			int iLibrary = -1;
			Color inkWell1 = Color.Empty, inkWell3 = Color.Empty;
			bool bSaveEnabled = true, bCustomSizeShown = false;
			float fPreInkLimit = 0;
			Select(0);
			WhenShown<InkChooserForm>(chooser =>
			{
				// The chooser should open on library index 1 with A's colours in wells 1 and 3,
				// and with Save disabled before any change.
				iLibrary = Find<ListBox>(chooser, "m_listLibraries").SelectedIndex;
				inkWell1 = Find<Button>(chooser, "m_btnInkWell1").BackColor;
				inkWell3 = Find<Button>(chooser, "m_btnInkWell3").BackColor;
				bSaveEnabled = Find<Button>(chooser, "m_btnSave").Enabled;
				// Wells 2 then 1 get colour 2 of the list, Violet by the assert below, while well
				// 3 keeps Green.
				for (int inkWell = 2; inkWell >= 1; inkWell--)
				{
					Find<Button>(chooser, "m_btnInkWell" + inkWell).PerformClick();
					Find<ListBox>(chooser, "m_listColors").SelectedIndex = 2;
				}
				Find<Button>(chooser, "m_btnSave").PerformClick();
			});
			WhenShown<DlgProfileTargetSecondCreate>(page =>
			{
				// The second page should show A's stored limit 250, and choosing Custom should
				// reveal m_btnCustomWidth.
				fPreInkLimit = ((IProfileTargetSecondCreateView)page).PreInkLimiting;
				Find<Button>(page, "m_btnCustomAperture").PerformClick();
				bCustomSizeShown = Find<Control>(page, "m_btnCustomWidth").Visible;
				Find<Button>(page, "m_btnSaveTarget").PerformClick();
			});
			Click("Edit");
			ProfilingTargetItem chart = m_store.ReadTarget("A");
			Assert.AreEqual(1, iLibrary);
			Assert.AreEqual(Color.FromArgb(253, 120, 0).ToArgb(), inkWell1.ToArgb());
			Assert.AreEqual(Color.FromArgb(0, 148, 81).ToArgb(), inkWell3.ToArgb());
			Assert.IsFalse(bSaveEnabled);
			Assert.AreEqual(250f, fPreInkLimit);
			Assert.IsTrue(bCustomSizeShown);
			CollectionAssert.AreEqual(new[] { "Violet", "Violet", "Green" }, chart.SpotColors.Select(spot => spot.ClrName));
			Assert.AreEqual(eApertureType.CUSTOM, chart.Aperture);
		}

		[Test]
		public void Duplicate_StoresACopyUnderAGoodNewNameOnly()
		{
			string title = null, name = null;
			Select(0);
			// The first answer reads the offered title and name, which should be the chart's own
			// name A, and then closes with OK through DialogResult.
			WhenShown<FrmEditName>(dialog =>
			{
				title = dialog.Text;
				name = dialog.ItemName;
				dialog.ItemName = "A2";
				dialog.DialogResult = DialogResult.OK;
			});
			Click("Duplicate");
			// B is taken and an empty name is refused; each gives a message and stores nothing.
			Name("B");
			Click("Duplicate");
			Name("");
			Click("Duplicate");
			Assert.AreEqual("Duplicate Profile Chart", title);
			Assert.AreEqual("A", name);
			Assert.AreEqual(250f, m_store.ReadTarget("A2").PreInkLimit);
			CollectionAssert.AreEqual(new[] { "A", "A2", "B" }, m_store.GetTargetNames());
			CollectionAssert.AreEqual(new[] { "A Profile Chart named B already exists.", "Please enter a name." }, m_shower.Messages);
		}

		[Test]
		public void Rename_RenamesTheStoredChart()
		{
			// Renaming A to Z also changes the stored chart's Name, keeps its data, and reorders
			// the list to B, Z.
			Select(0);
			Name("Z");
			Click("Rename");
			CollectionAssert.AreEqual(new[] { "B", "Z" }, m_store.GetTargetNames());
			CollectionAssert.AreEqual(new[] { "B", "Z" }, Find<ListBox>(m_mainForm, "m_listBox").Items);
			Assert.AreEqual("Z", m_store.ReadTarget("Z").Name);
			Assert.AreEqual(250f, m_store.ReadTarget("Z").PreInkLimit);
		}

		[Test]
		public void Delete_AsksAndRemovesTheChartOnYesOnly()
		{
			Select(0);
			// YesNoAnswer is still false, so the first Delete asks and keeps A; the second,
			// answered Yes, removes it from the store and the list.
			Click("Delete");
			m_shower.YesNoAnswer = true;
			Click("Delete");
			CollectionAssert.AreEqual(Enumerable.Repeat("Profile Chart [A] will be permanently deleted. Are you sure?", 2), m_shower.Messages);
			CollectionAssert.AreEqual(new[] { "B" }, m_store.GetTargetNames());
			CollectionAssert.AreEqual(new[] { "B" }, Find<ListBox>(m_mainForm, "m_listBox").Items);
		}

		[Test]
		public void ExportAndImport_CarryAChartThroughASoapFile()
		{
			string file = Path.Combine(m_folder, "A.xml");
			m_shower.FileName = file;
			Select(0);
			// Export offers the default file name A, which becomes Messages[0], and writes to the
			// file the shower returns.
			Click("Export");
			// A is removed from the store directly, so the first Import brings it back with its
			// limit 250 and the second finds the name taken.
			m_store.DeleteTarget("A");
			Click("Import");
			Click("Import");
			m_shower.FileName = Path.Combine(m_folder, "List.xml");
			// This SOAP file holds an ArrayList instead of a chart; the importer must refuse it
			// without ever deserializing the NotAChart inside.
			using (FileStream fs = File.Create(m_shower.FileName))
			{
				new SoapFormatter().Serialize(fs, new System.Collections.ArrayList { new NotAChart() });
			}
			Click("Import");
			m_shower.FileName = Path.Combine(m_folder, "Charts", "B.xml");
			// A's export with an unknown element before PreInkLimit, written into the store folder
			// as B.xml, must fail with the general import error.
			File.WriteAllText(m_shower.FileName, File.ReadAllText(file).Replace("<PreInkLimit>", "<Unknown>1</Unknown><PreInkLimit>"));
			Click("Import");
			Assert.IsFalse(NotAChart.Built);
			Assert.AreEqual(250f, m_store.ReadTarget("A").PreInkLimit);
			Assert.AreEqual("A", m_shower.Messages[0]);
			Assert.AreEqual("The database already contains a Profile Chart named A.", m_shower.Messages[1]);
			StringAssert.StartsWith("System.Collections.ArrayList is not part of a profile chart.", m_shower.Messages[2]);
			StringAssert.EndsWith("An error has occurred while importing a profiling chart.", m_shower.Messages[3]);
			// ImportFolder is the folder offered to the fourth picker, after every file used so
			// far lay in m_folder.
			Assert.AreEqual(m_folder, m_shower.ImportFolder);
		}

		[Test]
		public void Help_OnTheSecondPageShowsItsTopic()
		{
			DlgProfileTargetSecondCreate page = new DlgProfileTargetSecondCreate();
			page.Show();
			// Label has no PerformClick, so the protected Control.OnClick is invoked through
			// reflection to raise Click as a user's click would.
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Find<Label>(page, "m_lblHelp"), new object[] { EventArgs.Empty });
			// HelpViewer is the name the help window gets; both windows are closed here because
			// TearDown closes only the main form.
			Form viewer = Application.OpenForms.OfType<Form>().First(form => form.Name == "HelpViewer");
			StringAssert.Contains("PTE_TargetSetup2.htm", viewer.Controls[0].Text);
			viewer.Close();
			page.Close();
		}

		[Test]
		public void TargetColor_TurnsLabIntoSrgb()
		{
			Func<double, double, double, int> srgb = (l, a, b) => TargetColor.CreateSolid("", null, 0, null, new List<ColorData> { new ColorData(l, a, b) }).GetColor().ToArgb();
			Assert.AreEqual(Color.FromArgb(255, 255, 255).ToArgb(), srgb(100, 0, 0));
			// With a and b at 0 the result is grey. 119 is the CIE Lab to sRGB value for L* 50: Y
			// = (66/116)^3 ≈ 0.184, encoded as 1.055·0.184^(1/2.4) − 0.055 ≈ 0.466, and times 255
			// that gives about 119.
			Assert.AreEqual(Color.FromArgb(119, 119, 119).ToArgb(), srgb(50, 0, 0));
			Assert.AreEqual(Color.FromArgb(0, 0, 0).ToArgb(), srgb(0, 0, 0));
		}
	}
}
