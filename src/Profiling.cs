/*
 * Models a profile chart and stores each chart as a SOAP-serialized .xml file named after it in
 * one folder. ProfilingTargetItem carries the chart's spot colours, output length, ink limit,
 * patch quality and aperture, with defaults for a new chart. ProfilingTargetDataSourceFactory
 * lists, reads, writes and deletes chart files by name; ProfilingTargetBinder limits
 * deserialization to the chart's own types, and ProfilingInkUnitLabeler counts a chart's inks.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using ProfileLibraryMPL;

namespace ATSIICore.Profiling
{
	public enum eApertureType
	{
		SMALL,
		MEDIUM,
		DUALPROCESSOR,
		CUSTOM
	}

	// A profile chart.
	[Serializable]
	public class ProfilingTargetItem
	{
		public string Name = string.Empty;
		public SpotColor[] SpotColors = new SpotColor[0];
		/// <summary>
		/// A new chart's defaults; 500 and 300 lie within the ranges the second set-up page sets.
		/// </summary>
		public double OutputTargetLength = 500;
		public float PreInkLimit = 300;
		public AItemNumberOfPatch NumberOfPatches = new ItemNumberOfPatchMedium();
		public eApertureType Aperture = eApertureType.MEDIUM;
		public double CustomPatchWidth = 6;
		public double CustomPatchHeight = 6;
	}

	[Serializable]
	public class SpotColor
	{
		public int Index;
		public string LibName;
		public string ClrName;

		public SpotColor(int index, string libName, string clrName)
		{
			Index = index;
			LibName = libName;
			ClrName = clrName;
		}
	}

	// The store of the profile charts: one SOAP file a chart in a folder.
	public class ProfilingTargetDataSourceFactory
	{
		private readonly string m_folder;

		/// <summary>
		/// The per-user application data folder plus ProfileTargetEditor\Charts; it is created on
		/// the first save.
		/// </summary>
		public ProfilingTargetDataSourceFactory() : this(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ProfileTargetEditor", "Charts"))
		{
		}

		public ProfilingTargetDataSourceFactory(string folder)
		{
			m_folder = folder;
		}

		public ArrayList GetTargetNames()
		{
			ArrayList names = new ArrayList();
			// A missing folder gives an empty list rather than an exception; names are sorted so
			// the list order is stable.
			foreach (string file in Directory.Exists(m_folder) ? Directory.GetFiles(m_folder, "*.xml") : new string[0])
			{
				names.Add(Path.GetFileNameWithoutExtension(file));
			}
			names.Sort();
			return names;
		}

		public ProfilingTargetItem ReadTarget(string name)
		{
			// File.OpenRead throws FileNotFoundException when no chart of that name exists.
			using (FileStream fs = File.OpenRead(GetPath(name)))
			{
				return (ProfilingTargetItem)new SoapFormatter().Deserialize(fs);
			}
		}

		public void SaveTarget(ProfilingTargetItem target)
		{
			Directory.CreateDirectory(m_folder);
			// File.Create truncates an existing file, so saving under a taken name replaces that
			// chart.
			using (FileStream fs = File.Create(GetPath(target.Name)))
			{
				new SoapFormatter().Serialize(fs, target);
			}
		}

		public void DeleteTarget(string name)
		{
			// File.Delete does not throw when the file is already gone.
			File.Delete(GetPath(name));
		}

		private string GetPath(string name)
		{
			// The name goes into the path as it is, so it must be usable as a file name.
			return Path.Combine(m_folder, name + ".xml");
		}
	}

	// Lets a chart file build only the types that a chart is made of. Mono's SoapFormatter asks
	// the binder only for types outside mscorlib, so the class refuses those as a surrogate selector.
	public class ProfilingTargetBinder : SerializationBinder, ISurrogateSelector
	{
		private static readonly Type[] s_types = { typeof(ProfilingTargetItem), typeof(SpotColor), typeof(SpotColor[]), typeof(eApertureType), typeof(ItemNumberOfPatchLow), typeof(ItemNumberOfPatchMedium), typeof(ItemNumberOfPatchHigh), typeof(string), typeof(int), typeof(float), typeof(double) };

		public override Type BindToType(string assemblyName, string typeName)
		{
			foreach (Type type in s_types)
			{
				// Matches on the full type name only; the assembly name is not checked, and any
				// other type throws, which stops the deserialization.
				if (type.FullName == typeName)
				{
					return type;
				}
			}
			throw new SerializationException(typeName + " is not part of a profile chart.");
		}

		public ISerializationSurrogate GetSurrogate(Type type, StreamingContext context, out ISurrogateSelector selector)
		{
			// Called only for its throw on unlisted types; returning null leaves listed types to
			// the formatter's default handling.
			BindToType(type.Assembly.FullName, type.FullName);
			selector = null;
			return null;
		}

		public void ChainSelector(ISurrogateSelector selector)
		{
		}

		public ISurrogateSelector GetNextSelector()
		{
			return null;
		}
	}

	public class ProfilingInkUnitLabeler
	{
		private readonly ProfilingTargetItem m_profilingTarget;

		public ProfilingInkUnitLabeler(ProfilingTargetItem profilingTarget)
		{
			m_profilingTarget = profilingTarget;
		}

		// The chart's spot colours, or C, M, Y and K.
		public int GetNumberOfInks()
		{
			// No spot colours counts as four process inks; three spot colours give 3.
			return m_profilingTarget.SpotColors.Length > 0 ? m_profilingTarget.SpotColors.Length : 4;
		}
	}
}

namespace ProfileLibraryMPL
{
	// A chart's quality: how many patches it prints. Qualities of the same kind are equal.
	[Serializable]
	public abstract class AItemNumberOfPatch
	{
		private readonly string m_strText;

		protected AItemNumberOfPatch(string strText)
		{
			m_strText = strText;
		}

		public override string ToString()
		{
			return m_strText;
		}

		public override bool Equals(object obj)
		{
			// Same runtime type means equal whatever the text; GetHashCode uses the type too, so
			// equal qualities hash alike.
			return obj != null && obj.GetType() == GetType();
		}

		public override int GetHashCode()
		{
			return GetType().GetHashCode();
		}
	}

	[Serializable]
	public class ItemNumberOfPatchLow : AItemNumberOfPatch
	{
		public ItemNumberOfPatchLow() : base("Low (462 patches)") { }
	}

	[Serializable]
	public class ItemNumberOfPatchMedium : AItemNumberOfPatch
	{
		public ItemNumberOfPatchMedium() : base("Medium (918 patches)") { }
	}

	[Serializable]
	public class ItemNumberOfPatchHigh : AItemNumberOfPatch
	{
		public ItemNumberOfPatchHigh() : base("High (1617 patches)") { }
	}
}
