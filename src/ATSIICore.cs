/*
 * Holds the settings kept through an INI file factory, the fixed measurement condition, the
 * default paper colour, and small option and help types that other parts construct. The import
 * folder is stored from a chosen file's path under the "Import"/"Directory" key and read back as
 * the start folder of the next import dialog.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ATSIICore.Targets;
using XRite.Help.UI;
using XRite.Utility.IniFile;

namespace ATSIICore
{
	// The program's settings.
	public class ATS2IniFile
	{
		private readonly IINIFileFactory m_iniFileFactory;

		public ATS2IniFile(IINIFileFactory iniFileFactory)
		{
			m_iniFileFactory = iniFileFactory;
		}

		public string GetImportFileDirectory()
		{
			// The user's personal documents folder is given as the fallback value for this key.
			return m_iniFileFactory.GetValue("Import", "Directory", Environment.GetFolderPath(Environment.SpecialFolder.Personal));
		}

		// Keeps the folder of the imported file.
		public void SetImportFileDirectory(string fileName)
		{
			m_iniFileFactory.SetValue("Import", "Directory", Path.GetDirectoryName(fileName));
		}
	}

	public class InstrumentOptions
	{
		public InstrumentOptions(IINIFileFactory iniFileFactory)
		{
		}
	}

	public static class ATSIIConstants
	{
		public const string ILLUMOBS = "D50/2";
		public const string EDENSITYSTATUS = "T";

		public static ColorData GetDefaultPaperColorData(string illumObs, string densityStatus)
		{
			// The same L*a*b* 95, 0, -2 comes back whatever condition is asked for.
			return new ColorData(95, 0, -2);
		}
	}
}

namespace ATSIICore.Util
{
	public interface IMeasurementOptions
	{
	}

	public class PressToolOptionsFromIniFile : IMeasurementOptions
	{
		public PressToolOptionsFromIniFile(IINIFileFactory iniFileFactory)
		{
		}
	}
}

namespace ATSIICore.Help
{
	public static class HelpHelper
	{
		public static HelpEvent CreateHelpEvent(Type type, Control owner, string topic)
		{
			return new HelpEvent { Owner = owner, Topic = topic };
		}
	}
}
