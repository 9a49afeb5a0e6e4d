/*
 * Fills an ink chooser view from a profiling target's spot colors and writes the user's inkwell
 * choices back into that target. The constructor stores its collaborators, subscribes to the
 * view's save and inkwell-selected events, and then initializes the view. Initialization sets the
 * inkwell count and asks the constructor object to build the ink color changer presenter. When
 * spot colors exist, it loads the first spot color's library and places a matching or placeholder
 * ink in each well. Inkwells are numbered from 1 in the model and view, while saved `SpotColor`
 * indexes start at 0.
 */
using System;
using ATSIICore.ColorLibrary;
using ATSIICore.Inks;
using ATSIICore.Profiling;
using ATSIICore.Targets;
using ATSIICore.UI;
using ColorLibrary.UI;
using ColorBar;
using ATSIICore;

namespace ProfileTargetEditor
{

	//--------------------------------------------------------
	public class InkColorChangerProfilingPresenter
	{
		private readonly IInkChooserView						_inkChooserView;
        private readonly InkColorChangerModel					m_inkColorChangerModel;
		private readonly ColorLibraryControllerConstructor	    m_colorLibraryControllerConstructor;
		private readonly ProfilingInkUnitLabeler				m_inkUnitLabeler;
		private readonly InkColorChangerConstructor				m_inkColorChangerConstructor;
		private readonly ATSIICore.ColorLibrary.ColorDataSourceFactory			m_colorDataSourceFactory;
		private readonly ATSIICore.ATS2IniFile					_ats2INIFile;
		private readonly ColorLibraryModel				m_colorLibraryModel;
		
		/// <summary>
		/// Not readonly: the `ProfilingTarget` setter can replace it, and `SaveInkColorChanger`
		/// writes its spot colors into whichever target is current at save time.
		/// </summary>
		private ProfilingTargetItem			m_profilingTarget;
		
		public InkColorChangerProfilingPresenter ( 
			              IInkChooserView			inkChooserView ,
						  ProfilingTargetItem		profilingTarget ,	
						  ColorLibraryModel			colorLibraryModel,
						  ProfilingInkUnitLabeler	inkUnitLabeler ,
			              InkColorChangerModel		inkColorModel ,
						  ColorLibraryControllerConstructor	colorLibraryControllerConstructor ,
						  InkColorChangerConstructor	inkColorConstructor, 
						  ATSIICore.ColorLibrary.ColorDataSourceFactory		colorDataSourceFactory , 
						  ATSIICore.ATS2IniFile				ats2INIFile )
		{
			this._inkChooserView				= inkChooserView;
			this.m_inkColorChangerModel			= inkColorModel;		
			this.m_inkUnitLabeler				= inkUnitLabeler;	
			this.m_inkColorChangerConstructor	= inkColorConstructor;
			this.m_colorDataSourceFactory		= colorDataSourceFactory;
			this._ats2INIFile				= ats2INIFile;

			this.m_colorLibraryControllerConstructor = colorLibraryControllerConstructor;
			this.m_profilingTarget = profilingTarget;
			this.m_colorLibraryModel = colorLibraryModel;
			// Listeners are attached before `InitializeView` because `InitializeView` ends by
			// firing an inkwell selection, and that event must reach `OnEnableSaveInkWell` to set
			// the initial save-button state.
			AddListener();
			InitializeView();
		}
		
		//-------------------------------------------------------
		private void InitializeView ( )
		{
			// The model gets its well count before it is handed to `GetInkColorChangerPresenter`.
			m_inkColorChangerModel.InkWellSize = m_inkUnitLabeler.GetNumberOfInks();
			m_inkColorChangerConstructor.GetInkColorChangerPresenter(_inkChooserView, m_inkColorChangerModel, m_colorDataSourceFactory, m_colorLibraryControllerConstructor, _ats2INIFile ) ;
			// The library and spot-color steps read `SpotColors[0]`, so they run only when at
			// least one spot color exists.
			if ( m_profilingTarget.SpotColors.Length > 0 )
			{
				InitializeColorLibrary ( ) ;
				InitializeSpotColors ( );
			}						
			// Selecting well 1 fires `InkwellSelected`, so the save button is enabled or disabled
			// for the wells filled so far.
			_inkChooserView.SelectInkwellAndFireEvent(1);
		}		

		//---------------------------------------------------------------------
		private void InitializeColorLibrary ()
		{
			// Only the first spot color's library name is loaded; every spot color is then matched
			// against that library's colors in `InitializeSpotColors`.
			m_colorLibraryModel.LoadLibraryName ( m_profilingTarget.SpotColors [0].LibName ) ;
			int idx = 0;
			// `idx` is the position in `GetColorLibraries`; each name match calls `SelectLibrary`,
			// so with duplicate names the last match stays selected, and with no match nothing is
			// selected.
			foreach ( TemplateColorGroup g in m_colorLibraryModel.GetColorLibraries())
			{
				if ( g.Name.Equals ( m_profilingTarget.SpotColors [0].LibName ) )
				{
					_inkChooserView.ColorChooser.SelectLibrary(idx);
				}
				idx++;
			}
		}
		
		//---------------------------------------------------------------------
		private void InitializeSpotColors ( )
		{
			// Holds the `TargetColor` objects for the loaded library's solid colors; it stays
			// empty, or partly filled, if the lookup throws.
			System.Collections.ArrayList targetColorList = new System.Collections.ArrayList ();
			// A 1-based inkwell number that advances exactly once per spot color, either in
			// `SetFoundSpotColor` or in the no-match branch below.
			int spotidx = 1;
			try
			{
				string [] colorNames = m_colorLibraryModel.GetCurrentTargetColors ( EPatchType.Solid ) ;				
				foreach ( string s in colorNames )
				{
					targetColorList.Add ( m_colorLibraryModel.GetCurrentTargetColor ( s ) ) ;
				}
			}
			catch ( Exception ex )
			{
				// The exception is only written to the console; an empty list then sends every
				// spot color through the placeholder branch.
				System.Console.WriteLine("EXCEPTION Hidden:  " + ex.Message);
			}

			foreach ( SpotColor sp in m_profilingTarget.SpotColors ) 
			{
				// With no library colors, each spot color gets a solid placeholder built from its
				// own library and color names and the default paper color data.
				if ( targetColorList.Count == 0 )
				{
					TemplateColorGroup group = new TemplateColorGroup();
					group.Name = sp.LibName;
					ATSIICore.Targets.TargetColor targetColor = ATSIICore.Targets.TargetColor.CreateSolid ( sp.ClrName, group, 0, null, new System.Collections.Generic.List<ColorData>(){ATSIIConstants.GetDefaultPaperColorData ( ATSIIConstants.ILLUMOBS, ATSIIConstants.EDENSITYSTATUS)} );
					SetFoundSpotColor ( targetColor , ref spotidx ) ;
				}
				else
				{
					// Example: spot colors A, B and C against a library holding only A and C put A
					// in well 1, leave well 2 untouched, and put C in well 3.
					int spotidxBefore = spotidx;
					for ( int i = 0; i < targetColorList.Count; i ++ )
					{
						ATSIICore.Targets.TargetColor targetColor = ( ATSIICore.Targets.TargetColor ) targetColorList [i];
						if ( targetColor.ColorName.Equals ( sp.ClrName ) )
						{
							SetFoundSpotColor ( targetColor , ref spotidx ) ;
							break;
						}
					}
					// No match was found, so the well number is skipped to keep later spot colors
					// aligned with their positions.
					if ( spotidx == spotidxBefore )
					{
						spotidx++;
					}
				}
			}
		}
		
		//---------------------------------------------------------------------
		private void SetFoundSpotColor ( TargetColor tc , ref int spotidx)
		{
			// The view color and the model ink are set for the same well before the shared counter
			// moves on.
			_inkChooserView.SetInkWellColor(spotidx, tc.GetColor());
			Ink ink                 = new Ink(tc);
			m_inkColorChangerModel.SetInk(spotidx, ink);
			spotidx++;				
		}

		//-------------------------------------------------------------------------------
		private void SaveInkColorChanger ( )
		{
			// Each well from 1 to the ink count becomes a `SpotColor` at index well − 1; for
			// example, 4 inks give wells 1–4 saved as indexes 0–3.
			int inkCount = m_inkUnitLabeler.GetNumberOfInks ( );
			SpotColor [] spotcolors = new SpotColor [ inkCount ]; 
			for ( int inkWell = 0; inkWell < inkCount; inkWell ++ )
			{
				Ink		ink			= m_inkColorChangerModel.GetInk( inkWell + 1 );
				string libraryName	= ink.GetColorGroupName() ;
				string colorName	= ink.GetColorName () ;
				spotcolors [ inkWell ] = new SpotColor ( inkWell , libraryName , colorName );
			}
			// The target's whole spot-color array is replaced, not merged.
			m_profilingTarget.SpotColors = spotcolors ;
		}
		
		//-------------------------------------------------------------------------------
		private bool IsAllInkWellsFill()
		{
			// Returns false at the first empty well; with zero inks the loop never runs and the
			// result is true.
			int inkCount = m_inkUnitLabeler.GetNumberOfInks ( );
			for ( int inkWell = 0; inkWell < inkCount; inkWell ++ )
			{
				Ink ink = m_inkColorChangerModel.GetInk ( inkWell + 1 );
				if ( ink == null )
				{
					return false;
				}
			}
			return true;
		}

		public ProfilingTargetItem ProfilingTarget
		{
			get 
			{
				return this.m_profilingTarget;
			}
			set 
			{
				this.m_profilingTarget = value;
			}
		}

		//-------------------------------------------------------------------------------
		private void AddListener ( )
		{
			_inkChooserView.SaveInkColorChanger		+= new Action ( SaveInkColorChanger );
			_inkChooserView.InkwellSelected			+= new Action<int> ( OnEnableSaveInkWell );
		}

		/// <summary>
		/// Runs on every inkwell selection and recomputes the save button from all wells, not just
		/// the selected one.
		/// </summary>
		private void OnEnableSaveInkWell(int inkWell)
		{
			if ( IsAllInkWellsFill() == true )
			{
				_inkChooserView.InkPickerSaveButtonEnable = true ;
			}
			else
			{
				_inkChooserView.InkPickerSaveButtonEnable = false ;
			}
		}
	}
}
