/*
 * Loads colour libraries from a comma-separated text file into groups of named L*a*b* colours, and
 * shows them in a two-list chooser. ColorDataSourceFactory parses the file once and caches the
 * groups. ColorLibraryModel looks up a library and its colours by name. ColorLibraryController
 * fills the chooser with library names, loads the picked library's colours into it, and turns a
 * picked colour name back into its TargetColor, whose GetColor gives an sRGB swatch.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using ATSIICore.ColorLibrary;
using ATSIICore.Targets;

namespace ATSIICore.Targets
{
	public enum EPatchType
	{
		Solid
	}

	// A CIE L*a*b* colour (D50).
	public class ColorData
	{
		public readonly double L;
		public readonly double A;
		public readonly double B;

		public ColorData(double l, double a, double b)
		{
			L = l;
			A = a;
			B = b;
		}
	}

	public class TargetColor
	{
		public string ColorName;
		public TemplateColorGroup Group;
		/// <summary>
		/// GetColor reads only the first entry, so this list must not be empty.
		/// </summary>
		private List<ColorData> m_colorDatas;

		public static TargetColor CreateSolid(string name, TemplateColorGroup group, int index, object reference, List<ColorData> colorDatas)
		{
			return new TargetColor { ColorName = name, Group = group, m_colorDatas = colorDatas };
		}

		// The colour's L*a*b* as sRGB.
		public Color GetColor()
		{
			// Lab goes to XYZ with the D50 white point (X 0.9642, Y 1, Z 0.8251), then through the
			// D50 XYZ-to-linear-sRGB matrix and sRGB gamma. Example: L 100, a 0, b 0 gives fy 1
			// and XYZ 0.9642, 1, 0.8251; the rows give about 1.000, 1.000 and 0.9999, so the
			// colour is 255, 255, 255.
			ColorData lab = m_colorDatas[0];
			double fy = (lab.L + 16) / 116;
			double x = 0.9642 * InverseF(fy + lab.A / 500), y = InverseF(fy), z = 0.8251 * InverseF(fy - lab.B / 200);
			return Color.FromArgb(Gamma(3.1338561 * x - 1.6168667 * y - 0.4906146 * z),
				Gamma(-0.9787684 * x + 1.9161415 * y + 0.0334540 * z),
				Gamma(0.0719453 * x - 0.2289914 * y + 1.4052427 * z));
		}

		private static double InverseF(double t)
		{
			// Inverse of the CIE Lab f function: a cube above the 6/29 knee, else the linear part,
			// where 108/841 is 3 times (6/29) squared.
			return t > 6.0 / 29 ? t * t * t : 108.0 / 841 * (t - 4.0 / 29);
		}

		private static int Gamma(double c)
		{
			// Linear below 0.0031308 and a 1/2.4 power above; the clamp to 0..1 makes out-of-gamut
			// values give 0 or 255, since Color.FromArgb throws for values outside 0..255.
			c = c <= 0.0031308 ? 12.92 * c : 1.055 * Math.Pow(c, 1 / 2.4) - 0.055;
			return (int)Math.Round(Math.Max(0, Math.Min(1, c)) * 255);
		}
	}
}

namespace ATSIICore.ColorLibrary
{
	public class TemplateColorGroup
	{
		public string Name;
		public readonly List<TargetColor> Colors = new List<TargetColor>();
	}

	// The colour libraries, read from ColorLibraries.txt beside the program: library,colour,L,a,b a line.
	public class ColorDataSourceFactory
	{
		private List<TemplateColorGroup> m_colorGroups;

		public List<TemplateColorGroup> GetColorGroups()
		{
			// Parsed on the first call only; later calls return the same cached list, so file
			// changes are seen only by a new factory.
			if (m_colorGroups == null)
			{
				m_colorGroups = new List<TemplateColorGroup>();
				foreach (string line in File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ColorLibraries.txt")))
				{
					string[] fields = line.Split(',');
					// Invariant culture means a point as decimal separator; a bad number in a
					// five-field line makes double.Parse throw.
					if (line.StartsWith("#") || fields.Length != 5)
					{
						continue;
					}
					// Groups are keyed by name and kept in order of first appearance, so one
					// library's lines need not be together.
					TemplateColorGroup group = m_colorGroups.Find(g => g.Name == fields[0]);
					if (group == null)
					{
						group = new TemplateColorGroup { Name = fields[0] };
						m_colorGroups.Add(group);
					}
					ColorData lab = new ColorData(double.Parse(fields[2], CultureInfo.InvariantCulture), double.Parse(fields[3], CultureInfo.InvariantCulture), double.Parse(fields[4], CultureInfo.InvariantCulture));
					group.Colors.Add(TargetColor.CreateSolid(fields[1], group, group.Colors.Count, null, new List<ColorData> { lab }));
				}
			}
			return m_colorGroups;
		}
	}
}

namespace ColorLibrary.UI
{
	public class ColorLibraryModel
	{
		private readonly ColorDataSourceFactory m_colorDataSourceFactory;
		private TemplateColorGroup m_currentLibrary;

		public ColorLibraryModel(ColorDataSourceFactory colorDataSourceFactory)
		{
			m_colorDataSourceFactory = colorDataSourceFactory;
		}

		public List<TemplateColorGroup> GetColorLibraries()
		{
			return m_colorDataSourceFactory.GetColorGroups();
		}

		public void LoadLibraryName(string name)
		{
			// Null when no library has that name; the two getters below dereference it, so a
			// library must be loaded first.
			m_currentLibrary = GetColorLibraries().Find(g => g.Name == name);
		}

		public string[] GetCurrentTargetColors(EPatchType patchType)
		{
			return m_currentLibrary.Colors.ConvertAll(c => c.ColorName).ToArray();
		}

		public TargetColor GetCurrentTargetColor(string name)
		{
			return m_currentLibrary.Colors.Find(c => c.ColorName == name);
		}
	}

	// The colour chooser: the libraries and the colours of the chosen one.
	public class ColorChooser : UserControl
	{
		/// <summary>
		/// Added before the left-docked list because WinForms docks the last-added control first,
		/// so the fill list takes the space the library list leaves.
		/// </summary>
		private readonly ListBox m_listColors = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false, Name = "m_listColors" };
		private readonly ListBox m_listLibraries = new ListBox { Dock = DockStyle.Left, Width = 160, IntegralHeight = false, Name = "m_listLibraries" };

		public event Action<int> LibrarySelected;
		public event Action<string> ColorSelected;

		public ColorChooser()
		{
			Controls.Add(m_listColors);
			Controls.Add(m_listLibraries);
			m_listLibraries.SelectedIndexChanged += delegate { LibrarySelected?.Invoke(m_listLibraries.SelectedIndex); };
			m_listColors.SelectedIndexChanged += delegate
			{
				// Clearing raises this event again with index -1, which the guard ignores; the
				// clear lets the same colour be picked twice in a row.
				if (m_listColors.SelectedIndex >= 0)
				{
					ColorSelected?.Invoke((string)m_listColors.SelectedItem);
					m_listColors.ClearSelected();
				}
			};
		}

		public void SetLibraries(string[] names)
		{
			// Appends without clearing, so a second call would list every library twice.
			m_listLibraries.Items.AddRange(names);
		}

		public void SetColors(string[] names)
		{
			m_listColors.Items.Clear();
			m_listColors.Items.AddRange(names);
		}

		public void SelectLibrary(int index)
		{
			// Setting the index raises SelectedIndexChanged, so this also fires LibrarySelected
			// when the index changes.
			m_listLibraries.SelectedIndex = index;
		}
	}

	public class ColorLibraryControllerConstructor
	{
		public ColorLibraryController GetColorLibraryController(ColorChooser colorChooser, ColorLibraryModel colorLibraryModel)
		{
			return new ColorLibraryController(colorChooser, colorLibraryModel);
		}
	}

	// Joins a colour chooser to a colour library model.
	public class ColorLibraryController
	{
		public event Action<TargetColor> TargetColorSelected;

		public ColorLibraryController(ColorChooser colorChooser, ColorLibraryModel colorLibraryModel)
		{
			// Captured once; its order matches the names given to the chooser, so a chooser index
			// maps straight back to libraries[index].
			List<TemplateColorGroup> libraries = colorLibraryModel.GetColorLibraries();
			colorChooser.SetLibraries(libraries.ConvertAll(g => g.Name).ToArray());
			colorChooser.LibrarySelected += index =>
			{
				colorLibraryModel.LoadLibraryName(libraries[index].Name);
				colorChooser.SetColors(colorLibraryModel.GetCurrentTargetColors(EPatchType.Solid));
			};
			colorChooser.ColorSelected += name => TargetColorSelected?.Invoke(colorLibraryModel.GetCurrentTargetColor(name));
		}
	}
}
