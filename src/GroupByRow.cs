using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;


namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Object for group by rows
	/// </summary>
	public class GroupByRow : UltraGridRow, IStateManager
	{
		internal UltraGridColumn		column				= null;

		/// <summary>
		/// Creates a new group by row
		/// </summary>
		public GroupByRow()
		{
		}

		/// <summary>
		/// Creates a new group by row. Does not allow serialization if property is false.
		/// </summary>
		/// <param name="bTrack"></param>
		public GroupByRow( bool bTrack ) : base( bTrack )
		{
		}

		/// <summary>
		/// Column that provides the data/sorting for row
		/// </summary>
		public UltraGridColumn Column
		{
			// Returns the in-memory reference only, which stays null after a postback until
			// RestoreGroupColumn has run.
			get 
			{
				return column;
			}
			set
			{
				// Assigning null clears the reference but leaves any earlier "GroupColumn" key in
				// view state, so a later restore can bring back the previous column.
				column = value;
				if ( column != null )
				{
					// Only the key is persisted, not the column object, so the column must be
					// found again by key in Band.Columns.
					ViewState["GroupColumn"] = column.Key;
				}
			}


		}

		/// <summary>
		/// Value of the column for the data in this grouping row
		/// </summary>
		public object Value
		{
			get 
			{ 
				return ViewState["Value"];
			}
			set
			{
				ViewState["Value"] = value;
			}
		}

		/// <summary>
		/// Text displayed in grouping row
		/// </summary>
		public string Text
		{
			get
			{
				// An explicit Text always wins. Otherwise the caption is built fresh on every read
				// from the current value, header and child row count, so it follows changes to
				// those.
				if ( ViewState["Text"] == null && Column != null )
				{
					string strDisplayText = string.Empty;
					if ( this.Value == null )
					{
						// A null group value shows the band's resolved null text rather than being
						// passed to the column's formatter.
						strDisplayText = this.Band.NullTextResolved;
					}
					else
					{
						strDisplayText = Column.GetFormattedText( this.Value );  
					}
					// The band decides the final layout of header text, value text and row count.
					return this.Band.GroupByFormat( Column.HeaderText, strDisplayText, this.Rows.Count, this.Rows );
				}
				else 
				{
					// Without a grouping column and without explicit text, the caption is an empty
					// string, never null.
					return ViewState["Text"] != null ? (string)ViewState["Text"] : string.Empty;
				}
			}
			set
			{
				ViewState["Text"] = value;
			}
		}



		void IStateManager.TrackViewState()
		{
			base.TrackViewState();
		}

		/// <summary>
		/// The base state is loaded first because RestoreGroupColumn reads "GroupColumn" from the
		/// view state that this call fills.
		/// </summary>
		void IStateManager.LoadViewState( object savedState )
		{
			base.LoadViewState( savedState );

			RestoreGroupColumn();
		}

		internal void RestoreGroupColumn()
		{
			// Does nothing until the row belongs to a band. A key the band no longer has is handed
			// to FromKey as it stands.
			if ( ViewState["GroupColumn"] != null && Band != null )
			{
                this.column = Band.Columns.FromKey( (string)ViewState["GroupColumn"] );
			}
		}

		/// <summary>
		/// Adds nothing of its own: the group column key and value already live in the base view
		/// state.
		/// </summary>
		object IStateManager.SaveViewState()
		{
			return base.SaveViewState();
		}
	}

	/// <summary>
	/// Container for images used within the grid
	/// </summary>
	public class ImageUrls : IStateManager
	{
		// default image urls
		internal const string imageDirectoryDefault	= "/ig_common/WebGrid3/";
		/// <summary>
		/// File names only. They are combined with ImageDirectory when resolved, so changing the
		/// directory moves every default image together.
		/// </summary>
		private const string collapseImageDefault		= "ig_tblMinus.gif";
		private const string expandImageDefault		= "ig_tblPlus.gif";
		internal const string currentRowImageDefault	= "ig_tblTri.gif";
		internal const string currentEditRowImageDefault = "ig_tblTriEdit.gif";
		internal const string newRowImageDefault		= "ig_tblNewrow.gif";
		internal const string groupByImageDefault		= "ig_tblGroupBy.gif";
		internal const string unGroupByImageDefault	= "ig_tblUnGroupBy.gif";
		internal const string groupDownArrowDefault	= "ig_tblPimgDn.gif";
		internal const string groupUpArrowDefault		= "ig_tblPimgUp.gif";
		internal const string sortAscendingDefault	= "ig_tblSortAsc.gif";
		internal const string sortDescendingDefault	= "ig_tblSortDesc.gif";
		internal const string blankImageDefault		= "ig_tblBlank.gif";


		public ImageUrls()
		{
		}

		/// <summary>
		/// Returns an empty string, as settings should not be displayed 
		/// in the property browser.
		/// </summary>
		public override string ToString()
		{
			// don't want to display settings in property browser
			return "";
		}

		/// <summary>
		/// Property which specifies the virtual directory where the infragistics images reside.
		/// </summary>
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor),typeof(UITypeEditor)), LocalizedDescription("LD_ImageUrls_P_ImageDirectory")]
		[DefaultValue(imageDirectoryDefault)]
		[NotifyParentProperty(true)]
		public string ImageDirectory 
		{
			// Falls back to the default directory whenever nothing is stored, including after
			// Reset.
			get 
			{
				object imageDirectory = ViewState["ImageDirectory"];
				if (imageDirectory != null)
				{
					return (string)imageDirectory;
				}
				else
				{
					return imageDirectoryDefault;
				}
			}
			set 
			{
				string imageDirectory = value;
				// A null assignment is ignored and keeps the current directory. It does not reset
				// to the default.
				if (imageDirectory==null)
				{
					return;
				}

				// replace any backslashes with forward slashes - this enables you to override it with "\" and have get resolved to "/"
				imageDirectory = imageDirectory.Replace('\\','/');

				// Ensures a trailing slash so that LocalImgPath can append a file name directly.
				// For example, "images\grid" is stored as "images/grid/". An empty string is kept
				// as is, so resolved paths become the bare file names.
				if ((imageDirectory.Length>0) && (imageDirectory.EndsWith("/")==false))
				{
					imageDirectory = GridRendererBase.concat(new StringBuilder(), imageDirectory, "/");
				}

				ViewState["ImageDirectory"] = imageDirectory;
			}
		}

		/// <summary>
		/// Url of the image to display when grouping level is collapsed
		/// </summary>
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor),typeof(UITypeEditor)), LocalizedDescription("LD_ImageUrls_P_CollapseImage")]
		[DefaultValue(collapseImageDefault)]
		[NotifyParentProperty(true)]
		public string CollapseImage 
		{
			get 
			{
				object collapseImage = ViewState["CollapseImage"];
				if (collapseImage != null)
				{
					return (string)collapseImage;
				}
				else
				{
					return collapseImageDefault;
				}
			}
			set 
			{
				// replace any backslashes with forward slashes - this enables you to override it with "\" and have get resolved to "/"
				ViewState["CollapseImage"] = value.Replace('\\','/');
			}
		}

		/// <summary>
		/// Only a bare or subfolder-relative name gets ImageDirectory in front of it. Paths
		/// starting with "/", "./" or "../" are used unchanged. With the defaults,
		/// "ig_tblMinus.gif" resolves to "/ig_common/WebGrid3/ig_tblMinus.gif".
		/// </summary>
		private string LocalImgPath( string img )
		{
			if ( ImageDirectory != null && !img.StartsWith( "/" ) && !img.StartsWith( "./" ) && !img.StartsWith( "../" ) )
			{
				return ImageDirectory + img;
			}
			else
			{
				return img;
			}

		}

		/// <summary>
		/// The resolved form is the one meant for output. The public property keeps the value
		/// exactly as the user set it.
		/// </summary>
		internal string CollapseImageResolved
		{
			get 
			{ 
				return LocalImgPath( CollapseImage );
			}
		}

		/// <summary>
		/// Url of the image to display when grouping level is expanded
		/// </summary>
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor),typeof(UITypeEditor)), LocalizedDescription("LD_ImageUrls_P_ExpandImage")]
		[DefaultValue(expandImageDefault)]
		[NotifyParentProperty(true)]
		public string ExpandImage 
		{
			get 
			{
				object expandImage = ViewState["ExpandImage"];
				if (expandImage != null)
				{
					return (string)expandImage;
				}
				else
				{
					return expandImageDefault;
				}
			}
			set 
			{
				// replace any backslashes with forward slashes - this enables you to override it with "\" and have get resolved to "/"
				ViewState["ExpandImage"] = value.Replace('\\','/');
			}
		}
		internal string ExpandImageResolved
		{
			get 
			{ 
				return LocalImgPath( ExpandImage ); 
			}
		}

		/// <summary>
		/// Url of the image to be display for the current data row
		/// </summary>
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor),typeof(UITypeEditor)), LocalizedDescription("LD_ImageUrls_P_CurrentRowImage")]
		[DefaultValue(currentRowImageDefault)]
		[NotifyParentProperty(true)]
		public string CurrentRowImage 
		{
			get 
			{
				object currentRowImage = ViewState["CurrentRowImage"];
				if (currentRowImage != null)
				{
					return (string)currentRowImage;
				}
				else
				{
					return currentRowImageDefault;
				}
			}
			set 
			{
				// replace any backslashes with forward slashes - this enables you to override it with "\" and have get resolved to "/"
				ViewState["CurrentRowImage"] = value.Replace('\\','/');
			}
		}
		internal string CurrentRowImageResolved
		{
			get 
			{ 
				return LocalImgPath( CurrentRowImage ); 
			}
		}

		/// <summary>
		/// Url of the image to be displayed for the current data row when in edit mode
		/// </summary>
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor),typeof(UITypeEditor)), LocalizedDescription("LD_ImageUrls_P_CurrentEditRowImage")]
		[DefaultValue(currentEditRowImageDefault)]
		[NotifyParentProperty(true)]
		public string CurrentEditRowImage 
		{
			get 
			{
				object editRowImage = ViewState["CurrentEditRowImage"];
				if (editRowImage != null)
				{
					return (string)editRowImage;
				}
				else
				{
					return currentEditRowImageDefault;
				}
			}
			set 
			{
				// replace any backslashes with forward slashes - this enables you to override it with "\" and have get resolved to "/"
				ViewState["CurrentEditRowImage"] = value.Replace('\\','/');
			}
		}
		internal string CurrentEditRowImageResolved
		{
			get 
			{ 
				return LocalImgPath( CurrentEditRowImage ); 
			}
		}

		/// <summary>
		/// Url of the image to be displayed for the add new row.
		/// </summary>
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor),typeof(UITypeEditor)), LocalizedDescription("LD_ImageUrls_P_NewRowImage")]
		[DefaultValue(newRowImageDefault)]
		[NotifyParentProperty(true)]
		public string NewRowImage 
		{
			get 
			{
				object newRowImage = ViewState["NewRowImage"];
				if (newRowImage != null)
				{
					return (string)newRowImage;
				}
				else
				{
					return newRowImageDefault;
				}
			}
			set 
			{
				// replace any backslashes with forward slashes - this enables you to override it with "\" and have get resolved to "/"
				ViewState["NewRowImage"] = value.Replace('\\','/');
			}
		}
		internal string NewRowImageResolved
		{
			get 
			{ 
				return LocalImgPath( NewRowImage ); 
			}
		}

		/// <summary>
		/// Url of the image to be displayed for group by icon.
		/// </summary>
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor),typeof(UITypeEditor)), LocalizedDescription("LD_ImageUrls_P_GroupByImage")]
		[DefaultValue(groupByImageDefault)]
		[NotifyParentProperty(true)]
		public string GroupByImage 
		{
			get 
			{
				object groupByImage = ViewState["GroupByImage"];
				if (groupByImage != null)
				{
					return (string)groupByImage;
				}
				else
				{
					return groupByImageDefault;
				}
			}
			set 
			{
				// replace any backslashes with forward slashes - this enables you to override it with "\" and have get resolved to "/"
				ViewState["GroupByImage"] = value.Replace('\\','/');
			}
		}
		internal string GroupByImageResolved
		{
			get 
			{ 
				return LocalImgPath( GroupByImage ); 
			}
		}

		/// <summary>
		/// Url of the image to be displayed for ungroup by icon.
		/// </summary>
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor),typeof(UITypeEditor)), LocalizedDescription("LD_ImageUrls_P_UnGroupByImage")]
		[DefaultValue(unGroupByImageDefault)]
		[NotifyParentProperty(true)]
		public string UnGroupByImage 
		{
			get 
			{
				object unGroupByImage = ViewState["UnGroupByImage"];
				if (unGroupByImage != null)
				{
					return (string)unGroupByImage;
				}
				else
				{
					return unGroupByImageDefault;
				}
			}
			set 
			{
				// replace any backslashes with forward slashes - this enables you to override it with "\" and have get resolved to "/"
				ViewState["UnGroupByImage"] = value.Replace('\\','/');
			}
		}
		internal string UnGroupByImageResolved
		{
			get 
			{ 
				return LocalImgPath( UnGroupByImage ); 
			}
		}

		/// <summary>
		/// Url of the image to be displayed for the down grouping arrow.
		/// </summary>
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor),typeof(UITypeEditor)), LocalizedDescription("LD_ImageUrls_P_GroupDownArrow")]
		[DefaultValue(groupDownArrowDefault)]
		[NotifyParentProperty(true)]
		public string GroupDownArrow 
		{
			get 
			{
				object groupDownArrow = ViewState["GroupDownArrow"];
				if (groupDownArrow != null)
				{
					return (string)groupDownArrow;
				}
				else
				{
					return groupDownArrowDefault;
				}
			}
			set 
			{
				// replace any backslashes with forward slashes - this enables you to override it with "\" and have get resolved to "/"
				ViewState["GroupDownArrow"] = value.Replace('\\','/');
			}
		}
		internal string GroupDownArrowResolved
		{
			get 
			{ 
				return LocalImgPath( GroupDownArrow ); 
			}
		}

		/// <summary>
		/// Url of the image to be displayed for the up grouping arrow.
		/// </summary>
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor),typeof(UITypeEditor)), LocalizedDescription("LD_ImageUrls_P_GroupUpArrow")]
		[DefaultValue(groupUpArrowDefault)]
		[NotifyParentProperty(true)]
		public string GroupUpArrow 
		{
			get 
			{
				object groupUpArrow = ViewState["GroupUpArrow"];
				if (groupUpArrow != null)
				{
					return (string)groupUpArrow;
				}
				else
				{
					return groupUpArrowDefault;
				}
			}
			set 
			{
				// replace any backslashes with forward slashes - this enables you to override it with "\" and have get resolved to "/"
				ViewState["GroupUpArrow"] = value.Replace('\\','/');
			}
		}
		internal string GroupUpArrowResolved
		{
			get 
			{ 
				return LocalImgPath( GroupUpArrow ); 
			}
		}

		/// <summary>
		/// Url of the image to be displayed for an ascending sort.
		/// </summary>
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor),typeof(UITypeEditor)), LocalizedDescription("LD_ImageUrls_P_SortAscending")]
		[DefaultValue(sortAscendingDefault)]
		[NotifyParentProperty(true)]
		public string SortAscending 
		{
			get 
			{
				object sortAscending = ViewState["SortAscending"];
				if (sortAscending != null)
				{
					return (string)sortAscending;
				}
				else
				{
					return sortAscendingDefault;
				}
			}
			set 
			{
				// replace any backslashes with forward slashes - this enables you to override it with "\" and have get resolved to "/"
				ViewState["SortAscending"] = value.Replace('\\','/');
			}
		}
		internal string SortAscendingResolved
		{
			get 
			{ 
				return LocalImgPath( SortAscending ); 
			}
		}

		/// <summary>
		/// Url of the image to be displayed for a descending sort.
		/// </summary>
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor),typeof(UITypeEditor)), LocalizedDescription("LD_ImageUrls_P_SortDescending")]
		[DefaultValue(sortDescendingDefault)]
		[NotifyParentProperty(true)]
		public string SortDescending 
		{
			get 
			{
				object sortDescending = ViewState["SortDescending"];
				if (sortDescending != null)
				{
					return (string)sortDescending;
				}
				else
				{
					return sortDescendingDefault;
				}
			}
			set 
			{
				// replace any backslashes with forward slashes - this enables you to override it with "\" and have get resolved to "/"
				ViewState["SortDescending"] = value.Replace('\\','/');
			}
		}
		internal string SortDescendingResolved
		{
			get 
			{ 
				return LocalImgPath( SortDescending ); 
			}
		}

		/// <summary>
		/// Url of the image that is streched to fill space.
		/// </summary>
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor),typeof(UITypeEditor)), LocalizedDescription("LD_ImageUrls_P_BlankImage")]
		[DefaultValue(blankImageDefault)]
		[NotifyParentProperty(true)]
		public string BlankImage 
		{
			get 
			{
				object blankImage = ViewState["BlankImage"];
				if (blankImage != null)
				{
					return (string)blankImage;
				}
				else
				{
					return blankImageDefault;
				}
			}
			set 
			{
				// replace any backslashes with forward slashes - this enables you to override it with "\" and have get resolved to "/"
				ViewState["BlankImage"] = value.Replace('\\','/');
			}
		}
		internal string BlankImageResolved
		{
			get 
			{ 
				return LocalImgPath( BlankImage ); 
			}
		}

		/// <summary>
		/// Url of the image that is streched to fill data row label space.
		/// </summary>
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor),typeof(UITypeEditor)), LocalizedDescription("LD_ImageUrls_P_RowLabelBlankImage")]
		[DefaultValue(blankImageDefault)]
		[NotifyParentProperty(true)]
		public string RowLabelBlankImage 
		{
			// Shares the blank image default with BlankImage but is stored under its own key, so
			// the two can differ.
			get 
			{
				object rowLabelBlankImage = ViewState["RowLabelBlankImage"];
				if (rowLabelBlankImage != null)
				{
					return (string)rowLabelBlankImage;
				}
				else
				{
					return blankImageDefault;
				}
			}
			set 
			{
				// replace any backslashes with forward slashes - this enables you to override it with "\" and have get resolved to "/"
				ViewState["RowLabelBlankImage"] = value.Replace('\\','/');
			}
		}
		internal string RowLabelBlankImageResolved
		{
			get 
			{ 
				return LocalImgPath( RowLabelBlankImage ); 
			}
		}
		/// <summary>
		/// Url of the image that is streched to fill the gap between data row label space and data row.
		/// </summary>
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor),typeof(UITypeEditor)), LocalizedDescription("LD_ImageUrls_P_GridCornerImage")]
		[DefaultValue(blankImageDefault)]
		[NotifyParentProperty(true)]
		public string GridCornerImage 
		{
			// Also defaults to the blank image, under a separate "GridCornerImage" key.
			get 
			{
				object gridCornerImage = ViewState["GridCornerImage"];
				if (gridCornerImage != null)
				{
					return (string)gridCornerImage;
				}
				else
				{
					return blankImageDefault;
				}
			}
			set 
			{
				// replace any backslashes with forward slashes - this enables you to override it with "\" and have get resolved to "/"
				ViewState["GridCornerImage"] = value.Replace('\\','/');
			}
		}
		internal string GridCornerImageResolved
		{
			get 
			{ 
				return LocalImgPath( GridCornerImage ); 
			}
		}

		/// <summary>
		/// Resets all image urls and the ImageDirectory to their default values
		/// </summary>
		public void Reset()
		{
			// Dropping the whole bag makes every getter fall back to its constant default. The
			// next ViewState access creates a new bag and tracks it again if tracking is on.
			_viewState = null;
		}

		/// <summary>
		/// Clones the ImageUrls
		/// </summary>
		/// <returns></returns>
		public ImageUrls Clone()
		{
			// The new instance starts empty, so everything the copy holds comes from CopyFrom.
			ImageUrls copyImages = new ImageUrls();
			copyImages.CopyFrom(this);
			return copyImages;
		}

		/// <summary>
		/// Copies the specified ImageUrls
		/// </summary>
		/// <param name="passin"></param>
		/// <returns></returns>
		public ImageUrls CopyFrom(ImageUrls passin)
		{
			// Copying onto itself would only rewrite the same values, so it returns at once.
			if (passin == this)
			{
				return this;
			}

			// The getters return defaults when nothing is set, so after a copy those defaults are
			// stored explicitly in this instance's view state.
			this.CollapseImage = passin.CollapseImage;
			this.ExpandImage = passin.ExpandImage;
			// The directory goes through its setter again, which normalises it a second time. This
			// has no effect on a value that is already normalised.
			this.ImageDirectory = passin.ImageDirectory;
			this.NewRowImage = passin.NewRowImage;
			
			this.CurrentRowImage	= passin.CurrentRowImage;
			this.CurrentEditRowImage = passin.CurrentEditRowImage;

			this.GroupByImage		= passin.GroupByImage;
			this.UnGroupByImage		= passin.UnGroupByImage;

			this.GroupDownArrow		= passin.GroupDownArrow;
			this.GroupUpArrow		= passin.GroupUpArrow;

			this.SortAscending		= passin.SortAscending;
			this.SortDescending		= passin.SortDescending;
			this.BlankImage			= passin.BlankImage;
			this.RowLabelBlankImage = passin.RowLabelBlankImage;
			this.GridCornerImage	= passin.GridCornerImage;
			return this;
		}

		/// <summary>
		/// View state used to manage ImageUrl settings
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected StateBag ViewState 
		{
			get 
			{
				// The bag is created lazily. SaveViewState returns null when no property was ever
				// touched.
				if (_viewState == null) 
				{
					_viewState = new StateBag(false);
					// A bag created after TrackViewState must begin tracking at once, or changes
					// made later in the request would not be saved.
					if (_isTrackingViewState) 
					{
						((IStateManager)_viewState).TrackViewState();
					}
				}
				return _viewState;
			}
		}

		bool IStateManager.IsTrackingViewState 
		{
			get 
			{
				return _isTrackingViewState;
			}
		}

		void IStateManager.LoadViewState(object savedState) 
		{
			((IStateManager)ViewState).LoadViewState(savedState);
		}

		object IStateManager.SaveViewState() 
		{
			if (_viewState != null) 
			{
				return ((IStateManager)_viewState).SaveViewState();
			}
			return null;
		}

		/// <summary>
		/// The flag is remembered so that a bag created later by the ViewState getter also starts
		/// tracking.
		/// </summary>
		void IStateManager.TrackViewState() 
		{
			_isTrackingViewState = true;
			if (_viewState != null) 
			{
				((IStateManager)_viewState).TrackViewState();
			}
		}

		private bool						_isTrackingViewState;
		private StateBag					_viewState;
	}	

	/// <summary>
	/// Parameters used to control the processing of each row during export
	/// </summary>
	public struct ProcessRowParams
	{
		/// <summary>
		/// Set to true to skip the contents of the currently processed row
		/// </summary>
		public System.Boolean SkipDescendants;
		/// <summary>
		/// Set to true to skip the rest of the rows in the grid
		/// </summary>
		public System.Boolean SkipSiblings;
		/// <summary>
		/// Set to true to skip all rows
		/// </summary>
		public System.Boolean TerminateExport;

		/// <summary>
		/// Clears all three flags so that a reused instance does not carry a skip decision over to
		/// the next row.
		/// </summary>
		internal void Reset() 
		{ 
			SkipDescendants = false; SkipSiblings = false; TerminateExport = false; 
		}
	}
}
