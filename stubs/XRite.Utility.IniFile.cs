// Stand-in for the maker's INI-file library (XRite.Utility.IniFile): values by section and key,
// kept in memory (TestingINIFileFactory) or in an INI file (INIFileFactory).
using System.Collections.Generic;
using System.IO;

namespace XRite.Utility.IniFile
{
	public interface IINIFileFactory
	{
		string GetValue(string section, string key, string defaultValue);
		void SetValue(string section, string key, string value);
	}

	public class TestingINIFileFactory : IINIFileFactory
	{
		protected readonly SortedDictionary<string, SortedDictionary<string, string>> m_sections = new SortedDictionary<string, SortedDictionary<string, string>>();

		public string GetValue(string section, string key, string defaultValue)
		{
			SortedDictionary<string, string> values;
			string value;
			return m_sections.TryGetValue(section, out values) && values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public virtual void SetValue(string section, string key, string value)
		{
			if (!m_sections.ContainsKey(section))
			{
				m_sections[section] = new SortedDictionary<string, string>();
			}
			m_sections[section][key] = value;
		}
	}

	public class INIFileFactory : TestingINIFileFactory
	{
		private readonly string m_path;

		public INIFileFactory(string path)
		{
			m_path = path;
			string section = string.Empty;
			foreach (string line in File.Exists(path) ? File.ReadAllLines(path) : new string[0])
			{
				int equals = line.IndexOf('=');
				if (line.StartsWith("[") && line.EndsWith("]"))
				{
					section = line.Substring(1, line.Length - 2);
				}
				else if (equals > 0)
				{
					base.SetValue(section, line.Substring(0, equals), line.Substring(equals + 1));
				}
			}
		}

		public override void SetValue(string section, string key, string value)
		{
			base.SetValue(section, key, value);
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, SortedDictionary<string, string>> pair in m_sections)
			{
				lines.Add("[" + pair.Key + "]");
				foreach (KeyValuePair<string, string> entry in pair.Value)
				{
					lines.Add(entry.Key + "=" + entry.Value);
				}
			}
			File.WriteAllLines(m_path, lines);
		}
	}
}
