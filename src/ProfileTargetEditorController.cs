/*
 * Handles the create, edit, duplicate, delete, export and import actions for profiling targets on
 * top of the shared library controller. Each action that needs an item first checks that the list
 * has a selection. It then calls the profile model, routes exceptions to the shower's message
 * boxes, and reloads the selection list and refreshes which action buttons are enabled. Export and
 * import write and read a `ProfilingTargetItem` with the SOAP formatter; import installs
 * `ProfilingTargetBinder` to resolve and convert the stored types. A nested NUnit fixture replaces
 * the model, shower, user control and name check with mocks. Its tests drive the handlers and
 * assert the resulting model calls and button states.
 */
using System;
using System.Collections;
using ATSIICore.Library;
using ATSIICore.Editors ;
using ATSIICore.Library.Model;
using ATSIICore.Profiling ;
using GenericGUI;
using LibraryUI;
using XRite.Help.UI;
using NUnit.Framework;
using ATSIICore;
using ATSIICore.Util;

namespace ProfileTargetEditor
{
	//-------------------------------------------------------------------
	public class ProfileTargetEditorController : LibraryController
	{
		// members
		//-------------------------------
		private readonly ProfileTargetEditorModel m_modelProfile ;
		
		/*=============================================================================
			name:		ProfileTargetEditorController

			desc:		initialization constructor 
						
			params:		theView			the UI form
						theModel		instance of the present model
			
			return:		none 
		---------------------------------------------------------------------------*/
		public ProfileTargetEditorController ( ILibraryUserControl userControl ,
												IEditorActionsView actionsView , 
											   ProfileTargetEditorModel model,
											   Shower shower,
											   HelpEvent helpEvent,
											   ATSIICore.ATS2IniFile ats2INIFile,
											   InstrumentOptions instrumentOptions,
                                                IMeasurementOptions measurementOptions )
			            : base( userControl, actionsView, model,shower,helpEvent,ats2INIFile,instrumentOptions, measurementOptions )
		{
			// The base constructor has already received `model` by the time this check runs; the
			// typed copy is kept for profile-only members such as `LaunchCreate`, `LaunchEdit`,
			// `GetProfilingSelectedTarget` and `WriteProfilingTarget`.
			if ( model == null ) 
			{
				throw new ArgumentNullException ( "model" );
			}
			this.m_modelProfile = model ;
		}
		
		/*=============================================================================
			name:		IsMatchingEditorType

			desc:		must be overriden in the child class
						
			params:		editorType	type of editor that we want to check 
			
			return:		true if the editorType is of type ProfileTargetEditor, false otherwise.
		---------------------------------------------------------------------------*/
		protected override bool IsMatchingEditorType (EEditorType editorType )
		{
			// Only `EEditorType.ProfileTargetEditor` matches; every other editor type returns
			// false.
			return ( editorType == EEditorType.ProfileTargetEditor ) ;
		}
		
		#region EventHandlers
		// event handlers
		//
		/*============================================================================
			name:		CreateEventHandler

			desc:		launch a new profiling target item editor when profile create
						is invoked.
						
			params:		none
			
			return:		empty string
		----------------------------------------------------------------------------*/
		protected override string CreateEventHandler ( )
		{
			try
			{
				// A new, empty `ProfilingTargetItem` is handed to the create editor, with the user
				// control as the owner window.
				m_modelProfile.LaunchCreate( m_userControl , 
											new ProfilingTargetItem ()	) ;
			}
			catch ( Exception ex)
			{
				m_shower.PopupErrorMessageBox ( ex ) ;
			}
			finally
			{
				// Because this runs in `finally`, the list and buttons are refreshed after a
				// successful create and also after an error that has already been shown.
				ReloadSelectionList ( ) ;
				RefreshWidgetsEnabled ( ) ;
			}
			// The base signature requires a string, and this handler always returns an empty one.
			return string.Empty ;
		}

		
		/*============================================================================
			name:		EditEventHandler

			desc:		edit the selected target item
						
			params:		none
			
			return:		none
		----------------------------------------------------------------------------*/
		protected override void EditEventHandler ( )
		{
            // With no selection the handler does nothing at all, including no reload or button
            // refresh.
            if (m_model.IsItemSelectionListSelected)
            {
                try
                {
                    ProfilingTargetItem selectedItem = m_modelProfile.GetProfilingSelectedTarget();
                    m_modelProfile.LaunchEdit(m_userControl, selectedItem);
                }
                catch (Exception ex)
                {
                    m_shower.PopupErrorMessageBox(ex);
                }
                finally
                {
                    ReloadSelectionList();
                    RefreshWidgetsEnabled();
                }
            }
		}
		
		/*============================================================================
			name:		DuplicateEventHandler

			desc:		duplicate the selected target item 
						
			params:		none
			
			return:		none
		----------------------------------------------------------------------------*/
		protected override void DuplicateEventHandler()
		{
            if (m_model.IsItemSelectionListSelected)
            {
                try
                {
                    XRite.UI.TigerStudio.Dialogs.FrmEditName Editname = new XRite.UI.TigerStudio.Dialogs.FrmEditName();
                    // The dialog starts with the selected item's name, read from `GetItemNames` at
                    // `ItemListIndex`; `as string` yields null if that entry is not a string.
                    Editname.ItemName = m_model.GetItemNames()[m_model.ItemListIndex] as string;
                    // The title comes from a localized format string filled in with the library
                    // type.
                    Editname.TitleText = string.Format(ResourceBundleProfileTargetEditor.GetResourceBundleProfileTargetEditor().GetString("Duplicate {0}"), m_model.GetLibraryType());
                    // On load, the sender is cast to `IEditBox` and its edit-box click is fired;
                    // the cast throws if the form does not implement that interface.
                    Editname.Load += new EventHandler(FrmChangeNameLoad);

                    // The base class's `GetGoodItemNameInformation` decides whether an acceptable
                    // name was entered; the test mock overrides it to skip the dialog.
                    if (GetGoodItemNameInformation(Editname))
                    {
                        // The selected target gets the new name and is written through
                        // `WriteProfilingTarget`; the bool result is not checked here, while
                        // import reports a false result to the user.
                        ProfilingTargetItem currentTarget = m_modelProfile.GetProfilingSelectedTarget();
                        currentTarget.Name = Editname.ItemName;
                        m_modelProfile.WriteProfilingTarget(currentTarget);
                    }
                }
                catch (Exception ex)
                {
                    m_shower.PopupErrorMessageBox(ex);
                }
                finally
                {
                    ReloadSelectionList();
                    RefreshWidgetsEnabled();
                }
            }
		}

		//-------------------------------------------------------------------
		private static void FrmChangeNameLoad ( object sender , EventArgs e )
		{
			( ( XRite.UI.TigerStudio.Buttons.IEditBox ) sender ).FireEditBoxClick ( ) ;
		}

		/*============================================================================
			name:		DeleteEventHandler

			desc:		delete the selected target item
						
			params:		none
			
			return:		none
		----------------------------------------------------------------------------*/
		protected override void DeleteEventHandler ( )
		{
            if (m_model.IsItemSelectionListSelected)
            {
                // The confirmation text is a localized format filled with the library type and the
                // selected item's name.
                string strMsgFormat = ResourceBundleProfileTargetEditor.GetResourceBundleProfileTargetEditor().GetString("{0} [{1}] will be permanently deleted. Are you sure?");
                string message = string.Format(strMsgFormat, m_model.GetLibraryType(), m_model.GetItemNames()[m_model.ItemListIndex]);
                string title = ResourceBundleProfileTargetEditor.GetResourceBundleProfileTargetEditor().GetString("Delete Confirmation");
                // Removal and the list reload happen only on Yes; the buttons are refreshed
                // whether the answer is Yes or No.
                if (m_shower.PopupYesNoMessageBox(message, title))
                {
                    try
                    {
                        // A failure is shown to the user, and the list is still reloaded afterward
                        // because that call sits outside the try.
                        m_model.RemoveSelectedItem();
                    }
                    catch (Exception ex)
                    {
                        m_shower.PopupErrorMessageBox(ex);
                    }
                    ReloadSelectionList();
                }
                RefreshWidgetsEnabled();
            }
		}
	
		/*============================================================================
			name:		ExportEventHandler

			desc:		Export the selected item 
						
			params:		none
			
			return:		none
		----------------------------------------------------------------------------*/
		protected override void ExportEventHandler ()
		{
            if (m_model.IsItemSelectionListSelected)
            {
                // The selected item's name is offered as the default export file name.
                ProfilingTargetItem selectedItem = m_modelProfile.GetProfilingSelectedTarget();

                string fileName = m_shower.PopupExportFileDialogWithDefaultFileName(m_model.GetFileFilterString(false), selectedItem.Name);
                // A null file name means the dialog returned no file, and nothing is written.
                if (fileName != null)
                {
                    // `FileMode.Create` overwrites an existing file with the same name; the stream
                    // is closed in `finally` whether serialization succeeds or fails.
                    System.IO.FileStream fs = new System.IO.FileStream(fileName, System.IO.FileMode.Create);
                    System.Runtime.Serialization.Formatters.Soap.SoapFormatter ssc = new System.Runtime.Serialization.Formatters.Soap.SoapFormatter();

                    try
                    {
                        ssc.Serialize(fs, selectedItem);
                    }
                    catch (System.Runtime.Serialization.SerializationException)
                    {
                        // Only `SerializationException` produces this message; any other exception
                        // leaves the handler after the stream is closed.
                        m_shower.PopupMessageBox(ResourceBundleProfileTargetEditor.GetResourceBundleProfileTargetEditor().GetString("An error has occurred while exporting the selected chart."));
                    }
                    finally
                    {
                        fs.Close();
                    }
                }
            }
		}
		
		/*============================================================================
			name:		ImportEventHandler

			desc:		prompt the user for a new file then use the 
						soapFormatter to read the ProfilingTargetItem from 
						a file
						
			params:		none
						
			return:		none
		----------------------------------------------------------------------------*/
		protected override void ImportEventHandler ( )
		{
			// prompt for a file
			string fileName = m_shower.PopupImportFileDialog ( m_model.GetFileFilterString( true ) , m_model.GetLibraryType( ) , _ats2INIFile.GetImportFileDirectory( ) ) ;
			// A null file name means no file was chosen, so there is no import and no refresh.
			if ( fileName != null ) 
			{
				// The chosen path is stored through the INI file before the file is opened, so it
				// is kept even if the import then fails.
				_ats2INIFile.SetImportFileDirectory( fileName );
				System.IO.FileStream		fs	= new System.IO.FileStream ( fileName, System.IO.FileMode.Open ) ;
				try
				{
					System.Runtime.Serialization.Formatters.Soap.SoapFormatter ssc = new System.Runtime.Serialization.Formatters.Soap.SoapFormatter() ;
					// Two separate `ProfilingTargetBinder` instances act as the type binder and
					// the surrogate selector while the stored item is read back.
					ssc.Binder = new ProfilingTargetBinder ( ) ;
					ssc.SurrogateSelector = new ProfilingTargetBinder ( ) ;
					// A root object that is not a `ProfilingTargetItem` makes this cast throw, and
					// the broad catch below handles it.
					ProfilingTargetItem profile  = ( ProfilingTargetItem ) ssc.Deserialize( fs ) ;
					// A false result is reported to the user as a Profile Chart with the same name
					// already being in the database.
					if ( m_modelProfile.WriteProfilingTarget( profile ) == false )
					{
						m_shower.PopupMessageBox ( string.Format(ResourceBundleProfileTargetEditor.GetResourceBundleProfileTargetEditor().GetString("The database already contains a Profile Chart named {0}."), profile.Name) ) ;
					}
				}
				catch ( System.Exception se )
				{
					// Any exception is shown with its own message placed in front of the localized
					// import-error text.
					m_shower.PopupMessageBox ( se.Message + ResourceBundleProfileTargetEditor.GetResourceBundleProfileTargetEditor().GetString("An error has occurred while importing a profiling chart.")) ;
				}
				finally
				{
					// Closing the file and refreshing the list and buttons happen on success and
					// on failure alike.
					fs.Close ( ) ;
					ReloadSelectionList () ;
					RefreshWidgetsEnabled ( ) ;
				}
			}				
		}

		#endregion


		/// <summary>
		/// Because the fixture is nested in the controller, its tests can call the controller's
		/// protected handlers directly.
		/// </summary>
		[TestFixture]
		public class ProfileTargetEditorControllerTest
		{
			
			/// <summary>
			/// Captures the list and index passed to `ReloadSelectionList` so tests can compare the
			/// reloaded item count; `Handle` is hidden with `new` and returns zero.
			/// </summary>
			public class LibraryUserControlMock : LibraryUserControl
			{
				public ArrayList		m_ArrayListSelectionList			= null;
				public int				m_iIndexSelected					= -1;
			
				public override void ReloadSelectionList(ArrayList list, int iIndexToSelect)
				{
					this.m_ArrayListSelectionList			= list;
					this.m_iIndexSelected					= iIndexToSelect;
				}
				public new IntPtr Handle
				{
					get
					{
						return IntPtr.Zero;
					}
				}
			}
		
			/// <summary>
			/// Supplies a fixed list of three target names, which the model mock returns as its
			/// item names.
			/// </summary>
			public class ProfilingTargetDataSourceFactoryMock : ProfilingTargetDataSourceFactory
			{
				private ArrayList m_targetNames;
			
				public ProfilingTargetDataSourceFactoryMock() : base()
				{
					m_targetNames = new ArrayList ( );
					m_targetNames.Add ( "Target 1" ) ;
					m_targetNames.Add ( "Target 2" ) ;
					m_targetNames.Add ( "Target 3" ) ;
				}
				
				public ArrayList GetArrayNames ( )
				{
					return m_targetNames ;
				}
			}
			
			/// <summary>
			/// Records which model calls happened. Setting `m_error` makes both launch methods
			/// throw, and `WriteProfilingTarget` returns `m_bTargetNameInDatabase`, which is true
			/// by default. `m_bIsItemSelectionListSelected` is false by default, which controls
			/// which buttons the controller enables.
			/// </summary>
			public class ProfileTargetEditorModelMock : ProfileTargetEditorModel
			{
				public ProfilingTargetDataSourceFactoryMock  m_targetDataFactory = null;
				public bool													bCreateLauncherCalled				= false;
				public Exception											m_error								= null;
				public bool													m_bEditLauncherCalled				= false;
				public ProfilingTargetItem								m_targetProfilingItem				= null;
				public bool													m_bIsItemSelectionListSelected		= false;
				public int													m_iSelectedIndex					= 0;
				public bool													m_bRemoveSelectedProfileTarget		= false;
				public bool													m_bTargetNameInDatabase				= true; 
				public int													m_iReloadItemNamesCalled			= 0;
				public string												strProfileTargetName;
				public bool													m_bCanRemoveLibraryItem				= true;

				public ProfileTargetEditorModelMock () : base ( )
				{
					m_targetDataFactory = new ProfilingTargetDataSourceFactoryMock ();
				}
			
				public override void LaunchEdit(System.Windows.Forms.IWin32Window window, ProfilingTargetItem item)
				{
					// Any non-null `m_error` throws a new generic exception rather than `m_error`
					// itself.
					if ( m_error != null )
					{
						throw new Exception ( "Error" ) ;
					}
					else
					{
						// With a null window the launch is not recorded, so the called flag stays
						// false.
						if ( window != null )
						{
							m_bEditLauncherCalled			= true;
							m_targetProfilingItem			= item;
						}
					}
				}

				public override void LaunchCreate(System.Windows.Forms.IWin32Window window, ProfilingTargetItem item)
				{
					if ( m_error != null )
					{
						throw new Exception ( "Error" ) ;
					}
					else
					{
						if ( window != null )
						{
							bCreateLauncherCalled			= true;
							m_targetProfilingItem			= item;
						}
					}
				}

				public override bool WriteProfilingTarget ( ProfilingTargetItem target )
				{
					this.m_targetProfilingItem				= target;
					return m_bTargetNameInDatabase;         
				}
				
				public override bool IsItemSelectionListSelected
				{
					get
					{
						return m_bIsItemSelectionListSelected;
					}
				}
			
				public override int ItemListIndex
				{
					get
					{
						return m_iSelectedIndex;
					}
					set
					{
						m_iSelectedIndex					= value;
					}
				}
				/// <summary>
				/// Returns a new item named "Test profiling" on every call, so separate calls never
				/// return the same object.
				/// </summary>
				public override ProfilingTargetItem GetProfilingSelectedTarget()
				{
					ProfilingTargetItem profileItem			= new ProfilingTargetItem (  );
					profileItem.Name					= "Test profiling";
					return profileItem;
				}
				
				public override void RemoveSelectedItem()
				{
					m_bRemoveSelectedProfileTarget			= true;
				}

				public override ArrayList GetItemNames()
				{
					return this.m_targetDataFactory.GetArrayNames();
				}

				/// <summary>
				/// Counts reload requests instead of reloading anything.
				/// </summary>
				public override void ReloadItemNames()
				{
					m_iReloadItemNamesCalled++;
				}

				/// <summary>
				/// Remembers the name it was asked about and answers with
				/// `m_bCanRemoveLibraryItem`.
				/// </summary>
				public override bool CanRemoveLibraryItem( string strName)
				{
					strProfileTargetName					= strName;
					return m_bCanRemoveLibraryItem;
				}
			}
		
			public class HelpEventMock : HelpEvent
			{
				public HelpEventMock ()
				{}
			}
			
			/// <summary>
			/// Records message-box calls instead of showing them. `PopupYesNoMessageBox` returns
			/// `m_bYesNoResult`, and `PopupDialogAndBlock` always returns Cancel.
			/// </summary>
			public class ShowerMock : Shower
			{
				public Exception								m_exError							 = null;
				public bool										m_bPopUpMessageBoxCalled			 = false;
				public bool										m_bYesNoResult						 = false;
				public bool										m_bPopupYesNoMessageBoxCalled		 = false;
				public bool										bPopupDlgAndBlock					 = false;
				public ShowerMock() : base(null)
				{}

				public override void PopupErrorMessageBox ( Exception ex )
				{
					m_exError									= ex;
				}

				public override void PopupMessageBox(string message)
				{
					m_bPopUpMessageBoxCalled					= true;
				}
			
				public override bool PopupYesNoMessageBox(string message, string title)
				{
					m_bPopupYesNoMessageBoxCalled				= true;
					return m_bYesNoResult;
				}
				
				public override System.Windows.Forms.DialogResult PopupDialogAndBlock(System.Windows.Forms.Form form)
				{
					bPopupDlgAndBlock							= true;
					return System.Windows.Forms.DialogResult.Cancel;
				}
			}
				
			/// <summary>
			/// Overrides the name check so duplicate tests get `bGetGoodInformation` without a name
			/// dialog appearing.
			/// </summary>
			public class ProfileTargetEditorControllerMock : ProfileTargetEditorController 
			{
				public bool			bGetGoodInformation									= false;
				public ProfileTargetEditorControllerMock(LibraryUI.ILibraryUserControl userControl, IEditorActionsView actionsView, ProfileTargetEditorModel model, Shower shower, HelpEvent helpEvent, ATS2IniFile ats2INIFile, InstrumentOptions instrumentOptions, ATSIICore.Util.IMeasurementOptions measurementOptions)
					: base ( userControl, actionsView, model,shower,helpEvent,ats2INIFile,instrumentOptions, measurementOptions )
				{}

				protected override bool GetGoodItemNameInformation(INameUserControl nameControl)
				{
					return bGetGoodInformation;
				}
			}

			public class NameUserControlMock : NameUserControl
			{}
		
			private LibraryUserControlMock						m_userControl							= null;
			private EditorActionsViewMock						m_actionsViewMock						= null;
			private ProfileTargetEditorModelMock				m_modelEditor							= null;
			private ShowerMock									m_showerEditor							= null;
			private HelpEventMock								m_helpEventEditor						= null;
			private ProfileTargetEditorController				m_editorController						= null;
			private ATS2IniFile									m_ats2INIFile							= null;
			private InstrumentOptions							m_instrumentOptions						= null;
			private IMeasurementOptions							m_measurementOptions					= null;
			/// <summary>
			/// Builds fresh mocks, INI-backed settings from a testing INI factory, and a controller
			/// before each test, so no flags carry over between tests.
			/// </summary>
			[SetUp()] public void SetUp ()
			{
				this.m_userControl								= new LibraryUserControlMock();
				this.m_actionsViewMock							= new EditorActionsViewMock();
				this.m_modelEditor								= new ProfileTargetEditorModelMock();
				this.m_showerEditor								= new ShowerMock();
				this.m_helpEventEditor							= new HelpEventMock();
				XRite.Utility.IniFile.TestingINIFileFactory factory			= new XRite.Utility.IniFile.TestingINIFileFactory ( );
				this.m_ats2INIFile							    = new ATS2IniFile (factory);
				this.m_instrumentOptions							= new InstrumentOptions (factory);
				this.m_measurementOptions							= new PressToolOptionsFromIniFile ( factory );
				
				this.m_editorController							= new ProfileTargetEditorController ( m_userControl ,
																	m_actionsViewMock,
																	m_modelEditor,
																	m_showerEditor,
																	m_helpEventEditor,
																	m_ats2INIFile,
																	m_instrumentOptions,
                                                                m_measurementOptions );
			}

			/// <summary>
			/// Starts with every button off. After a create with no selection, only Create and
			/// Import are enabled, and the reloaded list holds all three mock names.
			/// </summary>
			[Test()] public void test_LaunchCreateEvent ()
			{
				this.m_actionsViewMock.CreateEnabled		= false;
				this.m_actionsViewMock.DeleteEnabled		= false;
				this.m_actionsViewMock.DuplicateEnabled	    = false;
				this.m_actionsViewMock.EditEnabled		    = false;
				this.m_actionsViewMock.ExportEnabled		= false;
				this.m_actionsViewMock.ImportEnabled		= false;
				this.m_actionsViewMock.RenameEnabled		= false;

				m_editorController.CreateEventHandler ( );
				Assert.IsTrue ( this.m_modelEditor.bCreateLauncherCalled ) ;
				Assert.AreEqual ( this.m_modelEditor.GetItemNames ( ).Count , this.m_userControl.m_ArrayListSelectionList.Count ) ;
				Assert.IsTrue ( this.m_actionsViewMock.CreateEnabled ) ; 
				Assert.IsTrue ( this.m_actionsViewMock.ImportEnabled ) ;
				Assert.IsFalse ( this.m_actionsViewMock.DeleteEnabled ) ;
				Assert.IsFalse ( this.m_actionsViewMock.DuplicateEnabled ) ;
				Assert.IsFalse ( this.m_actionsViewMock.EditEnabled ) ;
				Assert.IsFalse ( this.m_actionsViewMock.ExportEnabled ) ;
				Assert.IsFalse ( this.m_actionsViewMock.RenameEnabled ) ;
				
				
			}	
				
			/// <summary>
			/// Even when the launcher throws, the error reaches the shower and the `finally` block
			/// still reloads the list and gives the same button state as a successful create.
			/// </summary>
			[Test()] public void test_LaunchCreateEvent_Exception ()
			{
				this.m_actionsViewMock.CreateEnabled		= false;
				this.m_actionsViewMock.DeleteEnabled		= false;
				this.m_actionsViewMock.DuplicateEnabled	    = false;
				this.m_actionsViewMock.EditEnabled		    = false;
				this.m_actionsViewMock.ExportEnabled		= false;
				this.m_actionsViewMock.ImportEnabled		= false;
				this.m_actionsViewMock.RenameEnabled		= false;
				m_modelEditor.m_error						= new Exception ( "Error in launcher" ) ;
				m_editorController.CreateEventHandler ( );
				Assert.IsNotNull ( m_showerEditor.m_exError ) ;
				Assert.IsFalse ( this.m_modelEditor.bCreateLauncherCalled ) ;
				Assert.AreEqual ( this.m_modelEditor.GetItemNames ( ).Count , this.m_userControl.m_ArrayListSelectionList.Count ) ;
				Assert.IsTrue ( this.m_actionsViewMock.CreateEnabled ) ;
				Assert.IsTrue ( this.m_actionsViewMock.ImportEnabled ) ;
				Assert.IsFalse ( this.m_actionsViewMock.DeleteEnabled ) ;
				Assert.IsFalse ( this.m_actionsViewMock.DuplicateEnabled ) ;
				Assert.IsFalse ( this.m_actionsViewMock.EditEnabled ) ;
				Assert.IsFalse ( this.m_actionsViewMock.ExportEnabled ) ;
				Assert.IsFalse ( this.m_actionsViewMock.RenameEnabled ) ;
			}

			/// <summary>
			/// With a selection present, editing launches the editor with the selected item and
			/// leaves all seven action buttons enabled.
			/// </summary>
			[Test()] public void test_EditProfilingTargetItem ()
			{
				this.m_modelEditor.m_bIsItemSelectionListSelected		= true;
				m_editorController.EditEventHandler ( );
				Assert.IsTrue ( this.m_modelEditor.m_bEditLauncherCalled ) ;
				Assert.IsNotNull ( this.m_modelEditor.m_targetProfilingItem ) ;
				Assert.IsTrue ( this.m_actionsViewMock.CreateEnabled ) ;
				Assert.IsTrue ( this.m_actionsViewMock.ImportEnabled ) ;
				Assert.IsTrue ( this.m_actionsViewMock.DeleteEnabled ) ;
				Assert.IsTrue ( this.m_actionsViewMock.DuplicateEnabled ) ;
				Assert.IsTrue ( this.m_actionsViewMock.EditEnabled ) ;
				Assert.IsTrue ( this.m_actionsViewMock.ExportEnabled ) ;
				Assert.IsTrue ( this.m_actionsViewMock.RenameEnabled ) ;
			}

			/// <summary>
			/// The controller mock accepts the name, so the renamed target reaches the model mock's
			/// `WriteProfilingTarget` and is recorded there.
			/// </summary>
			[Test()] public void test_DuplicateProfilingTargetItem ()
			{
				ProfileTargetEditorControllerMock myEditor				= new ProfileTargetEditorControllerMock ( m_userControl ,
					m_actionsViewMock,
					m_modelEditor,
					m_showerEditor,
					m_helpEventEditor,
					m_ats2INIFile,
					m_instrumentOptions ,
					m_measurementOptions);
				this.m_modelEditor.m_bIsItemSelectionListSelected		= true;
				myEditor.bGetGoodInformation							= true;
				myEditor.DuplicateEventHandler ( );
				Assert.IsNotNull ( this.m_modelEditor.m_targetProfilingItem ) ;
				Assert.IsTrue ( this.m_actionsViewMock.CreateEnabled ) ;
				Assert.IsTrue ( this.m_actionsViewMock.ImportEnabled ) ;
				Assert.IsTrue ( this.m_actionsViewMock.DeleteEnabled ) ;
				Assert.IsTrue ( this.m_actionsViewMock.DuplicateEnabled ) ;
				Assert.IsTrue ( this.m_actionsViewMock.EditEnabled ) ;
				Assert.IsTrue ( this.m_actionsViewMock.ExportEnabled ) ;
				Assert.IsTrue ( this.m_actionsViewMock.RenameEnabled ) ;
			}

			/// <summary>
			/// Answering Yes must remove the selected item; the mock selection stays true, so all
			/// buttons end up enabled.
			/// </summary>
			[Test()] public void test_DeleteProfilingTargetItemAccept ()
			{
				this.m_modelEditor.m_bIsItemSelectionListSelected		= true;
				this.m_showerEditor.m_bYesNoResult						= true; // select 'Yes'
				m_editorController.DeleteEventHandler ( );
				Assert.IsTrue (this.m_modelEditor.m_bRemoveSelectedProfileTarget );
				Assert.IsTrue ( this.m_actionsViewMock.CreateEnabled ) ;
				Assert.IsTrue ( this.m_actionsViewMock.ImportEnabled ) ;
				Assert.IsTrue ( this.m_actionsViewMock.DeleteEnabled ) ;
				Assert.IsTrue ( this.m_actionsViewMock.DuplicateEnabled ) ;
				Assert.IsTrue ( this.m_actionsViewMock.EditEnabled ) ;
				Assert.IsTrue ( this.m_actionsViewMock.ExportEnabled ) ;
				Assert.IsTrue ( this.m_actionsViewMock.RenameEnabled ) ;
			}			
				
			/// <summary>
			/// Answering No must leave the item in place, while the button refresh still runs and
			/// enables all buttons.
			/// </summary>
			[Test()] public void test_DeleteProfilingTargetItemDecline ()
			{
				this.m_modelEditor.m_bIsItemSelectionListSelected		= true;
				this.m_showerEditor.m_bYesNoResult						= false;// select 'No'
				m_editorController.DeleteEventHandler ( );
				Assert.IsFalse (this.m_modelEditor.m_bRemoveSelectedProfileTarget );
				Assert.IsTrue ( this.m_actionsViewMock.CreateEnabled ) ;
				Assert.IsTrue ( this.m_actionsViewMock.ImportEnabled ) ;
				Assert.IsTrue ( this.m_actionsViewMock.DeleteEnabled ) ;
				Assert.IsTrue ( this.m_actionsViewMock.DuplicateEnabled ) ;
				Assert.IsTrue ( this.m_actionsViewMock.EditEnabled ) ;
				Assert.IsTrue ( this.m_actionsViewMock.ExportEnabled ) ;
				Assert.IsTrue ( this.m_actionsViewMock.RenameEnabled ) ;
			}
		}
	}
}
