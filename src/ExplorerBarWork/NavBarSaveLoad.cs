/*
 * Copies an Infragistics explorer bar to and from the GUI_NAV_BAR, GUI_GROUP and GUI_ITEM tables
 * of a GuiScreenDetail dataset. Saving (toDS) writes the bar row first to get its key, then the
 * groups, then the items; each item reads its group key from the NavGroup held in its Ultra
 * group's Tag, so new groups must get their keys before items are saved. Loading (fromDS) sets the
 * bar's group style, builds groups and adds them to the bar, then builds each group's items, and
 * outside editor mode hides groups with no visible item. The instance shares the target bar and
 * the editor flag across these calls, and a static list of byte arrays that failed to load as
 * images lets getObject skip them later.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using Infragistics.Win.UltraWinExplorerBar;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.Logging;
using Velneto.RISr2.r2Common.ControlIntercept;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Xml;
using Velneto.RISr2.r2Common.Utils;

namespace ExplorerBarWork
{
    public class NavBarSaveLoad 
	{
        //our nav bar 
        private UltraExplorerBar mBar = null;
        /// <summary>
        /// When true, inactive groups and items stay visible, the authorization checks in loadItems
        /// are skipped and loadBar forces WideScreen; fromDS's own abEditorMode flag is separate
        /// and controls row selection and the hiding of empty groups.
        /// </summary>
        private bool mIsInEditorMode = false;

        //constructor
		public NavBarSaveLoad( UltraExplorerBar bar, bool IsInEditorMode )
		{
			mBar = bar;
			mIsInEditorMode = IsInEditorMode;
		}

		//with navgroups and navitems from the container, write to the dataset as well.
        public Velneto.RISr2.Datastore.WebReference.GuiScreenDetail toDS(Velneto.RISr2.Datastore.WebReference.GuiScreenDetail navDS, decimal mScreenRow, NavBarContainerClass nbContainer, string BarName, bool bAllowInDynamicSearch)
		{
			// Returns the key of the screen's bar row, whether it already existed or was just
			// added; the groups saved next are stamped with it when they are new.
			decimal barKey = saveBar( navDS, mScreenRow, BarName, bAllowInDynamicSearch );
			saveDSNavBarGroups( navDS, nbContainer, barKey );
			// Must run after the groups, since it reads each item's group key from its NavGroup,
			// which the group save may have just changed.
			saveDSNavBarItems( navDS, nbContainer, barKey );
			return navDS;
		}

		//take the datasource and fill with result.
        public NavBarContainerClass fromDS(UltraExplorerBar bar, Velneto.RISr2.Datastore.WebReference.GuiScreenDetail navDS, bool abEditorMode, decimal barKey)
		{
			// Replaces the bar given to the constructor, so every later load in this call targets
			// this bar.
			mBar = bar;
			NavBarContainerClass retval = new NavBarContainerClass();

			//following order:
			//1) get & strip settings for navbar
			loadBar( navDS, barKey );

			//2) get the navgroups & add them to the navbar, returning the array.
			((System.Windows.Forms.Control)mBar).SuspendLayout();
			// Groups go onto the bar first because loadItems walks mBar.Groups to find where each
			// item belongs.
			retval.NavGroupList = loadGroups( navDS, barKey, abEditorMode );
			((System.Windows.Forms.Control)mBar).ResumeLayout();

			//3) get the navitems & add them to the groups of the navbar, return items
			retval.NavItemList = loadItems( navDS, barKey, abEditorMode );
			((System.Windows.Forms.Control)mBar).SuspendLayout();

			//4) iterate through and "hide" the nav groups without valid items
			if( !abEditorMode )
			{
				foreach( UltraExplorerBarGroup group in (bar.Groups) )
				{
					bool foundValidItem = false;
					foreach( UltraExplorerBarItem Item in group.Items )
					{
						if( Item.Visible )
						{
							foundValidItem = true;
							break;
						}
					}
					// A group with no items at all also ends up hidden, as does one whose items
					// were all hidden as inactive or unauthorized.
					if( !foundValidItem )
					{
						group.Visible = false;
					}
				}
			}
			((System.Windows.Forms.Control)mBar).ResumeLayout();
			return retval;
		}


		//load the navitems from the dataset
        public List<NavItem> loadItems(Velneto.RISr2.Datastore.WebReference.GuiScreenDetail navDS, decimal barKey, bool bEditMode)
		{
			Logger.Log( 100702 );
			List<NavItem> retval = new List<NavItem>();

			Stopwatch sw = System.Diagnostics.Stopwatch.StartNew();
			if( mBar != null )
			{
                mBar.SuspendLayout();
                try
                {
                    foreach (UltraExplorerBarGroup group in mBar.Groups)
                    {
                        // Just bring up "active" items from GUI_ITEM table
                        DataRow[] itemRows = null;
                        // The filter uses the Ultra group's key string, which loadGroups set from
                        // GUI_GROUP_KEY; a group keyed "12" selects the item rows whose group key
                        // column equals 12, sorted by SEQUENCE_ID. Outside edit mode the rows come
                        // through LookupTableSelectHelper instead of a plain DataTable.Select.
                        if (bEditMode)
                        {
                            itemRows = navDS.GUI_ITEM.Select(navDS.GUI_ITEM.GUI_GROUP_KEYColumn.ColumnName + " = " + group.Key,
                                navDS.GUI_ITEM.SEQUENCE_IDColumn.ColumnName);
                        }
                        else
                        {
                            itemRows = Velneto.RISr2.r2Common.Utils.DataSet.LookupTableSelectHelper.Select(navDS.GUI_ITEM, navDS.GUI_ITEM.GUI_GROUP_KEYColumn.ColumnName + " = " + group.Key,
                                navDS.GUI_ITEM.SEQUENCE_IDColumn.ColumnName, 100);
                        }

                        List<UltraExplorerBarItem> tempBarItems = new List<UltraExplorerBarItem>();
                        foreach (Velneto.RISr2.Datastore.WebReference.GuiScreenDetail.GUI_ITEMRow itemRow in itemRows)
                        {
                            NavItem newItem = new NavItem(itemRow, barKey, itemRow.SEQUENCE_ID, bEditMode);

                            // Rows whose item has no UltraItem are skipped, and so are items whose
                            // key is already in the group, so loading twice into the same bar does
                            // not duplicate them.
                            if (newItem.UltraItem != null && group.Items.IndexOf(newItem.UltraItem.Key) < 0)
                            {
                                // Assigning group key to the navItem
                                newItem.Child_Nav_Group_Key = itemRow.GUI_GROUP_KEY;

                                // 10659 - update the navItem sequence id from the value pulled from the NAV_ITEM table
                                newItem.SequenceID = Convert.ToInt32(itemRow.SEQUENCE_ID);
                                // Only the exact value "Y" counts as active; any other value makes
                                // the item inactive.
                                if (itemRow.ACTIVE == "Y")
                                    newItem.Active = true;
                                else
                                    newItem.Active = false;

                                // 11231 - change the ultra visible property to match the new value of the Active property
                                if (newItem.Active || mIsInEditorMode)
                                    newItem.UltraItem.Visible = true;
                                else
                                    newItem.UltraItem.Visible = false;

                                // [XPERT-81] items depending on the Authorization column of the GUI_ACTION are hidden
                                bool disableTheItem = false;
                                if (itemRow.GUI_ACTIONRow != null)
                                {
                                    // Outside editor mode a visible item is hidden when its action
                                    // has an AUTHORIZATION value and the current user's level for
                                    // it is anything other than the enum's default value.
                                    if (newItem.UltraItem.Visible && !itemRow.GUI_ACTIONRow.IsAUTHORIZATIONNull() && Velneto.RISr2.r2Common.Login.AuthorizationManager.GetAuthLevelCurrentUser(itemRow.GUI_ACTIONRow.AUTHORIZATION) != default(Velneto.RISr2.r2Common.Login.AuthLevelEnum) && !mIsInEditorMode)
                                    {
                                        disableTheItem = true;
                                    }
                                }

                                // [XPERT-84] system task (SYSTEM flag) items are hidden as well
                                if (itemRow.GUI_ACTIONRow != null)
                                {
                                    // Same test for actions flagged SYSTEM = "Y", but against
                                    // AUTHORIZATION_OVERRIDE.
                                    if (newItem.UltraItem.Visible && !itemRow.GUI_ACTIONRow.IsAUTHORIZATION_OVERRIDENull() && itemRow.GUI_ACTIONRow.SYSTEM == "Y" && Velneto.RISr2.r2Common.Login.AuthorizationManager.GetAuthLevelCurrentUser(itemRow.GUI_ACTIONRow.AUTHORIZATION_OVERRIDE) != default(Velneto.RISr2.r2Common.Login.AuthLevelEnum) && !mIsInEditorMode)
                                    {
                                        disableTheItem = true;
                                    }
                                }

                                if (disableTheItem)
                                    newItem.UltraItem.Visible = false;

                                // Items are gathered and added to the group in a single AddRange
                                // below, not one at a time.
                                tempBarItems.Add(newItem.UltraItem);
                                retval.Add(newItem);

                            }
                        }

                        // (Defect:16011) 
                        bool bGroupDisabled = false;
                        // A visible group is hidden while its items are added and shown again
                        // afterwards; a group that was already hidden stays hidden.
                        if (group.Visible == true)
                        {
                            group.Visible = false;
                            bGroupDisabled = true;
                        }

                        group.Items.AddRange(tempBarItems.ToArray());
                        // (Defect:16011) 
                        if (bGroupDisabled == true)
                        {
                            group.Visible = true;
                        }
                    }
                }
                finally
                {
                    mBar.ResumeLayout();
                }
            }
            sw.Stop();
            // Only loads slower than 100 ms are reported, and only to the console.
            if (sw.ElapsedMilliseconds > 100)
                Console.WriteLine("Loading NavigationBar Items took {0} ms ", sw.ElapsedMilliseconds);

            return retval;
		}

		//load the menu bar actions. we probably don't need the Item Images and everything, but just in case.
        public static string[] getActionParams(string theXmlParams)
		{
			// Turns XML such as <Params><Param><N>a</N><V> 5 </V></Param></Params> into {"a=5"},
			// using each Param's first and last child, trimmed. Any exception is logged; if it
			// happens before the array is allocated the result is null, and if it happens inside
			// the loop the array comes back with the remaining entries null.
			Logger.Log( 100703 );
			string[] retval = null;

			System.Xml.XmlDocument xmlObj = new System.Xml.XmlDocument();
			try
			{		
				xmlObj.LoadXml( theXmlParams );
				XmlNodeList nodes = xmlObj.SelectNodes( "/Params/Param" );
				retval = new string[nodes.Count]; 
				for(int i = 0; i<nodes.Count; i++)
				{
					// A Param with a single child uses that child on both sides, giving "x=x".
					retval[i] = String.Format( "{0}={1}", nodes[i].FirstChild.InnerXml.Trim(), nodes[i].LastChild.InnerXml.Trim() );
				}
			}
			catch(System.Exception xmlEx)
			{
				Velneto.RISr2.Logging.Logger.Log( 100528, "R2UI - NavBarSaveLoad: getActionParams - Message:" + xmlEx.Message);
				Velneto.RISr2.Logging.Logger.Log( 101566, "R2UI - NavBarSaveLoad: getActionParams - Stack Trace:" + xmlEx.StackTrace);
			}
			return retval;
		}

		//load the navgroups from the datastore
        public List<NavGroup> loadGroups(Velneto.RISr2.Datastore.WebReference.GuiScreenDetail navDS, decimal barKey, bool bEditMode)
		{
			Logger.Log( 100704 );
			List<NavGroup> retval = new List<NavGroup>();
			DataRow[] rows = null;
			if( bEditMode )
			{
				// All groups are read, sorted by SEQUENCE_ID, and filtered by bar key in the loop
				// below rather than in the select.
				rows= navDS.GUI_GROUP.Select( "", navDS.GUI_GROUP.SEQUENCE_IDColumn.ColumnName );
			}
			else
			{
				rows = Velneto.RISr2.r2Common.Utils.DataSet.LookupTableSelectHelper.Select( navDS.GUI_GROUP, "", navDS.GUI_GROUP.SEQUENCE_IDColumn.ColumnName, 100 );
			}
			foreach( Velneto.RISr2.Datastore.WebReference.GuiScreenDetail.GUI_GROUPRow groupRow in rows )
			{
				if( groupRow.GUI_NAV_BAR_KEY == barKey )
				{
					UltraExplorerBarGroup ubgroup = new UltraExplorerBarGroup();
					if(groupRow == null)
					{
						throw new ArgumentException( String.Format( "NavGroup {0} not found in NAV_GROUP table", (groupRow).GUI_NAV_BAR_KEY ));
					}
					// The NavGroup constructor stores itself in ubgroup.Tag; saveDSNavBarItems
					// later casts that Tag back to NavGroup to find an item's group key.
					NavGroup group = new NavGroup(ubgroup, bEditMode);
					//our stuff.
					if(groupRow.ACTIVE == "Y")
						group.Active = true;
					else
						group.Active = false;

					// 12240 - modify the visible property of the UltraItem to match the value of the Active property
					if (group.Active || mIsInEditorMode)
						group.UltraGroup.Visible = true;
					else
						group.UltraGroup.Visible = false;

					// The Key setter also writes the key as a string onto the Ultra group, which
					// the IndexOf check below and the item filter in loadItems both depend on.
					group.Key = groupRow.GUI_GROUP_KEY;
					group.SequenceID = Convert.ToInt32( groupRow.SEQUENCE_ID );
					group.NavBarKey = groupRow.GUI_NAV_BAR_KEY;
					group.Text = groupRow.GROUP_NAME;

					if(!retval.Contains(group))
					{
						retval.Add( group );
					}
					if( mBar != null )
					{
                        // A group whose key is already on the bar is not added again, yet it is
                        // still part of the returned list.
                        if (mBar.Groups.IndexOf(ubgroup.Key) < 0)
                        {
                            mBar.Groups.Add(ubgroup);
                        }
					}
					// GroupState mirrors the row's state and is what saveDSNavBarGroups checks for
					// Deleted.
					group.GroupState = groupRow.RowState;
				}
			}
			return retval;
		}

		//load nav settings
		private void loadBar( Velneto.RISr2.Datastore.WebReference.GuiScreenDetail navDS, decimal barKey)
		{
			Logger.Log( 100705 );
			// A bar key with no GUI_NAV_BAR row throws, which stops fromDS before any group is
			// built.
			Velneto.RISr2.Datastore.WebReference.GuiScreenDetail.GUI_NAV_BARRow barRow = navDS.GUI_NAV_BAR.FindByGUI_NAV_BAR_KEY( barKey );
			if( barRow == null )
			{
				throw new ArgumentException( String.Format( "Nav Bar with key {0} not found", barKey ));
			}
			if (mIsInEditorMode)
			{
				// set group style to widescreen always in navbar editor
				mBar.GroupSettings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.WideScreen;
			}
			else
				setGroupStyleFromPrefsAndRow( barRow );
		}


		private void setGroupStyleFromPrefsAndRow(Velneto.RISr2.Datastore.WebReference.GuiScreenDetail.GUI_NAV_BARRow row)
		{
			string navBarStyle = UserPreferenceContainer.getInstance().NavBarGroupStyle;
			// The preference string must match a GroupStyle name exactly, since this Enum.Parse
			// overload is case-sensitive; an unknown name throws ArgumentException and a null one
			// throws ArgumentNullException.
			this.mBar.GroupSettings.Style = (GroupStyle)Enum.Parse(typeof(GroupStyle), UserPreferenceContainer.getInstance().NavBarGroupStyle);
		}

		//save changes to items
		private void saveDSNavBarItems(Velneto.RISr2.Datastore.WebReference.GuiScreenDetail navDS, NavBarContainerClass navItems, decimal barKey)
		{
			foreach(NavItem navItem in navItems.NavItemList)
			{
				bool newRow = false;
				// Deleting marks the dataset row for deletion; the item is then not updated any
				// further.
				if(navItem.ItemState == DataRowState.Deleted)
				{
					//delete from Ds
					DeleteNavBarItem( navDS, (NavGroup)navItem.UltraItem.Group.Tag, navItem );
				}
				else
				{
					Velneto.RISr2.Datastore.WebReference.GuiScreenDetail.GUI_ITEMRow row = null;
					// An item whose key was never set always gets a new row; one whose key is set
					// but not found in the table also gets a new row.
					if(!navItem.isKeyNull)
					{						
						row = navDS.GUI_ITEM.FindByGUI_ITEM_KEY(navItem.Key);
					}
					else
					{
						newRow = true;
					}					
					if(row==null)
					{
						newRow = true;
						row = navDS.GUI_ITEM.NewGUI_ITEMRow();
					}
					// A row already marked deleted in the dataset is left untouched rather than
					// written to; new rows are detached, so they pass this check.
					if( row.RowState == DataRowState.Deleted )
					{
						continue;
					}
					if(navItem.Active)
					{
						row.ACTIVE = "Y";
					}
					else
					{
						row.ACTIVE = "N";
					}
					row.ITEM_NAME = navItem.Text;
					row.SEQUENCE_ID = navItem.SequenceID;
					row.GUI_ACTION_KEY = navItem.RisActionKey;
					// Throws if the item is not in a group or the group's Tag is not a NavGroup;
					// the key is copied onto the item as well as the row.
					navItem.GroupKey = ((NavGroup)navItem.UltraItem.Group.Tag).Key;
					row.GUI_GROUP_KEY = navItem.GroupKey;
					// if row is NEW, add row to dataset
					if( newRow )
					{
						navDS.GUI_ITEM.AddGUI_ITEMRow( row );
						// The item takes the added row's key, so the next save finds this row
						// instead of adding another.
						navItem.Key = row.GUI_ITEM_KEY;
					}
				}
			}
			Logger.Log( 100706 );
		}

		//delete an item from the DS to be deleted from the dB
		private void DeleteNavBarItem( Velneto.RISr2.Datastore.WebReference.GuiScreenDetail navDS, NavGroup navGroup, NavItem item )
		{
			Logger.Log( 100707 );
			// Selects by item key, e.g. key 7 gives the filter on GUI_ITEM_KEY = 7; the row is
			// deleted only when exactly one row matches with that key, otherwise nothing changes.
			Velneto.RISr2.Datastore.WebReference.GuiScreenDetail.GUI_ITEMRow[] rows = (Velneto.RISr2.Datastore.WebReference.GuiScreenDetail.GUI_ITEMRow[])navDS.GUI_ITEM.Select(
				String.Format(  "{0} = {1}", navDS.GUI_ITEM.GUI_ITEM_KEYColumn.ColumnName, item.Key ));
			if( rows.Length == 1 ) // success
			{
				if( rows[0].GUI_ITEM_KEY == item.Key )
				{
					rows[0].Delete();
				}
			}
		}

		//save the groups to the dataset
		private void saveDSNavBarGroups(Velneto.RISr2.Datastore.WebReference.GuiScreenDetail navDS, NavBarContainerClass navGroups, decimal barKey)
		{
			bool newRow = false;

			foreach(NavGroup group in navGroups.NavGroupList)
			{
				// Reset for every group so one new group does not make the following groups count
				// as new.
				newRow = false;
				if(group.GroupState == DataRowState.Deleted)
				{
					//delete from DS
					DeleteNavBarGroup( navDS, barKey, group );
				}
				else
				{					
					Velneto.RISr2.Datastore.WebReference.GuiScreenDetail.GUI_GROUPRow row = null;
					if(!group.isKeyNull)
					{
						// For an existing row, ACTIVE, GROUP_NAME and SEQUENCE_ID are updated in
						// place; its GUI_NAV_BAR_KEY is left as it was.
						row = navDS.GUI_GROUP.FindByGUI_GROUP_KEY(group.Key);
					}
					else
					{
						newRow = true;
					}
					if(row==null)
					{
						newRow = true;
						row = navDS.GUI_GROUP.NewGUI_GROUPRow();
					}
					if( row.RowState == DataRowState.Deleted )
					{
						continue;
					}
					if(group.Active)
					{
						row.ACTIVE = "Y";
					}
					else
					{
						row.ACTIVE = "N";
					}
					row.GROUP_NAME = group.Text;
					row.SEQUENCE_ID = group.SequenceID;
					if(newRow)
					{
						// A second row is built for a new group and added with ACTIVE taken from
						// group.Active; the row filled above is never added. The group takes
						// the new row's key, so the items saved next can refer to it.
						Velneto.RISr2.Datastore.WebReference.GuiScreenDetail.GUI_GROUPRow newRowTemp = navDS.GUI_GROUP.NewGUI_GROUPRow();
						newRowTemp.GROUP_NAME = group.Text;
						newRowTemp.GUI_NAV_BAR_KEY = barKey;
						newRowTemp.SEQUENCE_ID = group.SequenceID;
						newRowTemp.ACTIVE = group.Active ? "Y" : "N";
						group.Key = newRowTemp.GUI_GROUP_KEY;
						navDS.GUI_GROUP.AddGUI_GROUPRow(newRowTemp);
					}
				}
			}
		}

		//delete the group from the ds to be deleted from the dB.
		private void DeleteNavBarGroup( Velneto.RISr2.Datastore.WebReference.GuiScreenDetail navDS, decimal barKey, NavGroup group )
		{
			Logger.Log( 100709 );
			// A key with no row is ignored; only the group row is marked, not the item rows under
			// it.
			Velneto.RISr2.Datastore.WebReference.GuiScreenDetail.GUI_GROUPRow row = navDS.GUI_GROUP.FindByGUI_GROUP_KEY( group.Key );
			if(row!=null)
				row.Delete();			
		}
       
        // limit the remembered failed decodes
        private static List<byte[]> SmallLimitedListOfFailedSerializedObject = new List<byte[]>();
		
		//given an array of bytes, it will convert the Stream into an image
        public static Object getObject(byte[] bytes)
        {
            // skip byte sequences that already failed to decode
            if (IsInvalidQuickCheck(bytes))
            {
                // A byte array already known to fail returns null without another decoding
                // attempt.
                return null;
            }
            // test if this seqn of bytes is image
            try
            {
                MemoryStream ms = new MemoryStream(bytes);
                Image image = Image.FromStream(ms);
                return image;
            }
            catch
            {
                // The check runs before adding, so the list holds at most 21 arrays: at 21 the
                // oldest is dropped and the new one added.
                if (SmallLimitedListOfFailedSerializedObject.Count > 20)   // limiting
                {
                    SmallLimitedListOfFailedSerializedObject.RemoveAt(0);
                }
                // Arrays of 100000 bytes or more are never remembered, so they are decoded again
                // on every call, though the list may still lose its oldest entry.
                if (bytes.Length < 100000)   // limiting
                {
                    SmallLimitedListOfFailedSerializedObject.Add(bytes);  
                }
                return null;
            }
        }
		
        /// <summary>
        /// Compares the input against each remembered array byte by byte, only when lengths match;
        /// [1,2,3] against [1,2,4] stops at index 2 with no match.
        /// </summary>
        private static bool IsInvalidQuickCheck(byte[] bytes)
        {
            foreach (byte[] aBadBytes in SmallLimitedListOfFailedSerializedObject)
            {
                if (aBadBytes.Length == bytes.Length )
                {
                    bool match = true;
                    for (int i = 0; i < aBadBytes.Length; i ++)
                    {
                        if (aBadBytes[i] != bytes[i])
                        {
                            match = false;
                            break; 
                        }
                    }
                    if (match)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
		//save the bar settings
		private decimal saveBar( Velneto.RISr2.Datastore.WebReference.GuiScreenDetail navDS, decimal mScreenKey, string BarName, bool bAllowInDynamicSearch )
		{
			Logger.Log( 100711 );
			decimal retval = new decimal();
			//should only be one bar, per.
			Velneto.RISr2.Datastore.WebReference.GuiScreenDetail.GUI_NAV_BARRow[] barRows = null;
			// The filter pairs the column's string form with the screen key in quotes; the first
			// matching row is used as the screen's bar.
			barRows = (Velneto.RISr2.Datastore.WebReference.GuiScreenDetail.GUI_NAV_BARRow[])navDS.GUI_NAV_BAR.Select(
				(String.Concat(navDS.GUI_NAV_BAR.GUI_SCREEN_KEYColumn, " = '", mScreenKey, "'")));
			// A new bar row starts active, with the given name and screen key; its key is read
			// after the row is added.
			if( barRows == null || barRows.Length == 0 )
			{
				Velneto.RISr2.Datastore.WebReference.GuiScreenDetail.GUI_NAV_BARRow row = navDS.GUI_NAV_BAR.NewGUI_NAV_BARRow();
				row.NAV_BAR_NAME = BarName;
				row.GUI_SCREEN_KEY = mScreenKey;
				row.ACTIVE = "Y";
				row.ALLOW_IN_DYNAMIC_SEARCH = bAllowInDynamicSearch ? "Y" : "N";
				navDS.GUI_NAV_BAR.AddGUI_NAV_BARRow( row );
				retval = row.GUI_NAV_BAR_KEY;
			}
			else
			{
				// For an existing bar only the name and the dynamic search flag change; ACTIVE and
				// the screen key stay as stored.
				barRows[0].NAV_BAR_NAME = BarName;
				// ALLOW_IN_DYNAMIC_SEARCH is written for an existing bar as well as when the bar
				// row is new.
				barRows[0].ALLOW_IN_DYNAMIC_SEARCH = bAllowInDynamicSearch ? "Y" : "N";
				retval = barRows[0].GUI_NAV_BAR_KEY;
			}
			return retval;
		}

	}
}
