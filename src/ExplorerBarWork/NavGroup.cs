using System;
using System.Data;
using Infragistics.Win.UltraWinExplorerBar;
using Velneto.RISr2.Logging;
using Velneto.RISr2.r2Common.ControlIntercept;

namespace ExplorerBarWork
{
    // this class wraps the UltraExplorerBarGroup so that it can be used in
    // a GenericArray.  Cloneable interface allows the object to be copied
    // without having to know the type
    public class NavGroup : ICloneable , IDisposable
	{
        /// <summary>
        /// Wraps one UltraExplorerBarGroup and holds its dataset values; the wrapper is stored in
        /// the group's Tag so code holding the group can reach it.
        /// </summary>
        private UltraExplorerBarGroup mUltraGroup = null; 
        [System.ComponentModel.Browsable(false)]
        public UltraExplorerBarGroup UltraGroup { get { return mUltraGroup; } }
        /// <summary>
        /// Set from the row state on load; Deleted makes a save remove the group row.
        /// </summary>
        internal DataRowState GroupState = DataRowState.Unchanged;

        private string mAuthorization = String.Empty;
        private bool mEditMode = false;
        private decimal mdNavBarKey = new decimal();
        private int mSequenceID = 0;
        /// <summary>
        /// decimal.MinValue with isKeyNull true means no key is set yet.
        /// </summary>
        private decimal mKey = decimal.MinValue;
        public bool isKeyNull = true;
        private string mActive = String.Empty;
        private string mControlID = String.Empty;

        public override string ToString()
        {
            return $"{base.ToString()}:{this.Text}";
        }
        
		// constructor to create a NavGroup from an UltraExplorerbarGroup - 
        // this is used when adding a new navgroup through the Nave bar designer
		public NavGroup( UltraExplorerBarGroup group )
			: this(group, false)
		{
		}

        public NavGroup(UltraExplorerBarGroup group, bool bEditMode)
        {
            Logger.Log(100714, "Loading Started:" + DateTime.Now.TimeOfDay);
            mEditMode = bEditMode;
            mUltraGroup = group;
            // The group's Tag must point back here, since saving items casts the item's group Tag
            // to NavGroup.
            group.Tag = this;
            this.Active = true;
        }
		

		// constructor to create a new NavGroup from retrieved values from the database
		public NavGroup(  Velneto.RISr2.Datastore.WebReference.GuiScreenDetail.GUI_GROUPRow groupRow )
		{
			Logger.Log( 100714 );
			this.mUltraGroup = new UltraExplorerBarGroup();
			this.mUltraGroup.Tag = this;
			if(groupRow == null)
			{
				throw new ArgumentException( "cannot create a navgroup from a null navGroupRow" );
			}
			Active = ( groupRow.ACTIVE == "Y" );
			
			// Setting Key also sets the wrapped group's Key and clears isKeyNull.
			this.Key = groupRow.GUI_GROUP_KEY;
			this.NavBarKey = groupRow.GUI_NAV_BAR_KEY;
			this.Text = groupRow.GROUP_NAME;
		}



        //accessors.  for other useful methods (like Keys) use this.UltraGroup
        public string Text
        {
            get { return this.UltraGroup.Text; }
            set 
            {
                if (mEditMode)
                {
                    mUltraGroup.Text = value;
                }
                else
                {
                    // Outside edit mode the text shown is translated; in edit mode it is kept raw
                    // so what is saved is the raw name.
                    mUltraGroup.Text = GUIIntercept.ApplyTranslation(value, false);
                }
            }
        }

        [System.ComponentModel.Browsable(false)]
		public System.Windows.Forms.Control GroupControl
		{
			// get/set for StdControl
			get
			{
				// Returns a control only when the container holds exactly one; zero or several
				// give null.
				if( this.mUltraGroup.Container.Controls.Count == 1)
				{
					return this.mUltraGroup.Container.Controls[0];
				}
                else
                {
                    return null;
                }
			}
			set
			{
				if( this.mUltraGroup.Settings.Style != GroupStyle.Container )
				{
					// Only a Container style group shows a hosted control, so the style is
					// switched before the control is added.
					this.mUltraGroup.Settings.Style = GroupStyle.Container;
				}
				this.mUltraGroup.Container.Controls.Add( value );
			}
		}

        [System.ComponentModel.Browsable(false)]
        public object Tag
        {
            get { return this.UltraGroup.Tag; }
            set { this.UltraGroup.Tag = value; }
        }

        [System.ComponentModel.Browsable(false)]
		public decimal NavBarKey
		{
			get{ return mdNavBarKey; }
			set{ mdNavBarKey = value; }
		}

		[System.ComponentModel.Browsable( true )]
        public int SequenceID
		{
			get{ return this.mSequenceID;}
			set{ this.mSequenceID = value;}
		}
			
		[System.ComponentModel.Browsable( false )]
		public decimal Key
		{
			get{ return this.mKey;}
			set
			{
				mKey = value;
				if(mUltraGroup != null)
				{
					this.mUltraGroup.Key = Convert.ToString(value);
					this.isKeyNull = false;
				}
			}
		}
		public bool Active
		{ 
			get{return( this.mActive =="Y"); }
			set
			{
				if(value)
					this.mActive ="Y"; 
				else
					this.mActive ="N";

			}
		}


		// basic clone implementation
		public object Clone()
		{
			Logger.Log(100712);
			UltraExplorerBarGroup ultraNavGroup = this.UltraGroup.Clone();
			// The edit mode is passed on, so the copy's Text stays raw when the source was
			// in edit mode.
			NavGroup clonedGroup = new NavGroup( ultraNavGroup, this.mEditMode );
			clonedGroup.Active = this.Active;
			if( !this.isKeyNull )
				clonedGroup.Key = this.Key;
			clonedGroup.NavBarKey = this.NavBarKey;
			clonedGroup.SequenceID = this.SequenceID;
			// A Tag that points at this group is kept pointing at the clone.
			clonedGroup.Tag = this.Tag == this ? clonedGroup : this.Tag;
			clonedGroup.Text = this.Text;

			return clonedGroup;
		}


		#region IDisposable Members

		public void Dispose()
		{
            Logger.Log(100713);
            if (mUltraGroup != null)
            {
                mUltraGroup.Dispose();
            }
		}

		#endregion
	}


}
