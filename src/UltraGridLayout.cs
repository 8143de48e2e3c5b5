using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Defines the layout for an <see cref="UltraWebGrid"/> object.
	/// </summary>
	public class UltraGridLayout : IStateManager
	{
		#region Inner Private Variables

		private string name = null; 

		internal const string groupByRowDescriptionMaskDefault = "[caption] : [value] ([count])";

		internal const string javaScriptFileNameDefault = "/mimefen/WebGrid3/draneRix.js";

		internal const string javaScriptFileNameCommonDefault = "/mimefen/Scripts/tallalio.js";

		internal const string nullTextDefault = "";

		internal const string noDataMessage = "No Data To Display";	
		

		internal BandsCollection bands = new BandsCollection();

		internal Pager pager = new Pager();

		private bool isTrackingViewState; 

		private StateBag _viewState; 

		internal bool trial = false;

		internal int scrollLeft = 0;

		internal int scrollTop = 0;

		internal int browserLevel = 0;

        private BrowserTarget browser = BrowserTarget.IE5;


		internal RowsCollection rows = new RowsCollection();

		/// <summary>
		/// Indicates whether this layout used at a design time.
		/// </summary>
		internal bool bDesignTime = false;
		internal bool Rendered = false;

		#endregion

		#region Constructor

		/// <summary>
		/// Creates a new layout and attaches its child objects to it.
		/// </summary>
		public UltraGridLayout()
		{
			// The child objects get a back reference to this layout before use, so they can reach
			// the layout defaults.
			this.selectedCells.lo = this;
			this.selectedRows.lo = this;
			this.selectedColumns.lo = this;
			this.pager.lo = this;
			this.groupByBox.lo = this;
			if(this.addNewBox != null)
				this.addNewBox.lo = this;

			// The localized message is stored only when it differs from the built-in default. The
			// default case keeps the view state empty and so adds nothing to the page.
			string localizedNoDataMessage = SR.GetString("IV_UltraGridLayout_P_NoDataMessage");
			if(localizedNoDataMessage != noDataMessage)
				this.NoDataMessage = localizedNoDataMessage;
		}

		#endregion

		#region Models

		/// <summary>
		/// Defines the default formatting for the border and the scrollbar of the Grid.
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[LocalizedDescription("LD_UltraGridLayout_P_FrameStyle")]
		[LocalizedCategory("LC_Styles")]
		[Editor(typeof(Infragistics.WebUI.Design.StyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]		
		public GridItemStyle FrameStyle
		{
			get{return this.frameStyle;}
			set{this.frameStyle = value;}
		}

		internal GridItemStyle frameStyle = new GridItemStyle();

		#endregion
		
		#region ImageUrls
		
		private ImageUrls imageUrls = null;

		/// <summary>
		/// Determines whether the ImageUrls object has been created.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasImageUrls
		{
			get { return null != this.imageUrls; }
		}

		/// <summary>
		/// Returns the object that specifies all urls to images used by the grid.
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[LocalizedDescription("LD_UltraGridLayout_P_ImageUrls")]
		[LocalizedCategory("LC_Images")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public ImageUrls ImageUrls
		{
			// The object is created on first access. If tracking has already started, it starts
			// tracking too, so changes made after that point reach view state.
			get
			{
				if(this.imageUrls == null)
				{
					this.imageUrls = new ImageUrls();
					if(isTrackingViewState)
						((IStateManager)this.imageUrls).TrackViewState();
				}
				return this.imageUrls;
			}
			set{this.imageUrls = value;}
		}

		#endregion
		
		#region RowAlternateStyle
		
		/// <summary>
		/// Defines the default formatting for the grid Rows in even-numbered rows.
		/// </summary>
		/// <remarks>
		/// The members of this object take precedence over the corresponding members in the <see cref="RowStyleDefault"/> object.
		/// The RowAlternateStyle does not have a value unless you explicitly set it in the property builder or set its value through the property.
		/// When you view an UltraWebGrid, each Row alternates between RowAlternateStyle and RowStyle. The grid counts the first Row as zero.
		/// </remarks>		
		/// <remarks>
		/// Use the following attribute tag if you want to add this property to your custon property set (used in the CustomProperties XML file).
		/// <p align="left"><c>&lt;PropertySetting Id="RowAlternateStyleDefault" Type="GridItemStyle"/&gt;</c></p>
		/// </remarks>
		/// <seealso cref="RowStyleDefault"/>
		[LocalizedDescription("LD_UltraGridLayout_P_RowAlternateStyleDefault")]
		[LocalizedCategory("LC_Styles")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor(typeof(Infragistics.WebUI.Design.StyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		public GridItemStyle RowAlternateStyleDefault
		{
			get
			{
				if(this.rowAlternateStyleDefault == null)
					this.rowAlternateStyleDefault = new GridItemStyle(isTrackingViewState);
				return this.rowAlternateStyleDefault;
			}
			set{this.rowAlternateStyleDefault = value;}
		}

		internal GridItemStyle rowAlternateStyleDefault = null;

		/// <summary>
		/// Returns the RowAlternateStyle, which merged with the RowStyle.
		/// </summary>
		/// <returns></returns>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		internal GridItemStyle RowAlternateStyleMerged
		{
			get
			{
				// The merged style is built once and cached. Changing a default style or
				// MergeStyles later does not refresh it unless the setter replaces the cache.
				if(this.rowAlternateStyleMerged == null)
				{
					this.rowAlternateStyleMerged = new GridItemStyle();
					// The explicit default style is copied first. Merging afterwards only brings
					// in values from the parent style.
					if(this.HasRowAlternateStyleDefault)
						this.rowAlternateStyleMerged.CopyFrom(this.RowAlternateStyleDefault);
					if(this.MergeStyles)
					{
						// Alternate rows merge from the merged row style, and then again with only
						// "height".
						this.rowAlternateStyleMerged.MergeWith(this.RowStyleMerged);
						this.rowAlternateStyleMerged.MergeWith(this.RowStyleMerged, "height");
					}
				}
				return this.rowAlternateStyleMerged;
			}
			set{this.rowAlternateStyleMerged = value;}
		}

		private GridItemStyle rowAlternateStyleMerged = null;		
		
		#endregion
		
		#region Default Grid Settings
		
		/////////////////////////////////////////////////////////////////////
		//Default Grid Settings

		/// <summary>
		/// Defines the global default for the spacing within cells.
		/// </summary>
		/// <seealso cref="UltraGridLayout.CellSpacingDefault"/>
		[LocalizedDescription("LD_UltraGridLayout_P_CellPaddingDefault")]
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true)]
		[DefaultValue(0)]
		public int CellPaddingDefault
		{
			// A missing view state entry means the property was never set, and the getter returns
			// the documented default. Such properties are not stored until a value is assigned.
			get{object savedValue = this.ViewState["CellPaddingDefault"];
				if(savedValue == null)
					return 0;
				return(int)savedValue;}

			set{this.ViewState["CellPaddingDefault"] = value;}
		}

		/// <summary>
		/// Defines the global default for the spacing between the cells.
		/// </summary>
		/// <seealso cref="UltraGridLayout.CellPaddingDefault"/>
		[LocalizedDescription("LD_UltraGridLayout_P_CellSpacingDefault")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(0)]
		[NotifyParentProperty(true)]
		public int CellSpacingDefault
		{
			get{object savedValue = this.ViewState["CellSpacingDefault"];
				if(savedValue == null)
					return 0;
				return(int)savedValue;}
			set{this.ViewState["CellSpacingDefault"] = value;}
		}

		/// <summary>
		/// Defines the global default indentation of child bands.
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_IndentationDefault")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(22)]
		[NotifyParentProperty(true)]
		public int IndentationDefault
		{
			// When unset, the indentation defaults to 22.
			get{object savedValue = this.ViewState["IndentationDefault"];
				if(savedValue == null)
					return 22;
				return(int)savedValue;}
			set{this.ViewState["IndentationDefault"] = value;}
		}

		/// <summary>
		/// Defines the global default mask for the description of group-by rows.
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_GroupByRowDescriptionMaskDefault")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(UltraGridLayout.groupByRowDescriptionMaskDefault)]
		[NotifyParentProperty(true)]
		public string GroupByRowDescriptionMaskDefault
		{
			get{object savedValue = this.ViewState["GroupByRowDescriptionMask"];
				if(savedValue == null)
					return groupByRowDescriptionMaskDefault;
				return(string)savedValue;}
			set{this.ViewState["GroupByRowDescriptionMask"] = value;}
		}

		/// <summary>
		/// Defines whether the default styles are merged with the styles they inherit from.
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_MergeStyles")]
		[LocalizedCategory("LC_Styles")]
		[DefaultValue(true)]
		[NotifyParentProperty(true)]
		public bool MergeStyles
		{
			get{object savedValue = this.ViewState["MergeStyles"];
				if(savedValue == null)
					return true;
				return(bool)savedValue;}
			set{this.ViewState["MergeStyles"] = value;}
		}

		/// <summary>
		/// Returns/sets the name of the layout.
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_Name")]
		[DefaultValue("")]
		[Browsable(false)]
		[NotifyParentProperty(true)]
		public string Name
		{
			get{return this.name;}
			set{this.name = value;}
		}

		/// <summary>
		/// Defines the global default for whether the end user can sort the rows.
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_AllowSortingDefault")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(AllowSorting.No)]
		[NotifyParentProperty(true)]
		public AllowSorting AllowSortingDefault
		{
			get{object savedValue = this.ViewState["AllowSortingDefault"];
				if(savedValue == null)
					return AllowSorting.No;
				return(AllowSorting)savedValue;}
			set{this.ViewState["AllowSortingDefault"] = value;}
		}
		#endregion


		#region ClientSideEvents

		/// <summary>
		/// Determines whether the ClientSideEvents object has been created.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasClientSideEvents
		{
			get { return null != this.clientSideEvents; }
		}

		/// <summary>
		/// Sets the client side JavaScript event handlers.
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[LocalizedDescription("LD_UltraGridLayout_P_ClientSideEvents")]
		[LocalizedCategory("LC_Behavior")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]		
		public ClientSideEvents ClientSideEvents
		{
			get
			{
				if(this.clientSideEvents == null)
				{
					this.clientSideEvents = new ClientSideEvents();
					if(isTrackingViewState)
						((IStateManager)this.clientSideEvents).TrackViewState();

				}
				return this.clientSideEvents;
			}
			set{this.clientSideEvents = value;}
		}
		
		private ClientSideEvents clientSideEvents = null;

		#endregion
		
		#region BandInfo

		/// <summary>
		/// Returns a collection of bands.
		/// </summary>
		/// <returns>UltraWebGrid.BandsCollection instance</returns>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public BandsCollection Bands { get{return bands;} }

		/// <summary>
		/// Sets the bands collection.
		/// </summary>
		internal void setBands(BandsCollection passInBands) {bands = passInBands;}

		#endregion
		
		#region Pager

		/// <summary>
		/// Gets the pager.
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[LocalizedDescription("LD_UltraGridLayout_P_Pager")]
		[LocalizedCategory("LC_Appearance")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]		
		public Pager Pager { get{return pager;} }

		/// <summary>
		/// Sets the pager.
		/// </summary>
		internal void setPager(Pager passInPager) {pager = passInPager;}

		#endregion	
		
		#region CellStyleDefault
		
		/// <summary>
		/// Defines the global default formatting for cells in a column.
		/// </summary>
		/// <remarks>
		/// Use the following attribute tag if you want to add this property to your custon property set (used in the CustomProperties XML file).
		/// <p align="left"><c>&lt;PropertySetting Id="EditCellStyleDefault" Type="GridItemStyle"/&gt;</c></p>
		/// </remarks>
		/// <seealso cref="UltraGridCell.CellStyle"/>
		[LocalizedDescription("LD_UltraGridLayout_P_EditCellStyleDefault")]
		[LocalizedCategory("LC_Styles")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor(typeof(Infragistics.WebUI.Design.StyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		public GridItemStyle EditCellStyleDefault
		{
			get
			{
				if(this.editCellStyleDefault == null)
					this.editCellStyleDefault = new GridItemStyle(isTrackingViewState);
				return this.editCellStyleDefault;
			}
			set{this.editCellStyleDefault = value;}
		}

		internal GridItemStyle editCellStyleDefault = null;
		
		#endregion
		
		#region FooterStyleDefault
		
		/// <summary>
		/// Defines the global default formatting for the group Footer and <see cref="Footer"/> object.
		/// </summary>
		/// <remarks>
		/// Use the following attribute tag if you want to add this property to your custon property set (used in the CustomProperties XML file).
		/// <p align="left"><c>&lt;PropertySetting Id="FooterStyleDefault" Type="GridItemStyle"/&gt;</c></p>
		/// </remarks>
		/// <seealso cref="Footer.Style"/>
		[LocalizedDescription("LD_UltraGridLayout_P_FooterStyleDefault")]
		[LocalizedCategory("LC_Styles")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor(typeof(Infragistics.WebUI.Design.StyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		public GridItemStyle FooterStyleDefault
		{
			get
			{
				if(this.footerStyleDefault == null)
					this.footerStyleDefault = new GridItemStyle(isTrackingViewState);
				return this.footerStyleDefault;
			}
			set{this.footerStyleDefault = value;}
		}

		internal GridItemStyle footerStyleDefault = null;		

		
		/// <summary>
		/// Returns the FooterStyle, which is merged with the HeaderStyle.
		/// </summary>
		/// <returns></returns>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		internal GridItemStyle FooterStyleMerged
		{
			get
			{
				if(this.footerStyleMerged == null)
				{
					this.footerStyleMerged = new GridItemStyle();
					// Footers inherit from the merged header style, which in turn inherits from
					// the merged row style.
					if(this.HasFooterStyleDefault)
						this.footerStyleMerged.CopyFrom(this.FooterStyleDefault);
					if(this.MergeStyles)
						this.footerStyleMerged.MergeWith(this.HeaderStyleMerged);
				}
				return this.footerStyleMerged;
			}
			set{this.footerStyleMerged = value;}
		}

		private GridItemStyle footerStyleMerged = null;		
		
		#endregion
		
		#region GridLinesDefault
		
		/// <summary>
		/// Defines the global default for the grid lines.
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_GridLinesDefault")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(UltraGridLines.Both)]
		[NotifyParentProperty(true)]
		public UltraGridLines GridLinesDefault
		{
			get
			{
				object savedValue = this.ViewState["GridLinesDefault"];
				if(savedValue == null)
					return UltraGridLines.Both;
				return(UltraGridLines)savedValue;
			}
			set{this.ViewState["GridLinesDefault"] = value;}
		}
		
		#endregion
		
		#region HeaderStyleDefault
		
		/// <summary>
		/// Defines the global default formatting for all Headers.
		/// </summary>
		/// <remarks>
		/// <p>The properties of this object affect the formatting of <b>Header</b> elements. For more information on
		/// the UltraWebGrid Header object, look up the <b>Header</b> Object in the UltraWebGrid object model.</p>
		/// <p>The members of this object take precedence over the corresponding members in the <see cref="RowStyleMerged"/> object.
		/// The CellStyleDefault does not have a value unless you explicitly set it in the property builder or set its value through the property. </p>
		/// <p>Any properties not explicitly set in this object will evaluate to the properties of the RowStyleDefault. </p>
		/// </remarks>		
		/// <remarks>
		/// Use the following attribute tag if you want to add this property to your custon property set (used in the CustomProperties XML file).
		/// <p align="left"><c>&lt;PropertySetting Id="HeaderStyleDefault" Type="GridItemStyle"/&gt;</c></p>
		/// </remarks>
		[LocalizedDescription("LD_UltraGridLayout_P_HeaderStyleDefault")]
		[LocalizedCategory("LC_Styles")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor(typeof(Infragistics.WebUI.Design.StyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		public GridItemStyle HeaderStyleDefault
		{
			get
			{
				if(this.headerStyleDefault == null)
					this.headerStyleDefault = new GridItemStyle(isTrackingViewState);
				return this.headerStyleDefault;
			}
			set{this.headerStyleDefault = value;}
		}

		internal GridItemStyle headerStyleDefault = null;		
		
		/// <summary>
		/// Returns the HeaderStyle, which merged with the RowStyle.
		/// </summary>
		/// <returns></returns>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		internal GridItemStyle HeaderStyleMerged
		{
			get
			{
				if(this.headerStyleMerged == null)
				{
					this.headerStyleMerged = new GridItemStyle();
					// Headers inherit from the merged row style. Values set on the header default
					// are copied first.
					if(this.HasHeaderStyleDefault)
						this.headerStyleMerged.CopyFrom(this.HeaderStyleDefault);
					if(this.MergeStyles)
						this.headerStyleMerged.MergeWith(this.RowStyleMerged);
				}
				return this.headerStyleMerged;
			}
			set{this.headerStyleMerged = value;}
		}

		private GridItemStyle headerStyleMerged = null;		
		
		#endregion
		
		#region RowSelectorStyleDefault
		
		/// <summary>
		/// Defines the global default formatting to be applied to RowSelectors.
		/// </summary>
		/// <seealso cref="RowSelectorsDefault"/>
		/// <remarks>
		/// Use the following attribute tag if you want to add this property to your custon property set (used in the CustomProperties XML file).
		/// <p align="left"><c>&lt;PropertySetting Id="RowSelectorStyleDefault" Type="GridItemStyle"/&gt;</c></p>
		/// </remarks>
		/// <seealso cref="UltraGridLayout.RowSelectorsDefault"/>
		[LocalizedDescription("LD_UltraGridLayout_P_RowSelectorStyleDefault")]
		[LocalizedCategory("LC_Styles")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor(typeof(Infragistics.WebUI.Design.StyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		public GridItemStyle RowSelectorStyleDefault
		{
			get
			{
				if(this.rowSelectorStyleDefault == null)
					this.rowSelectorStyleDefault = new GridItemStyle(isTrackingViewState);
				return this.rowSelectorStyleDefault;
			}
			set{this.rowSelectorStyleDefault = value;}
		}
		 
		internal GridItemStyle rowSelectorStyleDefault = null;
		
		/// <summary>
		/// Returns the RowSelectorStyle, which merged with the HeaderStyle.
		/// </summary>
		/// <returns></returns>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		internal GridItemStyle RowSelectorStyleMerged
		{
			get
			{
				if(this.rowSelectorStyleMerged == null)
				{
					this.rowSelectorStyleMerged = new GridItemStyle();
					if(this.HasRowSelectorStyleDefault)
						this.rowSelectorStyleMerged.CopyFrom(this.RowSelectorStyleDefault);
					if(this.MergeStyles)
					{
						// The row selector takes only the listed visual properties from the
						// header. Fonts, padding and other properties are not inherited.
						this.rowSelectorStyleMerged.MergeWith(this.HeaderStyleMerged,
							"background;border-color;border-left-color;border-top-color;border-right-color;border-bottom-color;border-style;border-width;border-left-width;border-top-width;border-right-width;border-bottom-width;color;cursor;background-image;text-align;vertical-align;white-space;text-overflow;");

						Infragistics.WebUI.Shared.Rectangle padding = this.rowSelectorStyleMerged.Padding;
						// When a cell padding default is set and the selector has no padding of
						// its own, its padding is set to zero on all four sides.
						if ( this.CellPaddingDefault != 0 && padding.IsEmpty() )
						{
							padding.Left = new System.Web.UI.WebControls.Unit( 0 );
							padding.Top = new System.Web.UI.WebControls.Unit( 0 );
							padding.Right = new System.Web.UI.WebControls.Unit( 0 );
							padding.Bottom = new System.Web.UI.WebControls.Unit( 0 );
						}
					}
				}
				return this.rowSelectorStyleMerged;
			}
			set{this.rowSelectorStyleMerged = value;}
		}

		private GridItemStyle rowSelectorStyleMerged = null; 		
		
		#endregion		

		#region SelectedHeaderStyleDefault
		
		/// <summary>
		/// Defines the global default formatting for selected Headers.
		/// </summary>
		/// <remarks>
		/// <p>When a <see cref="ColumnHeader"/> object is selected, the properties of this object take precedence
		/// over the corresponding members in the <see cref="HeaderStyleDefault"/> and <see cref="RowStyleDefault"/> object.</p>
		/// </remarks>				
		/// <remarks>
		/// Use the following attribute tag if you want to add this property to your custon property set (used in the CustomProperties XML file).
		/// <p align="left"><c>&lt;PropertySetting Id="SelectedHeaderStyleDefault" Type="GridItemStyle"/&gt;</c></p>
		/// </remarks>
		/// <seealso cref="HeaderStyleDefault"/>
		/// <seealso cref="RowStyleDefault"/>
		[LocalizedDescription("LD_UltraGridLayout_P_SelectedHeaderStyleDefault")]
		[LocalizedCategory("LC_Styles")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor(typeof(Infragistics.WebUI.Design.StyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		public GridItemStyle SelectedHeaderStyleDefault
		{
			get
			{
				if(this.selectedHeaderStyleDefault == null)
					this.selectedHeaderStyleDefault = new GridItemStyle(isTrackingViewState);
				return this.selectedHeaderStyleDefault;
			}
			set{this.selectedHeaderStyleDefault = value;}
		}
		 
		internal GridItemStyle selectedHeaderStyleDefault = null;				

		/// <summary>
		/// Returns the SelectedHeaderStyle, which is merged with the HeaderStyle and the SelectedRowStyle.
		/// </summary>
		/// <returns></returns>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		internal GridItemStyle SelectedHeaderStyleMerged
		{
			get
			{				
				if(this.selectedHeaderStyleMerged == null)
				{
					this.selectedHeaderStyleMerged = new GridItemStyle();
					if(this.HasSelectedHeaderStyleDefault)
						this.selectedHeaderStyleMerged.CopyFrom(this.SelectedHeaderStyleDefault);
					if(this.MergeStyles)
					{
						// Merge order sets precedence: the selected row style is merged before the
						// header style.
						this.selectedHeaderStyleMerged.MergeWith(this.SelectedRowStyleMerged);
						this.selectedHeaderStyleMerged.MergeWith(this.HeaderStyleMerged);
					}
				}
				return this.selectedHeaderStyleMerged;
			}
			set{this.selectedHeaderStyleMerged = value;}
		}

		private GridItemStyle selectedHeaderStyleMerged = null;		
		
		#endregion
		
		#region RowStyleDefault

		/// <summary>
		/// Defines the global default formatting for the <see cref="Band"/> Header and group-by Header in uppermost level grid.
		/// </summary>
		/// <remarks>
		/// <p>When a grid View is displayed, UltraWebGrid retrieves the value of each property from this object, unless the
		/// corresponding property is set explicitly on the <see cref="Band"/> or <see cref="ColumnHeader"/> object.
		/// For example, if the Banner object do not have value on the ForeColor property, it retrieves the
		/// value of the ForeColor property from the RowStyle object.</p>
		/// <p>The members of this object take precedence over the corresponding members in the <see cref="FrameStyle"/> object.</p>
		/// <p>Any properties not explicitly set in this object will evaluate to the properties of the FrameStyle.</p>
		/// </remarks>		
		/// <remarks>
		/// Use the following attribute tag if you want to add this property to your custon property set (used in the CustomProperties XML file).
		/// <p align="left"><c>&lt;PropertySetting Id="RowStyleDefault" Type="GridItemStyle"/&gt;</c></p>
		/// </remarks>
		[LocalizedDescription("LD_UltraGridLayout_P_RowStyleDefault")]
		[LocalizedCategory("LC_Styles")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor(typeof(Infragistics.WebUI.Design.StyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		public GridItemStyle RowStyleDefault
		{
			get
			{
				if(this.rowStyleDefault == null)
					this.rowStyleDefault = new GridItemStyle(isTrackingViewState);
				return this.rowStyleDefault;
			}
			set{this.rowStyleDefault= value;}
		}

		internal GridItemStyle rowStyleDefault = null;		
		
		/// <summary>
		/// Returns the RowStyle, which is merged with the FrameStyle.
		/// </summary>
		/// <returns></returns>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		internal GridItemStyle RowStyleMerged
		{
			get
			{
				if(this.rowStyleMerged == null)
				{
					this.rowStyleMerged = new GridItemStyle();
					// Row style is the root of the merge chain. It takes only the listed
					// properties from FrameStyle.
					if(this.HasRowStyleDefault)
						this.rowStyleMerged.CopyFrom(this.RowStyleDefault);
					if(this.MergeStyles)
						this.rowStyleMerged.MergeWith(this.FrameStyle, "background;font;color;cursor;text-align;vertical-align;white-space;text-overflow");
				}
				return this.rowStyleMerged;
			}
			set{this.rowStyleMerged = value;}
		}

		private GridItemStyle rowStyleMerged = null;
		
		#endregion
		
		#region GroupByRowStyleDefault
		
		/// <summary>
		/// Defines the global default formatting for the row that defines the group-by.
		/// </summary>
		/// <remarks>
		/// Use the following attribute tag if you want to add this property to your custon property set (used in the CustomProperties XML file).
		/// <p align="left"><c>&lt;PropertySetting Id="GroupByRowStyleDefault" Type="GridItemStyle"/&gt;</c></p>
		/// </remarks>
		[LocalizedDescription("LD_UltraGridLayout_P_GroupByRowStyleDefault")]
		[LocalizedCategory("LC_Styles")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor(typeof(Infragistics.WebUI.Design.StyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		public GridItemStyle GroupByRowStyleDefault
		{
			get
			{
				if(this.groupByRowStyleDefault == null)
					this.groupByRowStyleDefault = new GridItemStyle(isTrackingViewState);
				return this.groupByRowStyleDefault;
			}
			set{this.groupByRowStyleDefault = value;}
		}
		 
		internal GridItemStyle groupByRowStyleDefault = null;
		
		/// <summary>
		/// Returns the GroupByRowStyle, which is merged with the HeaderStyle.
		/// </summary>
		/// <returns></returns>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		internal GridItemStyle GroupByRowStyleMerged
		{
			get
			{
				if(this.groupByRowStyleMerged == null)
				{
					this.groupByRowStyleMerged = new GridItemStyle();
					if(this.HasGroupByRowStyleDefault)
						this.groupByRowStyleMerged.CopyFrom(this.GroupByRowStyleDefault);
					if(this.MergeStyles)
					{
						this.groupByRowStyleMerged.MergeWith(this.HeaderStyleMerged);
						if(this.groupByRowStyleMerged.HorizontalAlign == System.Web.UI.WebControls.HorizontalAlign.NotSet 
							&& this.groupByRowStyleMerged.HorizontalAlign != System.Web.UI.WebControls.HorizontalAlign.NotSet)
							this.groupByRowStyleMerged.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
					}
				}
				return this.groupByRowStyleMerged;
			}
			set{this.groupByRowStyleMerged = value;}
		}

		private GridItemStyle groupByRowStyleMerged = null;

		#endregion
		
		#region SelectedGroupByRowStyleDefault
		
		/// <summary>
		/// Defines the global default formatting for the selected row that defines the group-by.
		/// </summary>
		/// <remarks>
		/// <p>When a group-by row is selected, the properties of this object take precedence
		/// over the corresponding members in the <see cref="GroupByRowStyleDefault"/> and <see cref="SelectedRowStyleDefault"/> objects.</p>
		/// </remarks>		
		/// <remarks>
		/// Use the following attribute tag if you want to add this property to your custon property set (used in the CustomProperties XML file).
		/// <p align="left"><c>&lt;PropertySetting Id="SelectedGroupByRowStyleDefault" Type="GridItemStyle"/&gt;</c></p>
		/// </remarks>
		/// <seealso cref="GroupByRowStyleDefault"/>
		/// <seealso cref="SelectedRowStyleDefault"/>
		[LocalizedDescription("LD_UltraGridLayout_P_SelectedGroupByRowStyleDefault")]
		[LocalizedCategory("LC_Styles")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor(typeof(Infragistics.WebUI.Design.StyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		public GridItemStyle SelectedGroupByRowStyleDefault
		{
			get
			{
				if(this.selectedGroupByRowStyleDefault == null)
					this.selectedGroupByRowStyleDefault = new GridItemStyle(isTrackingViewState);
				return this.selectedGroupByRowStyleDefault;
			}
			set{this.selectedGroupByRowStyleDefault = value;}
		}
		 
		internal GridItemStyle selectedGroupByRowStyleDefault = null;				

		/// <summary>
		/// Returns the SelectedGroupByRowStyle, which is merged with the GroupByRowStyle and the SelectedRowStyle.
		/// </summary>
		/// <returns></returns>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		internal GridItemStyle SelectedGroupByRowStyleMerged
		{
			get
			{
				if(this.selectedGroupByRowStyleMerged == null)
				{
					this.selectedGroupByRowStyleMerged = new GridItemStyle();
					if(this.HasSelectedGroupByRowStyleDefault)
						this.selectedGroupByRowStyleMerged.CopyFrom(this.SelectedGroupByRowStyleDefault);
					if(this.MergeStyles)
					{
						// The selected row style is merged before the group-by row style.
						this.selectedGroupByRowStyleMerged.MergeWith(this.SelectedRowStyleMerged);
						this.selectedGroupByRowStyleMerged.MergeWith(this.GroupByRowStyleMerged);
					}
				}
				return this.selectedGroupByRowStyleMerged;
			}
			set{this.selectedGroupByRowStyleMerged = value;}
		}

		private GridItemStyle selectedGroupByRowStyleMerged = null;		
		
		#endregion
		
		#region SelectedRowStyleDefault
		
		/// <summary>
		/// Defines the global default formatting for the selected Row.
		/// </summary>
		/// <remarks>
		/// <p>The properties of this object affect the formatting of <see cref="UltraGridRow"/> elements. For more
		/// information on the UltraWebGrid Row object, look up the Row Object in the UltraWebGrid object model.</p>
		/// <p>When a grid Row is selected, the properties of this object take precedence over the corresponding members
		/// in the <see cref="RowStyleDefault"/> object.</p>
		/// </remarks>		
		/// <remarks>
		/// Use the following attribute tag if you want to add this property to your custon property set (used in the CustomProperties XML file).
		/// <p align="left"><c>&lt;PropertySetting Id="SelectedRowStyleDefault" Type="GridItemStyle"/&gt;</c></p>
		/// </remarks>
		[LocalizedDescription("LD_UltraGridLayout_P_SelectedRowStyleDefault")]
		[LocalizedCategory("LC_Styles")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor(typeof(Infragistics.WebUI.Design.StyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		public GridItemStyle SelectedRowStyleDefault
		{
			get
			{
				if(this.selectedRowStyleDefault == null)
					this.selectedRowStyleDefault = new GridItemStyle(isTrackingViewState);
				return this.selectedRowStyleDefault;
			}
			set{this.selectedRowStyleDefault = value;}
		}
		 
		internal GridItemStyle selectedRowStyleDefault = null;				
		
		/// <summary>
		/// Returns the SelectedRowStyle, which is merged with the RowStyle.
		/// </summary>
		/// <returns></returns>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		internal GridItemStyle SelectedRowStyleMerged
		{
			get
			{
				if(this.selectedRowStyleMerged == null)
				{
					this.selectedRowStyleMerged = new GridItemStyle();
					if(this.HasSelectedRowStyleDefault)
						this.selectedRowStyleMerged.CopyFrom(this.SelectedRowStyleDefault);
					// Selected rows inherit from the merged row style. MergeStyles false leaves
					// only the explicit selected style.
					if(this.MergeStyles)
						this.selectedRowStyleMerged.MergeWith(this.RowStyleMerged);
				}
				return this.selectedRowStyleMerged;
			}
			set{this.selectedRowStyleMerged = value;}
		}

		private GridItemStyle selectedRowStyleMerged = null;		
		
		#endregion

		#region ActiveRow

		private string serActiveRowString = "";

		/// <summary>
		/// Retrieves/sets current record.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraGridRow ActiveRow
		{
			// There is only one active item at a time: the cell's row while a cell is active,
			// otherwise the stored row.
			get{return this.activeCell != null ? this.activeCell.Row : this.activeRow;}
			set
			{
				// Setting a non-null row clears the active cell. Setting null leaves any active
				// cell, and with it the derived ActiveRow, in place.
				this.activeRow = value;
				if(this.activeRow != null)
					this.activeCell = null;
			}
		}

		/// <summary>
		/// Sets the ActiveRow.
		/// </summary>
		
		internal UltraGridRow activeRow = null;

		#endregion
		
		#region ActiveCell
		private string serActiveCellString = "";

		/// <summary>
		/// Retrieves/sets the current cell.
		/// </summary>		
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraGridCell ActiveCell
		{
			get{return this.activeCell;}
			set
			{
				// Setting a non-null cell clears the stored row. ActiveRow then returns this
				// cell's row.
				this.activeCell = value;
				if(this.activeCell != null)
					this.activeRow = null;
			}
		}
		
		private UltraGridCell activeCell = null;	
		
		#endregion

		#region AllowAddNewDefault
		
		/// <summary>
		/// Defines the global default for whether the end user can add new rows to the grid.
		/// </summary>
		/// <seealso cref="UltraGridColumn.AllowAddNew"/>
		[LocalizedDescription("LD_UltraGridLayout_P_AllowAddNewDefault")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(AllowAddNew.No)]
		[NotifyParentProperty(true)]
		public AllowAddNew AllowAddNewDefault
		{
			get
			{
				
				object savedValue = this.ViewState["AllowAddNewDefault"];
				if(savedValue == null)
					return AllowAddNew.No;
				return(AllowAddNew)savedValue;
			}
			set{this.ViewState["AllowAddNewDefault"] = value;}
		}
		
		#endregion
		
		#region AllowDelete
		
		internal AllowDelete allowDeleteDefault = AllowDelete.No;
		
		/// <summary>
		/// Defines the global default for whether the end user can delete rows in the UltraWebGrid.
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_AllowDeleteDefault")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(AllowDelete.No)]
		[NotifyParentProperty(true)]
		public AllowDelete AllowDeleteDefault
		{
			get{object savedValue = this.ViewState["AllowDeleteDefault"];
				if(savedValue == null)
					return AllowDelete.No;
				return(AllowDelete)savedValue;}
			set{this.ViewState["AllowDeleteDefault"] = value;}
		}
		
		#endregion
		
		#region AllowUpdateDefault
		
		/// <summary>
		/// Defines the global default for whether the end user can update cells in a column.
		/// </summary>
		[DefaultValue(AllowUpdate.No)]
		[LocalizedDescription("LD_UltraGridLayout_P_AllowUpdateDefault")]
		[LocalizedCategory("LC_Behavior")]
		[NotifyParentProperty(true)]
		public AllowUpdate AllowUpdateDefault
		{
			get{object savedValue = this.ViewState["AllowUpdateDefault"];
				if(savedValue == null)
					return AllowUpdate.No;
				return (AllowUpdate)savedValue;}
			set
			{
				// While ReadOnly is set, Yes and RowTemplateOnly are silently ignored. Only the
				// values that keep the grid non-editable are stored.
				if( this.ReadOnly == ReadOnly.NotSet ||
					value != AllowUpdate.Yes && value != AllowUpdate.RowTemplateOnly)					
					this.ViewState["AllowUpdateDefault"] = value;
			}
		}
		
		#endregion
		
		#region AllowColSizingDefault and RowSizingDefault
		
		/// <summary>
		/// Defines the global default for allowing sizing of rows and columns.
		/// </summary>
		/// <remarks>
		/// The UltraGridBand.RowSizing and UltraGridColumn.AllowSizing values allow you to specify
		/// the level at which the user can resize the rows and columns respectively.
		/// For instance, you can use the band level RowSizing property to allow the user to resize
		/// a specific band's rows.
		/// </remarks>
		/// <seealso cref="UltraGridBand.RowSizing"/>
		[LocalizedDescription("LD_UltraGridLayout_P_AllowColSizingDefault")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(AllowSizing.Fixed)]
		[NotifyParentProperty(true)]
		public AllowSizing AllowColSizingDefault
		{
			get{object savedValue = this.ViewState["AllowColSizingDefault"];
				if(savedValue == null)
					return AllowSizing.Fixed;
				return(AllowSizing)savedValue;}
			set{this.ViewState["AllowColSizingDefault"] = value;}
		}

		/// <summary>
		/// Defines the global default for allowing row resizing.
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_RowSizingDefault")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(AllowSizing.Fixed)]
		[NotifyParentProperty(true)]
		public AllowSizing RowSizingDefault
		{
			get{object savedValue = this.ViewState["RowSizingDefault"];
				if(savedValue == null)
					return AllowSizing.Fixed;
				return(AllowSizing)savedValue;}
			set{this.ViewState["RowSizingDefault"] = value;}
		}
		#endregion

		#region ExpandableDefault 
		/// <summary>
		/// Defines the global default for whether a group-by record's child records can be shown or not.
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_ExpandableDefault")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(Expandable.Yes)]
		[NotifyParentProperty(true)]
		public Expandable ExpandableDefault
		{
			get{object savedValue = this.ViewState["ExpandableDefault"];
				if(savedValue == null)
					return Expandable.Yes;
				return(Expandable)savedValue;}
			set{this.ViewState["ExpandableDefault"] = value; }
		}
		#endregion

		#region ColWidthDefault
		/// <summary>
		/// Defines the global default width of columns.
		/// </summary>
		/// <seealso cref="UltraGridColumn.Width"/>
		[LocalizedDescription("LD_UltraGridLayout_P_ColWidthDefault")]
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true)]
		[DefaultValue(typeof(Unit), "100px")]
		public Unit ColWidthDefault
		{
			get
			{
				object savedValue = this.ViewState["ColWidthDefault"];
				if(savedValue == null)
					return new Unit("100px");
				return (Unit)savedValue;
			}
			set{this.ViewState["ColWidthDefault"] = value;}
		}
		#endregion
		#region existsStyles
		
		/// <summary>
		/// Determines whether the value of the RowAlternateStyleDefault property should be persisted.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasRowAlternateStyleDefault
		{
			get
			{
				return null != this.rowAlternateStyleDefault;
			}
		}

		/// <summary>
		/// Determines whether the value of the SelectedHeaderStyleDefault property should be persisted.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasSelectedHeaderStyleDefault
		{
			get
			{
				return null != this.selectedHeaderStyleDefault;
			}
		}
		/// <summary>
		/// Determines whether the value of the RowSelectorStyleDefault property should be persisted.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasRowSelectorStyleDefault
		{
			get
			{
				return null != this.rowSelectorStyleDefault;
			}
		}

		/// <summary>
		/// Determines whether the value of the EditCellStyleDefault property should be persisted.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasEditCellStyleDefault
		{
			get
			{
				return null != this.editCellStyleDefault;
			}
		}

		/// <summary>
		/// Determines whether the value of the FrameStyle property should be persisted.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasFrameStyle
		{
			get
			{
				return null != this.frameStyle;
			}
		}

		/// <summary>
		/// Determines whether the value of the HeaderStyleDefault property should be persisted.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasHeaderStyleDefault
		{
			get
			{
				return null != this.headerStyleDefault;
			}
		}

		/// <summary>
		/// Determines whether the value of the FooterStyleDefault property should be persisted.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasFooterStyleDefault
		{
			get
			{
				return null != this.footerStyleDefault;
			}
		}

		/// <summary>
		/// Determines whether the value of the RowStyleDefault property should be persisted.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasRowStyleDefault
		{
			get
			{
				return null != this.rowStyleDefault;
			}
		}

        /// <summary>
        /// Determines whether the value of the RowExpAreaStyleDefault property should be persisted.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasRowExpAreaStyleDefault
        {
            get
            {
                return null != this.rowExpAreaStyleDefault;
            }
        }

		/// <summary>
		/// Determines whether the value of the SelectedRowStyleDefault property should be persisted.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasSelectedRowStyleDefault
		{
			get
			{
				return null != this.selectedRowStyleDefault;
			}
		}

		/// <summary>
		/// Determines whether the value of the GroupByRowStyleDefault property should be persisted.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasGroupByRowStyleDefault
		{
			get
			{
				return null != this.groupByRowStyleDefault;
			}
		}

		/// <summary>
		/// Determines whether the value of the SelectedGroupByRowStyleDefault property should be persisted.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasSelectedGroupByRowStyleDefault
		{
			get
			{
				return null != this.selectedGroupByRowStyleDefault;
			}
		}
		#endregion
		#region NullText
		/// <summary>
		/// Defines the global default for the text to be placed in an empty cell (a cell whose value is DBNull).  
		/// </summary>
		[DefaultValue("")]
		[LocalizedDescription("LD_UltraGridLayout_P_NullTextDefault")]
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true)]
		public string NullTextDefault
		{
			get
			{
				object savedValue = this.ViewState["NullTextDefault"];
				// When unset, the getter returns null, not the empty-string constant.
				if(savedValue == null)
					return null;
				return(string)savedValue;}
			set{this.ViewState["NullTextDefault"] = value;}
		}
		#endregion
		#region RowHeightDefault  
		/// <summary>
		/// Defines the global default height of rows.
		/// </summary>
		/// <seealso cref="UltraGridRow.Height"/>
		[LocalizedDescription("LD_UltraGridLayout_P_RowHeightDefault")]
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true)]
		[DefaultValue(typeof(Unit), "")]
		public Unit RowHeightDefault
		{
			get
			{
				object savedValue = this.ViewState["RowHeightDefault"];
				if(savedValue == null)
					return Unit.Empty;
				return (Unit)savedValue;
			}
			set{this.ViewState["RowHeightDefault"] = value;}
		}
		#endregion
		#region TableLayout

		[LocalizedDescription("LD_UltraGridLayout_P_TableLayout")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(TableLayout.Auto)]
		[NotifyParentProperty(true)]
		public TableLayout TableLayout
		{
			get
			{
				object savedValue = this.ViewState["TableLayout"];
				if(savedValue == null)
					return TableLayout.Auto;
				else
					return(TableLayout)savedValue;
			}
			set
			{
                // Only Fixed is accepted while StationaryMargins is not No. Other values are
                // ignored at run time, and in design mode a message box reports the refusal
                // instead.
                if (StationaryMargins == StationaryMargins.No || value == TableLayout.Fixed)
                    this.ViewState["TableLayout"] = value;
                else if (
                    Grid.Page != null
                    && Grid.Page.Site != null
                    && Grid.Page.Site.DesignMode)
                    System.Windows.Forms.MessageBox.Show(SR.GetString("TableLayoutNoAuto"), SR.GetString("MBUltraWebGrid"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        #endregion
		#region Tag
		/// <summary>
		/// Sets an object containing data to associate with the UltraWebGrid object. Note: The value specified here can be accessed from the client.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		public object Tag
		{
			get
			{
				object savedValue = this.ViewState["Tag"];
				if(savedValue != null)
					return savedValue;
				return null;}
			set
			{this.ViewState["Tag"] = value;}
		}
		#endregion
		#region Version

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		public string Version
		{
			get
			{
				object savedValue = this.ViewState["Version"];
				if(savedValue != null)
					return (string)savedValue;
				return null;
			}
			set
			{
				this.ViewState["Version"] = value;
			}
		}
        #endregion Version

        #region ViewType

		internal ViewType viewType = ViewType.Flat;

        /// <summary>
		/// Retrieves/sets the view for displaying data in the UltraWebGrid.
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_ViewType")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(ViewType.Flat)]
		[NotifyParentProperty(true)]
		public ViewType ViewType
		{
			get
			{
				object savedValue = this.ViewState["ViewType"];
				if(savedValue == null)
					return ViewType.Flat;
				return(ViewType)savedValue;}
			set
			{
                // OutlookGroupBy cannot be entered while ReadOnly is set. The call simply returns
                // and keeps the old view.
                if (this.ReadOnly != ReadOnly.NotSet &&
                    value == ViewType.OutlookGroupBy)
                    return;

                // Ungroup the columns
                if (this.ViewType == ViewType.OutlookGroupBy && value != ViewType.OutlookGroupBy)
                {
                    // Leaving OutlookGroupBy clears the group-by flag on the columns at the front
                    // of each band's sorted list. The loop depends on clearing the flag taking the
                    // column out of first place; otherwise it would not end.
                    for (int i = 0; i < this.Bands.Count; i++)
                        while (this.Bands[i].SortedColumns.Count > 0 &&
                            this.Bands[i].SortedColumns[0].IsGroupByColumn)
                            this.Bands[i].SortedColumns[0].IsGroupByColumn = false;
                }
				// The new view is stored only after ungrouping, because the check above reads the
				// old ViewType.
				this.ViewState["ViewType"] = value;
			}
        }
		#endregion ViewType

        #region RowSelectorsDefault
        /// <summary>
		/// Retrieves/sets the value which determines whether the end user can select rows by clicking the band's top-left cell.
		/// </summary>
        [LocalizedDescription("LD_UltraGridLayout_P_RowSelectorsDefault")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(RowSelectors.Yes)]
		[NotifyParentProperty(true)]
		public RowSelectors RowSelectorsDefault
		{
			get
			{
				object savedValue = this.ViewState["RowSelectorsDefault"];
				if(savedValue == null)
					return RowSelectors.Yes;
				return(RowSelectors)savedValue;
			}
			set{this.ViewState["RowSelectorsDefault"] = value;}
		}
        #endregion RowSelectorsDefault

		#region CellClickActionDefault

		/// <summary>
		/// Retrieves/sets the global default action taken when the user clicks a cell.
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_CellClickActionDefault")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(CellClickAction.CellSelect)]
		[NotifyParentProperty(true)]
		public CellClickAction CellClickActionDefault
		{
			get
			{
				object savedValue = this.ViewState["CellClickActionDefault"];
				if(savedValue == null)
					return CellClickAction.CellSelect;
				return(CellClickAction)savedValue;}
			set{this.ViewState["CellClickActionDefault"] = value;}
		}

		#endregion

		#region SelectTypeCellDefault

		/// <summary>
		/// Retrieves/sets the initial state of the SelectedCells collection contents when the grid view is initialized.
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_SelectTypeCellDefault")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(SelectType.None)]
		[NotifyParentProperty(true)]
		public SelectType SelectTypeCellDefault
		{
			get
			{
				object savedValue = this.ViewState["SelectTypeCellDefault"];
				if(savedValue == null)
					return SelectType.None;
				return(SelectType)savedValue;}
			set{this.ViewState["SelectTypeCellDefault"] = value;}
		}

		#endregion

		#region SelectTypeRowDefault
		
		/// <summary>
		/// Retrieves/sets the initial state of the SelectedRows collection contents when the grid view is initialized.
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_SelectTypeRowDefault")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(SelectType.None)]
		[NotifyParentProperty(true)]
		public SelectType SelectTypeRowDefault
		{
			get
			{
				object savedValue = this.ViewState["SelectTypeRowDefault"];
				if(savedValue == null)
					return SelectType.None;
				return(SelectType)savedValue;}
			set{this.ViewState["SelectTypeRowDefault"] = value;}
		}

		#endregion
		
		#region SelectTypeColDefault
		
		/// <summary>
		/// Retrieves/sets the initial state of the SelectedColumns collection contents when the grid view is initialized.
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_SelectTypeColDefault")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(SelectType.None)]
		[NotifyParentProperty(true)]
		public SelectType SelectTypeColDefault
		{
			get
			{
				object savedValue = this.ViewState["SelectTypeColDefault"];
				if(savedValue == null)
					return SelectType.None;
				return(SelectType)savedValue;}
			set{this.ViewState["SelectTypeColDefault"] = value;}
		}

		#endregion

		#region grid
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		public UltraWebGrid Grid
		{
			get{return this.grid;}
			set{this.grid = value;}
		}
		UltraWebGrid grid = null;
		#endregion grid

		#region ColFootersVisibleDefault and ColHeadersVisibleDefault

		/// <summary>
		/// Defines the global default for whether column footers are displayed.
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_ColFootersVisibleDefault")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(ShowMarginInfo.No)]
		[NotifyParentProperty(true)]
		public ShowMarginInfo ColFootersVisibleDefault
		{
			get
			{
				object savedValue = this.ViewState["ColFootersVisibleDefault"];
				if(savedValue == null)
					return ShowMarginInfo.No;
				return(ShowMarginInfo)savedValue;}
			set{this.ViewState["ColFootersVisibleDefault"] = value;}
		}

		/// <summary>
		/// Defines the global default for whether column headers are displayed.
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_ColHeadersVisibleDefault")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(ShowMarginInfo.Yes)]
		[NotifyParentProperty(true)]
		public ShowMarginInfo ColHeadersVisibleDefault
		{
			get
			{
				object savedValue = this.ViewState["ColHeadersVisibleDefault"];
				if(savedValue == null)
					return ShowMarginInfo.Yes;
				return(ShowMarginInfo)savedValue;}
			set{this.ViewState["ColHeadersVisibleDefault"] = value;}
		}

		#endregion

		#region PositionInfo

		/// <summary>
		/// Sets/returns stationary position
		/// </summary>
		[Browsable(false)]
		internal string Position
		{
			get{return this.position;}
			set{this.position = value;}
		}

		/// <summary>
		/// Sets/returns stationary left position
		/// </summary>
		[Browsable(false)]
		internal string Left
		{
			get{return this.left;}
			set{this.left = value;}
		}

		/// <summary>
		/// Sets/returns stationary top position
		/// </summary>
		[Browsable(false)]
		internal string Top
		{
			get{return this.top;}
			set{this.top = value;}
		}

		private string position = null;
		private string left = null;
		private string top = null;

		#endregion

		#region Models

		#region SelectedRows        		
		
		/// <summary>
		/// Indicates whether a collection of <see cref="UltraGridRow"/> objects which are currently selected.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		public SelectedRowsCollection SelectedRows{get{return this.selectedRows;}}

		internal SelectedRowsCollection selectedRows = new SelectedRowsCollection();

		#endregion
		
		#region SelectedCells

		/// <summary>
		/// Indicates whether a collection of cells which are currently selected.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]		
		public SelectedCellsCollection SelectedCells{get{return this.selectedCells;}}

		internal SelectedCellsCollection selectedCells = new SelectedCellsCollection();


		#endregion
		
		#region SelectedColumns
				
		/// <summary>
		/// Indicates whether a collection of <see cref="UltraGridColumn"/> objects which are currently selected.
		/// </summary>
		/// <seealso cref="SelectedRows"/>
		/// <seealso cref="SelectedCells"/>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public SelectedColsCollection SelectedColumns{get{return this.selectedColumns;}}

		internal SelectedColsCollection selectedColumns = new SelectedColsCollection();

		#endregion

		#region GroupByBox
		
		
		private GroupByBox groupByBox = new GroupByBox();

		/// <summary>
		/// Defines the style and the content of the group-by box.
		/// </summary>		
		[LocalizedDescription("LD_UltraGridLayout_P_GroupByBox")]
		[LocalizedCategory("LC_Appearance")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]		
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public GroupByBox GroupByBox { get{return this.groupByBox;} }

		/// <summary>
		/// Sets the group-by box.
		/// </summary>
		internal void setGroupByBox(GroupByBox gbb) {this.groupByBox = gbb;}

		#endregion

		#endregion

        #region EnableInternalRowsManagement
		/// <summary>
        /// If EnableInternalRowsManagement is true then grid will not generate a ClientID for rows and the rows ID will be generated bass on its position and order like this gridid_rowindex where rowindex is the index of row within rows . This is specially useful in cases where the developer inserts and removes rows and wants the grid rows clientID's to change with the rows collection. When this property is false an ID is generated for each row this id is stored in viewstate and is not changed always so changing orr reordering the rows of the grid will not have any effect on the trow's clientid 
		/// This is specially useful when developer wants to have full control over Rows of the grid. For example when trying to add clientside row objects (vbscript) on the server
		/// </summary>		
		[LocalizedDescription("LD_UltraGridLayout_P_EnableInternalRowsManagement")]
		[LocalizedCategory("LC_Data")]
		[DefaultValue(false)]
		[NotifyParentProperty(true)]
        public bool EnableInternalRowsManagement
		{
			get
			{
				object savedValue = this.ViewState["EnableInternalRowsManagement"];
				if(savedValue == null)
					return false;
				return(bool)savedValue;
			}
			set
			{
				this.ViewState["EnableInternalRowsManagement"] = value;
			}
		}
		#endregion


		#region AllowColumnMovingDefault
		/// <summary>
        /// Gets/sets how column or column drag-and-drop operations are allowed.
		/// </summary>
		/// <seealso cref="UltraGridColumn.AllowCustomizing"/>
		/// <seealso cref="UltraGridBand.AllowColumnMoving"/>
		[LocalizedDescription("LD_UltraGridLayout_P_AllowColumnMoveDefault")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(AllowColumnMoving.None)]
		[NotifyParentProperty(true)]
		public AllowColumnMoving AllowColumnMovingDefault
		{
			get{
				object savedValue = this.ViewState["AllowColumnMovingDefault"];
				if(savedValue == null)
					return AllowColumnMoving.None;
				return(AllowColumnMoving)savedValue;}
			set{this.ViewState["AllowColumnMovingDefault"] = value;}
		}
		 
		#endregion

		#region HeaderClickActionDefault
		/// <summary>
		/// Retrieves/Sets whether to sort rows when the user clicks a column header.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(HeaderClickAction.Select)]
		[NotifyParentProperty(true)]
		public HeaderClickAction HeaderClickActionDefault
		{
			get
			{
				object savedValue = this.ViewState["HeaderClickActionDefault"];
				if(savedValue == null)
					return HeaderClickAction.Select;
				return(HeaderClickAction)savedValue;
			}
			set
			{
				this.ViewState["HeaderClickActionDefault"] = value;
			}
		}
		#endregion

		#region AddNewBox

		/// <summary>
		/// Defines the AddNewBox user interface component.
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_AddNewBox")]
		[LocalizedCategory("LC_Appearance")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]		
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public AddNewBox AddNewBox 
		{ 
			get
			{
				if(this.addNewBox == null)
				{
					this.addNewBox = new AddNewBox();
					if(isTrackingViewState)
						((IStateManager)this.addNewBox).TrackViewState();
					this.addNewBox.lo = this;
				}
				return this.addNewBox;
			}
		}

		private AddNewBox addNewBox = null;

		/// <summary>
		/// Sets the AddNewBox object.
		/// </summary>
		internal void setAddNewBox(AddNewBox anb) {this.addNewBox = anb;}

		#endregion
		
		#region ActivationObject
		
		/// <summary>
		/// Defines the ActivationObject user interface component.
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_ActivationObject")]
		[LocalizedCategory("LC_Appearance")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]		
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public ActivationObject ActivationObject 
		{ 
			get
			{
				if(this.activationObject == null)
				{
					this.activationObject = new ActivationObject();
					if(isTrackingViewState)
						((IStateManager)this.activationObject).TrackViewState();
                }
                return this.activationObject;
            }
		}

        private ActivationObject activationObject = null;

		/// <summary>
		/// Sets the ActivationObject object.
		/// </summary>
		internal void setActivationObject(ActivationObject ao) {this.activationObject = ao;}

		#endregion		

        #region HasAddNewBox
		/// <summary>
        /// Returns/sets a value that determines whether or not this object will be serialized. If false, serialization will occur. Read-only.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)][Browsable(false)]
		public bool HasAddNewBox 
		{
			get{return this.addNewBox != null;} 
		}
		#endregion HasAddNewBox

		#region HasActivationObject
		/// <summary>
		/// Returns/sets a value that determines whether or not this object will be serialized. If false, serialization will occur. Read-only.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
		public bool HasActivationObject 
		{
			get{return this.activationObject != null;} 
		}
		#endregion HasActivationObject

		#region CompactRendering
		/// <summary>
		/// Retrieves/sets whether the grid is rendered in IE5 Compact Rendering Mode
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(true)]
		[LocalizedDescription("LD_UltraGridLayout_P_CompactRendering")]
		[NotifyParentProperty(true)]
		public bool CompactRendering
		{
			get{
					object savedValue = this.ViewState["CompactRendering"];
					if(savedValue == null)
						return true;
					return(bool)savedValue;
			}
			set
			{
				this.ViewState["CompactRendering"] = value;
			}
        }
		#endregion CompactRendering
		#region ReadOnly
		/// <summary>
		/// Retrieves/Sets a value that indicates whether grid view is allowed to edit cell values, to add or delete rows.
		/// </summary>
		/// <remarks>
		/// <p>When set to <strong>Yes</strong>, cells are displayed like plain text.  Attempts to assign a new value will result in a JavaScript error.
		/// Note that this property is actually virtual, i.e. it can expose a combination of <see cref="AllowUpdateDefault"/> and <see cref="LoadOnDemand"/> properties,
		/// which should be set to <b>No</b> and <b>NotSet</b> respectively for the grid layout to become read-only.
		/// And vice versa, once any of the above-mentioned properties is set to <b>Yes</b> or <b>Cascade</b>, the layout's ReadOnly will begin to report <b>No</b>.
		/// In designer, changing the ReadOnly property to <b>Yes</b> will automatically switch grid's AllowUpdateDefault to <b>No</b>, LoadOnDemand to <b>NotSet</b>,
		/// ViewType to <b>Hierarchical</b> and will remove AddNewBox user interface component.  Upon switching the property back to <b>No</b>, grid layout will
		/// set its AllowUpdateDefault to <b>Yes</b> and will add its AddNewRow object back.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraGridLayout_P_ReadOnly")]
		[LocalizedCategory("LC_Data")]
		[DefaultValue(ReadOnly.NotSet)]
		[NotifyParentProperty(true)]
		public ReadOnly ReadOnly
		{
			get{
				object savedValue = this.ViewState["ReadOnly"];
				if(savedValue == null)
					return ReadOnly.NotSet;
				return(ReadOnly)savedValue;

			}
			set
			{
				// The value is stored first. The cascade below then switches off every editing and
				// grouping setting that contradicts read-only, at layout, band and column level.
				this.ViewState["ReadOnly"] = value;

				if(value != ReadOnly.NotSet)
				{
                    // LoadOnDemand is cleared before AllowUpdateDefault is lowered. Both setters
                    // accept these values even with ReadOnly already stored.
                    if (LoadOnDemand != LoadOnDemand.NotSet)
                        LoadOnDemand = LoadOnDemand.NotSet;

                    if (ViewType == ViewType.OutlookGroupBy)
						ViewType = ViewType.Hierarchical;

					if(this.AllowUpdateDefault == AllowUpdate.Yes || this.AllowUpdateDefault == AllowUpdate.RowTemplateOnly)
						this.AllowUpdateDefault = AllowUpdate.No;

					// Reading AddNewBox creates the box if it does not exist yet, so read-only
					// always leaves a hidden box behind.
					if(!this.AddNewBox.Hidden)
						this.AddNewBox.Hidden = true;

					for(int i=0;i<this.Bands.Count;i++)
					{
						// Band and column values are reset to NotSet rather than No, so they fall
						// back to the layout default that was just lowered.
						if(this.Bands[i].AllowUpdate == AllowUpdate.Yes || this.Bands[i].AllowUpdate == AllowUpdate.RowTemplateOnly)
							this.Bands[i].AllowUpdate = AllowUpdate.NotSet;

						for(int j=0;j<this.Bands[i].Columns.Count;j++)
						{
							if(this.Bands[i].Columns[j].AllowUpdate == AllowUpdate.Yes || this.Bands[i].Columns[j].AllowUpdate == AllowUpdate.RowTemplateOnly)
								this.Bands[i].Columns[j].AllowUpdate = AllowUpdate.NotSet;
						}
					}

					// The designer is told explicitly because the cascade changes many properties
					// that it would not otherwise notice.
					if (this.Grid != null && this.Grid.gridDesigner != null)
						this.Grid.gridDesigner.RaiseComponentChanged();
				}
			}
		}
		#endregion ReadOnly

		#region StationaryMargins
		/// <summary>
		/// Retrieves/sets whether scrollable portion can expand vertically
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(StationaryMargins.No)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridLayout_P_StationaryView")]
		public StationaryMargins StationaryMargins
		{
			get{
					object savedValue = this.ViewState["StationaryMargins"];
					if(savedValue == null)
						return StationaryMargins.No;
					return(StationaryMargins)savedValue;
			}
			set
			{
				this.ViewState["StationaryMargins"] = value;
				// Stationary margins require a fixed table layout, so any other setting forces
				// TableLayout to Fixed. Switching back to No leaves TableLayout as it is.
				if(value != StationaryMargins.No)
					this.TableLayout = TableLayout.Fixed;
			}
		}

		#endregion
		#region BorderCollapseDefault
		/// <summary>
		/// Specifies whether to collapse or separate the cell spacing credit card-style between the cells in the grid.
		/// </summary>
		/// <seealso cref="CellSpacingDefault"/>
		[LocalizedDescription("LD_UltraGridLayout_P_BorderCollapseDefault")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(BorderCollapse.Collapse)]
		[NotifyParentProperty(true)]
		public BorderCollapse BorderCollapseDefault
		{
			get{
			    object savedValue = this.ViewState["BorderCollapseDefault"];
			    if(savedValue == null)
			        return BorderCollapse.Collapse;
			    return(BorderCollapse)savedValue;}
			set{this.ViewState["BorderCollapseDefault"] = value;}
		}
		#endregion BorderCollapseDefault
		#region RowExpAreaStyleDefault
		
		/// <summary>
		/// Defines the global default formatting for the area of Rows of <see cref="ViewType.OutlookGroupBy"/> view that selects expanding or collapsing the nested rows.
		/// </summary>
		/// <remarks>
		/// Use the following attribute tag if you want to add this property to your custon property set (used in the CustomProperties XML file).
		/// <p align="left"><c>&lt;PropertySetting Id="RowExpAreaStyleDefault" Type="GridItemStyle"/&gt;</c></p>
		/// </remarks>
		[LocalizedDescription("LD_UltraGridLayout_P_RowExpAreaStyleDefault")]
		[LocalizedCategory("LC_Styles")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor(typeof(Infragistics.WebUI.Design.StyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
        public GridItemStyle RowExpAreaStyleDefault
        {
            get
            {
                if (this.rowExpAreaStyleDefault == null)
                    this.rowExpAreaStyleDefault = new GridItemStyle(isTrackingViewState);
                return this.rowExpAreaStyleDefault;
            }
            set { this.rowExpAreaStyleDefault = value; }
        }

		internal GridItemStyle rowExpAreaStyleDefault = null;


		/// <summary>
		/// Returns the RowExpAreaStyle, which is merged with the HeaderStyle.
		/// </summary>
		/// <returns></returns>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		internal GridItemStyle RowExpAreaStyleMerged
		{
			get
			{
				if(this.rowExpAreaStyleMerged == null)
				{
					this.rowExpAreaStyleMerged = new GridItemStyle();
					if(this.HasRowExpAreaStyleDefault)
						this.rowExpAreaStyleMerged.CopyFrom(this.RowExpAreaStyleDefault);
					// The expansion area takes only the background from the header style.
					if(this.MergeStyles)
						this.rowExpAreaStyleMerged.MergeWith(this.HeaderStyleMerged, "background");
				}
				return this.rowExpAreaStyleMerged;
			}
			set{this.rowExpAreaStyleMerged = value;}
		}

		private GridItemStyle rowExpAreaStyleMerged = null;

		#endregion

		#region AutoGenerateColumns
		/// <summary>
		/// Defines whether columns are automatically generated when UltraGridBand.DataSource is assigned a value.
		/// </summary>
		[LocalizedDescription("LD_UltraGridLayout_P_AutoGenerateColumns")]
		[LocalizedCategory("LC_Data")]
		[DefaultValue(true)]
		[NotifyParentProperty(true)]
		public bool AutoGenerateColumns
		{
			get{
				object savedValue = this.ViewState["AutoGenerateColumns"];
				if(savedValue == null)
					return true;
				return(bool)savedValue;
			}
			set{this.ViewState["AutoGenerateColumns"] = value;}
		}
		#endregion
		#region LoadOnDemand
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(LoadOnDemand.NotSet)]
		[LocalizedDescription("LD_UltraGridLayout_P_LoadOnDemand")]
		[NotifyParentProperty(true)]
		public LoadOnDemand LoadOnDemand
		{	
			get{
				object savedValue = this.ViewState["LoadOnDemand"];
				if(savedValue == null)
					return LoadOnDemand.NotSet;
				return(LoadOnDemand)savedValue;	}
			set			
			{ 	
                // While ReadOnly is set, only NotSet is stored. Other values are dropped without
                // notice.
                if (this.ReadOnly == ReadOnly.NotSet || value == LoadOnDemand.NotSet)
                    this.ViewState["LoadOnDemand"] = value; 
			}
		}
		#endregion
		#region Scrollbar
		/// <summary>
		/// Defines whether scrollbars are displayed when the grid can't be displayed in its entirety.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(ScrollBar.Auto)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridLayout_P_ScrollBar")]
		public ScrollBar ScrollBar
		{
			get
			{
				object savedValue = this.ViewState["ScrollBar"];
				if(savedValue == null)
					return ScrollBar.Auto;
				return(ScrollBar)savedValue; 
			}
			set{this.ViewState["ScrollBar"] = value; }
		}
		
		#endregion
		#region ScrollBarView
		/// <summary>
		/// Defines which scrollbars are displayed when the grid can't be displayed in its entirety.
		/// </summary>
		/// <remarks>
		/// By default, both the vertical and the horizontal scrollbars are visible.
		/// <p></p><seealso cref="UltraGridLayout.ScrollBar"/>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(ScrollBarView.Both)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridLayout_P_ScrollBarView")]
		public ScrollBarView ScrollBarView
		{
			get
			{
				object savedValue = this.ViewState["ScrollBarView"];
				if(savedValue == null)
					return ScrollBarView.Both;
				return(ScrollBarView)savedValue; 
			}
			set{this.ViewState["ScrollBarView"] = value; }
		}
		
		#endregion
		#region NoDataMessage
		/// <summary>
		/// Defines message to be displayed when the data source is empty.
		/// </summary>
		[DefaultValue("No Data To Display")]
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridLayout_P_NoDataMessage")]
		public string NoDataMessage
		{
			get
			{
				object savedValue = this.ViewState["NoDataMessage"];
				if( savedValue != null )
					return (string)savedValue;

				return noDataMessage;
			}
			set{this.ViewState["NoDataMessage"] = value;}
		}
		#endregion
		#region Strings
		#region Localization

		private Strings strings = null;

		/// <summary>
		/// Determines whether the Strings object has been created.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		public bool HasStrings
		{
			get { return null != this.strings; }
		}

		/// <summary>
		/// Returns/sets language 
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Appearance")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("LD_UltraGridLayout_P_Strings")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public Strings Strings
		{
			get
			{
				if(this.strings == null)
				{
					this.strings = new Strings();
					this.strings.lo = this;
					if(isTrackingViewState)
						((IStateManager)this.strings).TrackViewState();
				}
				return this.strings;
			}
			set{this.strings = value;}
		}
		#endregion Localization
		#endregion
		#region Section508Complaint
		/// <summary>
		/// Set this property to True if Section 508 Compliance is required. Affects HTML rendering of the grid.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(false)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridLayout_P_Section508Complaint")]
		public bool Section508Complaint
		{
			get
			{
				object savedValue = this.ViewState["Section508Complaint"];
				if(savedValue == null)
					return false; 
				return (bool)savedValue;
			}
			set{this.ViewState["Section508Complaint"] = value;}
		}
		#endregion Section508Complaint

		#region TabDirection
		/// <summary>
		/// Defines tabbing direction.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(TabDirection.LeftToRight)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridLayout_P_TabDirection")]
		public TabDirection TabDirection
		{
			get
			{
				object savedValue = this.ViewState["TabDirection"];
				if(savedValue == null)
					return TabDirection.LeftToRight;
				return(TabDirection)savedValue;
			}
			set{this.ViewState["TabDirection"] = value;}
		}
		#endregion TabDirection
		#region JavaScriptFileName
		
		/// <summary>
		/// Sets the File Name where the client script language (Java Script or VBScript) HTML code will be generated. 
		/// </summary>
		[LocalizedCategory("LC_JavaScript")]
		[LocalizedDescription("LD_UltraGridLayout_P_JavaScriptFileName")]
		[DefaultValue(UltraGridLayout.javaScriptFileNameDefault)]
		[NotifyParentProperty(true)]
		public string JavaScriptFileName
		{
			get
			{
				object savedValue = this.ViewState["JavaScriptFileName"];
				if(savedValue == null)
					return javaScriptFileNameDefault; 
				return(string)savedValue;
			}
			set{this.ViewState["JavaScriptFileName"] = value;}
		}

		#endregion JavaScriptFileName

		#region JavaScriptCommonFileName

		/// <summary>
		/// Use this property to set or get the file name for the clientside rendering components.
		/// </summary>
		[LocalizedCategory("LC_JavaScript")]
		[LocalizedDescription("LD_UltraGridLayout_P_JavaScriptFileNameCommon")]
		[DefaultValue(UltraGridLayout.javaScriptFileNameCommonDefault)]
		[NotifyParentProperty(true)]
		public string JavaScriptFileNameCommon
		{
			get
			{
				object savedValue = this.ViewState["JavaScriptFileNameCommon"];
				if(savedValue == null)
					return javaScriptFileNameCommonDefault; 
				return(string)savedValue;
			}
			set{this.ViewState["JavaScriptFileNameCommon"] = value;}
		}

		#endregion JavaScriptCommonFileName 

		#region methods

		/// <summary>
		/// Loads a layout from an XML string.
		/// </summary>
		/// <param name="xmlString">XML string containing the layout</param>
		public void LoadLayout(string xmlString)
		{
			LoadLayout(xmlString,true,true,true,true);
		}
		/// <summary>
		/// Loads a layout from an XML string.
		/// </summary>
		/// <param name="xmlString">XML string containing the layout</param>
		/// <param name="bReadStyles">Specifies whether to read in the styles from the File</param>
		/// <param name="bReadBehaviors">Specifies whether to read in the behaviors from the File</param>
		/// <param name="bReadColumns">Specifies whether to read in the columns/fields from the File</param>
		/// <param name="bReadData">Specifies whether to read in the data from the File</param>
		public void LoadLayout(string xmlString, bool bReadStyles, bool bReadBehaviors, bool bReadColumns, bool bReadData)
		{
			System.Xml.XmlTextReader xmlTextReader;
			xmlTextReader = new System.Xml.XmlTextReader(xmlString, System.Xml.XmlNodeType.Document, null);
			// With a null resolver, external entities and DTDs in the string are not fetched while
			// loading.
			xmlTextReader.XmlResolver = null;
			LoadLayout(xmlTextReader,bReadStyles,bReadBehaviors,bReadColumns,bReadData);
			// The reader is closed only when loading returns. An exception during loading leaves
			// it open.
			xmlTextReader.Close();
		}
		/// <summary>
		/// Loads layout from an XmlTextReader object.
		/// </summary>
		/// <param name="xmlReader">XmlTextReader object to load from.</param>
		public void LoadLayout(System.Xml.XmlTextReader xmlReader) 
		{
			LoadLayout(xmlReader,true,true,true,true);
		}
		/// <summary>
		/// Loads layout from an XmlTextReader object.
		/// </summary>
		/// <param name="xmlReader">XmlTextReader object to load from.</param>
		/// <param name="bReadStyles">Specifies whether to read in the styles from the File</param>
		/// <param name="bReadBehaviors">Specifies whether to read in the behaviors from the File</param>
		/// <param name="bReadColumns">Specifies whether to read in the columns from the File</param>
		/// <param name="bReadData">Specifies whether to read in the data from the File</param>
		public void LoadLayout(System.Xml.XmlTextReader xmlReader, bool bReadStyles, bool bReadBehaviors, bool bReadColumns, bool bReadData) 
		{
			// The XML parsing is handed to XmlRead. The four flags choose which sections of the
			// document are applied.
			new XmlRead().LoadLayout(this, xmlReader, bReadStyles, bReadBehaviors, bReadColumns, bReadData);
		}
		/// <summary>
		/// Saves the layout to a file.
		/// </summary>
		/// <param name="filename">Full path to the file to save to.</param>
		public void SaveLayout(string filename) 
		{
			SaveLayout(filename,true,true,true,true);
		}
		/// <summary>
		/// Saves the layout to a file.
		/// </summary>
		/// <param name="filename">Full path to the file to save to.</param>
		/// <param name="bWriteStyles">Specifies whether to write the styles out to the file</param>
		/// <param name="bWriteBehaviors">Specifies whether to write the behaviors out to the file</param>
		/// <param name="bWriteColumns">Specifies whether to write the columns/fields out to the file</param>
		/// <param name="bWriteData">Specifies whether to write the data out to the file</param>
		public void SaveLayout(string filename, bool bWriteStyles, bool bWriteBehaviors, bool bWriteColumns, bool bWriteData) 
		{
			System.Xml.XmlTextWriter xmlWriter;
			// A null encoding makes the writer use UTF-8 and omit the encoding attribute.
			xmlWriter = new System.Xml.XmlTextWriter(filename, null);
			SaveLayout(xmlWriter, bWriteStyles, bWriteBehaviors, bWriteColumns, bWriteData);
			xmlWriter.Close();
		}

		/// <summary>
		/// Saves the layout to a string.
		/// </summary>
		public string SaveLayout() 
		{
			return SaveLayout(true, true, true, true);
		}
		/// <summary>
		/// Saves the layout to a string.
		/// </summary>
		/// <param name="bWriteStyles">Specifies whether to write the styles out to the file</param>
		/// <param name="bWriteBehaviors">Specifies whether to write the behaviors out to the file</param>
		/// <param name="bWriteColumns">Specifies whether to write the columns/fields out to the file</param>
		/// <param name="bWriteData">Specifies whether to write the data out to the file</param>
		public string SaveLayout(bool bWriteStyles, bool bWriteBehaviors, bool bWriteColumns, bool bWriteData) 
		{
			System.IO.Stream ms = null;
			System.IO.StreamWriter sw = null;
			System.IO.StreamReader sr = null;
			System.Xml.XmlTextWriter xmlWriter = null;
			ms = new System.IO.MemoryStream();
			sw = new System.IO.StreamWriter(ms);
			xmlWriter = new System.Xml.XmlTextWriter(sw);
			SaveLayout(xmlWriter, bWriteStyles, bWriteBehaviors, bWriteColumns, bWriteData);
			// The writer is flushed before seeking, otherwise buffered text would be missing from
			// the result.
			xmlWriter.Flush();
			// The stream is rewound so the reader starts at the first byte written.
			ms.Seek(0, System.IO.SeekOrigin.Begin);
			sr = new System.IO.StreamReader(ms);

			string retVal =  sr.ReadToEnd();
			xmlWriter.Close();
			ms.Close();
			return retVal;
		}
		/// <summary>
		/// Saves the layout to an XmlTextWriter object.
		/// </summary>
		/// <param name="xmlWriter">XmlTextWriter object to save to.</param>
		public void SaveLayout(System.Xml.XmlTextWriter xmlWriter) 
		{
			SaveLayout(xmlWriter, true,true,true,true);
		}
		/// <summary>
		/// Saves the layout to an XmlTextWriter object.
		/// </summary>
		/// <param name="xmlWriter">XmlTextWriter object to save to.</param>
		/// <param name="bWriteStyles">Specifies whether to write the styles out to the file</param>
		/// <param name="bWriteBehaviors">Specifies whether to write the behaviors out to the file</param>
		/// <param name="bWriteColumns">Specifies whether to write the columns/fields out to the file</param>
		/// <param name="bWriteData">Specifies whether to write the data out to the file</param>
		public void SaveLayout(System.Xml.XmlTextWriter xmlWriter, bool bWriteStyles, bool bWriteBehaviors, bool bWriteColumns, bool bWriteData) 
		{
			// The XML output is handed to XmlWrite. The four flags choose which sections are
			// written.
			new XmlWrite().SaveLayout(this, xmlWriter, bWriteStyles, bWriteBehaviors, bWriteColumns, bWriteData);
		}
		/// <summary>
		/// Returns the layout in an XML string.
		/// </summary>
		public override string ToString()
		{
			return "";
		}
		/// <summary>
		/// Resets the UltraGridLayout object to its initializing value.
		/// </summary>
		public void Reset()
		{
			// Dropping the bag returns every view-state-backed property to its default at once.
			this._viewState = null;

			// Only sub-objects that already exist are reset, so Reset does not create them.
			if(this.HasActivationObject)
				this.ActivationObject.Reset();

			if(this.HasAddNewBox)
				this.AddNewBox.Reset();

			if(this.HasEditCellStyleDefault)
				this.EditCellStyleDefault.Reset();

			if(this.HasFooterStyleDefault)
				this.FooterStyleDefault.Reset();

			if(this.HasFrameStyle)
				this.FrameStyle.Reset();

			// The group-by box always exists, so it is reset unconditionally.
			this.GroupByBox.Reset();

			if(this.HasGroupByRowStyleDefault)
				this.GroupByRowStyleDefault.Reset();

			if(this.HasHeaderStyleDefault)
				this.HeaderStyleDefault.Reset();

			if(this.HasImageUrls)
				this.ImageUrls.Reset();

			if(Pager != null)
				this.Pager.Reset();

			if(this.HasRowAlternateStyleDefault)
				this.RowAlternateStyleDefault.Reset();

			if(this.HasRowSelectorStyleDefault)
				this.RowSelectorStyleDefault.Reset();

			if(this.HasRowStyleDefault)
				this.RowStyleDefault.Reset();

			if (this.HasRowExpAreaStyleDefault)
				this.RowExpAreaStyleDefault.Reset();

			if(this.HasSelectedGroupByRowStyleDefault)
				this.SelectedGroupByRowStyleDefault.Reset();

			if(this.HasSelectedHeaderStyleDefault)
				this.SelectedHeaderStyleDefault.Reset();

			if(this.HasSelectedRowStyleDefault)
				this.SelectedRowStyleDefault.Reset();

			if(this.HasStrings)
				this.Strings.Reset();
		}
		/// <summary>
		/// Returns a copy of an UltraGridLayout object.
		/// </summary>
		public UltraGridLayout Clone()
		{
			UltraGridLayout layout = new UltraGridLayout();
			layout.CopyFrom(this);
			return layout;
		}
		/// <summary>
		/// Copies an UltraGridLayout object created by the <see cref="UltraWebGrid.DisplayLayout"/> property.
		/// </summary>
		/// <param name="passin">A UltraGridLayout object.</param>
		public UltraGridLayout CopyFrom(UltraGridLayout passin)
		{
			// Copying onto itself would reset the target's styles and collections before reading
			// them, and that would wipe the source. So self-copy returns early.
			if(passin == this){ return this;}
			// The grid reference is shared, not duplicated. The ReadOnly and TableLayout setters
			// below reach the grid through it.
			this.Grid = passin.Grid;
         
			this.ActivationObject.CopyFrom(passin.ActivationObject);

			// Each optional style or box is reset first and then copied only if the source has
			// one. This way the target does not keep settings that the source lacks.
			if(this.HasAddNewBox)
				this.AddNewBox.Reset();
			if(passin.HasAddNewBox)
				this.AddNewBox.CopyFrom(passin.AddNewBox);

			this.AllowAddNewDefault = passin.AllowAddNewDefault;
			this.AllowColSizingDefault = passin.AllowColSizingDefault;
			this.AllowDeleteDefault = passin.AllowDeleteDefault;
			this.AllowSortingDefault = passin.AllowSortingDefault;
			// The AllowUpdateDefault setter ignores Yes and RowTemplateOnly while the target's
			// ReadOnly is set. A value copied here can therefore be dropped if the target was
			// read-only before the copy.
			this.AllowUpdateDefault = passin.AllowUpdateDefault;
			this.CellClickActionDefault = passin.CellClickActionDefault;
			this.CellPaddingDefault = passin.CellPaddingDefault;
			this.CellSpacingDefault = passin.CellSpacingDefault;
			this.ClientSideEvents.CopyFrom(passin.ClientSideEvents);
			this.ColFootersVisibleDefault = passin.ColFootersVisibleDefault;
			this.ColHeadersVisibleDefault = passin.ColHeadersVisibleDefault;
			this.ColWidthDefault = passin.ColWidthDefault;
			if(this.HasEditCellStyleDefault)
				this.EditCellStyleDefault.Reset();
			if(passin.HasEditCellStyleDefault)
				this.EditCellStyleDefault.CopyFrom(passin.EditCellStyleDefault);
			this.EnableInternalRowsManagement = passin.EnableInternalRowsManagement;
			this.AllowColumnMovingDefault = passin.AllowColumnMovingDefault;
			this.ExpandableDefault = passin.ExpandableDefault;

			if(this.HasFooterStyleDefault)
				this.FooterStyleDefault.Reset();
			if(passin.HasFooterStyleDefault)
				this.FooterStyleDefault.CopyFrom(passin.FooterStyleDefault);

			if(this.HasFrameStyle)
				this.FrameStyle.Reset();
			if(passin.HasFrameStyle)
				this.FrameStyle.CopyFrom(passin.FrameStyle);

			this.GridLinesDefault = passin.GridLinesDefault;

			this.GroupByBox.CopyFrom(passin.GroupByBox);

			this.GroupByRowDescriptionMaskDefault = passin.GroupByRowDescriptionMaskDefault;

			if(this.HasGroupByRowStyleDefault)
				this.GroupByRowStyleDefault.Reset();
			if(passin.HasGroupByRowStyleDefault)
				this.GroupByRowStyleDefault.CopyFrom(passin.GroupByRowStyleDefault);

			this.HeaderClickActionDefault = passin.HeaderClickActionDefault;
			if(this.HasHeaderStyleDefault)
				this.HeaderStyleDefault.Reset();
			if(passin.HasHeaderStyleDefault)
				this.HeaderStyleDefault.CopyFrom(passin.HeaderStyleDefault);

			this.ImageUrls.CopyFrom(passin.ImageUrls);

			this.IndentationDefault = passin.IndentationDefault;
		    
			this.JavaScriptFileName = passin.JavaScriptFileName;
			this.JavaScriptFileNameCommon = passin.JavaScriptFileNameCommon;

			this.MergeStyles = passin.MergeStyles;
			this.NullTextDefault = passin.NullTextDefault;

			this.Pager.CopyFrom(passin.Pager);

			if(this.HasRowAlternateStyleDefault)
				this.RowAlternateStyleDefault.Reset();
			if(passin.HasRowAlternateStyleDefault)
				this.RowAlternateStyleDefault.CopyFrom(passin.RowAlternateStyleDefault);

			this.RowHeightDefault = passin.RowHeightDefault;

			this.RowSelectorsDefault = passin.RowSelectorsDefault;

			if(this.HasRowSelectorStyleDefault)
				this.RowSelectorStyleDefault.Reset();
			if(passin.HasRowSelectorStyleDefault)
				this.RowSelectorStyleDefault.CopyFrom(passin.RowSelectorStyleDefault);
			
			this.RowSizingDefault = passin.RowSizingDefault;

			if(this.HasRowStyleDefault)
				this.RowStyleDefault.Reset();

			if (this.HasRowExpAreaStyleDefault)
				this.RowExpAreaStyleDefault.Reset();

			if(passin.HasRowStyleDefault)
				this.RowStyleDefault.CopyFrom(passin.RowStyleDefault);			

			if(passin.HasRowExpAreaStyleDefault)
				this.RowExpAreaStyleDefault.CopyFrom(passin.RowExpAreaStyleDefault);

			if(this.HasSelectedGroupByRowStyleDefault)
				this.SelectedGroupByRowStyleDefault.Reset();
			if(passin.HasSelectedGroupByRowStyleDefault)
				this.SelectedGroupByRowStyleDefault.CopyFrom(passin.SelectedGroupByRowStyleDefault);

			if(this.HasSelectedHeaderStyleDefault)
				this.SelectedHeaderStyleDefault.Reset();
			if(passin.HasSelectedHeaderStyleDefault)
				this.SelectedHeaderStyleDefault.CopyFrom(passin.SelectedHeaderStyleDefault);

			if(this.HasSelectedRowStyleDefault)
				this.SelectedRowStyleDefault.Reset();
			if(passin.HasSelectedRowStyleDefault)
				this.SelectedRowStyleDefault.CopyFrom(passin.SelectedRowStyleDefault);

			this.SelectTypeCellDefault = passin.SelectTypeCellDefault;
			this.SelectTypeColDefault = passin.SelectTypeColDefault;
			this.SelectTypeRowDefault = passin.SelectTypeRowDefault;
			// TableLayout is assigned before StationaryMargins. Its setter rejects anything but
			// Fixed while the target's current StationaryMargins is not No, and the
			// StationaryMargins setter itself forces Fixed. Swapping these lines changes which
			// value survives.
			this.TableLayout = passin.TableLayout;
			// The ViewType setter refuses OutlookGroupBy while ReadOnly is set. It also ungroups
			// columns when leaving OutlookGroupBy, so this line acts on the target's bands before
			// they are replaced below.
			this.ViewType = passin.ViewType;
			
			this.StationaryMargins = passin.StationaryMargins;

			this.CompactRendering = passin.CompactRendering;
			// ReadOnly is copied after ViewType and AllowUpdateDefault. When set, it downgrades
			// those values and the band and column update settings. It also hides the AddNewBox,
			// which creates one if the target had none.
			this.ReadOnly = passin.ReadOnly;
			this.BorderCollapseDefault = passin.BorderCollapseDefault;
			this.AutoGenerateColumns = passin.AutoGenerateColumns;
			// LoadOnDemand comes after ReadOnly. Its setter keeps only NotSet once ReadOnly is
			// set, so a read-only source always yields NotSet here.
			this.LoadOnDemand = passin.LoadOnDemand;
			this.ScrollBar = passin.ScrollBar;
			this.ScrollBarView = passin.ScrollBarView;
			this.NoDataMessage = passin.NoDataMessage;

			this.Strings.CopyFrom(passin.Strings);

			// The bands are rebuilt before the rows and selections, because every lookup below
			// resolves by band and row index into these new collections. Each band gets its Layout
			// before CopyFrom so the copy can reach layout defaults.
			this.bands = new BandsCollection();
			for(int i=0; i < passin.Bands.Count;i++)
			{
				this.Bands.Add(new UltraGridBand(isTrackingViewState));
				this.Bands[i].Layout = this;
				this.Bands[i].CopyFrom(passin.Bands[i]);
			}

			// The root rows are bound to the first band. Rows are copied one-to-one by position,
			// so indexes taken from the source rows stay valid in the copy.
			this.rows = new RowsCollection(isTrackingViewState);
			if(this.Bands.Count > 0)
				this.rows.Band = this.Bands[0];
			for(int i=0; i < passin.Rows.Count;i++)
			{
				this.Rows.Add(new UltraGridRow(isTrackingViewState), true, false);
				this.Rows[i].CopyFrom(passin.Rows[i]);
			}

			// Traverse the band hieararchy and copy the cell selections in the collections
			//
			this.selectedCells = new SelectedCellsCollection();
			// Each selected cell is re-found by its path of row indexes from the root. The first
			// loop counts the depth, and the second fills the array from the end. For example, a
			// cell in child row 4 of top row 1 gives indexes [1, 4].
			for(int i = 0; i < passin.SelectedCells.Count; i++)
			{
				int levels = 1;
				UltraGridCell sc = passin.SelectedCells[i];
				UltraGridRow r = sc.Row;
				while(r.ParentRow != null) 
				{
					r = r.ParentRow;
					levels++;
				}

				int[] indexes = new int[levels];
				r = sc.Row;
				indexes[--levels] = r.Index;
				while(r.ParentRow != null) 
				{
					r = r.ParentRow;
					indexes[--levels] = r.Index;
				}

				// The index path is walked downward: each step picks a row and descends into its
				// child rows. After the loop, r is the matching row in the copy.
				RowsCollection rows = this.Rows;
				for(int x = 0; x < indexes.Length;x++)
				{
					r = rows[indexes[x]];
					rows = r.Rows;
				}

				// The cell is taken at the position that the source selection reports for this
				// cell within its row. This relies on the copied rows having the same cell order.
				this.SelectedCells.Add(r.Cells[passin.SelectedCells.index(sc)]);
			}

			// Copy the column selections in the collections
			//
			this.selectedColumns = new SelectedColsCollection();
			for(int i = 0; i < passin.SelectedColumns.Count; i++)
			{
				// Columns are matched by band index and column index, so they require the band
				// structure copied above.
				this.SelectedColumns.Add(this.Bands[passin.SelectedColumns[i].Band.Index].Columns[passin.SelectedColumns[i].Index]);
			}

			// Traverse the band hieararchy and copy the row selections in the collections
			//
			this.selectedRows = new SelectedRowsCollection();
			// Rows use the same root-to-leaf index path as the cells, ending at the selected row
			// itself.
			for(int i = 0; i < passin.SelectedRows.Count; i++)
			{
				int levels = 1;
				UltraGridRow r = passin.SelectedRows[i];
				while(r.ParentRow != null) 
				{
					r = r.ParentRow;
					levels++;
				}

				int[] indexes = new int[levels];
				r = passin.SelectedRows[i];
				indexes[--levels] = r.Index;
				while(r.ParentRow != null) 
				{
					r = r.ParentRow;
					indexes[--levels] = r.Index;
				}

				RowsCollection rows = this.Rows;
				for(int x = 0; x < indexes.Length;x++)
				{
					r = rows[indexes[x]];
					rows = r.Rows;
				}

				this.SelectedRows.Add(r);
			}
            
			// Traverse the band hieararchy and copy the active cell and row.
			if( passin.ActiveCell != null )
			{
				int levels = 1;
				UltraGridRow activeRowForCell = passin.ActiveCell.Row;
				while(activeRowForCell.ParentRow != null) 
				{
					activeRowForCell = activeRowForCell.ParentRow;
					levels++;
				}

				int[] indexes = new int[levels];
				activeRowForCell = passin.ActiveCell.Row;
				indexes[--levels] = activeRowForCell.Index;
				while(activeRowForCell.ParentRow != null) 
				{
					activeRowForCell = activeRowForCell.ParentRow;
					indexes[--levels] = activeRowForCell.Index;
				}

				RowsCollection rows = this.Rows;
				for(int x = 0; x < indexes.Length;x++)
				{
					activeRowForCell = rows[indexes[x]];
					rows = activeRowForCell.Rows;
				}

				// The active cell is resolved by column index within the re-found row.
				this.ActiveCell = activeRowForCell.Cells[passin.ActiveCell.Column.Index];
			}
			else if( passin.ActiveRow != null )
			{
				int levels = 1;
				UltraGridRow r = passin.ActiveRow;
				while(r.ParentRow != null)
				{
					r = r.ParentRow;
					levels++;
				}

				int[] indexes = new int[levels];
				r = passin.ActiveRow;
				indexes[--levels] = r.Index;
				while(r.ParentRow != null) 
				{
					r = r.ParentRow;
					indexes[--levels] = r.Index;
				}

				RowsCollection rows = this.Rows;
				for(int x = 0; x < indexes.Length;x++)
				{
					r = rows[indexes[x]];
					rows = r.Rows;
				}

				this.ActiveRow = r;
			}
			return this;
		}

		internal void RestoreActiveRow()
		{
			if(serActiveRowString.Length > 0)
			{
				// The first character is skipped and the remaining parts are row indexes from the
				// root down. If a row has no child rows, the walk stops there, so a path deeper
				// than the existing rows ends at the deepest row found instead of failing.
				string[] levels = serActiveRowString.Substring(1).Split('_');			
				// A non-numeric part, or an index beyond the current rows, throws here. The rows
				// must already be rebuilt in the same order as when the path was saved.
				UltraGridRow r = this.Rows[int.Parse(levels[0])];
				for(int x=1; x<levels.Length; x++)
				{
					if(r.Rows == null || r.Rows.Count <= 0) 
						break;
           
					r = r.Rows[int.Parse(levels[x])];
				}
				this.ActiveRow = r;
			}
		}

		internal void RestoreActiveCell()
		{
			if(serActiveCellString.Length > 0)
			{
				string[] levelsCell = serActiveCellString.Substring(1).Split('_');			
				UltraGridRow r = this.Rows[int.Parse(levelsCell[0])];
				// The last part is the column index, so the row walk stops one part early.
				for(int x=1; x<levelsCell.Length - 1; x++)
				{
					if(r.Rows == null || r.Rows.Count <= 0) 
						break;
           
					r = r.Rows[int.Parse(levelsCell[x])];
				}

				// The cell is taken from the row reached. If the walk broke early, that is a
				// shallower row than the one saved.
				this.ActiveCell = r.Cells[int.Parse(levelsCell[levelsCell.Length - 1])];
			}
		}

        internal bool IsMiddleLevelBrowser()
		{
            // IE5 and Net6 count as middle-level targets. Every other target returns false.
            if (this.Browser == BrowserTarget.IE5 ||
                this.Browser == BrowserTarget.Net6)
				return true;

			return false;
		}

		#endregion

		#region IStateManager Members

		/// <summary>
		/// Determines whether the control is tracking its ve value.
		/// </summary>
		/// <value>true if the server control is marking changes to its ve state; otherwise, false.</value>	
		/// <remarks>
		/// <p class="body">When the layout is tracking its viewstate, changes to the value of the properties are automatically
		/// marked and persisted in the viewstate.</p>
		/// </remarks>
		internal bool IsTrackingViewState
		{
			get { return this.isTrackingViewState; }
			set{this.isTrackingViewState = value;}
		}

		/// <summary>
		/// Gets a dictionary of state information that allows you to save and restore the view state of the layout after a new
		/// request. Read-only.
		/// </summary>
		/// <value>A <see cref="StateBag"/> that contains the view state of this object.</value>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		protected virtual StateBag ViewState
		{
			get
			{
				if(_viewState == null)
				{
					// A case-sensitive bag means keys differing only in case are kept apart.
					_viewState = new StateBag(false); // Create a case-sensitive ViewState
					if(this.IsTrackingViewState)
						((IStateManager)_viewState).TrackViewState();
				}
				return _viewState;
			}
		}

		bool IStateManager.IsTrackingViewState
		{
			get{return this.IsTrackingViewState;}
		}

		void IStateManager.LoadViewState(object savedState) 
		{
			object[] myState = null;
			if (savedState == null)
				return;
			
			myState = (object[]) savedState;
			// The saved state is a fixed 25-slot array, matching the array built in SaveViewState.
			// Any other length means the state came from a different layout shape, so it is
			// rejected rather than loaded into the wrong sub-objects. A slot added or moved in one
			// method must be changed identically in the other.
			if (myState.Length != 25)
				throw new ArgumentException("Invalid ViewState"); 

			// Each slot is restored only when it holds data. A null slot means that part was never
			// created or had nothing to save, so it is left at its defaults. Going through the
			// accessors creates the lazily built sub-objects that need to receive state.
			if(myState[0] != null)
				((IStateManager)this.ViewState).LoadViewState(myState[0]);
			if(myState[1] != null)
				((IStateManager)this.FrameStyle).LoadViewState(myState[1]);
			if(myState[2] != null)
				((IStateManager)this.RowAlternateStyleDefault).LoadViewState(myState[2]);
			if(myState[3] != null)
				((IStateManager)this.EditCellStyleDefault).LoadViewState(myState[3]);
			if(myState[4] != null)
				((IStateManager)this.FooterStyleDefault).LoadViewState(myState[4]);
			if(myState[5] != null)
				((IStateManager)this.HeaderStyleDefault).LoadViewState(myState[5]);			
			if(myState[6] != null)
				((IStateManager)this.RowSelectorStyleDefault).LoadViewState(myState[6]);
			if(myState[7] != null)
				((IStateManager)this.SelectedHeaderStyleDefault).LoadViewState(myState[7]);			
			if(myState[8] != null)
				((IStateManager)this.RowStyleDefault).LoadViewState(myState[8]);
			if(myState[9] != null)
				((IStateManager)this.GroupByRowStyleDefault).LoadViewState(myState[9]);
			if(myState[10] != null)
				((IStateManager)this.SelectedGroupByRowStyleDefault).LoadViewState(myState[10]);
			if(myState[11] != null)
				((IStateManager)this.SelectedRowStyleDefault).LoadViewState(myState[11]);
			if(myState[12] != null)
				((IStateManager)this.RowExpAreaStyleDefault).LoadViewState(myState[12]);

			if(myState[13] != null)
				((IStateManager)this.SelectedRows).LoadViewState(myState[13]);
			if(myState[14] != null)
				((IStateManager)this.SelectedCells).LoadViewState(myState[14]);
			if(myState[15] != null)
				((IStateManager)this.SelectedColumns).LoadViewState(myState[15]);
			
			if(myState[16] != null)
				((IStateManager)this.GroupByBox).LoadViewState(myState[16]);
			if(myState[17] != null)
				((IStateManager)this.AddNewBox).LoadViewState(myState[17]);
			if(myState[18] != null)
				((IStateManager)this.ActivationObject).LoadViewState(myState[18]);
			
			if(myState[19] != null)
				((IStateManager)this.Pager).LoadViewState(myState[19]);
			
			if(myState[20] != null)
				((IStateManager)this.Bands).LoadViewState(myState[20]);
			if(myState[21] != null)
				((IStateManager)this.Rows).LoadViewState(myState[21]);
			
			if(myState[22] != null)
				((IStateManager)this.ImageUrls).LoadViewState(myState[22]);
			if(myState[23] != null)
				((IStateManager)this.ClientSideEvents).LoadViewState(myState[23]);
			if(myState[24] != null)
				((IStateManager)this.Strings).LoadViewState(myState[24]);
						
			// The active cell and row are kept only as path strings here. They cannot be resolved
			// into objects until the rows have been rebuilt, which RestoreActiveRow and
			// RestoreActiveCell do later.
			if(_viewState["serActiveCellString"] != null)
				this.serActiveCellString = (string)_viewState["serActiveCellString"];

			if(_viewState["serActiveRowString"] != null)
				this.serActiveRowString = (string)_viewState["serActiveRowString"];

		}

		object IStateManager.SaveViewState()
		{
			object[] myState = new object[25];

			// The cell path is the row's level string, then "_" and the column index.
			// RestoreActiveCell drops the first character, splits on '_', and treats the last part
			// as the column. For example, a row part that becomes "0_2" plus "_3" means row 0,
			// child row 2, column 3.
			if(this.ActiveCell != null && this.ActiveCell.Row != null && this.ActiveCell.Column != null)
				this.ViewState["serActiveCellString"] = Infragistics.WebUI.UltraWebGrid.RenderDHTMLGrid.GetRowLevel(this.ActiveCell.Row,true) + "_" + this.ActiveCell.Column.Index.ToString();
			else
				this.ViewState["serActiveCellString"] = null;
			
			// When an active cell is set, ActiveRow returns that cell's row, so both paths are
			// saved. A null clears any path left in the bag from an earlier request.
			if(this.ActiveRow != null)
				this.ViewState["serActiveRowString"] = Infragistics.WebUI.UltraWebGrid.RenderDHTMLGrid.GetRowLevel(this.ActiveRow,true);
			else
				this.ViewState["serActiveRowString"] = null;

			if(_viewState != null)
				myState[0] = ((IStateManager)_viewState).SaveViewState();

			if(this.HasFrameStyle)
				myState[1] = ((IStateManager)this.FrameStyle).SaveViewState();

			if(this.HasRowAlternateStyleDefault)
				myState[2] = ((IStateManager)this.RowAlternateStyleDefault).SaveViewState();
		
			if(this.HasEditCellStyleDefault)
				myState[3] = ((IStateManager)this.EditCellStyleDefault).SaveViewState();
                
			if(this.HasFooterStyleDefault)
				myState[4] = ((IStateManager)this.FooterStyleDefault).SaveViewState();
                
			if(this.HasHeaderStyleDefault)
				myState[5] = ((IStateManager)this.HeaderStyleDefault).SaveViewState();
				
			if(this.HasRowSelectorStyleDefault)
				myState[6] = ((IStateManager)this.RowSelectorStyleDefault).SaveViewState();
                
			if(this.HasSelectedHeaderStyleDefault)
				myState[7] = ((IStateManager)this.SelectedHeaderStyleDefault).SaveViewState();
			
			if(this.HasRowStyleDefault)
				myState[8] = ((IStateManager)this.RowStyleDefault).SaveViewState();

			if(this.HasGroupByRowStyleDefault)
				myState[9] = ((IStateManager)this.GroupByRowStyleDefault).SaveViewState();
                
			if(this.HasSelectedGroupByRowStyleDefault)
				myState[10] = ((IStateManager)this.SelectedGroupByRowStyleDefault).SaveViewState();
			
			if(this.HasSelectedRowStyleDefault)
				myState[11] = ((IStateManager)this.SelectedRowStyleDefault).SaveViewState();
			
			if(this.HasRowExpAreaStyleDefault)
				myState[12] = ((IStateManager)this.RowExpAreaStyleDefault).SaveViewState();
                
			// The selections, bands and rows are saved only when they are non-empty. An empty
			// collection leaves its slot null and is not restored.
			if(this.SelectedRows.Count > 0)
				myState[13] = ((IStateManager)this.SelectedRows).SaveViewState();
            
			if(this.SelectedCells.Count > 0)
				myState[14] = ((IStateManager)this.SelectedCells).SaveViewState();
            
			if(this.SelectedColumns.Count > 0)
				myState[15] = ((IStateManager)this.SelectedColumns).SaveViewState();

			if(groupByBox != null)
				myState[16] = ((IStateManager)this.GroupByBox).SaveViewState();
                
			if(this.HasAddNewBox)
				myState[17] = ((IStateManager)this.AddNewBox).SaveViewState();

			if(this.HasActivationObject)
				myState[18] = ((IStateManager)this.ActivationObject).SaveViewState();

			if(pager != null)
				myState[19] = ((IStateManager)this.Pager).SaveViewState();
                
			if(this.Bands.Count > 0)
				myState[20] = ((IStateManager)this.Bands).SaveViewState();
            
			if(this.Rows.Count > 0)
				myState[21] = ((IStateManager)this.Rows).SaveViewState();
                
			if(this.HasImageUrls)
				myState[22] = ((IStateManager)this.ImageUrls).SaveViewState();
                
			if(this.HasClientSideEvents)
				myState[23] = ((IStateManager)this.ClientSideEvents).SaveViewState();
                
			if(this.HasStrings)
				myState[24] = ((IStateManager)this.Strings).SaveViewState();
                
            // If every slot is null, the method returns null instead of an empty array. The page
            // then stores nothing for the layout, and LoadViewState treats null as "no changes".
            bool empty = true;
            for (int i = 0; i < myState.Length; i++) 
            {
                if (myState[i] != null) 
                {
                    empty = false;
                    break;
                }
                    
            }
            if (empty) {
                myState = null;
            }
            return myState;
		}

		void IStateManager.TrackViewState()
		{
			// The flag is set first so that objects created lazily from now on start tracking in
			// their accessors. Only the objects that exist now are told here.
			this.IsTrackingViewState = true;
			
			if(this._viewState != null)
				((IStateManager)this._viewState).TrackViewState();
			
			if(this.HasFrameStyle)
				((IStateManager)this.FrameStyle).TrackViewState();

			if(this.HasRowAlternateStyleDefault)
				((IStateManager)this.RowAlternateStyleDefault).TrackViewState();
		
			if(this.HasEditCellStyleDefault)
				((IStateManager)this.EditCellStyleDefault).TrackViewState();
                
			if(this.HasFooterStyleDefault)
				((IStateManager)this.FooterStyleDefault).TrackViewState();
                
			if(this.HasHeaderStyleDefault)
				((IStateManager)this.HeaderStyleDefault).TrackViewState();
				
			if(this.HasRowSelectorStyleDefault)
				((IStateManager)this.RowSelectorStyleDefault).TrackViewState();
                
			if(this.HasSelectedHeaderStyleDefault)
				((IStateManager)this.SelectedHeaderStyleDefault).TrackViewState();
			
			if(this.HasRowStyleDefault)
				((IStateManager)this.RowStyleDefault).TrackViewState();

			if(this.HasGroupByRowStyleDefault)
				((IStateManager)this.GroupByRowStyleDefault).TrackViewState();
                
			if(this.HasSelectedGroupByRowStyleDefault)
				((IStateManager)this.SelectedGroupByRowStyleDefault).TrackViewState();
			
			if(this.HasSelectedRowStyleDefault)
				((IStateManager)this.SelectedRowStyleDefault).TrackViewState();
			
			if(this.HasRowExpAreaStyleDefault)
				((IStateManager)this.RowExpAreaStyleDefault).TrackViewState();
                
			if(this.SelectedRows != null)
				((IStateManager)this.SelectedRows).TrackViewState();
            
			if(this.SelectedCells != null)
				((IStateManager)this.SelectedCells).TrackViewState();
            
			if(this.SelectedColumns != null)
				((IStateManager)this.SelectedColumns).TrackViewState();

			if(groupByBox != null)
				((IStateManager)this.GroupByBox).TrackViewState();
                
			if(this.HasAddNewBox)
				((IStateManager)this.AddNewBox).TrackViewState();

			if(this.HasActivationObject)
				((IStateManager)this.ActivationObject).TrackViewState();

			if(this.pager != null)
				((IStateManager)this.Pager).TrackViewState();
                
			if(this.Bands != null)
				((IStateManager)this.Bands).TrackViewState();
            
			if(this.Rows != null)
				((IStateManager)this.Rows).TrackViewState();
                
			if(this.HasImageUrls)
				((IStateManager)this.ImageUrls).TrackViewState();
                
			if(this.HasClientSideEvents)
				((IStateManager)this.ClientSideEvents).TrackViewState();
                
			if(this.HasStrings)
				((IStateManager)this.Strings).TrackViewState();
                
		}
		#endregion
		#region BrowserDetecting support
			internal BrowserTarget Browser { get{return this.browser;} set{this.browser = value;} }
		#endregion

		#region RowsCollection - Public - Overriden/new

		/// <summary>
		/// Returns a collection of rows.
		/// </summary>
		/// <returns>UltraWebGrid.RowsCollection instance</returns>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public RowsCollection Rows
		{ 
			get
			{
				// The rows are bound to the first band on first read after bands exist. The band
				// stays unset while there are no bands.
				if(this.rows.Band == null && this.Bands.Count > 0)
					this.rows.Band = this.Bands[0];
				return this.rows;
			}
			set{this.rows = value;}
		}

		internal void setRows(RowsCollection rows) 
		{
			this.rows = rows;
		}


		#endregion
        
    } // end UltraGridLayout
}
