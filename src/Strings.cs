using System.ComponentModel;
using System.Security.Permissions;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Contains various string properties used by the Grid
	/// </summary>
	public class Strings : IStateManager
	{
        #region Infragistics Source Cleaning (Region)

        #region Constants

        /// <summary>
        /// Fallback texts used when ViewState holds no value; they are also the DefaultValue of the
        /// down-level properties.
        /// </summary>
        internal const string downLevelEditColumnHeader		=		"Edit Column";
        internal const string downLevelDeleteColumnHeader	=		"Delete Column";
        internal const string downLevelEditPrompt			=		"Edit";
        internal const string downLevelUpdatePrompt			=		"Update";
        internal const string downLevelCancelPrompt			=		"Cancel";
        internal const string downLevelDeletePrompt			=		"Delete";

        #endregion //Constants

        #region Private Variables

        private bool _isTrackingViewState = false;

        private StateBag _viewState = null;

        /// <summary>
        /// The layout that owns the layout-backed prompts. While it is null those getters return
        /// null and their setters do nothing.
        /// </summary>
        internal UltraGridLayout lo = null;
        #endregion //Private Variables

        #region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
        // The down-level prompts are read from the localized string resources,
        // whose keys begin with 'IV_'.
		public Strings(  )
		{
            // Read in the value from the strings file.
            // 
            string val;
            // A resource value is written to ViewState only when it differs from the built-in
            // default. This keeps unchanged defaults out of the saved state.
            val = SR.GetString( "IV_Strings_P_DownlevelCancelPrompt" );
            if ( val != Strings.downLevelCancelPrompt )
                this.DownLevelCancelPrompt = val;

            val = SR.GetString( "IV_Strings_P_DownlevelDeleteColumnHeader" );
            if ( val != Strings.downLevelDeleteColumnHeader )
                this.DownLevelDeleteColumnHeader = val;

            val = SR.GetString( "IV_Strings_P_DownlevelDeletePrompt" );
            if ( val != Strings.downLevelDeletePrompt )
                this.DownLevelDeletePrompt = val;

            val = SR.GetString( "IV_Strings_P_DownlevelEditColumnHeader" );
            if ( val != Strings.downLevelEditColumnHeader )
                this.DownLevelEditColumnHeader = val;

            val = SR.GetString( "IV_Strings_P_DownlevelEditPropmpt" );
            if ( val != Strings.downLevelEditPrompt )
                this.DownLevelEditPrompt = val;

            val = SR.GetString( "IV_Strings_P_DownlevelUpdatePropmpt" );
            if ( val != Strings.downLevelUpdatePrompt )
                this.DownLevelUpdatePrompt = val;
		}
		
		#endregion //Constructor
		
		#region Base Class Overrides

		/// <summary>
		/// Converts string to string representation (used in properties grid)
		/// </summary>
		/// <returns>Blank</returns>
		public override string ToString() 
		{
			// Blank so the properties grid does not show a type name for this object.
			return string.Empty;
		}

		#endregion //Base Class Overrides
    
		#region Properties

		#region Public Properties

		/// <summary>
		/// Gets/sets the prompt displayed in the cell when you are in addnew mode
		/// </summary>
		/// <seealso cref="AddNewBox"/>
		/// <seealso cref="UltraWebGrid.AddNewBox"/>
		/// <seealso cref="Infragistics.WebUI.UltraWebGrid.UltraGridLayout.AddNewBox"/>
		[ LocalizedDescription("LD_Strings_P_AddNewPrompt")
		,DefaultValue("Add...")
		,NotifyParentProperty(true)
		,DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)
		,PersistenceMode( System.Web.UI.PersistenceMode.InnerProperty ) ]
		public string AddNewPrompt
		{
			// This and the following layout-backed properties store nothing here; they read and
			// write the owning layout or its sub-objects.
			get
			{
				if ( lo != null )
					return this.lo.AddNewBox.Prompt;
				else
					return null;
			}
			set
			{
				if ( lo != null )
					lo.AddNewBox.Prompt = value;
			}
		}

		/// <summary>
		/// Gets/sets the prompt displayed in the GroupByBox when there are no group by columns defined
		/// </summary>
		[ DefaultValue("Drag a column header here to group by that column") 
		,LocalizedDescription("LD_Strings_P_GroupByBoxPrompt")
		,NotifyParentProperty(true)
		,DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)
		,PersistenceMode( System.Web.UI.PersistenceMode.InnerProperty ) ] 
		
		public string GroupByBoxPrompt
		{
			get
			{
				if ( lo != null )
					return this.lo.GroupByBox.Prompt ;
				else
					return null;
			}
			set
			{
				if ( lo != null )
					lo.GroupByBox.Prompt  = value;
			}
		}

		/// <summary>
		/// Gets/sets the default description mask for group by rows
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note: </b>The following tokens are used to identify values to be replaced in the mask:  
		/// <ul>
		/// <li>[value] - The value of the grouped by column</li>
		/// <li>[count] - The number of rows contained in the group</li>
		/// <li>[caption] - The caption of the column</li>
		/// <li>[key] - The primary key value(s) of the grouped by row</li>
		/// <li>[datatype] - The display datatype of the column</li>
		/// <li>[name] - The name of the grouped by column</li>
		/// </ul></p>
		/// A mask can contain all the tokens, or any combination thereof.  Any characters in the mask that are not in brackets are treated literally.  However, to use double bracket square characters as literals therein, simply double up to escape the bracket, and they will be added as literals to the mask.
		/// </remarks>
		/// <example>
		/// <code>
		/// The Grid
		///	ultraWebGrid3.DisplayLayout.GroupByRowDescriptionMaskDefault = "Columns are [key], mask is [caption] : [value] (Escaped [[Literal[[) "
		///	
		///	becomes:
		///
		/// LastName: Peacock (count is 5)
		/// Columns are America, mask is State : MA ([[Literal[[)
		/// Reports To: Fuller (Escaped [Literal[)
		/// </code>
		/// </example>
		[ LocalizedDescription("LD_Strings_P_GroupByRowDescriptionMaskDefault")
		,DefaultValue("[caption] : [value] ([count])") 
		,NotifyParentProperty(true)
		,DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)
		,PersistenceMode( System.Web.UI.PersistenceMode.InnerProperty )  ]
		public string GroupByRowDescriptionMaskDefault
		{
											
			get
			{
				if ( lo != null )
					return this.lo.GroupByRowDescriptionMaskDefault;
				else
					return null; 
			}
			set
			{
				if ( lo != null )
					lo.GroupByRowDescriptionMaskDefault = value;
			}
		}
	        
		/// <summary>
		/// Gets/sets the string displayed when there are no records in the datasource
		/// </summary>
		[ LocalizedDescription("LD_Strings_P_NoDataMessage")
		,DefaultValue("No Data To Display") 
		,NotifyParentProperty(true)
		,DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)
		,PersistenceMode( System.Web.UI.PersistenceMode.InnerProperty )  ]
		public string NoDataMessage
		{
			get
			{
				if ( lo != null )
					return this.lo.NoDataMessage;
				else
					return null;
			}
			set
			{
				if ( lo != null )
					lo.NoDataMessage = value;
			}
		}
		
		/// <summary>
		/// Gets/sets the text displayed if value is null in a data bound cell
		/// </summary>
		[ LocalizedDescription("LD_Strings_P_NullTextDefault")
		,DefaultValue("") 
		,NotifyParentProperty(true)
		,DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)
		,PersistenceMode( System.Web.UI.PersistenceMode.InnerProperty ) ]
		public string NullTextDefault
		{
			get
			{
				if ( lo != null )
					return lo.NullTextDefault;
				else
					return null;
			}
			set
			{
				if ( lo != null )
					lo.NullTextDefault = value;
			}
		}
	        
		/// <summary>
		/// Gets/sets the characters that are shown to end users when they page forward through the datasource
		/// </summary>
		[ LocalizedDescription("LD_Strings_P_PagerNextText")
		,DefaultValue("Next")
		,NotifyParentProperty(true)
		,DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)
		,PersistenceMode( System.Web.UI.PersistenceMode.InnerProperty ) ]
		public string PagerNextText
		{
			get
			{
				if ( lo != null )
					return this.lo.Pager.NextText;
				else
					return null;
			}
			set
			{
				if ( lo != null )
					lo.Pager.NextText = value;
			}
		}
       
		/// <summary>
		/// Gets/sets the characters that are shown to end users when they page backwards through the datasource
		/// </summary>
		[ LocalizedDescription("LD_Strings_P_PagerPrevText")
		,DefaultValue("Prev")
		,NotifyParentProperty(true)
		,DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)
		,PersistenceMode( System.Web.UI.PersistenceMode.InnerProperty ) ] 
		public string PagerPrevText
		{
			get
			{
				if ( lo != null )
					return this.lo.Pager.PrevText;
				else
					return null;
			}
			set
			{
				if ( lo != null )
					lo.Pager.PrevText = value;
			}
		}

		/// <summary>
		/// Returns/sets the prompt displayed in the Edit Column for downlevel browsers
		/// </summary>
        [ DefaultValue(Strings.downLevelEditColumnHeader) 
		,LocalizedDescription("LD_Strings_P_DownLevelEditColumnHeader")
		,NotifyParentProperty(true) ]	
        public string  DownLevelEditColumnHeader
        {
            get
            {
                // A null or unset entry falls back to the constant, so assigning null restores the
                // default.
                object headerText = ViewState["DownLevelEditColumnHeader"];
                if (headerText != null)
                    return (string)headerText; 
                return Strings.downLevelEditColumnHeader;
            }
            set
            {
                ViewState["DownLevelEditColumnHeader"] = value;
            }
        }

		/// <summary>
		/// Returns/sets the prompt displayed in the Delete Column for downlevel browsers
		/// </summary>
        [ DefaultValue(Strings.downLevelDeleteColumnHeader) 
		,LocalizedDescription("LD_Strings_P_DownLevelDeleteColumnHeader")
		,NotifyParentProperty(true) ]	
        public string  DownLevelDeleteColumnHeader
        {
            get
            {
                object headerText = ViewState["DownLevelDeleteColumnHeader"];
                if (headerText != null)
                    return (string)headerText; 
                return Strings.downLevelDeleteColumnHeader;
            }
            set
            {
                ViewState["DownLevelDeleteColumnHeader"] = value;
            }
        }

		/// <summary>
		/// Gets/sets the prompt displayed to the end user when they can edit.  
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note: </b>For downlevel browsers</p>
		/// </remarks>
        [ DefaultValue(Strings.downLevelEditPrompt) 
		,LocalizedDescription("LD_Strings_P_DownLevelEditPrompt")
		,NotifyParentProperty(true) ]	
        public string DownLevelEditPrompt
        {
            get
            {
                object buttonText = ViewState["DownLevelEditPrompt"];
                if (buttonText != null)
                    return (string)buttonText; 
                return Strings.downLevelEditPrompt;
            }
            set
            {
                ViewState["DownLevelEditPrompt"] = value;
            }
        }

		/// <summary>
		/// Gets/sets the prompt displayed when a row is is in edit mode.  
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note: </b>For downlevel browsers</p>
		/// </remarks>
        [ DefaultValue(Strings.downLevelUpdatePrompt) 
		,LocalizedDescription("LD_Strings_P_DownLevelUpdatePrompt")
		,NotifyParentProperty(true) ]	
        public string DownLevelUpdatePrompt
        {
            get
            {
                object text = ViewState["DownLevelUpdatePrompt"];
                if (text != null)
                    return (string)text; 
                return Strings.downLevelUpdatePrompt;
            }
            set
            {
                ViewState["DownLevelUpdatePrompt"] = value;
            }
        }

		/// <summary>
		/// Gets/sets the prompt displayed when the user may cancel a row edit operation.  
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note: </b>For downlevel browsers</p>
		/// </remarks>
        [ DefaultValue(Strings.downLevelCancelPrompt) 
		,LocalizedDescription("LD_Strings_P_DownLevelCancelPrompt")
		,NotifyParentProperty(true) ]	
        public string DownLevelCancelPrompt
        {
            get
            {
                object text = ViewState["DownLevelCancelPrompt"];
                if ( text != null )
                    return ( string ) text; 
                return Strings.downLevelCancelPrompt;
            }
            set
            {
                ViewState["DownLevelCancelPrompt"] = value;
            }
        }

		/// <summary>
		/// Gets/sets the prompt displayed when the user may delete a row.  
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note: </b>For downlevel browsers</p>
		/// </remarks>
        [ DefaultValue(Strings.downLevelDeletePrompt) 
		,LocalizedDescription("LD_Strings_P_DownLevelDeletePrompt")
		,NotifyParentProperty(true) ]	
        public string DownLevelDeletePrompt
        {
            get
            {
                object text = ViewState["DownLevelDeletePrompt"];
                if (text != null)
                    return (string)text; 
                return Strings.downLevelDeletePrompt;
            }
            set
            {
                ViewState["DownLevelDeletePrompt"] = value;
            }
        }
        #endregion //Public

        #endregion //Properties	
        #endregion // Infragistics Source Cleaning 
		
        #region Methods

        #region Public Methods

        /// <summary>
        /// Resets all properties to their default values
        /// </summary>
        public void Reset()
        {
            // Drops every down-level override at once; their getters then return the constants
            // again.
            this._viewState = null;

            // reset to defaults
            this.AddNewPrompt					= "Add...";
            this.GroupByBoxPrompt				= "Drag a column header here to group by that column";
            this.GroupByRowDescriptionMaskDefault = "[caption] : [value] ([count])";
            this.NoDataMessage					= "No Data To Display";
            this.NullTextDefault				= "";
            this.PagerNextText					= "Next";
            this.PagerPrevText					= "Prev";
        }

        /// <summary>
        ///  Creates a copy of the current object
        /// </summary>
        /// <returns>A new Strings object with the same property values as the original</returns>
        public Strings Clone( )
        {
            // construct a new object
            Strings newObject = new Strings( );
					
            // use copyfrom to set its properties
            newObject.CopyFrom( this );
				
            // return the new object
            return newObject;
        }
		
        /// <summary>
        /// Copies a Strings object's properties to the current object
        /// </summary>
        /// <param name="passin">The Strings object to copy from.</param>
        /// <returns>The current object.</returns>
        public Strings CopyFrom( Strings passin )
        {
            // check to see if we are copying ourself
            if ( passin == this )
                return this;
					
            // set the properties	
            this.AddNewPrompt       			= passin.AddNewPrompt;
            // Copying through the getters turns the source's defaults into explicit ViewState
            // entries on this object.
            this.DownLevelCancelPrompt			= passin.DownLevelCancelPrompt;
            this.DownLevelDeleteColumnHeader	= passin.DownLevelDeleteColumnHeader;
            this.DownLevelDeletePrompt			= passin.DownLevelDeletePrompt;
            this.DownLevelEditColumnHeader		= passin.DownLevelEditColumnHeader;
            this.DownLevelEditPrompt			= passin.DownLevelEditPrompt;
            this.DownLevelUpdatePrompt			= passin.DownLevelUpdatePrompt;
            this.GroupByBoxPrompt				= passin.GroupByBoxPrompt;
            this.GroupByRowDescriptionMaskDefault = passin.GroupByRowDescriptionMaskDefault;
            this.NoDataMessage       			= passin.NoDataMessage;
            this.NullTextDefault       			= passin.NullTextDefault;
            this.PagerNextText         			= passin.PagerNextText;
            this.PagerPrevText         			= passin.PagerPrevText;

            // return a reference to ourself
            return this;
        }

        #endregion //Public Methods	
    
        #region Methods

        #region Viewstate management

        #region ViewState Property

        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [Browsable (false)]
        protected System.Web.UI.StateBag ViewState
        {
            get
            {
                // create the statebag if it has not already been created
                if ( this._viewState == null )
                {
                    // Created lazily, so SaveViewState can return null while nothing has been set.
                    this._viewState = new StateBag(false);

                    // if we are stracking viewstate, set the underlying viewstate objects to track as well
                    if ( this._isTrackingViewState )
                        ( (IStateManager) this._viewState ).TrackViewState();
                }
							
                return this._viewState; 
            }
        }
			
        #endregion //Viewstate Property

        bool IStateManager.IsTrackingViewState
        {
            get
            {
                return _isTrackingViewState;
            }
        }

        /// <summary>
        /// Reading ViewState creates the bag if needed, so loading works even before any property
        /// has been set.
        /// </summary>
        void IStateManager.LoadViewState(object savedState)
        {
            ( (IStateManager) this.ViewState ).LoadViewState(savedState);
        }

        object IStateManager.SaveViewState()
        {
            return this._viewState == null ? null : ( (IStateManager) this._viewState ).SaveViewState();
        }
			
        void IStateManager.TrackViewState()
        {
            this._isTrackingViewState = true;
			
            // turn on tracking in the underlying viewstate also
            if ( this._viewState != null )
                ( (IStateManager) this._viewState ).TrackViewState();
        }

        #endregion //Viewstate Management
     
        #endregion //Methods
        #endregion //Methods 
    }
}
