namespace Velneto.RISr2.DataWindow.FormDesigner.Forms
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Drawing.Design;
	using System.IO;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Data;
	using System.Threading;
	using System.Windows.Forms;
	using Infragistics.Win;
	using Infragistics.Win.UltraWinEditors;
	using Infragistics.Win.UltraWinExplorerBar;
	using Infragistics.Win.UltraWinTabControl;
    using Infragistics.Win.UltraWinDock;
    using Velneto.RISr2.Datastore;
    using Velneto.RISr2.Datastore.WebReference;
	using Velneto.RISr2.DataWindow.DataWindowBase;
	using Velneto.RISr2.DataWindow.FormDesigner.ContentArea;
	using Velneto.RISr2.DataWindow.FormDesigner.Host;
	using Velneto.RISr2.DataWindow.FormDesigner.ToolWindows;
    using Velneto.RISr2.DataWindow.FormDesigner.Host.DocumentOutlineTree.ViewModel;
	using Velneto.RISr2.Lib.util;
	using Velneto.RISr2.r2Common;
	using Velneto.RISr2.r2Common.ControlIntercept;
	using Velneto.RISr2.r2Common.Utils;
	using Infragistics.Shared;
	using System.Text;
	using Velneto.RISr2.Logging;
	using Velneto.RISr2.Configuration;
	using Velneto.RISr2.r2Common.Controls.CustomTypDescriptor;
	using Velneto.RISr2.r2Common.Login;


	/// <summary>
	/// The MainShell is the Form Designer.  This is where all of the work is done.
	/// </summary>
	public partial class MainShell : Form
	{
		public HostSurfaceManager _hostSurfaceManager = null;
		private Progress m_Progress = null;
		private bool m_blnBuildCancelled = false;
		public IntPtr mThisHandel = IntPtr.Zero;

		//Asking to see if the user wants "all" of the detail.
		private decimal mLevelOfDetails = 1;
		private bool mShowAllDetailsEnabled = false;
		private System.Windows.Forms.Cursor curBeforeWSCall = Cursors.Default;
		private bool blnInBeforeWSCall = false;
		private bool mBlnAlreadyAsked = false;
		private string prevContentAreaBaseDisplayName = null;

		/// <summary>
		/// The current content area. Note that this is only set whenever 
		/// update2 or update3 is called.  Other places need to set this
		/// if they are working directly in a content area.
		/// </summary>
		internal ContentAreaBase mCurContext = null;
		
		private bool mBlnDownloadedDesignerFiles = false;
		private System.Collections.Hashtable prevSelection = new System.Collections.Hashtable();

		/// <summary>
		/// This variable gets to step on to check out which tab you are on
		/// for save and autosave
		/// </summary>
		private object PrevTab = null;

		/// <summary>
		/// This bit keeps us from throwing a dialog up if 
		/// the object visable is false.
		/// See the shell_layout.
		/// </summary>
		private bool mfirstHit = true; 

		/// <summary>
		/// To lessen the impact of logging // 
		/// this variable stores the output value
		/// to see if it is worth reissuing another
		/// logging call... if the output doesn't change
		/// i don't need to know.  
		/// </summary>
		private string mPrevTab = "";
		
		/// <summary>
		/// This clever hash sets the output for tabs to be 
		/// persistent.  They can now be restored to their
		/// last state through this setting.
		/// </summary>
		private System.Collections.Hashtable mPrevOutputByTab = new System.Collections.Hashtable();
		
		/// <summary>
		/// increments up when a tab is added.. does this to handle
		/// junk that the tab switch event can't wrangle by itself.
		/// just a little hack.
		/// </summary>
		private int mTabPageCounter = 0;

		private string REQ_SAVE = "Requires Save";
		
		private object[] keyValues = null;

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Constructor for the <see cref="MainShell"/> class
		/// </summary>
		public MainShell()
		{
			Logger.Log(101742, "Load Start: " + System.DateTime.Today.TimeOfDay);

			// If this is a production load... stamp out the Configuration Path
			// so that the "correct" webreference is loaded. Located at 
			// Installed/PRODUCT/PROPERTIES/CONFIGURATION
			if (RISDataStore.getInstance().Credentials != null)
			{
				// Non-null credentials mean the studio is logged into a server rather than running
				// locally.
				IsDesignMode = false;
				Program.SetCorrectWorkingDir();
			}

			// Is the Studio going to do language translation?
			GUIIntercept.StudioTranslationFlag = GUIConfiguration.getInstance().TranslateStudio;

			// Create the form
			InitializeComponent();
			// The close button starts hidden, and its click goes to btnX_MouseClick.
			EditorButton closeButton = new EditorButton();
			closeButton.Visible = false;
			closeButton.Text = " X";
			closeButton.Key = "btnX";
			closeButton.Appearance.FontData.Bold = DefaultableBoolean.True;
			closeButton.Appearance.BackColorAlpha = Alpha.Transparent;
			uteSearchBar.ButtonsRight.Add(closeButton);
			closeButton.Click += this.btnX_MouseClick;

			dicHavePermissionForItem = new Dictionary<string, bool>();
			dataWindowsToolStripMenuItem.DropDownOpening += new EventHandler(dataWindowsToolStripMenuItem_DropDownOpening);

			// Add Title with Customer Name in it. 
			Text = "Customization Studio ";
			if (RISDataStore.getInstance().Credentials != null)
			{
				// If we are not logged in locally.. show where we are logged into
				string[] arryUrl = RISDataStore.getInstance().Url.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
				Text += "    (";
				for (int i = 1; i < arryUrl.Length - 1; i++)
				{
					Text += arryUrl[i];
					Text += "/";
				}

				Text += ")";
			}
		
			// Disposed Handler to remove WebService Import handlers
			EventHelper.RegisterEvent(this, "Disposed", new EventHandler(MainShell_Disposed));

			InitForBugFix();

			EventHelper.RegisterEvent(
				this.ultraDockManager1, 
				"AfterPaneButtonClick", 
				new PaneButtonEventHandler(ultraDockManager1_AfterPaneButtonClick));

			// Create the HostSurface Manager.....
			// this serves the current design surface as well as the propertygrid
			// while supplying services that are used by the designers.
			_hostSurfaceManager = new HostSurfaceManager();
			// These services are what the designers resolve through the host surface manager, so
			// they must be added before any surface is created.
			_hostSurfaceManager.AddService(typeof(IToolboxService), toolbox1);
			_hostSurfaceManager.AddService(typeof(SolutionExplorer), solutionExplorer1);
			_hostSurfaceManager.AddService(typeof(OutputWindow), OutputWindow);
			_hostSurfaceManager.AddService(typeof(PropertyGrid), propertyGrid1);
			propertyGrid1.CategoryForeColor = Color.DarkRed;
			EventHelper.RegisterEvent(propertyGrid1, "SelectedGridItemChanged", new SelectedGridItemChangedEventHandler(propertyGrid1_SelectedGridItemChanged));
			EventHelper.RegisterEvent(propertyGrid1, "SelectedObjectsChanged", new EventHandler(propertyGrid1_SelectedObjectsChanged));
			EventHelper.RegisterEvent(propertyGrid1, "PropertyValueChanged", new PropertyValueChangedEventHandler(propertyGrid1_PropertyValueChanged));
			propertyGrid1.HelpVisible = true;
			EventHelper.RegisterEvent(ultraTabControl1, "SelectedTabChanged", new SelectedTabChangedEventHandler(ultraTabControl1_SelectedTabChanged));
			EventHelper.RegisterEvent(ultraTabControl1, "SelectedTabChanging", new SelectedTabChangingEventHandler(ultraTabControl1_SelectedTabChanging));
			EventHelper.RegisterEvent(ultraTabControl1, "ControlAdded", new ControlEventHandler(ultraTabControl1_ControlAdded));

			EventHelper.RegisterEvent(this, "KeyDown", new KeyEventHandler(MainShell_KeyDown_1));
		
			this.solutionExplorer1.SetMainForm(this);
			EventHelper.RegisterEvent(solutionExplorer1.treeView1, "NodeMouseDoubleClick", new TreeNodeMouseClickEventHandler(treeView1_NodeMouseDoubleClick));
			EventHelper.RegisterEvent(solutionExplorer1, "NodeDeleted", new TreeNodeMouseClickEventHandler(solutionExplorer1_NodeDeleted));
			EventHelper.RegisterEvent(solutionExplorer1, "NodeModified", new TreeNodeMouseClickEventHandler(solutionExplorer1_NodeModified));
			EventHelper.RegisterEvent(solutionExplorer1, "DoOpen", new TreeNodeMouseClickEventHandler(treeView1_NodeMouseDoubleClick));
			EventHelper.RegisterEvent(solutionExplorer1, "DoOpenNewWindow", new TreeNodeMouseClickEventHandler(solutionExplorer1_DoOpenNewWindow));
			EventHelper.RegisterEvent(editToolStripMenuItem, "DropDownOpening", new EventHandler(editToolStripMenuItem_DropDownOpening));

			EventHelper.RegisterEvent(cbxFormItems, "Enter", new EventHandler(cbxFormItems_Enter));
			EventHelper.RegisterEvent(cbxFormItems, "SelectionChangeCommitted", new EventHandler(cbxFormItems_SelectionChangeCommitted));

			EventHelper.RegisterEvent(this, "Load", new EventHandler(MainShell_Load));
		
			// Register the key press intercept tool
			this.KeyPreview = true;
			// The hook feeds InterceptKeys_GlobalKeyPress, which forwards shortcuts to
			// MainShell_KeyDown.
			InterceptKeys.InitHook();
			EventHelper.RegisterEvent(typeof(InterceptKeys), "GlobalKeyPress", new KeyEventHandler(InterceptKeys_GlobalKeyPress));

			cbxFormItems.ContextMenuStrip = new ContextMenuStrip();
			cbxFormItems.ContextMenuStrip.Items.Add("Select Control");
			cbxFormItems.ContextMenuStrip.Items.Add("Relocate Position", null, this.ContextMenuStrip_Click);
			EventHelper.RegisterEvent(this.compairPropertiesToolStripMenuItem, "Click", new EventHandler(this.compairPropertiesToolStripMenuItem_Click));


			// Property level display defaults to MIN.
			PropertyGridDisplayLevel.ShowMin();

			// When the Level is Changed the PG gets refreshed.
			EventHelper.RegisterEvent(typeof(PropertyGridDisplayLevel), "ProperyGridDisplayLevelChanged", new EventHandler(PropertyGridDisplayLevel_ProperyGridDisplayLevelChanged));

			// use this event to decide whether or not to collapse  
			EventHelper.RegisterEvent(ultraExplorerBar2, "ActiveGroupChanging", new ActiveGroupChangingEventHandler(ultraExplorerBar2_ActiveGroupChanging));

			// use this event to decide whether or not to collapse  
			EventHelper.RegisterEvent(ultraExplorerBar2, "ActiveGroupChanged", new ActiveGroupChangedEventHandler(ultraExplorerBar2_ActiveGroupChanged));

			// Make sure that the window's Layout Style will not be restored
			EventHelper.RegisterEvent(this, "Layout", new LayoutEventHandler(MainShell_Layout));

			if ( CachableDWContainer.UsingTestDLL )
			{
				Text += " (Using local DataWindow.dll)";
			}
			else
			{
				// Hook this up if we did not start off as using the test DLL
				EventHelper.RegisterEvent( typeof(CachableDWContainer), "EnteringTestInRIS", new EventHandler(DataWindowContainerClass_EnteringTestInRIS) );
			}

			EventHelper.RegisterEvent(typeof(ServiceWse), "BeforeWSCall", new ServiceWse.WSCall(ServiceWse_BeforeWSCall));
			EventHelper.RegisterEvent(typeof(ServiceWse), "AfterWSCall", new ServiceWse.WSCall(ServiceWse_AfterWSCall));

			solutionExplorer1.newToolStripMenuItem.Click += new EventHandler(newToolStripMenuItem_Click);
			StatusBar.TextChanged += new EventHandler(StatusBar_TextChanged);
			this.FormClosing += new FormClosingEventHandler(MainShell_FormClosing);
			ultraExplorerBar2.GroupSpacing = 5;
			ultraExplorerBar2.Margins.Left = 4;
			ultraExplorerBar2.Margins.Right = 4;
			ultraExplorerBar2.Margins.Top = 4;
			ultraExplorerBar2.Margins.Bottom = 4;

			//Set font to Tahoma so that the checker tool passes as no localization issue was found in ultra explorer bar due to font issues
			dockableWindow1.Pane.Settings.CaptionAppearance.FontData.Name = "Tahoma";
			dockableWindow1.Pane.Settings.CaptionAppearance.FontData.SizeInPoints = 9;
			dockableWindow1.Pane.Settings.ActiveCaptionAppearance.FontData.Name = dockableWindow1.Pane.Settings.CaptionAppearance.FontData.Name;
			dockableWindow1.Pane.Settings.ActiveCaptionAppearance.FontData.SizeInPoints = dockableWindow1.Pane.Settings.CaptionAppearance.FontData.SizeInPoints;
			dockableWindow1.Pane.Settings.HotTrackingCaptionAppearance.FontData.Name = dockableWindow1.Pane.Settings.CaptionAppearance.FontData.Name;
			dockableWindow1.Pane.Settings.HotTrackingCaptionAppearance.FontData.SizeInPoints = dockableWindow1.Pane.Settings.CaptionAppearance.FontData.SizeInPoints;

			/* Set the default layout style to only be the output window 
			 * will need to revise if not disabling the "MetaData" search bar
			 * at the top.
			 */
			splitContainer4.SplitterDistance = splitContainer4.Size.Height;
			splitContainer4.Panel2Collapsed = true;

			// Ensure that the properties are loaded
			if ( mDisplayLevelsDS.LOOKUP_LEVEL.Rows.Count < 1 )
			{
				// These are pulled from the properties file
				LookupLevels ll = new LookupLevels();
				RISDataStore.getInstance().loadLookupTable(ll);
				LookupLevels.LOOKUP_LEVELRow[] rows = ll.LOOKUP_LEVEL.Select("ACTIVE = 'Y'", "LOOKUP_LEVEL_KEY") as LookupLevels.LOOKUP_LEVELRow[];
				foreach ( LookupLevels.LOOKUP_LEVELRow row in rows )
				{
					LookupLevels.LOOKUP_LEVELRow newRow = mDisplayLevelsDS.LOOKUP_LEVEL.NewLOOKUP_LEVELRow();
					newRow.LOOKUP_LEVEL_KEY = row.LOOKUP_LEVEL_KEY;
					newRow.DESCRIPTION		= GUIIntercept.ApplyTranslation(row.DESCRIPTION,true);
					newRow.ACTIVE			= row.ACTIVE;
					newRow.LAST_UPDATED		= row.LAST_UPDATED;
					mDisplayLevelsDS.LOOKUP_LEVEL.Rows.Add(newRow);
				}
			}

			// Construct the combo box for Level of N
			cbxShowLevel.SelectedIndexChanged -= new EventHandler(cbxShowLevel_SelectedIndexChanged);
			cbxShowLevel.DataSource = mDisplayLevelsDS.LOOKUP_LEVEL;
			cbxShowLevel.DisplayMember = mDisplayLevelsDS.LOOKUP_LEVEL.DESCRIPTIONColumn.ColumnName;
			cbxShowLevel.ValueMember = mDisplayLevelsDS.LOOKUP_LEVEL.LOOKUP_LEVEL_KEYColumn.ColumnName;
			cbxShowLevel.SelectedIndexChanged += new EventHandler(cbxShowLevel_SelectedIndexChanged);
			
			// Tab Mouse Down Click
			ultraTabControl1.MouseDown += new MouseEventHandler(ultraTabControl1_MouseDown);

			// TP is not yet designer friendly
			this.toolStripDesignerTools.Visible = false;
			this.ultraDockManager1.ControlPanes[documentOutLine]?.Closed = true;
			HookDocumentOutline();
		}

		#region Document Outline

		private void Mvm_OnTreeItemSelected( object sender, TreeItemSelectedEventArgs e )
		{
			SelectControlInDesignSurface( e.SelectedComponentString );
		}

		#endregion Document Outline

		#region Form Events

		private void ultraTabControl1_MouseDown(object sender, MouseEventArgs e)
		{
			if ( e.Button == MouseButtons.Right )
			{
				UltraTab tab = this.ultraTabControl1.TabFromPoint( new Point( e.X, e.Y ) );
				if ( tab != null )
				{
					// A right click selects and activates the tab under the pointer before any
					// menu acts on it.
					tab.Selected = true;
					tab.Active = true;
				}
			}
		}

		/// <summary>
		/// Eat the closing event for the first time through.. stops windows from killing us.
		/// </summary>
		private void MainShell_FormClosing( object sender, FormClosingEventArgs e )
		{
			// While no handle has been stored in mThisHandel, every close request is cancelled, so
			// the window can only close once that field has been set.
			if ( mThisHandel == IntPtr.Zero )
			{
				e.Cancel = true;
			}
		}
		
		/// <summary>
		/// Toy for making the status bar long information useable and readable.
		/// Was used to "active debug" the service call status bar
		/// progress indicator being non-interactive. 
		/// </summary>
		private void StatusBar_TextChanged(object sender, EventArgs e)
		{
			toolTip1.SetToolTip(StatusBar, StatusBar.Text);
		}

		/// <summary>
		/// Makes sure that the designer files are down
		/// before the data windows menu opens.
		/// </summary>
		private void dataWindowsToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
		{
			this.MakeSureDesignerFilesAreDown();
		}

		/// <summary>
		/// Creates a new view by clicking the New button.
		/// </summary>
		private void newToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.btnNew.PerformClick();
		}

		/// <summary>
		/// An Event that sets some variables so that we can find out if the user is officially
		/// in production mode.. or is running a test in the production enviorment.
		/// </summary>
		private void DataWindowContainerClass_EnteringTestInRIS(object sender, EventArgs e)
		{
			// The handler removes itself so the suffix is appended to the title only once.
			EventHelper.UnRegisterEvent( typeof(CachableDWContainer), "EnteringTestInRIS", new EventHandler(DataWindowContainerClass_EnteringTestInRIS) );
			Text += " (Using local DataWindow.dll)";
		}

		/// <summary>
		/// Turns the Logout button on and off. This is done because if we were access the studio
		/// by a legacy type call.. we don't want the user to have the power to log out and "kill"
		/// the connection that is our lifeblood, We are trying to prevent the locking up of the
		/// external call through a standard user interface event. Rethink if external access button
		/// is touched.
		/// </summary>
		/// <param name="isExternallyControlled"></param>
		public void SetExternallyControlled(bool isExternallyControlled)
		{
			this.logoutToolStripMenuItem.Enabled = !isExternallyControlled;
		}

		#endregion

		#region Receive Internal Events


		/// <summary>
		/// This event handler defuses user antics when we have implemented a long running transaction with the webservice of the server.
		/// basically it sets the use to a busy cursor and saves off the last cursor that we had in this function. 
		/// </summary>
		private void ServiceWse_AfterWSCall(string name, object[] args)
		{
			// Calls made from another thread are ignored rather than marshalled, so the status bar
			// and cursor only change for calls made on the UI thread.
			if( this.InvokeRequired || this.IsDisposed )
			{
				// Do nothing here... the handle has been released
				return;
			}

			// Client Service
			StatusBar.Text = "Ready.";

			// Do this when we are done. 
			System.Windows.Forms.Cursor.Current = curBeforeWSCall;
		}

		/// <summary>
		/// This event handler defuses user antics when we have implemented a long running transaction with the webservice of the server.
		/// basically it sets the use to a busy cursor and saves off the last cursor that we had in this function. 
		/// </summary>
		private void ServiceWse_BeforeWSCall(string name, object[] args)
		{
			// The flag stops a nested call from overwriting curBeforeWSCall with the wait cursor,
			// which would leave the wait cursor in place after AfterWSCall restores it.
			if( this.InvokeRequired || this.IsDisposed || blnInBeforeWSCall)
			{
				// Do nothing here... the handle has been released
				return;
			}

			try
			{
				// Dude.. called twice... who cares.
				blnInBeforeWSCall = true;

				// We are making a Call.. lets do stuff
				curBeforeWSCall = System.Windows.Forms.Cursor.Current;
				System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

				// Client Controls Status
				string strName = name;
				if(args != null && args.Length > 0 && args[0] is string)
				{
					strName = strName + ": " + args[0].ToString();
				}

				// Only the "Executing..." prefix is translated. The call name, plus its first
				// argument when that is a string, is shown as it is.
				this.StatusBar.Text = GUIIntercept.ApplyTranslation( "Executing... ", true ) + strName;
				StatusBar.Invalidate();
				StatusBar.Refresh();

				Cursor.Current = Cursors.WaitCursor;
			}
			finally
			{
				blnInBeforeWSCall = false;
			}
		}

		private void MainShell_Disposed(object sender, EventArgs e)
		{
			// The WSCall events are static, so they are unregistered on dispose; otherwise they
			// would keep calling into a disposed form.
			EventHelper.UnRegisterEvent( typeof(ServiceWse), "BeforeWSCall", new ServiceWse.WSCall(ServiceWse_BeforeWSCall) );
			EventHelper.UnRegisterEvent( typeof(ServiceWse), "AfterWSCall", new ServiceWse.WSCall(ServiceWse_AfterWSCall) );
		}
		#endregion

		#region to do name changes
		/// <summary>
		/// Cancels switching to a tab whose page holds no controls
		/// once tabs have been added.
		/// </summary>
		private void ultraTabControl1_SelectedTabChanging(object sender, SelectedTabChangingEventArgs e)
		{
			Logger.Log( 101744 );
			// Tab count is now off a "bit"
			if ( e.Tab != null && e.Tab.TabPage.Controls.Count == 0 && this.mTabPageCounter > 0 )
			{
				e.Cancel = true;
			}
		}

		#endregion

		/// <summary>
		/// When auto expand is checked, starts a timer that expands
		/// the newly activated explorer bar group.
		/// </summary>
		private void ultraExplorerBar2_ActiveGroupChanged(object sender, GroupEventArgs e)
		{
			Logger.Log( 101745 );
			if ( autoExpandToolStripMenuItem.Checked )
			{
				System.Windows.Forms.Timer tmrOpenGroup = new System.Windows.Forms.Timer();
				tmrOpenGroup.Tick += new EventHandler(tmrOpenGroup_Tick);
				tmrOpenGroup.Enabled = true;
				tmrOpenGroup.Interval = 300;
				// The timer only ticks on the UI thread and nothing pumps messages after Start, so
				// Tag is always set before the first tick.
				Application.DoEvents();
				tmrOpenGroup.Start();
				tmrOpenGroup.Tag = e.Group;
			}
		}

		/// <summary>
		/// Make sure that we put the cursor back to normal when reopening after a collapse all this way is
		/// the most efficient.. however this stuff can on some rare occasions cause the cursor not to be set
		/// appropiately.
		/// </summary>
		private void tmrOpenGroup_Tick(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.Default;
			System.Windows.Forms.Timer tmrOpenGroup = (System.Windows.Forms.Timer)sender;
			tmrOpenGroup.Dispose();
			tmrOpenGroup.Stop();
			Application.DoEvents();
			UltraExplorerBarGroup group = (UltraExplorerBarGroup)tmrOpenGroup.Tag;
			// After 300 ms the tick expands the new group, once ActiveGroupChanging has already
			// collapsed the other groups.
			if ( ! group.Expanded )
			{
				group.Expanded = true;
			}
		}

		/// <summary>
		/// If the menu item for "Auto. Collapse Menu Options Checked" is checked...
		/// collapse the other menu options so the search is simple again to find
		/// similar content that we currently had open.
		/// </summary>
		private void ultraExplorerBar2_ActiveGroupChanging(object sender, CancelableGroupEventArgs e)
		{
			if ( autoExpandToolStripMenuItem.Checked )
			{
				Cursor.Current = Cursors.WaitCursor;
				// Every group except the one being activated is collapsed.
				foreach ( UltraExplorerBarGroup group in ultraExplorerBar2.Groups )
				{
					if ( e.Group != group )
					{
						if ( group.Expanded )
						{
							group.Expanded = false;
						}
					}
				}
			}
		}

		private void MainShell_Layout(object sender, LayoutEventArgs e)
		{
			// Wait until the first time we are visible
			if(this.Visible)
			{
				// HAndle this one time per spin
				EventHelper.UnRegisterEvent( this, "Layout", new LayoutEventHandler(MainShell_Layout) );

                //Register DataAccess
                AuthorizationManager.Register(this);
				
                // Translate Document Outline into my Language. 
                ((DockableGroupPane)this.ultraDockManager1.DockAreas[0]).Panes[0].Text = GUIIntercept.ApplyTranslation(((DockableGroupPane)this.ultraDockManager1.DockAreas[0]).Panes[0].Text);
			}
		}

		private void compairPropertiesToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}

		private void PropertyGridDisplayLevel_ProperyGridDisplayLevelChanged(object sender, EventArgs e)
		{
			this.propertyGrid1.Refresh();
		}

		/// <summary>
		/// This stuff DETECTS if the group is open or closed
		/// when the app was last closed... whereever possible
		/// it helps to restore the user's preferences. 
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			// gracefully shutdown
			if ( ! ultraDockManager1.Visible )
			{
				// When the dock manager is hidden, the window never closes. Each tab except the
				// first is closed in turn, the first refusal stops the loop and leaves the window
				// showing, and otherwise the window is hidden.
				e.Cancel = true;
				// Close All the Tabs
				List<UltraTab> tmpArrl = new List<UltraTab>();
				foreach ( UltraTab tb in this.ultraTabControl1.Tabs )
				{
					tmpArrl.Add(tb);
				}
				foreach ( UltraTab tb in tmpArrl )
				{
					// The tab at index 0 is never closed here.
					if ( tb.Index == 0 )
					{
						continue;
					}
					if ( !this.Close(tb) )
					{
						return;
					}
				}

				this.Hide();
			}
			else
			{
				this.CloseAll();
				// If any content area tab survives CloseAll, for example because the user refused
				// to discard changes, the close is cancelled and no state is written.
				if ( this.GetTabCabs().Count > 0 )
				{
					e.Cancel = true;
				}
				else
				{
					StringBuilder sb = new StringBuilder();

					// Save State of Explorer Bar
					foreach ( UltraExplorerBarGroup grp in this.ultraExplorerBar2.Groups )
					{
						if ( grp.Expanded == false )
						{
							// Write Out the Key Linnes
							sb.Append(grp.Text);
							sb.Append("\r\n");
						}
					}
			
					try
					{
						// Each collapsed group's text is written on its own line to a path
						// relative to the working directory. Any write failure is swallowed so
						// that closing still goes ahead.
						File.WriteAllText("CompressedMenuGroups.txt", sb.ToString());
					}
					catch
					{
						;
					}
				}
			}
		}

		/// <summary>
		/// A context menu for relocating off screen items back on the X,Y
		/// visible portion of the screen... rarely used.
		/// </summary>
		private void ContextMenuStrip_Click(object sender, EventArgs e)
		{
			Logger.Log(101747);
			Control ctrl = this.propertyGrid1.SelectedObject as Control;
			if (ctrl != null)
			{
				// A control with no parent is re-added to the active surface's container and
				// placed under the component at index 0, which this code treats as the root
				// control.
				if (ctrl.Parent == null)
				{
					// and we are still corrupt...
					object fish = _hostSurfaceManager.ActiveDesignSurface.View;
					// Build the new "root" control if it doesn't exist
					_hostSurfaceManager.ActiveDesignSurface.ComponentContainer.Add(ctrl, ctrl.Name);
					((Control)_hostSurfaceManager.ActiveDesignSurface.ComponentContainer.Components[0]).Controls.Add(ctrl);
				}

				ctrl.BringToFront();
				ctrl.Location = new Point(10, 10);

				// Clearing the selection before selecting the root makes the grid rebuild rather
				// than keep the relocated control selected.
				this.propertyGrid1.SelectedObject = null;

				// Grab the Root Control
				Control rootControl = (Control)_hostSurfaceManager.ActiveDesignSurface.ComponentContainer.Components[0];
				this.propertyGrid1.SelectedObject = rootControl;
			}
		}

		/// <summary>
		/// Implements the special key catch so that we can
		/// show/hide using the crtl + shift keys... and 
		/// possibly others.
		/// </summary>
		private void InterceptKeys_GlobalKeyPress(object sender, KeyEventArgs e)
		{
			// The hook is global, so key presses are ignored unless this window is the active
			// form.
			if (Form.ActiveForm != this) return; 

			HostControl dsrf = this.CurrentDocumentsHostControl;
			// The type must be exactly HostControl, so subclasses are excluded.
			if (dsrf != null && dsrf.GetType().Equals(typeof(HostControl)))
			{
				Control active = dsrf.ActiveControl;
				if (active == null) return;

				// Walk up from the focused control; the shortcuts run only if the focus lies
				// inside the design host.
				while (active.Parent != null && active != dsrf)
				{
					active = active.Parent;
				}

				if (active == dsrf)
				{
					this.MainShell_KeyDown_1(null, e);
				}
			}
		}

		private void ultraTabControl1_ControlAdded(object sender, ControlEventArgs e)
		{
			Logger.Log(101748);

			if (this.ultraTabControl1.Tabs.Count > 1)
			{
				this.closeToolStripMenuItem2.Visible = true;

				// Both branches hide the undock item.
				if (ultraDockManager1.Visible )
				{
					this.unDockToolStripMenuItem.Visible = false;
				}
				else
				{
					this.unDockToolStripMenuItem.Visible = false;
				}
			}

			// Every control added to the tab control is assumed to be a tab page whose tab Tag
			// holds a ContentAreaBase; any other control makes these casts throw.
			UltraTabPageControl page = (UltraTabPageControl)e.Control;
			ContentAreaBase cab = (ContentAreaBase)page.Tab.Tag;
			// Each content area's change events drive the change marker on its tab text.
			EventHelper.RegisterEvent(cab, "DataChanged", new EventHandler(this.cab_DataChanged));
			EventHelper.RegisterEvent(cab, "DataUnchanged", new EventHandler(this.cab_DataUnchanged));
			page.Tab.Appearance.Image = cab.IconImage;
		}

		/// <summary>
		/// Called by content areas to indicate that changes were made that have been saved...so that the asterisk symbols can be removed
		/// </summary>
		private void cab_DataUnchanged( object sender, EventArgs e )
		{
			RemoveChangeMarkerFromSelectedTab();
		}

		/// <summary>
		/// Called by content areas to indicate that changes were made
		/// </summary>
		private void cab_DataChanged(object sender, EventArgs e)
		{
			Control ctl = sender as Control;
			while (ctl != null && !(ctl is UltraTabPageControl)) ctl = ctl.Parent;
			UltraTabPageControl tab = ctl as UltraTabPageControl;

			if (tab == null)
			{
				// To make sure that any embedded editors without visible representation can cause this to be marked as changed
				this.MarkChangeOnSelectedTab();
			}
			else
			{
				if (tab.Tab != null)
				{
					tab.Tab.Text = this.AddChangeMarker(tab.Tab.Text);
				}
			}
		}
	}
}
