/*
 * Second page of chart set-up: a view interface and a presenter that loads a ProfilingTargetItem's
 * output length, pre-ink limit, patch quality, aperture and custom patch size into the view and
 * writes them back only on Save. The constructor subscribes through the Add methods, fills the
 * choice lists and limits, then the values, and clears the save flag last. ShowDialog blocks and
 * reports whether Save ran before the view closed.
 */
using System.Collections;
using System.Windows.Forms;
using ATSIICore.Profiling;
using ProfileLibraryMPL;

namespace ProfileTargetEditor.Create
{
	public delegate void SaveClickButtonDelegate();
	public delegate void ApertureSizeButtonDelegate(eApertureType apertureType);
	public delegate void PreInkLimitValueChangeDelegate(float fValue);
	public delegate void NumberOfPatchesChangeDelegate();

	public interface IProfileTargetSecondCreateView
	{
		event SaveClickButtonDelegate eSaveClickButtonDelegate;
		event ApertureSizeButtonDelegate eApertureSizeButtonDelegate;
		event PreInkLimitValueChangeDelegate ePreInkLimitValueChangeDelegate;
		event NumberOfPatchesChangeDelegate eNumberOfPatchesChangeDelegate;

		double OutputTargetLength { get; set; }
		float PreInkLimiting { get; set; }
		AItemNumberOfPatch NumberOfPatches { get; set; }
		eApertureType Aperture { get; set; }
		int NumberOfPatchesSelectedIndex { get; set; }
		bool SaveButtonSelected { get; set; }
		double CustomPatchWidth { get; set; }
		double CustomPatchHeight { get; set; }
		bool PreInkLimitEnabled { set; }

		void AddSaveClickButtonListener(SaveClickButtonDelegate del);
		void AddApertureSizeButtonDelegate(ApertureSizeButtonDelegate del);
		void AddPreInkLimitValueChangeDelegate(PreInkLimitValueChangeDelegate del);
		void AddNumberOfPatchesChangeDelegate(NumberOfPatchesChangeDelegate del);
		void CloseDialog();
		void SetTitle(string strTitle);
		void SetAndDisplayNumberOfPatches(ArrayList patchArray);
		void SetMinMaxPreInkLimiting(int iMaxPreInkLimit, int iMinPreInkLimit);
		void SetMinMaxOutputTargetLength(int iMaxLength, int iMinLength);
		void SetApertureSizes(double dWidthSmall, double dHeightSmall, double dWidthMedium, double dHeightMedium, double dWidthDP, double dHeightDP);
		DialogResult ShowDialog(IWin32Window parent);
	}

	// The second page of a chart's set-up: shows the chart's values and copies them back on Save target.
	public class ProfileTargetSecondCreatePresenter
	{
		private readonly IProfileTargetSecondCreateView m_view;
		private readonly ProfilingTargetItem m_profilingTarget;
		/// <summary>
		/// Set only by OnSaveClick; a page closed any other way leaves it false.
		/// </summary>
		private bool m_bSaved;

		public ProfileTargetSecondCreatePresenter(IProfileTargetSecondCreateView view, ProfilingTargetItem profilingTarget)
		{
			m_view = view;
			m_profilingTarget = profilingTarget;
			view.AddSaveClickButtonListener(OnSaveClick);
			// The chosen aperture goes back into the view and reaches the chart only on Save.
			view.AddApertureSizeButtonDelegate(apertureType => m_view.Aperture = apertureType);
			// Changing the ink limit or patch count sets the view's save flag; the values
			// themselves are read back in OnSaveClick.
			view.AddPreInkLimitValueChangeDelegate(fValue => m_view.SaveButtonSelected = true);
			view.AddNumberOfPatchesChangeDelegate(() => m_view.SaveButtonSelected = true);
			// AItemNumberOfPatch.Equals compares types only, so the chart's quality set below
			// equals the list entry of the same kind although they are different objects.
			view.SetAndDisplayNumberOfPatches(new ArrayList { new ItemNumberOfPatchLow(), new ItemNumberOfPatchMedium(), new ItemNumberOfPatchHigh() });
			// Maximum comes first: ink limit 200 to 400, output length 100 to 1000.
			view.SetMinMaxPreInkLimiting(400, 200);
			view.SetMinMaxOutputTargetLength(1000, 100);
			view.SetApertureSizes(3.5, 3.5, 6, 6, 8, 8);
			view.OutputTargetLength = profilingTarget.OutputTargetLength;
			view.PreInkLimiting = profilingTarget.PreInkLimit;
			view.NumberOfPatches = profilingTarget.NumberOfPatches;
			view.Aperture = profilingTarget.Aperture;
			view.CustomPatchWidth = profilingTarget.CustomPatchWidth;
			view.CustomPatchHeight = profilingTarget.CustomPatchHeight;
			view.SetTitle(string.Format(ResourceBundleProfileTargetEditor.GetResourceBundleProfileTargetEditor().GetString("Target Setup: {0}"), profilingTarget.Name));
			// Cleared after the values are loaded, so change events they may raise do not leave it
			// set.
			view.SaveButtonSelected = false;
		}

		// Shows the page; true when the chart was saved.
		public bool ShowDialog(IWin32Window parent)
		{
			// The dialog's own result is ignored; the outcome comes from m_bSaved.
			m_view.ShowDialog(parent);
			return m_bSaved;
		}

		private void OnSaveClick()
		{
			// All six values are copied before closing, so the caller has the whole chart when
			// ShowDialog returns.
			m_profilingTarget.OutputTargetLength = m_view.OutputTargetLength;
			m_profilingTarget.PreInkLimit = m_view.PreInkLimiting;
			m_profilingTarget.NumberOfPatches = m_view.NumberOfPatches;
			m_profilingTarget.Aperture = m_view.Aperture;
			m_profilingTarget.CustomPatchWidth = m_view.CustomPatchWidth;
			m_profilingTarget.CustomPatchHeight = m_view.CustomPatchHeight;
			m_bSaved = true;
			m_view.CloseDialog();
		}
	}
}
