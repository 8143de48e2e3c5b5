using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using System.Collections.Specialized;
using System.Reflection;
using System.Drawing;
using System.Text;
using System.Globalization;
using System.Xml;
using System.Security.Permissions;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.Design;
using System.Runtime.CompilerServices;

namespace Infragistics.WebUI.UltraWebGrid
{


	/// <summary>
	/// The UltraWebGrid control allows flexible and efficient display of hierarchical data in grid format.
	/// </summary>
	[
	DesignerAttribute(typeof(UltraGridDesigner)), 
	LicenseProvider(typeof(UltraLicenseProvider)), 
	ValidationProperty("ValidationProperty"), 
	ToolboxData("<{0}:UltraWebGrid runat=server></{0}:UltraWebGrid>"), 
	DefaultProperty("DisplayLayout"), 
	DefaultEvent("InitializeLayout"),
	IntellisenseTargetNamespace("http://schemas.infragistics.com/ASPNET/WebControls/UltraWebGrid"),
	UltraWebGridLicense("UltraWebGrid")
	]
	public class UltraWebGrid : BaseDataList, IPostBackDataHandler, IPostBackEventHandler, IUltraLicensedComponent, INamingContainer, IGetClientSideEvents, IPlugInConsumer, IResolveStyles
	{
		internal UltraGridLayout lo;
		private DBBinding dataBinding;

		private ActiveCellChangeEventHandler activeCellChangeHandler;
		private ActiveRowChangeEventHandler activeRowChangeHandler;
		private AddRowEventHandler addRowHandler;
		private AddRowBatchEventHandler addRowBatchHandler;
		private ClickCellButtonEventHandler clickCellButtonHandler;
		private ClickEventHandler clickHandler;
		private CollapseRowEventHandler collapseRowHandler;
		private ColumnMoveEventHandler columnMoveHandler;
		private ColumnSizeChangeEventHandler columnSizeChangeHandler;
		private ClickEventHandler dblClickHandler;
		private DeleteRowEventHandler deleteRowHandler;
		private DeleteRowBatchEventHandler deleteRowBatchHandler;
		private ExpandRowEventHandler expandRowHandler;
		private GroupColumnEventHandler groupColumnHandler;
		private InitializeBandEventHandler initializeBandHandler;
		private InitializeFooterEventHandler initializeFooterHandler;
		private InitializeLayoutEventHandler initializeLayoutHandler;
		private InitializeRowEventHandler initializeRowHandler;
		private InitializeGroupByRowEventHandler initializeGroupByRowHandler;
		private PageIndexChangedEventHandler pageIndexChangedHandler;
		private RowSizeChangeEventHandler rowSizeChangeHandler;
		private SelectedCellsChangeEventHandler selectedCellsChangeHandler;
		private SelectedColumnsChangeEventHandler selectedColumnsChangeHandler;
		private SelectedRowsChangeEventHandler selectedRowsChangeHandler;
		private SortColumnEventHandler sortColumnHandler;
		private UnGroupColumnEventHandler unGroupColumnHandler;
		private UpdateGridEventHandler updateGridHandler;
		private UpdateCellEventHandler updateCellHandler;
		private UpdateCellBatchEventHandler updateCellBatchHandler;
		private DemandLoadEventHandler demandLoadHandler;
		private EventHandler selectedIndexChangedHandler;
		
		#region CollectionChange Event Triplet members

		internal enum CollectionOperationType { Add, Remove }
		/// <summary>
		/// Creates a triplet given the three member values.
		/// </summary>
		/// <param name="operationType">An unsigned short value representing the collection-specific operation that was performed.</param>
		/// <param name="index">An unsigned integer index into the collection.  Only valid if the objectType is not CollectionType.None</param>
		/// <param name="objectType">An unsigned short value representing the collection on which the operation was performed.</param>
		internal static ulong CreateCollectionChangeTriplet( ushort operationType, uint index, ushort objectType )
		{
			return ((ulong)objectType<<48 | (ulong)operationType<<32 | (ulong)index);
		}

		/// <summary>
		/// Converts a token into an ushort value representing the collection operation.
		/// </summary>
		/// <param name="triplet">The token created by an earlier call to CreateCollectionChangeTriplet</param>
		/// <returns>	An unsigned short value representing the collection-specific operation that was performed.</returns>
		internal static ushort GetOperationTypeFromCollectionChangeTriplet( ulong triplet )
		{
			return (ushort)(((triplet & 0x0000FFFF00000000) >> 32));
		}
		/// <summary>
		/// Converts a token into an uint value representing the index of the collection that the event was fired for.
		/// </summary>
		/// <param name="triplet">The token created by an earlier call to CreateCollectionChangeTriplet</param>
		/// <returns>An unsigned integer index into the collection.  Only valid if the objectType is not CollectionType.None</returns>
		internal static uint GetIndexFromCollectionChangeTriplet( ulong triplet )
		{
			return (uint)(triplet & 0x00000000FFFFFFFF);
		}
		/// <summary>
		/// Converts a token into an ushort value representing the collection.
		/// </summary>
		/// <param name="triplet">The token created by an earlier call to CreateCollectionChangeTriplet</param>
		/// <returns>An unsigned short value representing the collection on which the operation was performed.</returns>
		internal static ushort GetObjectTypeFromCollectionChangeTriplet( ulong triplet )
		{
			return (ushort)(((triplet & 0xFFFF000000000000) >> 48));
		}

		#endregion
		[
		Browsable(false), 
		EditorBrowsable(EditorBrowsableState.Never), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public object ValidationProperty
		{
			get
			{
				if (tempValidationProperty != null)
					return tempValidationProperty;

				if (this.Page.Validators.Count > 0)
				{
					validatorNumber++;

					while (validatorNumber < this.Page.Validators.Count && (!(this.Page.Validators[validatorNumber] is BaseValidator)?true:((BaseValidator)this.Page.Validators[validatorNumber]).ControlToValidate != this.ID || !((BaseValidator)this.Page.Validators[validatorNumber]).Enabled || !((BaseValidator)this.Page.Validators[validatorNumber]).Visible))
						validatorNumber++;

					if (validatorNumber >= this.Page.Validators.Count)
					{
						validatorNumber = 0;
						invalidChangedCellPairs.Clear();
					}

					while (validatorNumber < this.Page.Validators.Count && (!(this.Page.Validators[validatorNumber] is BaseValidator)?true:((BaseValidator)this.Page.Validators[validatorNumber]).ControlToValidate != this.ID || !((BaseValidator)this.Page.Validators[validatorNumber]).Enabled || !((BaseValidator)this.Page.Validators[validatorNumber]).Visible))
						validatorNumber++;

					if (validatorNumber < this.Page.Validators.Count)
					{
						ChangedCellPair lastInvalidPair = null;

						for (int i=0; i < this.Bands.Count;i++)
						{
							for (int j=0; j < this.Bands[i].Columns.Count;j++)
							{
								UltraGridCell currentCell = null;

								// If no Validators defined for the column then might be data was changed using e.g. keyboard
								for (int k = 0; this.Bands[i].Columns[j].HasValidators && k < this.Bands[i].Columns[j].Validators.Count; k++)
								{
									// looking for validator that attached to this column
									if (((ValidatorItem)this.Bands[i].Columns[j].Validators[k]).Value == ((BaseValidator)this.Page.Validators[validatorNumber]).ID)
									{
										ChangedCellPair changedCellPair = null;

										while ((changedCellPair = this.GetChangedPostBackValue(this.Bands[i].Columns[j],currentCell)) != null)
										{
											tempValidationProperty = changedCellPair.ChangedValue;

											((BaseValidator)this.Page.Validators[validatorNumber]).Validate();

											if (!this.Page.Validators[validatorNumber].IsValid)
											{
												invalidChangedCellPairs.Add(changedCellPair);
												lastInvalidPair = changedCellPair;
											}
											// if it's required field validator that not valid don't erase it from pending changes control colection
											else if (lastInvalidPair == null && this.Page.Validators[validatorNumber] is RequiredFieldValidator)
												// keep it in LAP control collection
												lastInvalidPair = changedCellPair;

											currentCell = changedCellPair.Cell;

										}
										
										
						
									}

								}

							}

							tempValidationProperty = null;
							// if some invalid pairs keep for server side control
							if (lastInvalidPair != null)
								return lastInvalidPair.ChangedValue;
							
						}

					}
		
					// Retrun neither Invalid Value nor null, if last validator is required field validator
					//
					if (this.Page.Validators != null && this.Page.Validators.Count > 0 && this.Page.Validators[this.validatorNumber] != null && this.Page.Validators[this.validatorNumber] is RequiredFieldValidator)
						return true;

				}

				return null;
			}
		}

		internal UltraGridLayout designLayout = null;
		internal RowsCollection tempRows = null;
		internal BandsCollection tempBands = null;
		public UltraGridDesigner gridDesigner = null;
		internal bool bInitialized = false;
		internal bool needPerformGroupRows = false;
		internal int expandingRow = -1;

		private int validatorNumber = -1;

		private object tempValidationProperty = null;

		internal ArrayList invalidChangedCellPairs = new ArrayList();

		internal UltraGridCell lastSearchedCell = null;
		internal string lookingString = null;
		internal bool backwardSearch = false;
		internal bool findExact = false;

		private StyleResolver resolver = null;

		internal RendererConsumerBase mRendererConsumer = null;

		// Added to support Browser property
		private BrowserLevel browser = BrowserLevel.Auto;
		private bool dropDownCombo = false;
		private StringBuilder renderedPostJavaScript = null;
		private GridRendererBase renderer = null;
		private UltraLicense license = null;

		internal string _value = "";
		internal XmlDocument _valueXml = null;
		internal string _eventArguments = "";		


		/// <summary>
		/// Initailizes a new instance of UltraWebGrid.
		/// </summary>
		public UltraWebGrid() : base()
		{
			dataBinding = new DBBinding(this);
			PreRender += new EventHandler(PreRenderGrid);
			Init += new EventHandler(Control_Init);
			license = LicenseManager.Validate( typeof ( UltraWebGrid ), this ) as UltraLicense;
			lo = new UltraGridLayout( );
			resolver = new StyleResolver( lo );
		}

		/// <summary>
		/// Initailizes a new instance of UltraWebGrid with assigned ID.
		/// </summary>
		public UltraWebGrid( string id ) : this()
		{
			this.ID = id;
			Assembly.LoadWithPartialName( "infragistics.shared" );
			this.license = LicenseManager.Validate( typeof ( UltraWebGrid ), this ) as UltraLicense;
			this.Initialize();
		}

		/// <summary>
		/// Initializes the UltraWebGrid with the default values.
		/// </summary>
		internal void Initialize( )
		{
			if ( !bInitialized )
			{
				if ( lo == null )
				{
					lo = new UltraGridLayout( );
					resolver = new StyleResolver( lo );
				}

				lo.Name = this.UniqueID;
				lo.Name = lo.Name.Replace( ":", "" );
				lo.Name = lo.Name.Replace( "_", "x" );
				if ( tempBands != null )
				{
					lo.setBands( tempBands );
				}
				if ( tempRows != null )
				{
					lo.Rows = tempRows;
				}
				
				lo.Bands.lo = lo;
				if (lo.HasAddNewBox)
					lo.AddNewBox.lo = lo;
				if (lo.GroupByBox != null)
					lo.GroupByBox.lo = lo;

				// make sure there is always at least one band
				if ( lo.Bands.Count == 0 )
				{
					UltraGridBand defaultBand = new UltraGridBand();
					lo.Bands.Add( defaultBand );
					lo.Rows.Band = defaultBand;
				}

				foreach ( UltraGridBand band in lo.Bands )
				{
					band.Layout = lo;
					band.Columns.setBand(band);
					foreach ( UltraGridColumn column in band.Columns )
					{
						column.setPrimaryCollection(band.Columns);
					}
				}

				lo.Grid = this;

				lo.Rows.Band = lo.Bands[ 0 ];

				mRendererConsumer = new RendererConsumerBase();
				bInitialized = true;
			}
		}
		private void Control_Init( object sender, EventArgs e )
		{
			Initialize();
		}

		object IGetClientSideEvents.GetClientSideEvents()
		{
			if ( this.lo == null )
				return null;

			return this.lo.ClientSideEvents;
		}

		string IGetClientSideEvents.GetClientSideControlName()
		{
			return this.ID;
		}

		#region DisplayLayout

		/// <summary>
		/// Gets a <see cref="UltraGridLayout"/> object, which is used for defining the layout of the control. Read-only.
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"), 
		DesignerSerializationVisibility( DesignerSerializationVisibility.Content ), 
		TypeConverter(typeof(ExpandableObjectConverter)), 
		NotifyParentProperty(true), 
		PersistenceMode(PersistenceMode.InnerProperty) 
		]
		public UltraGridLayout DisplayLayout
		{
			get 
			{
				return this.lo;
			}
			set
			{
				this.lo = value;
				lo.Grid = this;
				resolver = new StyleResolver( lo );
			}
		}

		#endregion //DisplayLayout

		#region CssClass

		/// <summary>
		/// Gets/sets the CSS class for the overall grid.
		/// </summary>
		[
		EditorBrowsable(EditorBrowsableState.Never), 
		Browsable(false), 
		]
		public override string CssClass
		{
			get
			{
				return this.lo.FrameStyle.CssClass;
			}
			set
			{
				this.lo.FrameStyle.CssClass = value;
			}
		}

		#endregion CssClass

		#region Enabled

		/// <summary>
		/// Gets/sets a value indicating whether the grid is enabled.
		/// </summary>
		[
		EditorBrowsable(EditorBrowsableState.Never), 
		Browsable(false)
		]
		public override bool Enabled
		{
			get {return true;}
			set {}
		}

		#endregion Enabled

		#region ToolTip

		/// <summary>
		/// Gets/sets the tool tip to be displayed when the mouse hovers over a cell.
		/// </summary>
		[
		EditorBrowsable(EditorBrowsableState.Never), 
		Browsable(false)
		]
		public override string ToolTip
		{
			get {return "";}
			set {}
		}

		#endregion ToolTip

		#region AccessKey

		/// <summary>
		/// Gets/sets the keyboard shortcut to move focus to the grid.
		/// </summary>
		[
		EditorBrowsable(EditorBrowsableState.Never), 
		Browsable(false)
		]
		public override string AccessKey
		{
			get {return "";}
			set {}
		}

		#endregion AccessKey

		#region DataKeyField

		/// <summary>
		/// Not supported in this implementation.
		/// </summary>
		[
		EditorBrowsable(EditorBrowsableState.Never), 
		Browsable(false)
		]
		public override string DataKeyField 
		{ 
			get {return "";} 
			set {} 
		}

		#endregion DataKeyField

		#region Browser
		[
		LocalizedCategory("LC_Behavior"), 
		LocalizedDescription("LD_UltraWebGrid_P_Browser")	,
		DefaultValue(typeof(BrowserLevel), "Auto"),
		NotifyParentProperty(true)
		]
		public BrowserLevel Browser
		{
			get	{return browser;}
			set {browser = value;}
		}
		#endregion Browser

		#region BackColor

		/// <summary>
		/// Gets/sets the background color of the grid.
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"), 
		LocalizedDescription("LD_UltraWebGrid_P_BackColor")	,
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		PersistenceMode(PersistenceMode.InnerProperty)
		]
		public override Color BackColor
		{
			get {return this.lo.FrameStyle.BackColor;}
			set {this.lo.FrameStyle.BackColor = value;
				if ( ( this.Site != null ) && ( this.Site.DesignMode == true ) && this.gridDesigner != null )
					this.gridDesigner.IsDirty = true;
			}
		}

		#endregion BackColor

		#region BorderColor

		/// <summary>
		/// Gets/sets the border color of the grid.
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"), 
		LocalizedDescription("LD_UltraWebGrid_P_BorderColor")	,
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public override Color BorderColor
		{
			get {return this.lo.FrameStyle.BorderColor;}
			set 
			{
				this.lo.FrameStyle.BorderColor = value;
				if ( ( this.Site != null ) && ( this.Site.DesignMode == true ) && this.gridDesigner != null )
					this.gridDesigner.IsDirty = true;
					
			}
		}

		#endregion BorderColor

		#region BorderStyle

		/// <summary>
		/// Gets/sets the border style of the grid.
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"), 
		LocalizedDescription("LD_UltraWebGrid_P_BorderStyle")	,
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		] 
		public override BorderStyle BorderStyle
		{
			get {return this.lo.FrameStyle.BorderStyle;}
			set {this.lo.FrameStyle.BorderStyle = value;
				if ( this.gridDesigner != null )
					this.gridDesigner.IsDirty = true;
			}
		}

		#endregion BorderStyle

		#region BorderWidth

		/// <summary>
		/// Gets/sets the border width of the grid.
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"), 
		LocalizedDescription("LD_UltraWebGrid_P_BorderWidth")	,
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		] 
		public override Unit BorderWidth
		{
			get {return this.lo.FrameStyle.BorderWidth;}
			set {this.lo.FrameStyle.BorderWidth = value;
				if ( ( this.Site != null ) && ( this.Site.DesignMode == true ) && this.gridDesigner != null )
				this.gridDesigner.IsDirty = true;
			}
		}

		#endregion BorderWidth

		#region Font

		/// <summary>
		/// Gets a <see cref="FontInfo"/> object that specifies the grid's default font.
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"), 
		LocalizedDescription("LD_UltraWebGrid_P_Font")	,
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		NotifyParentProperty(true)
		]
		public override FontInfo Font
		{
			get {return lo.FrameStyle.Font;}
		
		}

		#endregion Font

		#region ForeColor

		/// <summary>
		/// Gets/sets the foreground color of the grid.
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"), 
		LocalizedDescription("LD_UltraWebGrid_P_ForeColor"),
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public override Color ForeColor
		{
			get {return this.lo.FrameStyle.ForeColor;}
			set {this.lo.FrameStyle.ForeColor = value;
				if ( ( this.Site != null ) && ( this.Site.DesignMode == true ) && this.gridDesigner != null )
				this.gridDesigner.IsDirty = true;
			}
		}

		#endregion ForeColor

		#region CellPadding

		/// <summary>
		/// Gets/sets the padding between the content of the cells and the cell borders.
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"), 
		LocalizedDescription("LD_UltraWebGrid_P_CellPadding"),
		DefaultValue(0)	,
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public override int CellPadding
		{
			get {return this.lo.CellPaddingDefault;}
			set {this.lo.CellPaddingDefault = value;
				if ( this.gridDesigner != null )
					this.gridDesigner.IsDirty = true;
			}
		}

		#endregion CellPadding
	
		#region CellSpacing

		/// <summary>
		/// Gets/sets the spacing between the cells of the grid.
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"), 
		LocalizedDescription("LD_UltraWebGrid_P_CellSpacing"),
		DefaultValue(0),
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public override int CellSpacing
		{
			get {return this.lo.CellSpacingDefault;}
			set {this.lo.CellSpacingDefault = value;
				if ( this.gridDesigner != null )
					this.gridDesigner.IsDirty = true;
			}
		}

		#endregion CellSpacing

		#region HorizontalAlign

		/// <summary>
		/// Not supported in this implementation.
		/// </summary>
		[
		LocalizedDescription("LD_UltraWebGrid_P_HorizontalAlign"),
		DefaultValue(HorizontalAlign.NotSet),
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		] 
		public override HorizontalAlign HorizontalAlign
		{
			get {return this.lo.FrameStyle.HorizontalAlign;}
			set 
			{
				this.lo.FrameStyle.HorizontalAlign = value;
				if ( this.gridDesigner != null )
				{
					this.gridDesigner.IsDirty = true;
				}
			}
		}

		#endregion HorizontalAlign

		#region GridLines

		/// <summary>
		/// Gets/sets a value indicating which borders will be drawn around the grid and/or cells.
		/// </summary>
		[
		LocalizedDescription("LD_UltraWebGrid_P_UltraGridLines"),
		DefaultValue(UltraGridLines.Both),
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		] 
		public UltraGridLines GridLines
		{
			get {return lo.GridLinesDefault;}
			set 
			{
				lo.GridLinesDefault = value;
			}
		}

		#endregion GridLines
		
		#region Rows

		/// <summary>
		/// Gets a <see cref="RowsCollection"/> object containing the rows that are to be displayed in this grid.
		/// </summary>
		[
		LocalizedCategory("LC_Data"), 
		LocalizedDescription("LD_UltraWebGrid_P_Rows"),
		DefaultValue("")
		]
		public RowsCollection Rows
		{
			get
			{
				if ( this.lo == null )
				{
					if ( tempRows == null )
					{
						tempRows = new RowsCollection();
					}
					return tempRows;

				}
				return this.lo.Rows;
			}
		}

		#endregion Rows

		#region Columns

		/// <summary>
		/// Gets a <see cref="ColumnsCollection"/> object containing the columns for this grid.
		/// </summary>
		[
		LocalizedCategory("LC_Data"), 
		LocalizedDescription("LD_UltraWebGrid_P_Columns"),
		DefaultValue(""),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Editor(typeof(ColumnsEditor), typeof(UITypeEditor))
		]
		public ColumnsCollection Columns
		{
			get { return this.lo.Bands[ 0 ].Columns; }  
		}

		#endregion Columns

		#region Bands
		/// <summary>
		/// Gets a <see cref="BandsCollection"/> object that contains the <see cref="UltraGridBand"/> objects that represent
		/// the bands for this grid.
		/// </summary>
		[
		LocalizedCategory("LC_Data"), 
		LocalizedDescription("LD_UltraWebGrid_P_Bands"),
		DefaultValue(""),
		Editor(typeof(BandsEditor), typeof(UITypeEditor))
		]
		public BandsCollection Bands
		{
			get
			{
				if ( lo == null )
				{
					if ( tempBands == null )
					{
						tempBands = new BandsCollection();
					}
					return tempBands;
				}
				return this.lo.Bands;
			}
		}

		#endregion Bands
		
		#region Height

		/// <summary>
		/// Gets/sets the height of the grid.
		/// </summary>
		[
		LocalizedCategory("LC_Layout"),
		LocalizedDescription("LD_UltraWebGrid_P_Height"),
		NotifyParentProperty(true)
		] 
		public override Unit Height
		{
			get {return this.lo.FrameStyle.Height;}
			set 
			{
				if (lo != null)
				{
					lo.FrameStyle.Height = value;
				}
				
				if ( ( this.Site != null ) && ( this.Site.DesignMode == true ) && this.gridDesigner != null )
						this.gridDesigner.IsDirty = true;
			}
		}

		#endregion Height
		
		#region Width

		/// <summary>
		/// Gets/sets the width of the grid.
		/// </summary>
		[
		LocalizedCategory("LC_Layout"),
		LocalizedDescription("LD_UltraWebGrid_P_Width"),
		NotifyParentProperty(true)
		] 
		public override Unit Width
		{
			get {return this.lo.FrameStyle.Width;}
			set 
			{
				if (lo != null)
				{
					lo.FrameStyle.Width = value;
				}
				
				if ( ( this.Site != null ) && ( this.Site.DesignMode == true ) && this.gridDesigner != null )
					this.gridDesigner.IsDirty = true;
			}
		}

		#endregion Width
	
		#region DropDownCombo
		// DropDownCombo property
		// If this flag is set to true will not render out the inner table
		// tag for this grid so that it can be used inside of the combo
		// since dhtml's set adjusent text method only allow simple
		// SPAN tags
		[
		EditorBrowsable(EditorBrowsableState.Never), 
		Browsable(false),
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		DefaultValue(false)
		]
		public bool DropDownCombo
		{
			get { return this.dropDownCombo; }
			set { this.dropDownCombo = value; }
		}
		#endregion DropDownCombo

		#region RenderedPostJavaScript
		// RenderedPostJavaScript property
		// This value can be used in the PostRenderGrid
		// event handler to check if the javascript has
		// previously been rendered for performance reasons
		[
		EditorBrowsable(EditorBrowsableState.Never), 
		Browsable(false),
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		DefaultValue(false)
		]
		public StringBuilder RenderedPostJavaScript
		{
			get { return this.renderedPostJavaScript; }
			set { this.renderedPostJavaScript = value; }
		}
		#endregion RenderedPostJavaScript

		#region JavaScriptFileName
		// Javascript file name
		// This is the javascript file name
		// that is a child relative url if used
		// within an application
		// e.g. - this file name needs to come out as '/ig_common/WebGrid3/ig_WebGrid.js'
		[
		LocalizedCategory("LC_JavaScript"), 
		LocalizedDescription("LD_UltraGridLayout_P_JavaScriptFileName")	,
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		DefaultValue("/ig_common/WebGrid3/ig_WebGrid.js")
		]
		public string JavaScriptFileName
		{
			get
			{
				return this.lo.JavaScriptFileName;
			}
			set
			{
				this.lo.JavaScriptFileName = value;
			}
		}
      
		[
		LocalizedCategory("LC_JavaScript"), 
		LocalizedDescription("LD_UltraGridLayout_P_JavaScriptFileNameCommon")	,
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		DefaultValue("/ig_common/Scripts/ig_csom.js")
		]
		public string JavaScriptFileNameCommon
		{
			get
			{
				return this.lo.JavaScriptFileNameCommon;
			}
			set
			{
				this.lo.JavaScriptFileNameCommon = value;
			}
		}

		#endregion JavaScriptFileName

		#region ImageUrls
		// ImageUrls property
		// Allows grid to share one image directory
		[
		LocalizedCategory("LC_Images"), 
		LocalizedDescription("LD_UltraGridLayout_P_ImageUrls")	,
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		TypeConverter(typeof(ExpandableObjectConverter))
		]
		public ImageUrls ImageUrls
		{
			get
			{
				return this.lo.ImageUrls;
			}
			set
			{
				this.lo.ImageUrls = value;
			}
		}
		#endregion ImageUrls

		#region PreRenderGrid

		private void PreRenderGrid( object sender, EventArgs e )
		{
			// loop through all bands / columns and find columns
			// with custom editor controls and set the visibility
			// to hidden
			for( int i=0; i < lo.Bands.Count; i++ )
			{
				for(int j=0; j < lo.Bands[i].Columns.Count; j++)
				{
					if( lo.Bands[i].Columns[j].Type == ColumnType.Custom && (lo.Bands[i].Columns[j].EditorControlID != null && lo.Bands[i].Columns[j].EditorControlID.Length > 0) )
					{
						Control editorControl = RenderDHTMLGrid.FindControlOnPage(lo.Grid.Page.Controls, lo.Bands[i].Columns[j].EditorControlID);

						if( editorControl != null )
						{
							// The editor webgrid. This control need not to be visible.
							if( editorControl.Controls != null && editorControl.Controls.Count > 0 && editorControl.Controls[0] is UltraWebGrid && 
								lo.Bands[i].Columns[j].ValueList.WebCombo == null)
							{
								lo.Bands[i].Columns[j].ValueList.WebCombo = (WebControl)editorControl;
							}

							((WebControl)editorControl).Style.Add("display", "none");
						}
					}
				}
			}

			if( this.needPerformGroupRows || ( this.DataSource == null && this.lo.Pager.AllowPaging && this.lo.Pager.PageCount == 1 ) )
			{
				this.PerformGroupRows();
			}

			if ( renderer == null )
				renderer = this.getRenderer(false);

			//Register the method(s) that need firing
			if ( this.Page == null )
				return;
			this.Page.RegisterRequiresRaiseEvent( this ); 
			this.Page.RegisterRequiresPostBack( this );
			this.Page.GetPostBackEventReference( this );
			this.renderer.RenderGeneralJavaScript(Page);


		}

		#endregion PreRenderGrid

		#region CalculatePageCount
		private int CalculatePageCount()
		{
			// Do the simple calculations and handle all cases.
			int pageCount = 1;

			if ( lo.Pager.AllowPaging == true )
			{
				int iTotalCount = lo.Rows.Count;
				int iPageSize = lo.Pager.PageSize;

				if ( iPageSize == 0 )
				{
					iPageSize = iTotalCount;
					lo.Pager.PageSize = iPageSize;
				}

				pageCount = iTotalCount == 0 ? 0 : iTotalCount / iPageSize;
				if ( iTotalCount == 0 || iTotalCount % iPageSize > 0 )
				{
					pageCount++;
				}
				this.lo.Pager.PageCount = pageCount;
			}

			return pageCount;
		}
		#endregion CalculatePageCount

		#region PerformGroupRows

		/// <summary>
		/// Sorts the rows for this grid according to the sorted columns.
		/// </summary>
		public void PerformGroupRows()
		{
			// Save the active cell and row. They could get changed below.
			UltraGridCell activeCell = this.lo.ActiveCell;
			UltraGridRow activeRow   = this.lo.ActiveRow;

			this.lo.Rows = SortGroupRows(this.lo.Rows);

			// Restore the active row and cell.
			this.lo.ActiveRow = activeRow;

			this.lo.ActiveCell = activeCell;
			this.CalculatePageCount();

			this.needPerformGroupRows = false;

		}

		#endregion PerformGroupRows

		#region SortGroupRows

		// The grouping performs in next order:
		// 1) ungroup all the rows
		// 2) sort ungrouped rows
		// 3) sort the child rows of each row
		// 4) Group rows
		//
		protected RowsCollection SortGroupRows(RowsCollection rows)
		{
			// 1) Ungroup the rows and save it to temporary collection
			//
			rows = UnGroupRows(rows);

			bool groupByMode = this.lo.ViewType == ViewType.OutlookGroupBy &&
				rows.Band.SortedColumns != null &&
				rows.Band.SortedColumns.Count > 0 &&
				rows.Band.SortedColumns[0].IsGroupByColumn == true;

			// 2) Sort the ungrouped rows
			//
			rows.Sort(false);

			// 3) Sort the child rows of each row
			//
			for ( int i = 0; i < rows.Count; i++ )
			{
				UltraGridRow row = rows[i];

				if ( groupByMode )
					row.DataSourceIndex = i;
				
				// skip if Rows collection is empty
				//
				if ( row.Rows == null || row.Rows.Count == 0 )
					continue;

				row.setRows( this.SortGroupRows(row.Rows) );
				
			}

			// Rows sorted and it's subgroups sorted,
			// the only thing remains - group it
			//
			if ( groupByMode )
			{
				rows = this.GroupRows(rows, rows.Band.SortedColumns[0]);
			}
			else
			{
				// call OnInitializeFooter event
				OnInitializeFooter(rows);
			}


			return rows;
		}

		#endregion SortGroupRows

		#region GroupRows

		protected RowsCollection GroupRows(RowsCollection rows, UltraGridColumn column)
		{
			if ( !column.IsGroupByColumn )
				return rows;

			RowsCollection groups = new RowsCollection(this.lo.IsTrackingViewState);
			groups.Band = rows.Band;
			groups.SetOwner( rows.Owner );
			
			for ( int i = 0; i < rows.Count; i++ )
			{
				GroupByRow groupByRow = new GroupByRow(this.lo.IsTrackingViewState);
				groupByRow.Rows.Band = rows.Band;
				groupByRow.Column = column;

				// In the outlook grouping mode, we have to honor the grouping comparer
				groupByRow.Value = rows[i].GetCellValue( column );

				// VIEW STATE ISSUE
				groupByRow.setParentCollection(groups);

				int j = i;

				object oldValue = rows[i].GetCellValue( column );

				while ( j < rows.Count )
				{
					// In the outlook grouping mode, we have to honor the grouping comparer
					object newValue = rows[j].GetCellValue( column );

					if ( ! ( ( oldValue == null && newValue == null ) || ( oldValue != null && newValue != null && newValue.Equals( oldValue ) ) ) )
						// NOT THE SAME VALUE - break
						//
						break;

					// SAME VALUE - add
					//
					groupByRow.Rows.Add(rows[j], false, false);

					// VIEW STATE ISSUE
					rows[j].setParentCollection(groupByRow.Rows);					

					j++;
				}

				i = j - 1;

				groups.Add(groupByRow, false, false);

				if ( rows.Band.SortedColumns.IndexOf( column ) >= rows.Band.SortedColumns.Count - 1 )
				{
					// call OnInitializeGroupByRow event
					OnInitializeGroupByRow(groupByRow);
					
					// call OnInitializeFooter event
					OnInitializeFooter(groupByRow.Rows);
				}
			}

			// If there are more sorted columns then do regroup
			//
			if ( rows.Band.SortedColumns.IndexOf( column ) < rows.Band.SortedColumns.Count - 1 )
			{
				foreach ( GroupByRow subGroup in groups )
				{
					subGroup.setRows( this.GroupRows( subGroup.Rows, rows.Band.SortedColumns[ rows.Band.SortedColumns.IndexOf( column ) + 1 ] ) );
					// call OnInitializeGroupByRow event
					OnInitializeGroupByRow(subGroup);
				}
			}

			return groups;
		}

		#endregion GroupRows

		#region UnGroupRows

		protected RowsCollection UnGroupRows(RowsCollection rows)
		{
			if ( rows.Count == 0 || !( rows[0] is GroupByRow ) )
				return rows;

			// Create temporary collection
			//
			RowsCollection _rows = new RowsCollection(this.lo.IsTrackingViewState);
			_rows.Band = rows.Band;
			_rows.SetOwner( rows.Owner );

			foreach ( GroupByRow group in rows )
			{
				foreach ( UltraGridRow row in group.Rows )
				{
					_rows.Add(row, false, false);
					// UnGrouping a sorted/grouped grid can cause the Datasourceindex to become invalid
					row.DataSourceIndex = -1;

					// VIEW STATE ISSUE
					row.setParentCollection(_rows);					
				}
			}

			return this.UnGroupRows(_rows);

		}

		#endregion UnGroupRows

		#region Render

		protected override void Render(HtmlTextWriter output)
		{
			lo.Name = this.UniqueID;
			lo.Name = lo.Name.Replace(":", "");
			lo.Name = lo.Name.Replace("_", "x");
			base.EnsureChildControls();

			if(this.Page != null)
				this.Page.VerifyRenderingInServerForm(this);
			
			lo.Left = this.Attributes.CssStyle["LEFT"];
			lo.Top = this.Attributes.CssStyle["TOP"];
			lo.Position = this.Attributes.CssStyle["POSITION"];
			this.getRenderer(true).Render(output);
		}

		protected void RenderDesignTime(HtmlTextWriter output)
		{
			output.Write("<table>\r\n" +
				"<tr><td>Cell11</td><td>Cell11</td><td>Cell11</td></tr>" +
				"<tr><td>Cell11</td><td>Cell11</td><td>Cell11</td></tr>" + 
				"<tr><td>Cell11</td><td>Cell11</td><td>Cell11</td></tr>" + 
				"</table>");
		}

		#endregion Render

		#region Plugin Support

		/// <summary>
		/// Plugs in a new set of rendering objects.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		void IPlugInConsumer.AddFactory( IPlugInFactory factoryImpl )
		{
			((IPlugInConsumer)this.mRendererConsumer).AddFactory( factoryImpl );
			if( this.gridDesigner != null )
				this.gridDesigner.IsDirty = true;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		void IPlugInConsumer.RemoveFactory( IPlugInFactory factoryImpl )
		{
			((IPlugInConsumer)this.mRendererConsumer).RemoveFactory( factoryImpl );
		}

		#endregion Plugin Support

		#region ViewState/State Management Sequence

		protected override void TrackViewState()
		{
			base.TrackViewState();
			((IStateManager)lo).TrackViewState();

		}
		protected override object SaveViewState()
		{
			// First get the state from the base class
			object baseState = base.SaveViewState();

			// allow all of the child controls in lo to
			// save off their state
			//
			object gridState = ((IStateManager)lo).SaveViewState();

			if ( baseState != null || gridState != null )
			{
				object[] states = new object[2];
				states[0] = baseState;
				states[1] = gridState;
				return states;
			}
			return null;

		}
		protected override void LoadViewState( object savedState )
		{
			object baseState = null;
			object controlsState = null;
			Object[] states = null;

			if ( savedState != null )
			{
				states = (object[])savedState;
				if ( states.Length != 2 )
				{
					throw new ArgumentException("Invalid ViewState");
				}
				baseState = states[0];

			}
			base.LoadViewState(baseState);

			if ( states != null )
			{
				controlsState = states[1];
				if ( controlsState != null )
				{
					((IStateManager)lo).LoadViewState(controlsState);
				}
			}

			lo.Grid = this;
			lo.Bands.lo = lo;

			// These get lost in design time. Restore them
			if (lo.HasAddNewBox)
				lo.AddNewBox.lo = lo;

			if (lo.GroupByBox != null)
				lo.GroupByBox.lo = lo;

			if (lo.Pager != null)
				lo.Pager.lo = lo;

			if (lo.selectedRows == null)
				lo.selectedRows = new SelectedRowsCollection(lo);
			else
				lo.selectedRows.lo = lo;

			if (lo.selectedCells == null)
				lo.selectedCells = new SelectedCellsCollection(lo);
			else
				lo.selectedCells.lo = lo;
			
			if (lo.selectedColumns == null)
				lo.selectedColumns = new SelectedColsCollection(lo);
			else
				lo.selectedColumns.lo = lo;

			// make sure that the columns in the rows are set up properly also
			
			// setup rows
			SetupRows(0,lo.Rows, null);

			// iterate through the bands setting up their collections
			for ( int i = 0; i < lo.Grid.Bands.Count; i++ )
			{
				UltraGridBand band = lo.Grid.Bands[i];

				band.setPrimaryCollection(lo.Grid.Bands);
				// VIEW STATE ISSUE
				band.Layout = lo;
				band.Columns.setBand(band);
				// VIEW STATE ISSUE
				band.SortedColumns.setBand(band);			

				for ( int j = 0; j < band.Columns.Count; j++ )
				{
					UltraGridColumn column = band.Columns[ j ];

					// VIEW STATE ISSUE
					column.setPrimaryCollection(band.Columns);

					if( column.HasValueList )
					{
						foreach( ValueListItem valueListItem in column.ValueList.ValueListItems )
						{
							valueListItem.PrimaryCollection = column.ValueList.ValueListItems;
						}
						// VIEW STATE ISSUE
						column.ValueList.ValueListItems.ValueList = column.ValueList;
					}
				}

				// restore sorted columns 
				// VIEW STATE ISSUE
				band.SortedColumns.RestoreFromStrings();
			} 

			// restore selected rows, cols and cells
			// VIEW STATE ISSUE
			lo.SelectedRows.RestoreFromStrings();
			lo.SelectedCells.RestoreFromStrings();
			lo.SelectedColumns.RestoreFromStrings();

			// restore active row and cell
			// VIEW STATE ISSUE
			lo.RestoreActiveRow();
			lo.RestoreActiveCell();
		}

		// VIEW STATE ISSUE
		// This recursive method will walk the row collection and set the ParentCollection
		// and Band on each row as well as the PrimaryCollection on the cells collection
		private void SetupRows(int bandIndex, RowsCollection rows,
                                            RowsCollection oldRows)
		{
			if( rows == null )
				return;

			rows.Band = lo.Bands[bandIndex];

			for ( int i = 0 ; i < rows.Count ; i++ )
			{
				UltraGridRow row = rows[i];
				row.setParentCollection(rows);

                row.Cells.Row = row;
				if( !(row is GroupByRow) )
				{
					for(int j=0;j<row.Cells.Count;j++)
					{
						row.Cells[j].PrimaryCollection = row.Cells;
					}
				}
				else
				{
					((GroupByRow)row).RestoreGroupColumn();
				}

				// check for child rows
				if( row.Rows != null )
				{
					// set owner for nested rows
					row.Rows.SetOwner(row);

					// calc band index;
					int nextBandIndex = bandIndex;
					if(!(row is GroupByRow))
						nextBandIndex = bandIndex + 1;

					// call recursively
					SetupRows( nextBandIndex, row.Rows, null );
				}
			}	
		}

		#endregion ViewState/State Management Sequence

		#region DataBinder
		public override void DataBind()
		{
			OnDataBinding(EventArgs.Empty);
			Controls.Clear();
			this.ClearChildViewState();
			dataBinding.DataBind( this.DataSource, this.DataMember );
			this.ChildControlsCreated = true;
		}
		#endregion DataBinder

		#region ActiveCellChange Event

		/// <summary>
		/// Event that fires every time a new cell becomes active.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"), 
		LocalizedDescription("LD_UltraWebGrid_E_ActiveCellChange")
		]
		public event ActiveCellChangeEventHandler			ActiveCellChange 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {activeCellChangeHandler += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {activeCellChangeHandler -= value;}
		}
			
		/// <summary>
		/// Call this method to raise an ActiveCellChange event
		/// </summary>
		public virtual bool OnActiveCellChange( UltraGridCell cell )
		{
			if ( activeCellChangeHandler != null )
			{
				CellEventArgs e = new CellEventArgs( cell );
				activeCellChangeHandler(this, e);
				return e.Cancel;
			}
			return false;
		}
			
		internal bool ActiveCellChangeHandled()
		{
			return ( activeCellChangeHandler == null ) ? false : true;
		}

		#endregion ActiveCellChange Event

		#region ActiveRowChange Event

		/// <summary>
		/// Event that fires every time a new row becomes active.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"), 
		LocalizedDescription("LD_UltraWebGrid_E_ActiveRowChange")
		]
		public event ActiveRowChangeEventHandler			ActiveRowChange 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {activeRowChangeHandler += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {activeRowChangeHandler -= value;}
		}
		/// <summary>
		/// Call this method to raise an ActiveRowChange event.
		/// </summary>
		public virtual bool OnActiveRowChange( UltraGridRow row )
		{
			if ( activeRowChangeHandler != null )
			{
				RowEventArgs e = new RowEventArgs(row);
				activeRowChangeHandler(this, e);
				return e.Cancel;
			}
			return false;
		}

		internal bool ActiveRowChangeHandled()
		{
			return ( activeRowChangeHandler == null ) ? false : true;
		}

		#endregion ActiveRowChange Event

		#region AddRow Event

		/// <summary>
		/// Event that fires when a new row has been added.
		/// </summary>
		[
		LocalizedCategory("LC_Data"), 
		LocalizedDescription("LD_UltraWebGrid_E_AddRow")
		]
		public event AddRowEventHandler						AddRow 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {addRowHandler += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {addRowHandler -= value;}
		}

		/// <summary>
		/// Call this method to raise an AddRow event.
		/// </summary>
		public virtual bool OnAddRow( UltraGridRow row )
		{
			if ( addRowHandler != null )
			{
				RowEventArgs e = new RowEventArgs(row);
				addRowHandler(this, e);
				return e.Cancel;
			}
			return false;
		}

		internal bool AddRowHandled()
		{
			return ( addRowHandler == null ) ? false : true;
		}

		#endregion AddRow Event

		#region AddRowBatch Event

		/// <summary>
		/// Event that fires when a new row has been added.
		/// </summary>
		[
		LocalizedCategory("LC_Data"), 
		LocalizedDescription("LD_UltraWebGrid_E_AddRowBatch")
		]
		public event AddRowBatchEventHandler				AddRowBatch 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {addRowBatchHandler += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {addRowBatchHandler -= value;}
		}

		/// <summary>
		/// Call this method to raise an AddRowBatch event.
		/// </summary>
		public virtual bool OnAddRowBatch( UltraGridRow row )
		{
			if ( addRowBatchHandler != null )
			{
				RowEventArgs e = new RowEventArgs(row);
				addRowBatchHandler(this, e);
				return e.Cancel;
			}
			return false;
		}

		internal bool AddRowBatchHandled()
		{
			return ( addRowBatchHandler == null ) ? false : true;
		}

		#endregion AddRowBatch Event

		#region ClickCellButton Event

		/// <summary>
		/// Event that fires when a cell button is clicked.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"), 
		LocalizedDescription("LD_UltraWebGrid_E_ClickCellButton")
		]
		public event ClickCellButtonEventHandler			ClickCellButton 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {clickCellButtonHandler += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {clickCellButtonHandler -= value;}
		}

		/// <summary>
		/// Call this method to raise a ClickCellButton event.
		/// </summary>
		public virtual void OnClickCellButton( UltraGridCell cell )
		{
			if ( clickCellButtonHandler != null )
				clickCellButtonHandler( this, new CellEventArgs( cell ) );
		}

		internal bool ClickCellButtonHandled()
		{
			return ( clickCellButtonHandler == null ) ? false : true;
		}

		#endregion ClickCellButton Event

		#region Click Event

		/// <summary>
		/// Event that fires when a cell is clicked.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"), 
		LocalizedDescription("LD_UltraWebGrid_E_Click")
		]
		public event ClickEventHandler						Click 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {clickHandler += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {clickHandler -= value;}
		}

		/// <summary>
		/// Call this method to raise a Click event.
		/// </summary>
		public virtual void OnClick( UltraGridRow row, UltraGridColumn column, UltraGridCell cell )
		{
			if ( clickHandler != null )
				clickHandler( this, new ClickEventArgs( row, column, cell ) );
		}

		internal bool ClickHandled()
		{
			return ( clickHandler == null ) ? false : true;
		}

		#endregion Click Event

		#region CollapseRow Event

		/// <summary>
		/// Event that fires when a row is collapsed.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"), 
		LocalizedDescription("LD_UltraWebGrid_E_CollapseRow")
		]
		public event CollapseRowEventHandler				CollapseRow 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {collapseRowHandler += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {collapseRowHandler -= value;}
		}

		/// <summary>
		/// Call this method to raise a CollapseRow event.
		/// </summary>
		public virtual bool OnCollapseRow( UltraGridRow row )
		{
			if ( collapseRowHandler != null )
			{
				RowEventArgs e = new RowEventArgs(row);
				collapseRowHandler(this, e);
				return e.Cancel;
			}
			return false;
		}

		internal bool CollapseRowHandled()
		{
			return ( collapseRowHandler == null ) ? false : true;
		}

		#endregion CollapseRow Event

		#region ColumnMove Event

		/// <summary>
		/// Event that fires after a column is moved.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"), 
		LocalizedDescription("LD_UltraWebGrid_E_ColumnMove")
		]
		public event	ColumnMoveEventHandler				ColumnMove 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {columnMoveHandler += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {columnMoveHandler -= value;}
		}

		/// <summary>
		/// Call this method to raise a ColumnMove event.
		/// </summary>
		public virtual bool OnColumnMove( UltraGridColumn column, object index )
		{
			if ( ColumnMoveHandled() )
			{
				ColumnEventArgs e = new ColumnEventArgs(column, index);
				columnMoveHandler( this, e );
				return e.Cancel;
			}
			return false;
		}

		internal bool ColumnMoveHandled()
		{
			return ( columnMoveHandler == null ) ? false : true;
		}

		#endregion ColumnMove Event

		#region ColumnSizeChange Event

		/// <summary>
		/// Event that fires when the size of a column is changed.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"), 
		LocalizedDescription("LD_UltraWebGrid_E_ColumnSizeChange")
		]
		public event ColumnSizeChangeEventHandler			ColumnSizeChange 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {columnSizeChangeHandler += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {columnSizeChangeHandler -= value;}
		}

		/// <summary>
		/// Call this method to raise a ColumnSizeChange event.
		/// </summary>
		public virtual bool OnColumnSizeChange( UltraGridColumn column, object newSize )
		{
			if ( columnSizeChangeHandler != null )
			{
				ColumnEventArgs e = new ColumnEventArgs(column, newSize);
				columnSizeChangeHandler(this, e);
				return e.Cancel;
			}
			return false;
		}

		internal bool ColumnSizeChangeHandled()
		{
			return ( columnSizeChangeHandler == null ) ? false : true;
		}

		#endregion ColumnSizeChange Event

		#region DblClick Event

		/// <summary>
		/// Event that fires when a cell is double-clicked.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"), 
		LocalizedDescription("LD_UltraWebGrid_E_DblClick")
		]
		public event ClickEventHandler						DblClick 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {dblClickHandler += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {dblClickHandler -= value;}
		}

		/// <summary>
		/// Call this method to raise a DblClick event.
		/// </summary>
		public virtual void OnDblClick( UltraGridRow row, UltraGridColumn column, UltraGridCell cell )
		{
			if ( dblClickHandler != null )
				dblClickHandler( this, new ClickEventArgs( row, column, cell ) );
		}

		internal bool DblClickHandled()
		{
			return ( dblClickHandler == null ) ? false : true;
		}

		#endregion DblClick Event

		#region DeleteRow Event

		/// <summary>
		/// Event that fires when a row is deleted.
		/// </summary>
		[
		LocalizedCategory("LC_Data"), 
		LocalizedDescription("LD_UltraWebGrid_E_DeleteRow")
		]
		public event DeleteRowEventHandler					DeleteRow 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {deleteRowHandler += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {deleteRowHandler -= value;}
		}

		/// <summary>
		/// Call this method to raise a DeleteRow event.
		/// </summary>
		public virtual bool OnDeleteRow( UltraGridRow row )
		{
			if ( deleteRowHandler != null )
			{
				RowEventArgs e = new RowEventArgs(row);
				deleteRowHandler(this, e);
				return e.Cancel;
			}
			return false;
		}

		internal bool DeleteRowHandled()
		{
			return ( deleteRowHandler == null ) ? false : true;
		}

		#endregion DeleteRow Event

		#region DeleteRowBatch Event

		/// <summary>
		/// Event that fires when a row is deleted.
		/// </summary>
		[
		LocalizedCategory("LC_Data"), 
		LocalizedDescription("LD_UltraWebGrid_E_DeleteRowBatch")
		]
		public event DeleteRowBatchEventHandler				DeleteRowBatch 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {deleteRowBatchHandler += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {deleteRowBatchHandler -= value;}
		}

		/// <summary>
		/// Call this method to raise a DeleteRowBatch event.
		/// </summary>
		public virtual bool OnDeleteRowBatch( UltraGridRow row )
		{
			if ( deleteRowBatchHandler != null )
			{
				RowEventArgs e = new RowEventArgs(row);
				deleteRowBatchHandler(this, e);
				return e.Cancel;
			}
			return false;
		}

		internal bool DeleteRowBatchHandled()
		{
			return ( deleteRowBatchHandler == null ) ? false : true;
		}

		#endregion DeleteRowBatch Event

		#region ExpandRow Event

		/// <summary>
		/// Event that fires when a row is expanded.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"), 
		LocalizedDescription("LD_UltraWebGrid_E_ExpandRow")
		]
		public event ExpandRowEventHandler					ExpandRow 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {expandRowHandler += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {expandRowHandler -= value;}
		}

		/// <summary>
		/// Call this method to raise an ExpandRow event.
		/// </summary>
		public virtual bool OnExpandRow( UltraGridRow row )
		{
			if ( expandRowHandler != null )
			{
				RowEventArgs e = new RowEventArgs(row);
				expandRowHandler(this, e);
				return e.Cancel;
			}
			return false;
		}

		internal bool ExpandRowHandled()
		{
			return ( expandRowHandler == null ) ? false : true;
		}

		#endregion ExpandRow Event

		#region GroupColumn Event

		/// <summary>
		/// Event that fires when a column is grouped.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"), 
		LocalizedDescription("LD_UltraWebGrid_E_GroupColumn")
		]
		public event GroupColumnEventHandler				GroupColumn 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {groupColumnHandler += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {groupColumnHandler -= value;}
		}

		/// <summary>
		/// Call this method to raise a GroupColumn event.
		/// </summary>
		public virtual bool OnGroupColumn( UltraGridColumn column )
		{
			if ( groupColumnHandler != null )
			{
				ColumnEventArgs e = new ColumnEventArgs(column);
				groupColumnHandler(this, e);
				return e.Cancel;
			}
			return false;
		}

		internal bool GroupColumnHandled()
		{
			return ( groupColumnHandler == null ) ? false : true;
		}

		#endregion GroupColumn Event

		#region InitializeBand Event

		/// <summary>
		/// Event that fires when a band is initialized, and just prior to the rendering of that band.
		/// </summary>
		[
		LocalizedCategory("LC_Initialization"), 
		LocalizedDescription("LD_UltraWebGrid_E_InitializeBand")
		]
		public event InitializeBandEventHandler				InitializeBand 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {initializeBandHandler += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {initializeBandHandler -= value;}
		}
		/// <summary>
		/// Call this method to raise an InitializeBand event.
		/// </summary>
		public virtual void OnInitializeBand( UltraGridBand band )
		{
			if ( initializeBandHandler != null )
				initializeBandHandler( this, new BandEventArgs( band ) );
		}

		internal bool InitializeBandHandled()
		{
			return ( initializeBandHandler == null ) ? false : true;
		}

		#endregion InitializeBand Event

		#region InitializeFooter Event

		/// <summary>
		/// Event that fires when a grid footer is initialized, and just prior to the rendering of that footer.
		/// </summary>
		[
		LocalizedCategory("LC_Initialization"), 
		LocalizedDescription("LD_UltraWebGrid_E_InitializeFooter")
		]
		public event InitializeFooterEventHandler		InitializeFooter 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {initializeFooterHandler += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {initializeFooterHandler -= value;}
		}

		/// <summary>
		/// Call this method to raise an InitializeFooter event.
		/// </summary>
		public virtual void OnInitializeFooter( RowsCollection rows )
		{
			if ( initializeFooterHandler != null )
			{
				initializeFooterHandler( this, new FooterEventArgs( rows ) );
			}
		}

		internal bool InitializeFooterHandled()
		{
			return ( initializeFooterHandler == null ) ? false : true;
		}

		#endregion InitializeFooter Event

		#region InitializeLayout Event

		/// <summary>
		/// Event that fires after the layout for a grid has been created.
		/// </summary>
		[
		LocalizedCategory("LC_Initialization"), 
		LocalizedDescription("LD_UltraWebGrid_E_InitializeLayout")
		]
		public event InitializeLayoutEventHandler			InitializeLayout 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {initializeLayoutHandler += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {initializeLayoutHandler -= value;}
		}

		/// <summary>
		/// Call this method to raise an InitializeLayout event.
		/// </summary>
		public virtual void OnInitializeLayout( UltraGridLayout layout )
		{
			if ( initializeLayoutHandler != null )
				initializeLayoutHandler( this, new LayoutEventArgs( layout ) );
		}

		internal bool InitializeLayoutHandled()
		{
			return ( initializeLayoutHandler == null ) ? false : true;
		}

		#endregion InitializeLayout Event

		#region InitializeRow Event

		/// <summary>
		/// Event that fires when a row is initialized, and just prior to the rendering of that row.
		/// </summary>
		[
		LocalizedCategory("LC_Initialization"), 
		LocalizedDescription("LD_UltraWebGrid_E_InitializeRow")
		]
		public event InitializeRowEventHandler				InitializeRow 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {initializeRowHandler += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {initializeRowHandler -= value;}
		}

		/// <summary>
		/// Call this method to raise an InitializeRow event.
		/// </summary>
		public virtual void OnInitializeRow( UltraGridRow row )
		{
			if ( initializeRowHandler != null )
				initializeRowHandler( this, new RowEventArgs( row ) );
		}

		/// <summary>
		/// Call this method to raise an InitializeRow event.
		/// </summary>
		public virtual void OnInitializeRow( UltraGridRow row, object data )
		{
			if ( initializeRowHandler != null )
				initializeRowHandler( this, new RowEventArgs( row, data ) );
		}

		internal bool InitializeRowHandled()
		{
			return ( initializeRowHandler == null ) ? false : true;
		}

		#endregion InitializeRow Event

		#region InitializeGroupByRow Event

		/// <summary>
		/// Event that fires when a groupby row is initialized, and just prior to the rendering of that row.
		/// </summary>
		[
		LocalizedCategory("LC_Initialization"), 
		LocalizedDescription("LD_UltraWebGrid_E_InitializeGroupByRow")
		]
		public event InitializeGroupByRowEventHandler		InitializeGroupByRow 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {initializeGroupByRowHandler += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {initializeGroupByRowHandler -= value;}
		}

		/// <summary>
		/// Call this method to raise an InitializeGroupByRow event.
		/// </summary>
		public virtual void OnInitializeGroupByRow( GroupByRow row )
		{
			if ( initializeGroupByRowHandler != null )
				initializeGroupByRowHandler( this, new RowEventArgs( row ) );
		}

		internal bool InitializeGroupByRowHandled()
		{
			return ( initializeGroupByRowHandler == null ) ? false : true;
		}

		#endregion InitializeRow Event

		#region PageIndexChanged Event

		/// <summary>
		/// Event that fires when the PageIndex changes within a paged grid.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"), 
		LocalizedDescription("LD_UltraWebGrid_E_PageIndexChanged")
		]
		public event PageIndexChangedEventHandler			PageIndexChanged 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {pageIndexChangedHandler += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {pageIndexChangedHandler -= value;}
		}

		/// <summary>
		/// Call this method to raise an PageIndexChanged event.
		/// </summary>
		public virtual bool OnPageIndexChanged( int newPageIndex, int oldPageIndex )
		{
			if ( pageIndexChangedHandler != null )
			{
				PageEventArgs e = new PageEventArgs( newPageIndex, oldPageIndex );
				pageIndexChangedHandler( this, e );
				return e.Cancel;
			}
			return false;
		}

		internal bool PageIndexChangedHandled()
		{
			return ( pageIndexChangedHandler == null ) ? false : true;
		}

		#endregion PageIndexChanged Event

		#region RowSizeChange Event

		/// <summary>
		/// Event that fires when the height of a row is changed.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"), 
		LocalizedDescription("LD_UltraWebGrid_E_RowSizeChange")
		]
		public event RowSizeChangeEventHandler				RowSizeChange 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {rowSizeChangeHandler += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {rowSizeChangeHandler -= value;}
		}

		/// <summary>
		/// Call this method to raise a RowSizeChange event.
		/// </summary>
		public virtual bool OnRowSizeChange( UltraGridRow row )
		{
			if ( rowSizeChangeHandler != null )
			{
				RowEventArgs e = new RowEventArgs(row);
				rowSizeChangeHandler(this, e);
				return e.Cancel;
			}
			return false;
		}

		internal bool RowSizeChangeHandled()
		{
			return ( rowSizeChangeHandler == null ) ? false : true;
		}

		#endregion RowSizeChange Event

		#region SelectedCellsChange Event

		/// <summary>
		/// Event that fires when the selected cells collection has changed.
		/// </summary>
		[
		LocalizedCategory("LC_Selection"), 
		LocalizedDescription("LD_UltraWebGrid_E_SelectedCellsChange")
		]
		public event SelectedCellsChangeEventHandler		SelectedCellsChange 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {selectedCellsChangeHandler += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {selectedCellsChangeHandler -= value;}
		}

		/// <summary>
		/// Call this method to raise a SelectedCellsChange event.
		/// </summary>
		public virtual bool OnSelectedCellsChange( SelectedCellsCollection selectedCells )
		{
			if ( selectedCellsChangeHandler != null )
			{
				SelectedCellsEventArgs e = new SelectedCellsEventArgs(selectedCells);
				selectedCellsChangeHandler(this, e);
				return e.Cancel;
			}
			return false;
		}

		internal bool SelectedCellsChangeHandled()
		{
			return ( selectedCellsChangeHandler == null ) ? false : true;
		}

		#endregion SelectedCellsChange Event

		#region SelectedColumnsChange Event

		/// <summary>
		/// Event that fires when the selected columns collection has changed.
		/// </summary>
		[
		LocalizedCategory("LC_Selection"), 
		LocalizedDescription("LD_UltraWebGrid_E_SelectedColumnsChange")
		]
		public event SelectedColumnsChangeEventHandler		SelectedColumnsChange 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {selectedColumnsChangeHandler += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {selectedColumnsChangeHandler -= value;}
		}

		/// <summary>
		/// Call this method to raise a SelectedColumnsChange event.
		/// </summary>
		public virtual bool OnSelectedColumnsChange( SelectedColsCollection selectedCols )
		{
			if ( selectedColumnsChangeHandler != null )
			{
				SelectedColumnsEventArgs e = new SelectedColumnsEventArgs(selectedCols);
				selectedColumnsChangeHandler(this, e);
				return e.Cancel;
			}
			return false;
		}

		internal bool SelectedColumnsChangeHandled()
		{
			return ( selectedColumnsChangeHandler == null ) ? false : true;
		}

		#endregion SelectedColumnsChange Event

		#region SelectedRowsChange Event

		/// <summary>
		/// Event that fires when the selected rows collection has changed.
		/// </summary>
		[
		LocalizedCategory("LC_Selection"), 
		LocalizedDescription("LD_UltraWebGrid_E_SelectedRowsChange")
		]
		public event SelectedRowsChangeEventHandler			SelectedRowsChange 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {selectedRowsChangeHandler += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {selectedRowsChangeHandler -= value;}
		}

		/// <summary>
		/// Call this method to raise a SelectedRowsChange event.
		/// </summary>
		public virtual bool OnSelectedRowsChange( SelectedRowsCollection selectedRows )
		{
			if ( selectedRowsChangeHandler != null )
			{
				SelectedRowsEventArgs e = new SelectedRowsEventArgs(selectedRows);
				selectedRowsChangeHandler(this, e);
				return e.Cancel;
			}
			return false;
		}

		internal bool SelectedRowsChangeHandled()
		{
			return ( selectedRowsChangeHandler == null ) ? false : true;
		}

		#endregion SelectedRowsChange Event

		#region SortColumn Event

		/// <summary>
		/// Event that fires when a column is sorted.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"), 
		LocalizedDescription("LD_UltraWebGrid_E_SortColumn")
		]
		public event SortColumnEventHandler					SortColumn 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {sortColumnHandler += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {sortColumnHandler -= value;}
		}

		/// <summary>
		/// Call this method to raise a SortColumn event.
		/// </summary>
		public virtual bool OnSortColumn( int bandNo, int columnNo )
		{
			if ( this.SortColumnHandled() )
			{
				SortColumnEventArgs e = new SortColumnEventArgs( bandNo, columnNo );
				sortColumnHandler(this, e);
				return e.Cancel;
			}
			return false;
		}

		/// <summary>
		/// Call this method to raise a SortColumn event.
		/// </summary>
		public virtual bool OnSortColumn( int bandNo, int columnNo, bool shiftKey )
		{
			if ( this.SortColumnHandled() )
			{
				SortColumnEventArgs e = new SortColumnEventArgs( bandNo, columnNo, shiftKey );
				sortColumnHandler(this, e);
				return e.Cancel;
			}
			return false;
		}

		internal bool SortColumnHandled()
		{
			return ( sortColumnHandler == null ) ? false : true;
		}

		#endregion SortColumn Event

		#region UnGroupColumn Event

		/// <summary>
		/// Event that fires when a group column is ungrouped.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"), 
		LocalizedDescription("LD_UltraWebGrid_E_UnGroupColumn")
		]
		public event UnGroupColumnEventHandler				UnGroupColumn 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {unGroupColumnHandler += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {unGroupColumnHandler -= value;}
		}

		/// <summary>
		/// Call this method to raise an UngroupColumn event.
		/// </summary>
		public virtual bool OnUnGroupColumn( UltraGridColumn column )
		{
			if ( unGroupColumnHandler != null )
			{
				ColumnEventArgs e = new ColumnEventArgs(column);
				unGroupColumnHandler(this, e);
				return e.Cancel;
			}
			return false;
		}

		internal bool UnGroupColumnHandled()
		{
			return ( unGroupColumnHandler == null ) ? false : true;
		}

		#endregion UnGroupColumn Event

		#region UpdateGrid Event

		/// <summary>
		/// Event that fires when all modified cells have been updated in the grid.
		/// </summary>
		[
		LocalizedCategory("LC_Data"), 
		LocalizedDescription("LD_UltraWebGrid_E_UpdateGrid")
		]
		public event UpdateGridEventHandler					UpdateGrid 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {updateGridHandler += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {updateGridHandler -= value;}
		}

		/// <summary>
		/// Call this method to raise an UpdateGrid event.
		/// </summary>
		public virtual void OnUpdateGrid( UltraWebGrid grid )
		{
			if ( updateGridHandler != null )
				updateGridHandler( this, new UpdateEventArgs( grid ) );
		}

		internal bool UpdateGridHandled()
		{
			return ( updateGridHandler == null ) ? false : true;
		}

		#endregion UpdateGrid Event

		#region UpdateCell Event

		/// <summary>
		/// Event that fires for each modified cell that has been updated in the grid.
		/// </summary>
		[
		LocalizedCategory("LC_Data"), 
		LocalizedDescription("LD_UltraWebGrid_E_UpdateCell")
		]
		public event UpdateCellEventHandler					UpdateCell 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {updateCellHandler += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {updateCellHandler -= value;}
		}

		/// <summary>
		/// Call this method to raise an UpdateCell event.
		/// </summary>
		public virtual void OnUpdateCell( UltraGridCell cell, object oldValue )
		{
			if ( updateCellHandler != null )
			{
				updateCellHandler(this , new CellEventArgs( cell, oldValue) );
			}
		}

		internal bool UpdateCellHandled()
		{
			return ( updateCellHandler == null ) ? false : true;
		}

		#endregion UpdateCell Event

		#region UpdateCellBatch Event

		/// <summary>
		/// Event that fires for each modified cell that has been updated in the grid.
		/// </summary>
		[
		LocalizedCategory("LC_Data"), 
		LocalizedDescription("LD_UltraWebGrid_E_UpdateCellBatch")
		]
		public event UpdateCellBatchEventHandler			UpdateCellBatch 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {updateCellBatchHandler += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {updateCellBatchHandler -= value;}
		}

		/// <summary>
		/// Call this method to raise an UpdateCellBatch event.
		/// </summary>
		public virtual void OnUpdateCellBatch( UltraGridCell cell, object oldValue )
		{
			if ( updateCellBatchHandler != null )
				updateCellBatchHandler( this, new CellEventArgs( cell, oldValue ) );
		}

		internal bool UpdateCellBatchHandled()
		{
			return ( updateCellBatchHandler == null ) ? false : true;
		}

		#endregion UpdateCellBatch Event

		#region DemandLoad Event

		[
		LocalizedCategory("LC_Data"), 
		LocalizedDescription("LD_UltraWebGrid_E_DemandLoad")
		]
		public event DemandLoadEventHandler					DemandLoad 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {demandLoadHandler += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {demandLoadHandler -= value;}
		}

		/// <summary>
		/// Call this method to raise an OnDemandLoad event.
		/// </summary>
		public virtual void OnDemandLoad( UltraGridRow row )
		{
			if ( demandLoadHandler != null )
			{
				demandLoadHandler( this, new RowEventArgs( row ) );
			}
		}

		internal bool DemandLoadHandled()
		{
			return ( demandLoadHandler == null ) ? false : true;
		}

		#endregion DemandLoad Event

		#region Hide Index Changed Event

		[EditorBrowsable( EditorBrowsableState.Never ),Browsable( false )]
		public new event EventHandler		SelectedIndexChanged 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {selectedIndexChangedHandler += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {selectedIndexChangedHandler -= value;}
		} 

		#endregion Hide Index Changed Event


		public override void Dispose ()
		{
            if (license != null)
            {
                license.Dispose();
                license = null;
            }
            base.Dispose();
		}

		// Licensing
		UltraLicense IUltraLicensedComponent.License
		{
			get{ return this.license; }
		}

		#region About Dialog
		/// <summary>
		/// The About Property for the UltraWebGrid
		/// </summary>
		[
			Editor(typeof(Infragistics.WebUI.Shared.AboutDialogEditor), typeof(UITypeEditor)),
			ParenthesizePropertyName(true),
			EditorBrowsable(EditorBrowsableState.Never),
			LocalizedCategory("LC_Design"),
			LocalizedDescription("LD_UltraWebGrid_P_Aboutgetreturn"),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
			DesignOnly(true)
		]		
		public object About {
			get{return null;}
		}
		#endregion	// About Dialog


		/// <summary>
		/// Retrieves a reference to a GridRendererBase object appropriate for the environment -
		/// UplevelRenderer, Downlevel renderer, or Designtime Renderer
		/// </summary>
		/// <returns>The reference to the GridRendererBase object assigned as the current renderer.</returns>

		private GridRendererBase getRenderer(bool protection)
		
		{
			// If we already have one, just return it.
			if(this.renderer != null)
				return this.renderer;

			// If we are not yet on a Page, or we are in Design Mode, ignore Browser flags,
			// and just use the DHTML rendering.
			if(protection || this.Page == null || (this.Site != null && this.Site.DesignMode))
			{
				this.renderer = new RenderDHTMLGrid(lo);
				// Since we are in design mode or protection mode
				// set the browser type to IE6
				// in case any styles read this from the
				// pi (p.e. selected cell style)
				this.lo.Browser = BrowserTarget.IE6;
				return this.renderer;
			}
				
			// Downlevel property
			if(this.Browser == BrowserLevel.DownLevel)
			{
				this.renderer = new RenderDnLvlHTML(lo);
			}
				// Uplevel property
			else
			{
				// Get the name and version of the browser
				string browser = this.Page.Request.Browser.Browser;
				string[] versions = this.Page.Request.Browser.Version.Split(new Char[] {'.'});
				int major = 0;
				int minor = 0;
				try
				{
					if(versions.Length > 0)
						major = Convert.ToInt32(versions[0]);
					if(versions.Length > 1)
						minor = Convert.ToInt32(versions[1]);
				}
					// Taking care of unwanted exeptions
				catch(ArgumentException){ /* The value in the version string is null or empty... */ }
				catch(FormatException){ /* The int32 format is invalid*/ }
				catch(OverflowException){ /* The value is out of range for an Int32*/ }


				if(browser.Equals("IE"))
				{
					// Use DHTML renderer for IE 5 and above
					if(major >= 5 || this.Browser == BrowserLevel.UpLevel)
					{
						this.renderer = new RenderDHTMLGrid(lo);
						if( major <= 5 && minor < 5)
							this.lo.Browser = BrowserTarget.IE5;
						else
							this.lo.Browser = BrowserTarget.IE6;
					}
						// If IE version is less than 5, call Downlevel borwser renderer.
					else
					{
						this.renderer = new RenderDnLvlHTML(lo);
						this.lo.Browser = BrowserTarget.IE4;
					}
				}
					// Use DHTML renderer for Netscape 5 and above
				else if(browser.Equals("Netscape"))
				{
					if(major >= 5 || this.Browser == BrowserLevel.UpLevel)
					{
						this.renderer = new RenderDHTMLGrid(lo);
						this.lo.Browser = BrowserTarget.Net6;
					}
						// If Netscape version is less than 5, call Downlevel borwser renderer.
					else
					{
						this.renderer = new RenderDnLvlHTML(lo);
						this.lo.Browser = BrowserTarget.Net4;
					}
				}
					// Use DHTML renderer for non-IE, non-Netscape browsers
				else if(this.Browser == BrowserLevel.UpLevel)
					this.renderer = new RenderDHTMLGrid(lo);
					// If Any browser other than IE or Netscape, call Downlevel renderer.
				else
					this.renderer = new RenderDnLvlHTML(lo);
			}
			return this.renderer;
		}

		/// <summary>
		/// Splits a string on character separaters.  The first string in the return array is any leading substring
		///  of the string str before the occurance of the leadingFilterStr.
		/// </summary>
		/// <param str="str">The string to be splitted.</param>
		/// <param leadingFilterStr="str">The string indicates where the splitting starts to process.</param>
		/// <param splitChar="str">The character used as word separater in string str.</param>
		/// <returns>The array of strings which compose the string str.</returns>
		internal static string[] SplitName(string str, string leadingFilterStr, params char[] splitChar)
		{
			if (str.StartsWith(leadingFilterStr))
			{
				string[] names = str.Substring(leadingFilterStr.Length).Split(splitChar);

                string[] names_with_leading_filter = new string[((uint)(names.Length + 1))];
				names_with_leading_filter[0] = leadingFilterStr;		// The leading filter.
				for (int i = 0; i < names.Length; i++)
					names_with_leading_filter[i + 1] = names[i];
				return names_with_leading_filter;
			}

			return str.Split(splitChar);
		}

		// General initialization in CreateChildren
		protected override void CreateControlHierarchy(bool useDataSource)
		{
			object dataSource = null;
			int itemCount = -1;

			if (!useDataSource)
			{
				if (this.ViewState["ItemCount"] != null)
					itemCount = (int)(this.ViewState["ItemCount"]);
			}
			else
			{
				dataSource = this.DataSource;
			}

			if (useDataSource)
			{
				this.ViewState["ItemCount"] = (dataSource != null) ? itemCount : -1;
			}
		}

		protected override void PrepareControlHierarchy()
		{
			if ( !this.HasControls() )
				return;
        }

        /// <summary>
		/// Expands all the rows including nested rows in the grid
		/// </summary>
		public void ExpandAll( )
		{
			// Expand all the Rows in the layout.
			ExpandRows( null, Rows, true );
		}

		/// <summary>
		/// Expands/collapses all rows - including nested - to expand or collapse the rows
		/// </summary>
		public void ExpandAll( bool expand )
		{
			// Expands all the Rows if expand==true, collapse otherwise.
			ExpandRows( null, Rows, expand );
		}

		/// <summary>
		/// Recursivelly expands/collapses rows
		/// </summary>
		internal void ExpandRows( UltraGridBand band, RowsCollection rows, bool expand )
		{
			foreach( UltraGridRow row in rows )
			{
				// If band is not specified that means we have to set new 
				// state for all the rows.
				if ( band == null || row.Band == band )
				{
					row.Expanded = expand;
				}
				// Recursively call ExpandRows for child rows.
				if ( row.Rows != null && row.Rows.Count > 0 )
				{
					this.ExpandRows ( band, row.Rows, expand );
				}
			}
		}

		public void MergeStyle( GridItemStyle style )
		{
			lo.FrameStyle.MergeWith( style );
		}

		protected override void CreateChildControls() 
		{
			if( Page == null || ( Page.Site != null && Page.Site.DesignMode ) || Page.IsPostBack == true || DataSource == null )
			{
				Controls.Clear();
				bool fillCellItemsCollection = false;
    
				// instantiate templates and add corresponding controls
				for( int i = 0; i < lo.Bands.Count; i++ )
				{
					// row edit templates
					if( lo.Bands[i].RowEditTemplate != null )
					{
                        lo.Bands[i].RowEditItem = new RowEditItem(lo.Bands[i]);
						lo.Bands[i].RowEditTemplate.InstantiateIn(lo.Bands[i].RowEditItem);
						Controls.Add(lo.Bands[i].RowEditItem);
						lo.Bands[i].RowEditItem.DataBind();
					}

					for( int j=0; j < lo.Bands[i].Columns.Count; j++ )
					{
						// special processing for templated columns
						if( lo.Bands[i].Columns[j] is TemplatedColumn)
						{
							TemplatedColumn column = (TemplatedColumn)lo.Bands[i].Columns[j];

							// header templates
							if( column.HeaderTemplate != null )
							{
                                column.HeaderItem = new HeaderItem(column);
								column.HeaderTemplate.InstantiateIn(column.HeaderItem);
								Controls.Add(column.HeaderItem);
								column.HeaderItem.DataBind();
							}

							// footer templates
							if( column.FooterTemplate != null )
							{
                                column.FooterItem = new FooterItem(column);
								column.FooterTemplate.InstantiateIn(column.FooterItem);
								Controls.Add(column.FooterItem);
								column.FooterItem.DataBind();
							}

							// cell templates -> collect CellItems for visible cells later
							if( column.CellTemplate != null )
							{
								fillCellItemsCollection = true;
								column.CellItems.Clear();
							}
						}
					}
				}

				if( fillCellItemsCollection )
				{
					InstantiateCellItems(lo.Rows);
					FillCellItemsControlsCollection();
				}
			}
		}

		// recursively instanciate CellItem objects and add them to _cellItems collection
		// of corresponding templated column
		// Implementation note: normal columns are not added since we don't want to waste
		// resources for visible cells only.
		private void InstantiateCellItems(RowsCollection rows)
		{
			for (int i = 0; i < rows.Count; i++)
			{
				if( rows[i].Rows.Count > 0 )
				{
					InstantiateCellItems(rows[i].Rows);
				}

				if(!(rows[i] is GroupByRow)) // Exclude groupbyrow's children to get into viewstate
				{
					for (int j = 0; j < rows[i].Cells.Count; j++)
					{
						if( rows[i].Cells[j].Column is TemplatedColumn && ((TemplatedColumn)rows[i].Cells[j].Column).CellTemplate != null )
						{
							TemplatedColumn column = (TemplatedColumn)rows[i].Cells[j].Column;

							CellItem item = new CellItem(rows[i].Cells[j]);
							column.CellTemplate.InstantiateIn(item);
							item.DataBind();
							
							if( rows[i].Cells[j].CellItemIndex == -1) // item to be added
								rows[i].Cells[j].CellItemIndex = column.CellItems.Add(item);
							else
							{
								while( rows[i].Cells[j].CellItemIndex >= column.CellItems.Count) // fill with nulls if necessary
									column.CellItems.Add(null);

								column.CellItems[rows[i].Cells[j].CellItemIndex] = item; // place existing item
							}
						}
					}
				}
			}
		}

		// add the CellItems to Controls collection in the order binding added them in, a row's items
		// and then those of its child rows, so each gets back its name and view state; rows are
		// taken in the order of their CellItemIndex, which sorting and grouping leave as it was,
		// and the items of rows added since come last
		private void FillCellItemsControlsCollection()
		{
			int[] next = new int[lo.Bands.Count];
			for( int i = 0; i < lo.Bands.Count; i++ )
				FillCellItemsControlsCollection( null, i, next );
		}

		// add the items of the rows under parent in band and deeper; next holds the CellItemIndex
		// each band goes on from
		private void FillCellItemsControlsCollection(UltraGridRow parent, int band, int[] next)
		{
			if( band >= lo.Bands.Count )
				return;
			TemplatedColumn first = null;
			foreach( UltraGridColumn column in lo.Bands[band].Columns )
				if( first == null && column is TemplatedColumn && ((TemplatedColumn)column).CellTemplate != null )
					first = (TemplatedColumn)column;
			if( first == null )
			{
				FillCellItemsControlsCollection( parent, band + 1, next );
				return;
			}
			for( ; next[band] < first.CellItems.Count; next[band]++ )
			{
				CellItem item = (CellItem)first.CellItems[next[band]];
				if( item == null )
					continue;
				UltraGridRow row = item.Row.ParentRow;
				while( row != null && row != parent )
					row = row.ParentRow;
				if( row != parent )
					return;
				foreach( UltraGridColumn column in lo.Bands[band].Columns )
				{
					TemplatedColumn templated = column as TemplatedColumn;
					if( templated != null && next[band] < templated.CellItems.Count && templated.CellItems[next[band]] != null )
						Controls.Add( (CellItem)templated.CellItems[next[band]] );
				}
				FillCellItemsControlsCollection( item.Row, band + 1, next );
			}
		}
		/// <summary>
        /// Get an object that enumerates all the invalid cells contained in a UltraWebGrid control.
        /// This is a design time control so its members can only be accessed at runtime.
		/// </summary>
		public InvalidCellsEnumerator GetInvalidCellsEnumerator ()
		{
			return new InvalidCellsEnumerator(this);
		}


		/// <summary>
		/// Whether the child controls, the template items among them, have been made.
		/// </summary>
		internal bool TemplateItemsCreated
		{
			get { return ChildControlsCreated; }
		}

        internal void EnsureChildControls()
        {
            this.ChildControlsCreated = false;
            base.EnsureChildControls();
        }

        /// <summary>
		/// When implemented by a class, the server control that processes postback data that is sent by the browser.
		/// </summary>
		public void RaisePostBackEvent(string eventArgument)
		{
            if (eventArgument == null)
            {
                return;
            }

            StringBuilder sb = new StringBuilder(256);
						sb.Append(eventArgument);
            string [] parts = sb.ToString().Split( new char[] {':'} );
            int pageIndex, rowCounter;
            if(parts == null)
				return;
			sb.Remove(0, sb.Length);
			UltraGridRow row;
            String currentRow;
            switch (parts[0])
            {
                case "Page":
                    pageIndex = Convert.ToInt16(parts[1]);
                    int oldPageIndex = this.lo.Pager.CurrentPageIndex;
                    if (lo.Pager.AllowPaging)
                    {
                        lo.Pager.CurrentPageIndex = pageIndex;

                        // fire PageIndexChangedEvent
                        if (this.OnPageIndexChanged(pageIndex, oldPageIndex))
                        {
                            this.lo.Pager.CurrentPageIndex = oldPageIndex;
                            break;
                        }

                        pageIndex = lo.Pager.CurrentPageIndex;
                        this.ResetRows();

                        this.lo.Pager.CurrentPageIndex = pageIndex;
                        
                        if (lo.EnableInternalRowsManagement)
                            this.PerformGroupRows();
                    }
                    return;
                    
                case "Toggle":
                    currentRow = parts[1].Substring(1);
                    String[] subscripts = currentRow.Split(new char[] {'_'});
                    rowCounter = Convert.ToInt16(subscripts[0]);
                    row = lo.Grid.Rows[rowCounter];
                    if(row == null)
                        return;
                    for(int i=1; i<subscripts.Length ; i++)
                    {
                        rowCounter = Convert.ToInt16(subscripts[i]);
                        row = row.Rows[rowCounter];
                    }
                    if(row.Expanded)
                    {
                        // Fire CollapseRow event
                        if ( this.OnCollapseRow(row) == false)
                        {
                            row.Expanded = false;
                        }
                    }
                    else
                    {
                        // Fire ExpandRow event
                        if ( this.OnExpandRow(row) == false)
                        {
                            row.Expanded = true;
                            if (lo.LoadOnDemand == LoadOnDemand.Manual && !row.HasChildRows) {
                                OnDemandLoad(row);
                            }
                        }
                    }
                    return;
                    
                case "Edit":
                    this.lo.SelectedRows.Clear();
                    this.lo.SelectedColumns.Clear();
                    cancelEditRows(this.lo.Grid.Rows);
                    currentRow = parts[1].Substring(1);
                    subscripts = currentRow.Split(new char[] {'_'});
                    rowCounter = Convert.ToInt16(subscripts[0]);
                    row = lo.Grid.Rows[rowCounter];
                    if(row == null)
                        return;
                    for(int i=1; i<subscripts.Length ; i++)
                    {
                        rowCounter = Convert.ToInt16(subscripts[i]);
                        row = row.Rows[rowCounter];
                    }
                    row.DataChanged = DataChanged.Modified;
                    for(int i=0; i< row.Cells.Count; i++)
                        row.Cells[i].DataChanged = true;
                    return;
                    
                case "SelectRow":
                    this.lo.SelectedRows.Clear();
                    this.lo.SelectedColumns.Clear();
                    currentRow = parts[1].Substring(1);
                    subscripts = currentRow.Split(new char[] {'_'});
                    rowCounter = Convert.ToInt16(subscripts[0]);
                    row = lo.Grid.Rows[rowCounter];
                    if(row == null)
                        return;
                    for(int i=1; i<subscripts.Length ; i++)
                    {
                        rowCounter = Convert.ToInt16(subscripts[i]);
                        row = row.Rows[rowCounter];
                    }
                    row.Selected = true;
                    this.lo.ActiveCell = null;
                    this.lo.ActiveRow = row;
                    this.OnSelectedRowsChange(lo.SelectedRows);
                    return;
                    
                case "Cancel":
                    currentRow = parts[1].Substring(1);
                    subscripts = currentRow.Split(new char[] {'_'});
                    rowCounter = Convert.ToInt16(subscripts[0]);
                    row = lo.Grid.Rows[rowCounter];
                    if(row == null)
                        return;
                    for(int i=1; i<subscripts.Length ; i++)
                    {
                        rowCounter = Convert.ToInt16(subscripts[i]);
                        row = row.Rows[rowCounter];
                    }
                    row.DataChanged = DataChanged.Unchanged;
                    for(int i=0; i< row.Cells.Count; i++)
                        row.Cells[i].DataChanged = false;
                    return;
                    
                case "Update":
                    currentRow = parts[1].Substring(1);
                    subscripts = currentRow.Split(new char[] {'_'});
                    rowCounter = Convert.ToInt16(subscripts[0]);
                    row = lo.Grid.Rows[rowCounter];
                    if(row == null)
                        return;
                    for(int i=1; i<subscripts.Length ; i++)
                    {
                        rowCounter = Convert.ToInt16(subscripts[i]);
                        row = row.Rows[rowCounter];
                    }
                    row.DataChanged = DataChanged.Unchanged;
                    bool updated = false;
                    for(int i=0; i< row.Cells.Count; i++)
                    {
                        // The down-level renderer names each edit box after the grid and the column index.
                        UltraGridCell edited = row.Cells[i];
                        string posted = this.Page.Request.Form[this.UniqueID + "_" + i.ToString()];
                        object oldValue = edited.Value;
                        edited.DataChanged = false;
                        if(posted == null || posted == Convert.ToString(oldValue, CultureInfo.CurrentCulture))
                            continue;
                        try
                        {
                            edited.Value = posted.Length == 0 && edited.Column.AllowNull ? null : Convert.ChangeType(posted, Type.GetType(edited.Column.DataType), CultureInfo.CurrentCulture);
                        }
                        catch(FormatException){ continue; }
                        catch(OverflowException){ continue; }
                        catch(InvalidCastException){ continue; }
                        catch(ArgumentException){ continue; }
                        // Marked and raised as a ChangedCells post is; a handler that puts the old value back refuses the change.
                        DataChanged rowDataChanged = row.DataChanged;
                        edited.DataChanged = true;
                        row.DataChanged = DataChanged.Modified;
                        OnUpdateCell(edited, oldValue);
                        OnUpdateCellBatch(edited, oldValue);
                        if(object.Equals(oldValue, edited.Value))
                        {
                            edited.DataChanged = false;
                            row.DataChanged = rowDataChanged;
                        }
                        else
                            updated = true;
                    }
                    if(updated)
                        this.OnUpdateGrid(this);
                    // The row leaves edit mode.
                    row.DataChanged = DataChanged.Unchanged;
                    for(int i=0; i< row.Cells.Count; i++)
                        row.Cells[i].DataChanged = false;
                    return;
                    
                    // Sorting
                case "Sort":
                    String[] sortCell = parts[1].Split(new char[] {'_'});
                    bool shiftKeyPressed = false;
                    if(parts.Length > 2 && parts[2] != "false")
                    	shiftKeyPressed = true;
                    int bandNo = Convert.ToInt16(sortCell[0]);
                    int colNo = Convert.ToInt16(sortCell[1]);
                    // Call OnSortColumn
                    if (OnSortColumn(bandNo, colNo, shiftKeyPressed))
                        return;
                    UltraGridBand band = this.Bands[bandNo];
                    if (band == null)
                        return;
                    UltraGridColumn column = band.Columns[colNo];
                    if (column == null)
                        return;
                    if(column.SortIndicator != SortIndicator.Disabled)
                    {
                    	if(!(column.HeaderClickActionResolved==HeaderClickAction.SortMulti && 
                            shiftKeyPressed))
                    	{	// resetting lastsorted state for all
                        	for(int j = 0 ; j < band.SortedColumns.Count ; j++)
                        	{
		                    	if(column != band.SortedColumns[j] && !band.SortedColumns[j].IsGroupByColumn &&
		                    		band.SortedColumns[j].SortIndicator != SortIndicator.Disabled)
	                        		band.SortedColumns[j].SortIndicator = SortIndicator.None;	
                        	}
                    	}
                   }
                    if(column.SortIndicator == SortIndicator.None)
                        column.SortIndicator = SortIndicator.Ascending;
                    else if(column.SortIndicator == SortIndicator.Ascending)
                        column.SortIndicator = SortIndicator.Descending;
                    else if(column.SortIndicator == SortIndicator.Descending)
                        column.SortIndicator = SortIndicator.Ascending;

                    if(column.SortIndicator != SortIndicator.Disabled)
                    {
                    	// a single sort drops the other sorted columns but keeps the grouped ones;
                    	// a column already sorted keeps its place
                    	for(int j = band.SortedColumns.Count - 1; j >= 0; j--)
                    		if(!(column.HeaderClickActionResolved==HeaderClickAction.SortMulti && shiftKeyPressed) &&
                    			column != band.SortedColumns[j] && !band.SortedColumns[j].IsGroupByColumn)
                        		band.SortedColumns.RemoveAt(j);
                        if(band.SortedColumns.IndexOf(column) == -1)
                        	band.SortedColumns.Add(column);
                        // VIEW STATE ISSUE
                        column.setPrimaryCollection(band.Columns);
	                    PerformGroupRows();
    	                return;
                    }
                    break;
                    
                    // Select Column
                case "Select":
                    String[] selectCell = parts[1].Split(new char[] {'_'});
                    bandNo = Convert.ToInt16(selectCell[0]);
                    colNo = Convert.ToInt16(selectCell[1]);

                    this.lo.SelectedColumns.Clear();

                    band = this.Bands[bandNo];
                    if (band == null)
                        return;
                    UltraGridColumn column4selection = band.Columns[colNo];
                    if (column4selection == null)
                        return;
                    column4selection.Selected = true;
                    this.OnSelectedColumnsChange(lo.SelectedColumns);
                    return;
                        
                    // Group
                case "GroupByDrop":
                    if (parts[1].Equals("group") || parts[1].Equals("ungroup"))
                    {
                        if (parts[1].Equals("group"))
                        {
                            band = lo.Bands[System.Int32.Parse(parts[2])];
                            if (band == null)
                                return;
                            UltraGridColumn column2Group = band.Columns[System.Int32.Parse(parts[3])];
                            if (column2Group == null)
                                return;

                            int oldGroupPageIndex = this.lo.Pager.CurrentPageIndex;
                            if (lo.Pager.AllowPaging)
                                lo.Pager.CurrentPageIndex = 1;

                            int oldColumnIndex = band.SortedColumns.IndexOf(column2Group);
                            
                            if (oldColumnIndex != -1)
                                band.SortedColumns.Remove(column2Group);
                            
                            int targetIndex = 0;
                            if (parts.Length == 8 && parts[5].Equals("col") && parts[2].Equals(parts[6]))
                            {
                                for (int x = 0; x < band.SortedColumns.Count; x++)
                                {
                                    if (band.Columns.IndexOf(band.SortedColumns[x]) ==  System.Int32.Parse(parts[7]))
                                        break;
                                    targetIndex++;
                                }
                            }
                            else if (parts.Length < 7 ||  (parts.Length == 7 && parts[2] == parts[6]))
                            {
                                for (int x = 0; x < band.SortedColumns.Count; x++)
                                {
                                    if ( !band.SortedColumns[x].IsGroupByColumn )
                                        break;
                                    targetIndex++;
                                }
                            }

                            column2Group.IsGroupByColumnInternal = true;
                            this.needPerformGroupRows = true;
                            
                            HeaderClickAction origHeadClickAct = column2Group.HeaderClickAction;
                            SortIndicator origSortIndic = column2Group.SortIndicator;
                            column2Group.HeaderClickAction = HeaderClickAction.SortMulti;
                            
                            if (column2Group.SortIndicator == SortIndicator.None || column2Group.SortIndicator == SortIndicator.Disabled)
                                column2Group.SortIndicator = SortIndicator.Ascending;
                            
                            if (parts.Length == 8 && parts[4].Equals("false") && targetIndex < band.SortedColumns.Count && !parts[5].Equals("band") && parts[2].Equals(parts[6]))
                            {
                                targetIndex++;
                            }
                            band.SortedColumns.Insert(targetIndex, column2Group);
                            // VIEW STATE ISSUE
                            column2Group.setPrimaryCollection(band.Columns);

                            // call OnGroupColumn
                            if ( this.OnGroupColumn(column2Group) )
                            {
                                column2Group.IsGroupByColumn = false;
                                if (lo.Pager.AllowPaging)
                                    lo.Pager.CurrentPageIndex = oldGroupPageIndex;
                                if (oldColumnIndex != -1)
                                    band.SortedColumns.Insert(oldColumnIndex, column2Group);

                                column2Group.HeaderClickAction = origHeadClickAct;
                                column2Group.SortIndicator = origSortIndic;
                                
                                if (!lo.EnableInternalRowsManagement)
                                    this.needPerformGroupRows = false;

                                return;
                            }

                            this.ResetRows();
                        }
                        else
                        {
                            band = lo.Bands[System.Int32.Parse(parts[2])];
                            if (band == null)
                                return;
                            UltraGridColumn column2Ungroup = band.Columns[System.Int32.Parse(parts[3])];
                            if (column2Ungroup == null)
                                return;
                            
                            int oldUngroupPageIndex = this.lo.Pager.CurrentPageIndex;
                            if (lo.Pager.AllowPaging)
                                lo.Pager.CurrentPageIndex = 1;

                            column2Ungroup.IsGroupByColumn = false;
                            // call OnUnGroupColumn
                            if ( this.OnUnGroupColumn(column2Ungroup) )
                            {
                                if (lo.Pager.AllowPaging)
                                    lo.Pager.CurrentPageIndex = oldUngroupPageIndex;
                                column2Ungroup.IsGroupByColumn = true;

                                if (!lo.EnableInternalRowsManagement)
                                    this.needPerformGroupRows = false;

                                return;
                            }
                            this.ResetRows();
                        }
 						if (lo.EnableInternalRowsManagement)
							this.PerformGroupRows();

                    }
                    
                    if (parts[1].Equals("move") || (parts.Length == 10 && parts[4].Equals("move")))
                    {
                        UltraGridBand bandFrom = null;
                        UltraGridColumn columnFrom = null;
                        UltraGridColumn columnTo = null;

                        bool move_after = false;
                        if (parts[1].Equals("move"))
                        {
                            bandFrom = lo.Bands[System.Int32.Parse(parts[2])];
                            if (bandFrom == null)
                                return;
                            columnFrom = bandFrom.Columns[System.Int32.Parse(parts[3])];
                            if (columnFrom == null)
                                return;
                            move_after = (parts[4].Equals("true") ? true : false);
                            columnTo = bandFrom.Columns[System.Int32.Parse(parts[6])];
                            if (columnTo == null)
                                return;
                        }
                        else
                        {
                            bandFrom = lo.Bands[System.Int32.Parse(parts[5])];
                            if (bandFrom == null)
                                return;
                            columnFrom = bandFrom.Columns[System.Int32.Parse(parts[6])];
                            if (columnFrom == null)
                                return;
                            move_after = (parts[7].Equals("true") ? true : false);
                            columnTo = bandFrom.Columns[System.Int32.Parse(parts[9])];
                            if (columnTo == null)
                                return;
                        }

                        int move_to_index = columnTo.Index + ((columnFrom.Index < columnTo.Index) ? (((move_after) ? -1 : 0)) : (((move_after) ? 0 : 1)));

                        // fire ColumnMove event
                        if (!this.OnColumnMove(columnFrom, move_to_index))
                        {
                            columnFrom.Move(move_to_index);
                        }
                    }
                    return;
                    
                    // Button
                    // DropDown
                case "CellButtonClick":
                    
                    string[] columnarr = parts[1].Split((char) 5);
                    string[] cellPath;
                    int ri = 0;
                    if(columnarr.Length > 1)
                    {
                        sb.Remove(0, sb.Length);
						sb.Append(columnarr[1]);
						cellPath = sb.ToString().Split(new char[] {'_'});

                        if(lo.Pager.AllowPaging && lo.EnableInternalRowsManagement && !lo.Pager.AllowCustomPaging && lo.Pager.CurrentPageIndex > 1)
                            cellPath[0] = (int.Parse(cellPath[0]) + (lo.Pager.CurrentPageIndex - 1) * lo.Pager.PageSize).ToString();
                    }
                    else
                    {
                        cellPath = SplitName(columnarr[0], this.lo.Name, new char[1] { '_' });

                        if (cellPath.Length < 3)
                            return;

                        if (cellPath[1] != "rc")
                            return;

                        ri = 2;
                    }
                    int currRow = System.Int32.Parse(cellPath[ri]);
                    row = lo.Grid.Rows[currRow];
                    if(row == null)
                        return;
                    
                    for(int i = ri + 1 ; i < cellPath.Length - 1 ; i++)
                    {
                        row = row.Rows[System.Int32.Parse(cellPath[i])];
                        if(row == null)
                            break;
                    }
                    if (row == null)
                        return;

                    UltraGridCell cell = row.Cells[System.Int32.Parse(cellPath[cellPath.Length - 1])];
                    if (cell == null)
                        return;

                    this.OnClickCellButton(cell);

                    return;

                case "HeaderDblClick":
                case "HeaderClick":
                {
                    string[] names = SplitName(parts[1], this.lo.Name, new char[1] { '_' });
                    int bandNo2 = System.Int32.Parse(names[2]);
                    int columnNo = System.Int32.Parse(names[3]);

                    UltraGridBand band2 = this.Bands[bandNo2];
                    if (band2 == null)
                        return;

                    UltraGridColumn column2 = band2.Columns[columnNo];
                    if (column2 == null)
                        return;

                    if ( parts[0].Equals( "HeaderDblClick" ) )
                        this.OnDblClick( null, column2, null );
                    else
                        this.OnClick( null, column2, null );
                }
                return;

                case "RowDblClick":
                case "RowClick":
                {
                    string[] arr = this.ExtractRowPath( parts[1] );

                    int rowNo = System.Int32.Parse( arr[ 0 ] );

                    row = this.lo.Grid.Rows[ rowNo ];
                    if(row == null)
                        return;

                    for(int i = 1 ; i < arr.Length ; i++)
                    {
                        row = row.Rows[System.Int32.Parse(arr[i])];

                        if(row == null)
                            break;
                    }
                    if(row == null)
                        return;

                    if ( parts[0].Equals( "RowDblClick" ) )
                        this.OnDblClick( row, null, null );
                    else
                        this.OnClick( row, null, null );
                }
                return;

                case "CellDblClick":
                case "CellClick":
                {
                    string[] arr = this.ExtractRowPath( parts[1] );

                    int rowNo = System.Int32.Parse( arr[ 0 ] );

                    row = lo.Grid.Rows[rowNo];
                    if(row == null)
                        return;

                    for(int i = 1 ; i < arr.Length -1; i++)
                    {
                        row = row.Rows[System.Int32.Parse(arr[i])];

                        if(row == null)
                            break;
                    }
                    if (row == null)
                        return;

                    cell = row.Cells[System.Int32.Parse(arr[arr.Length - 1])];
                    if(cell == null)
                        return;

                    if ( parts[0].Equals( "CellDblClick" ) )
                        this.OnDblClick( null, null, cell );
                    else
                        this.OnClick( null, null, cell );
                }
                return;
            }
        }

		/// <summary>
		/// This method will Reset the Rows client rows.
		/// </summary>
		private void ResetRows()
		{
            this.lo.SelectedCells.Clear();
            this.lo.SelectedRows.Clear();
            this.lo.SelectedColumns.Clear();
            this.lo.scrollLeft = 0;
            this.lo.scrollTop = 0;

			// Must set these to null.
			this.lo.ActiveCell = null;
			this.lo.ActiveRow  = null;

			// Each time we reset the rows, make sure we clear the ViewSate variable.
			this._value = "";
			if ( this.lo.Pager.AllowPaging == true )
				this.lo.Pager.CurrentPageIndex = 1;
		}

		/// <summary>
		/// This method will clear the changed rows.
		/// </summary>
		/// <param name="rows">RowsCollection</param>
		private void ClearChangedRows(RowsCollection rows)
		{
			if( rows == null )
				return;
			foreach(UltraGridRow row in rows)
			{
				if( row.Selected == true )
					row.Selected = false;
				if( row.Expanded == true )
					row.Expanded = false;
				if( row.Rows.Count > 0 )
					ClearChangedRows(row.Rows);
			}
		}

		/// <summary>
		/// This method will cancel all the editing on rows.
		/// </summary>
		/// <param name="rows">The rows.</param>
		private void cancelEditRows(RowsCollection rows)
		{
			foreach(UltraGridRow row in rows)
			{
				if(row.DataChanged != DataChanged.Unchanged)
				{
					row.DataChanged = DataChanged.Unchanged;
					for(int i=0; i< row.Cells.Count; i++)
						row.Cells[i].DataChanged = false;
				}
				if(row.Rows.Count != 0)
					cancelEditRows(row.Rows);
			}
		}

		/// <summary>
		/// This method will be called when the Post Back is done with the Server.
		/// </summary>
		/// <param name="postDataKey">The post data key.</param>
		/// <param name="values">The post data.</param>
		/// <returns>True or false.</returns>
		public bool LoadPostData( String postDataKey, System.Collections.Specialized.NameValueCollection values )
		{
			lo.Name = this.UniqueID;
			lo.Name = lo.Name.Replace(":", "");
			lo.Name = lo.Name.Replace("_", "x");
			this._value = values[lo.Name];
			this._eventArguments = values["__EVENTARGUMENT"];

           if ( this._value != null && this._value.Length > 0 )
			{
				this._valueXml = new XmlDocument();
				this._valueXml.XmlResolver = null;
				try
				{
					this._valueXml.LoadXml(HttpUtility.UrlDecode(this._value).Trim());
				}
				catch ( Exception e )
				{
                    throw new Exception(e.Message);
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Applies the attribtues for postback values that are selective.
		/// </summary>
		/// <param name="attrList">The list of attributes that needs to be applied/</param>
		internal void ApplyPostBackAttribute( string attrList )
		{
			if ( this._valueXml == null || attrList == null || attrList.Length == 0 || this._valueXml.ChildNodes.Count == 0 )
				return;

			// Applies all the Attributes in the filter list.
			String[] AList = attrList.Split( new Char[] { ';' } );
			
			// Store the ChildNodes of UltraGrid.Client node in AttributeList
			XmlNodeList attrNodes = (this._valueXml.ChildNodes[0]).ChildNodes;

			for( int j = 0; j < attrNodes.Count; j++ )
			{
				XmlNode Attr = attrNodes[j];

				bool deleteAttr = false;
				for( int i = 0; i < AList.Length; i++ )
				{
					if( Attr.Name == AList[i] )
					{
						switch( AList[i] )
						{
								// ExpandedRows/CollapsedRows
							case "ExpandedRows":
							case "CollapsedRows":
							{
								// GET a list of all expanded and collapsed rows from post data.
								XmlNodeList rowsList = Attr.ChildNodes;
								for( int irows = 0, nrows = rowsList.Count; irows < nrows; irows++ )
								{
									string[] arr =
										this.ExtractRowPath( rowsList[ irows ].Name +
										( 
													( rowsList[ irows ].Attributes[ "level" ] != null ) ?
														( (char) 5 ) + rowsList[ irows ].Attributes[ "level" ].Value : 
														""
											  ) );
									
									int rowNo = System.Int32.Parse( arr[ 0 ] );

									if ( !lo.EnableInternalRowsManagement && lo.Pager.AllowPaging && lo.Pager.CurrentPageIndex > 0 )
										rowNo += ( lo.Pager.CurrentPageIndex - 1 ) * lo.Pager.PageSize;

									UltraGridRow ugRow = this.lo.Rows[ rowNo ];
									if(ugRow == null)
										continue;

									for(int k = 1 ; k < arr.Length ; k++)
									{
										ugRow = ugRow.Rows[System.Int32.Parse(arr[k])];

										if(ugRow == null)
											break;
									}

									if ( ugRow != null )
									{
										// call OnExpandRow/OnColapseRow events
										if ( AList[i].Equals("ExpandedRows") )
										{
											if ( ! ugRow.Expanded && ! this.OnExpandRow( ugRow ) )
												ugRow.Expanded = true;
										}
										else
										{
											if ( ugRow.Expanded && ! OnCollapseRow( ugRow ) )
												ugRow.Expanded = false;
										}
									}
								}
							}
								break;
						}
					}
				}
                
				if (deleteAttr)
					this._valueXml.ChildNodes[0].RemoveChild(attrNodes[j]);
			}
		}

        /// <summary>
        /// Gets the changed cell and the changed value as a ChangedCellPair object.  
        /// If column and cell parameters are specified then only changes in teh specified column are returened
        /// otherwise any last changed value is returned
        /// </summary>
        /// <param name="column">UltraGridColumn to get the changed value from</param>
        /// <param name="cell">UltraGridCell that was previously changed</param>
        /// <returns>ChangedCellPair that represents changed cell and changed value</returns>
        internal ChangedCellPair GetChangedPostBackValue(UltraGridColumn column, UltraGridCell cell)
        {
            if (this._valueXml == null || this._valueXml.ChildNodes.Count == 0)
                return null;

            // Store the ChildNodes of UltraGrid.Client node in AttributeList
            XmlNodeList attrNodes = (this._valueXml.ChildNodes[0]).ChildNodes;

            for (int j = 0; j < attrNodes.Count; j++)
            {
                XmlNode changedCellNode = attrNodes[j];

                switch (changedCellNode.Name)
                {
                    // ChangedCells
                    case "ChangedCells":
                        {
                            // GET a list of all changed cells from post data.
                            XmlNodeList cellsList = changedCellNode.ChildNodes;

                            for (int irows = 0, nrows = cellsList.Count; irows < nrows; irows++)
                            {
                                string[] arr =
                                    this.ExtractRowPath(cellsList[irows].Name +
                                    (
                                    (cellsList[irows].Attributes["level"] != null) ?
                                    ((char)5) + cellsList[irows].Attributes["level"].Value :
                                    ""
                                    ));
                                int rowNo = System.Int32.Parse(arr[0]);

                                UltraGridRow row = this.lo.Grid.Rows[rowNo];
                                if (row == null)
                                    continue;

                                for (int i = 1; i < arr.Length - 1; i++)
                                {
                                    row = row.Rows[System.Int32.Parse(arr[i])];

                                    if (row == null)
                                        break;
                                }
                                if (row == null)
                                    continue;
                                UltraGridCell currentCell = row.Cells[System.Int32.Parse(arr[arr.Length - 1])];
                                if (currentCell == null)
                                    break;
                                if (currentCell.Column == column)
                                {
                                    // if cell is supplied that it has to equal to the cell where change was made
                                    if (cell != null && !object.ReferenceEquals(cell, currentCell))
                                        continue;
                                    else
                                    {
                                        // when cell is supplied than next time search must start from one cell after
                                        if (cell != null)
                                            cell = null;
                                        else
                                            // in other case return changed cell and value
                                            return new ChangedCellPair(currentCell,cellsList[irows].Attributes["value"].Value);
                                    }
                                }
                            }
                        }
                        break;
                }
            }

            return null;
        }

        private string [] ExtractRowPath(string rowValue)
        {
            StringBuilder sb = new StringBuilder(256);
            string[] rowValueParts = rowValue.Split( (char) 5);

            string[] rowPath;
            if (rowValueParts.Length > 1)
            {
                sb.Remove(0, sb.Length);
                sb.Append(rowValueParts[1]);
                rowPath = sb.ToString().Split(new char[] { '_' });

                if(lo.Pager.AllowPaging && lo.EnableInternalRowsManagement && !lo.Pager.AllowCustomPaging && lo.Pager.CurrentPageIndex > 1)
                    rowPath[0] = (int.Parse(rowPath[0]) + (lo.Pager.CurrentPageIndex - 1) * lo.Pager.PageSize).ToString();
            }
            else
            {
                string[] splittedRowValue = SplitName(rowValueParts[0], this.lo.Name, new char[1] { '_' });

                if (splittedRowValue.Length < 3)
                    return null;

                string[] rowIDs = new String[splittedRowValue.Length-2];
				for ( int i=0,len=rowIDs.Length;i<len;i++)
					rowIDs[i] = splittedRowValue[i+2];
				rowPath = rowIDs;
			}
            return rowPath;
        }

		/// <summary>
		/// Given a specical row system ID that is sent down as the DOM along with the response, this
		/// method will resolve the row path to the UltraWebGrid.UltraGridRow object. Although it is public,
		/// it should NOT be externally public. Overloaded to add fparent is on indicating that the path should end at
		/// the parent.
		/// </summary>
		/// <param name="rowID"></param>
		/// <param name="lAttr">The attribute for columns if any, as in the case of GroupByRows' collections.</param>
		/// <param name="fParent">If on, indicates that the row to search for is the parent. 
		/// This is primarily used in adding rows to the collection, where the new row has to be added
		/// in the rows collection of the parent.</param>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public UltraGridRow ResolveRowPath( string rowID, XmlNode lAttr, bool fParent )
		{
			if( lAttr != null )
				rowID += ((char)5);
			
			if( lAttr != null )
				rowID += lAttr.Value;

			string[] rowIDs = ExtractRowPath(rowID);

			int rowIDsLen = rowIDs.Length;
			if (lo.Rows.Count == 0 && rowIDsLen > 1)
			{
				// there shouldnt be any rows and if we are expanding any blocks, 
				// something is wrong and we need to return
				return null;
			}

			int rowCounter = Convert.ToInt32( rowIDs[ 0 ] );

			UltraGridRow row = null;

			if (rowIDsLen > 1 || fParent == false)
			{
				row = lo.Rows[rowCounter];
			}

			// if we are returning the parent we dont have
			// to go to the last element in the list.
			if (fParent)
				rowIDsLen--;

			for ( int i = 1 ; ( row != null ) && i < rowIDsLen ; i++ )
				row = row.Rows[Convert.ToInt32( rowIDs[ i ] )];

			return row;
		}

		/// <summary>
		/// This method is called to sort the Pending deletions and the rows with bad paths are deleted. this 
		/// makes sure that the child rows go down before the parent gets deleted. If we have a
		/// situation where we are propogating the deletion through the hierarchy, this method helps
		/// us to make sure that the child rows go down before we can delete the parent rows.
		/// </summary>
		/// <param name="varAr">This is the XML node that identifies the deleted rows.</param>
		/// <returns>This is the same as the input parameter.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public XmlNode SortPendingDeletions( XmlNode varAr )
		{
			if( varAr != null && varAr.Name.Equals("DeletedRows"))
			{
				XmlNodeList rows = varAr.ChildNodes;
				bool blnImproved = true;
				while( blnImproved && rows.Count > 1 )
				{
					blnImproved = false;
					for( int i=0, len=rows.Count - 1; i < len; i++ )
					{
						string[] x = ExtractRowPath(rows[i].Name + (rows[i].Attributes["level"] != null ? ((char)5) + rows[i].Attributes["level"].Value : string.Empty));
						string[] y = ExtractRowPath(rows[i+1].Name + (rows[i+1].Attributes["level"] != null ? ((char)5) + rows[i+1].Attributes["level"].Value : string.Empty));
						if (x.Length < y.Length)
						{
							blnImproved = true;
							XmlNode t = varAr.RemoveChild(rows[i]);
							varAr.InsertAfter(t, rows[i]);
						}
						else
							if (x.Length == y.Length)
						{
							for( int j=0; j < x.Length; j++ )
							{
								if( Convert.ToInt32( x[ j ] ) < Convert.ToInt32( y[ j ] ) )
								{
									blnImproved = true;
									XmlNode t = varAr.RemoveChild(rows[i]);
									varAr.InsertAfter(t, rows[i]);
									break;
								}
								else
									if( Convert.ToInt32( x[ j ] ) > Convert.ToInt32( y[ j ] ) )
									break;
							}
						}
					}
				}
			}
			else
				varAr = null;

			return varAr;
		}

		/// <summary>
		/// This method will apply the pending deletions on rows.
		/// </summary>
		/// <param name="row">Row to Delete</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ApplyPendingDeletion( UltraGridRow row )
		{
			DataChanged originalDataChanged = row.DataChanged;
			row.DataChanged = DataChanged.Deleted;

			bool cancel = false;
			cancel = OnDeleteRow(row);

			if(cancel == false)
				cancel = OnDeleteRowBatch(row);

			if ( cancel == false )
			{
				if ( this.lo.ActiveRow == row )
					this.lo.ActiveRow = null;

				if ( this.lo.ActiveCell != null && this.lo.ActiveCell.Row == row )
					this.lo.ActiveCell = null;

                if (lo.SelectedRows.Contains(row))
                    this.lo.SelectedRows.Remove(row);

				row.ParentCollection.Remove( row );
			}
			else
			{
				row.DataChanged = originalDataChanged;
			}

			return (!cancel);
		}

		/// <summary>
		/// This method will apply the pending insertions on rows.
		/// </summary>
		/// <returns>Added UltraGridRow</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public UltraGridRow ApplyPendingInsertion( UltraGridRow row , bool insOverride, int insIndex )
		{
			// Determine where to put the new Row
			RowsCollection rows;
			bool crossPage = false;
			
			if ( row == null )
				rows = this.lo.Rows;
			else
			{
				if ( this.lo.Pager.AllowPaging == true )
				{
					crossPage = ( row.Band.Index == 0 && this.lo.EnableInternalRowsManagement && row.Index > this.lo.Pager.CurrentPageIndex * this.lo.Pager.PageSize - 1 ) ||
							( ! this.lo.EnableInternalRowsManagement && row.Index > this.lo.Pager.PageSize - 1 )  ;

					if ( crossPage )
						rows = this.lo.Rows;
					else
					{
						row.Expanded = true;
						rows = row.Rows;
					}
				}
				else
				{
					row.Expanded = true;
					rows = row.Rows;
				}
			}

            UltraGridRow newRow = new UltraGridRow(this.lo.IsTrackingViewState);
            newRow.setParentCollection( rows );
            try
            {
                if (rows.Band.Index < this.lo.Bands.Count-1)   
                {
                    newRow.Rows.Band = this.lo.Bands[rows.Band.Index + 1];
                }
            }
            catch (NullReferenceException) // trying to insert into a band that doesn't exist
            {
                throw new InvalidOperationException(string.Format(SR.GetString("LE_InsertIntoNullBand"), SR.GetString("Band"), lo.Bands.Count));
            }

			UltraGridCell cell;
			for ( int j = 0, len=rows.Band.Columns.Count; j < len; j++ )
			{
				cell = new UltraGridCell();
                newRow.Cells.Add( cell ); 
			    cell.Value = cell.Column.DefaultValue;
                cell.DataChanged = true;
            }

			newRow.DataChanged = DataChanged.Added;
            if ( crossPage && row != null || insOverride )
				rows.Insert ( (insIndex==-1)?row.Index:insIndex, newRow );
			else
				rows.Add(newRow, true, false);

			bool cancel = false;
			cancel = OnAddRow(newRow);

			if (cancel == false)
				cancel = OnAddRowBatch(newRow);

			if (cancel)
            {
				rows.Remove(newRow);
                newRow = null;
            }

			return newRow;
		}

		private UltraGridRow ApplyPendingInsertion( UltraGridRow row )
		{
			// put some protection around this method in case
			// the targeted band to insert into doesn't exist
			try
			{
				return ApplyPendingInsertion( row , false, -1);
			}
			catch (InvalidOperationException)
			{
				return null;
			}
		}

		/// <summary>
		/// This method handles the Post back Events and processes the DOM.
		/// </summary>
		public virtual void RaisePostDataChangedEvent()
		{
			// Each postback's batch (GetBatchUpdates) holds only its own changes.
			cancelEditRows(this.lo.Rows);
			// Store some data types for later use
			System.Collections.Hashtable dataTypes = new System.Collections.Hashtable(30, 0.5f);
			bool selectedRowsChanged = false;
			bool selectedCellsChanged = false;
			bool selectedColumnsChanged = false;
			bool gridUpdated = false;
			dataTypes.Add( "System.SByte", 0 );
							dataTypes.Add( "System.Int16", 1 );
							dataTypes.Add( "System.Int32", 2 );
							dataTypes.Add( "System.Int64", 3 );
							dataTypes.Add( "System.Byte", 4 );
							dataTypes.Add( "System.UInt16", 5 );
							dataTypes.Add( "System.UInt32", 6 );
							dataTypes.Add( "System.UInt64", 7 );
							dataTypes.Add( "System.Single", 8 );
							dataTypes.Add( "System.Double", 9 );
							dataTypes.Add( "System.Decimal", 10 );
							dataTypes.Add( "System.Boolean", 11 );
							dataTypes.Add( "System.Char", 12 );
							dataTypes.Add( "System.DateTime", 13 );

			System.Collections.Hashtable actions = new System.Collections.Hashtable(30, 0.5f);
			actions.Add("SelectedRows", 0);
			actions.Add("ExpandedRows", 1);
			actions.Add("CollapsedRows", 2);
			actions.Add("DeletedRows", 3);
			actions.Add("AddedRows", 4);
			actions.Add("SelectedCells", 5);
			actions.Add("SelectedColumns", 6);
			actions.Add("ResizedColumns", 7);
			actions.Add("ResizedRows", 8);
			actions.Add("ScrollLeft", 9);
			actions.Add("ScrollTop", 10);
			actions.Add("ActiveCell", 11);
			actions.Add("ActiveRow", 12);
			actions.Add("ChangedCells", 13);
			actions.Add("SortedColumns", 14);

			// Created temporary collections to store the state
			//
			SelectedRowsCollection tmpSelectedRows = this.lo.SelectedRows;
			SelectedCellsCollection tmpSelectedCells = this.lo.SelectedCells;
			SelectedColsCollection tmpSelectedCols = this.lo.SelectedColumns;

			lo.selectedRows = new SelectedRowsCollection( lo );
			lo.selectedCells = new SelectedCellsCollection( lo );
			lo.selectedColumns = new SelectedColsCollection( lo );

			// Store the ChildNodes of UltraGrid.Client node in AttributeList
			XmlNodeList Attrs = (this._valueXml.ChildNodes[0]).ChildNodes;

			for(int j=0;j<Attrs.Count;j++)
			{
				XmlNode Attr = Attrs[j];
				object action = actions[Attr.Name];
				if (action == null)
					continue;

				switch((int)action)
				{
						// SelectedRows
						// ExpandedRows
						// CollapsedRows
						// DeletedRows
					case 0:
					case 1:
					case 2:
					case 3:
					{
						if (this.lo.Rows.Count == 0)
							break;

						// GET a list of all expanded and collapsed rows from post data.
						XmlNodeList rowsList = Attr.ChildNodes;

						// To avoid mucking with the rows we sort pending changes to deletion and make
						// sure we delete most depth rows first
						XmlNode sNode = this.SortPendingDeletions(Attr);
						if(null != sNode)
							rowsList = sNode.ChildNodes;

						for (int irows = 0, nrows = rowsList.Count; irows < nrows; irows++)
						{
							XmlNode rowNode = rowsList[irows];

							UltraGridRow row =
								this.ResolveRowPath( rowNode.Name, rowNode.Attributes["level"], false );

							if ( row == null )
								continue;

							switch(Attr.Name)
							{
								// SelectedRows
								case "SelectedRows":
									row.Selected = true;
									if ( !tmpSelectedRows.Contains( row ) )
									{
										selectedRowsChanged = true;
									}
									break;
								case "UnSelectedRows":
									row.Selected = false;
									break;
									// ExpandedRows
								case "ExpandedRows":
									if ( row.Expanded == false )
									{
										// Call OnExpandRow event hanlder
										if ( this.OnExpandRow( row ) == false )
										{
											row.Expanded = true;

											if ( this.lo.LoadOnDemand == LoadOnDemand.Manual &&
												! row.HasChildRows )
												this.OnDemandLoad( row );
										}
									}
									break;
									// CollapsedRows
								case "CollapsedRows":
									if ( row.Expanded == true )
									{
										if ( this.OnCollapseRow( row ) == false )
											row.Expanded = false;
									}
									break;
									// DeletedRows
								case "DeletedRows":
									if ( this.ApplyPendingDeletion(row))
										gridUpdated = true;
									break;
							}
						}

						if ( tmpSelectedRows.Count != this.lo.SelectedRows.Count )
							selectedRowsChanged = true;

                         if(Attr.Name.Equals("DeletedRows") && ( lo.EnableInternalRowsManagement || !lo.Pager.AllowPaging) )
						{
                            // Grouping must be refreshed since each DeletedRow was deleted
							this.PerformGroupRows();
                        }
					}
						break;
					
					// AddedRows
					case 4:
					{
						// loop through the elements in added rows
						XmlNodeList rows = Attr.ChildNodes;
						for(int j1=0;j1<rows.Count;j1++)
						{
							XmlNode rowData = rows[j1];

							UltraGridRow row = 
								this.ResolveRowPath( rowData.Name, rowData.Attributes["level"], true );

                            if (this.ApplyPendingInsertion(row) != null)
                                gridUpdated = true;
						}

                        // Grouping must be refreshed if there was an insertion
					    if ( this.lo.EnableInternalRowsManagement )
							this.PerformGroupRows();
					}
						break;

						// SelectedCells
					case 5:
					{
						if (this.lo.Rows.Count == 0)
							break;
						XmlNodeList cellsList = Attr.ChildNodes;
						for(int j1=0;j1<cellsList.Count;j1++)
						{
                            string[] arr =
                                this.ExtractRowPath( cellsList[ j1 ].Name + 
                            (
                                (cellsList[j1].Attributes["level"] != null) ?
                                    ( (char) 5 ) + cellsList[j1].Attributes["level"].Value : 
                                    ""
                            )
                                    );
							
							int rowNo = System.Int32.Parse( arr[ 0 ] );

							UltraGridRow row = this.lo.Grid.Rows[rowNo];
							if(row == null)
								continue;

							for(int i = 1 ; i < arr.Length - 1 ; i++)
							{
								row = row.Rows[System.Int32.Parse(arr[i])];

								if(row == null)
									break;
							}

                            if (row == null)
                                continue;

							UltraGridCell lcell = row.Cells[System.Int32.Parse(arr[arr.Length - 1])];
							if(lcell == null)
								break;

							lcell.Selected = true;
							if ( !tmpSelectedCells.Contains( lcell ) )
							{
								selectedCellsChanged = true;
							}
						}

						if ( tmpSelectedCells.Count != this.lo.SelectedCells.Count )
							selectedCellsChanged = true;
					}
						break;

						// SelectedColumns
					case 6:
                    // ResizedColumns
                    case 7:
					{
						if(this.lo.Rows.Count == 0)
							break;
						XmlNodeList cells = Attr.ChildNodes;
						for(int j1=0;j1<cells.Count;j1++)
						{
							string value = "";
							if(cells[j1].Attributes["value"] != null)
								value = cells[j1].Attributes["value"].Value;

							string[] splittedColName = SplitName(cells[j1].Name, this.lo.Name, new char[1] { '_' });

							if (splittedColName.Length < 4)
								continue;

							UltraGridColumn lcolumn = this.lo.Bands[System.Int32.Parse(splittedColName[2])].Columns[System.Int32.Parse(splittedColName[3])];
							if(lcolumn == null)
								continue;

							switch (Attr.Name)
							{
							  // SelectedCoulmns
								case "SelectedColumns": 
									lcolumn.Selected = true;
									if ( ! tmpSelectedCols.Contains ( lcolumn ) )
									{
										selectedColumnsChanged = true;
									}
									break;
							  // ResizeActivations
								case "ResizedColumns":
									if( this.OnColumnSizeChange( lcolumn, System.Int32.Parse( value ) ) == false)
										lcolumn.Width = System.Int32.Parse(value);
									break;
							}
						}

						if ( tmpSelectedCols.Count != this.lo.SelectedColumns.Count )
							selectedColumnsChanged = true;
					}
						break;

						// ResizedRows
					case 8:
					{
						if(this.lo.Rows.Count == 0)
							break;
						XmlNodeList cells = Attr.ChildNodes;
						for(int j1=0;j1<cells.Count;j1++)
						{
							string value = cells[j1].Attributes["value"].Value;
							string[] arr =
								this.ExtractRowPath( cells[ j1 ].Name +
								( 
											( cells[ j1 ].Attributes[ "level" ] != null ) ?
												( (char) 5 ) + cells[ j1 ].Attributes[ "level" ].Value : 
												""
								  ) );
							int rowNo = System.Int32.Parse( arr[ 0 ] );
							UltraGridRow row = this.lo.Grid.Rows[rowNo];
							if(row == null)
								continue;
							for(int i = 1 ; i < arr.Length ; i++)
							{
								row = row.Rows[System.Int32.Parse(arr[i])];

								if(row == null)
									break;
							}
							if ( row != null && ! OnRowSizeChange( row ) )
								row.Height = System.Int32.Parse(value);
						}
					}
						break;

						// ScrollLeft
					case 9:
						this.lo.scrollLeft = System.Int32.Parse(Attr.Attributes["value"].Value);
						break;

						// ScrollTop
					case 10:
						this.lo.scrollTop = System.Int32.Parse(Attr.Attributes["value"].Value);
						break;

						// ActiveCell
					case 11:
					{
						if(this.lo.Rows.Count == 0)
							break;

						string[] arr =
							this.ExtractRowPath( Attr.Attributes["value"].Value +
							( 
										( Attr.Attributes[ "level" ] != null ) ?
											( (char) 5 ) + Attr.Attributes[ "level" ].Value : 
											""
							  ) );
						
						int rowNo = System.Int32.Parse( arr[ 0 ] );

						UltraGridRow lrow = this.lo.Grid.Rows[rowNo];
						if(lrow == null)
							break;

						for(int i = 1 ; i < arr.Length - 1 ; i++)
						{
							lrow = lrow.Rows[System.Int32.Parse(arr[i])];

							if(lrow == null)
								break;
						}

                        if (lrow == null)
                            break;

						UltraGridCell lcell = lrow.Cells[System.Int32.Parse(arr[arr.Length - 1])];
						if(lcell == null)
							break;

						// Call the ActiveCellChanged event handler
						if ( this.lo.ActiveCell != lcell &&
							! ( this.OnActiveCellChange ( lcell ) || 
							( lcell.Row != this.lo.ActiveRow
							&&  this.OnActiveRowChange ( lcell.Row ) ) ) )
						{
							this.lo.ActiveCell = lcell;
						}
					}
						break;
						// ActiveRow
					case 12:
					{
						if(this.lo.Rows.Count == 0)
							break;

						string[] arr =
							this.ExtractRowPath( Attr.Attributes["value"].Value +
							( 
										( Attr.Attributes[ "level" ] != null ) ?
											( (char) 5 ) + Attr.Attributes[ "level" ].Value : 
											""
							  ) );
						
						int rowNo = System.Int32.Parse( arr[ 0 ] );

						UltraGridRow lrow = this.lo.Grid.Rows[rowNo];
						if(lrow == null)
							break;

                        for (int i = 1; i < arr.Length; i++)
                        {
                            lrow = lrow.Rows[System.Int32.Parse(arr[i])];

                            if (lrow == null)
                                break;
                        }
                        if (lrow == null)
                            break;

						if ( lrow != this.lo.ActiveRow || this.lo.ActiveCell != null )
						{
							// Call the ActiveCellChanged event handler
							if ( this.lo.ActiveCell == null || ! this.OnActiveCellChange( null ) )
							{
                                UltraGridRow tempOldRow = this.lo.ActiveRow;
                                if (tempOldRow == null && this.lo.ActiveCell != null)
                                    tempOldRow = this.lo.ActiveCell.Row;

								this.lo.ActiveCell = null;

								// Call the ActiveRowChange event handler
								bool cancel = false;
								if ( lrow != tempOldRow )
									cancel = this.OnActiveRowChange( lrow );

								if ( ! cancel )
									this.lo.ActiveRow = lrow;
							}
						}
					}
						break;
						// ChangedCells
					case 13:
					{
						if( this.lo.Rows.Count == 0)
							break;

						// GET a list of all changed cells from post data.
						XmlNodeList cellsList = Attr.ChildNodes;
                        
						for(int j1=0;j1<cellsList.Count;j1++)
						{
							string cellValue = "";
							if(cellsList[j1].Attributes["value"] != null)
								cellValue = cellsList[j1].Attributes["value"].Value;
							
							string[] arr =
								this.ExtractRowPath( cellsList[ j1 ].Name +
								( 
											( cellsList[ j1 ].Attributes[ "level" ] != null ) ?
												( (char) 5 ) + cellsList[ j1 ].Attributes[ "level" ].Value : 
												""
								  ) );
							
							int rowNo = System.Int32.Parse( arr[ 0 ] );

							UltraGridRow row = this.lo.Grid.Rows[rowNo];
							if(row == null)
								continue;

							for(int i = 1 ; i < arr.Length - 1 ; i++)
							{
								row = row.Rows[System.Int32.Parse(arr[i])];

								if(row == null)
									break;
							}
							
							if ( row == null )
								continue;

							UltraGridCell cell = row.Cells[System.Int32.Parse(arr[arr.Length - 1])];
							if(cell == null)
								break;

							while(true)
							{
								object oldValue = cell.Value;
								object dataTypeIndex = dataTypes[cell.Column.DataType.ToString()];
								switch(dataTypeIndex == null ? "" : dataTypeIndex.ToString())
								{
									case "0":
									{
										try
										{
											if( cell.Column.Type == ColumnType.CheckBox && ( cellValue.Equals("true") || cellValue.Equals("false") ) )
												cell.Value = (sbyte)(cellValue.Equals("true")?1:0);
											else if( ( cellValue.Length == 0 || cellValue.Equals( cell.Column.NullTextResolved )) && cell.Column.AllowNull )
												cell.Value = null;	
											else
												cell.Value = Convert.ToSByte( cellValue );
										}
										catch ( FormatException )
										{
											cell.Value = System.SByte.Parse ( "0" );
										}
										catch ( OverflowException )
										{
											cell.Value = System.SByte.Parse ( "0" );
										}
										catch ( ArgumentException )
										{
											cell.Value = System.SByte.Parse ( "0" );
										}
										catch ( InvalidCastException )
										{
											cell.Value = System.SByte.Parse ( "0" );
										}
									}
										break;

									case "1":
									{
										try
										{
											if( cell.Column.Type == ColumnType.CheckBox && ( cellValue.Equals("true") || cellValue.Equals("false") ) )
												cell.Value = (short)(cellValue.Equals("true")?1:0);
											else if( ( cellValue.Length == 0 || cellValue.Equals( cell.Column.NullTextResolved )) && cell.Column.AllowNull )
												cell.Value = null;	
											else
												cell.Value = Convert.ToInt16( cellValue );
										}
										catch ( FormatException )
										{
											cell.Value = System.Int16.Parse ( "0" );
										}
										catch ( OverflowException )
										{
											cell.Value = System.Int16.Parse ( "0" );
										}
										catch ( ArgumentException )
										{
											cell.Value = System.Int16.Parse ( "0" );
										}
										catch ( InvalidCastException )
										{
											cell.Value = System.Int16.Parse ( "0" );
										}
									}
										break;
										
									case "2":
									{
										try
										{
											if( cell.Column.Type == ColumnType.CheckBox && ( cellValue.Equals("true") || cellValue.Equals("false") ) )
												cell.Value = (cellValue.Equals("true")?1:0);
											else if( ( cellValue.Length == 0 || cellValue.Equals( cell.Column.NullTextResolved )) && cell.Column.AllowNull )
												cell.Value = null;	
											else
												cell.Value = Convert.ToInt32( cellValue );
										}
										catch ( FormatException )
										{
											cell.Value = System.Int32.Parse ( "0" );
										}
										catch ( OverflowException )
										{
											cell.Value = System.Int32.Parse ( "0" );
										}
										catch ( ArgumentException )
										{
											cell.Value = System.Int32.Parse ( "0" );
										}
										catch ( InvalidCastException )
										{
											cell.Value = System.Int32.Parse ( "0" );
										}
									}
										break;

									case "3":
									{
										try
										{
											if( cell.Column.Type == ColumnType.CheckBox && ( cellValue.Equals("true") || cellValue.Equals("false") ) )
												cell.Value = (long)(cellValue.Equals("true")?1:0);
											else if( ( cellValue.Length == 0 || cellValue.Equals( cell.Column.NullTextResolved )) && cell.Column.AllowNull )
												cell.Value = null;	
											else
												cell.Value = Convert.ToInt64( cellValue );
										}
										catch ( FormatException )
										{
											cell.Value = System.Int64.Parse ( "0" );
										}
										catch ( OverflowException )
										{
											cell.Value = System.Int64.Parse ( "0" );
										}
										catch ( ArgumentException )
										{
											cell.Value = System.Int64.Parse ( "0" );
										}
										catch ( InvalidCastException )
										{
											cell.Value = System.Int64.Parse ( "0" );
										}
									}
										break;

									case "4":
									{
										try
										{
											if( cell.Column.Type == ColumnType.CheckBox && ( cellValue.Equals("true") || cellValue.Equals("false") ) )
												cell.Value = (byte)(cellValue.Equals("true")?1:0);
											else if( ( cellValue.Length == 0 || cellValue.Equals( cell.Column.NullTextResolved )) && cell.Column.AllowNull )
												cell.Value = null;	
											else
												cell.Value = Convert.ToByte( cellValue );
										}
										catch ( FormatException )
										{
											cell.Value = System.Byte.Parse ( "0" );
										}
										catch ( OverflowException )
										{
											cell.Value = System.Byte.Parse ( "0" );
										}
										catch ( ArgumentException )
										{
											cell.Value = System.Byte.Parse ( "0" );
										}
										catch ( InvalidCastException )
										{
											cell.Value = System.Byte.Parse ( "0" );
										}
									}
										break;

									case "5":
									{
										try
										{
											if( cell.Column.Type == ColumnType.CheckBox && ( cellValue.Equals("true") || cellValue.Equals("false") ) )
												cell.Value = (ushort)(cellValue.Equals("true")?1:0);
											else if( ( cellValue.Length == 0 || cellValue.Equals( cell.Column.NullTextResolved )) && cell.Column.AllowNull )
												cell.Value = null;	
											else
												cell.Value = Convert.ToUInt16( cellValue );
										}
										catch ( FormatException )
										{
											cell.Value = System.UInt16.Parse ( "0" );
										}
										catch ( OverflowException )
										{
											cell.Value = System.UInt16.Parse ( "0" );
										}
										catch ( ArgumentException )
										{
											cell.Value = System.UInt16.Parse ( "0" );
										}
										catch ( InvalidCastException )
										{
											cell.Value = System.UInt16.Parse ( "0" );
										}
									}
										break;

									case "6":
									{
										try
										{
											if( cell.Column.Type == ColumnType.CheckBox && ( cellValue.Equals("true") || cellValue.Equals("false") ) )
												cell.Value = (uint)(cellValue.Equals("true")?1:0);
											else if( ( cellValue.Length == 0 || cellValue.Equals( cell.Column.NullTextResolved )) && cell.Column.AllowNull )
												cell.Value = null;	
											else
												cell.Value = Convert.ToUInt32( cellValue );
										}
										catch ( FormatException )
										{
											cell.Value = System.UInt32.Parse ( "0" );
										}
										catch ( OverflowException )
										{
											cell.Value = System.UInt32.Parse ( "0" );
										}
										catch ( ArgumentException )
										{
											cell.Value = System.UInt32.Parse ( "0" );
										}
										catch ( InvalidCastException )
										{
											cell.Value = System.UInt32.Parse ( "0" );
										}
									}
										break;

									case "7":
									{
										try
										{
											if( cell.Column.Type == ColumnType.CheckBox && ( cellValue.Equals("true") || cellValue.Equals("false") ) )
												cell.Value = (ulong)(cellValue.Equals("true")?1:0);
											else if( ( cellValue.Length == 0 || cellValue.Equals( cell.Column.NullTextResolved )) && cell.Column.AllowNull )
												cell.Value = null;	
											else
												cell.Value = Convert.ToUInt64( cellValue );
										}
										catch ( FormatException )
										{
											cell.Value = System.UInt64.Parse ( "0" );
										}
										catch ( OverflowException )
										{
											cell.Value = System.UInt64.Parse ( "0" );
										}
										catch ( ArgumentException )
										{
											cell.Value = System.UInt64.Parse ( "0" );
										}
										catch ( InvalidCastException )
										{
											cell.Value = System.UInt64.Parse ( "0" );
										}
									}
										break;

									case "8":
									{
										try
										{
											if( cell.Column.Type == ColumnType.CheckBox && ( cellValue.Equals("true") || cellValue.Equals("false") ) )
												cell.Value = (float)(cellValue.Equals("true")?1:0);
											else if( ( cellValue.Length == 0 || cellValue.Equals( cell.Column.NullTextResolved )) && cell.Column.AllowNull )
												cell.Value = null;	
											else
												cell.Value = Convert.ToSingle( cellValue );
										}
										catch ( FormatException )
										{
											cell.Value = System.Single.Parse ( "0.0" );
										}
										catch ( OverflowException )
										{
											cell.Value = System.Single.Parse ( "0.0" );
										}
										catch ( ArgumentException )
										{
											cell.Value = System.Single.Parse ( "0.0" );
										}
										catch ( InvalidCastException )
										{
											cell.Value = System.Single.Parse ( "0.0" );
										}
									}
										break;

									case "9":
									{
										try
										{
											if( cell.Column.Type == ColumnType.CheckBox && ( cellValue.Equals("true") || cellValue.Equals("false") ) )
												cell.Value = (double)(cellValue.Equals("true")?1:0);
											else if( ( cellValue.Length == 0 || cellValue.Equals( cell.Column.NullTextResolved )) && cell.Column.AllowNull )
												cell.Value = null;	
											else
												cell.Value = Convert.ToDouble( cellValue );
										}
										catch ( FormatException )
										{
											cell.Value = System.Double.Parse ( "0.0" );
										}
										catch ( OverflowException )
										{
											cell.Value = System.Double.Parse ( "0.0" );
										}
										catch ( ArgumentException )
										{
											cell.Value = System.Double.Parse ( "0.0" );
										}
										catch ( InvalidCastException )
										{
											cell.Value = System.Double.Parse ( "0.0" );
										}
									}
										break;

									case "10":
									{
										try
										{
											if( cell.Column.Type == ColumnType.CheckBox && ( cellValue.Equals("true") || cellValue.Equals("false") ) )
												cell.Value = (decimal)(cellValue.Equals("true")?1:0);
											else if( ( cellValue.Length == 0 || cellValue.Equals( cell.Column.NullTextResolved )) && cell.Column.AllowNull )
												cell.Value = null;	
											else
												cell.Value = Convert.ToDecimal( cellValue );
										}
										catch ( FormatException )
										{
											cell.Value = System.Decimal.Parse ( "0" );
										}
										catch ( OverflowException )
										{
											cell.Value = System.Decimal.Parse ( "0" );
										}
										catch ( ArgumentException )
										{
											cell.Value = System.Decimal.Parse ( "0" );
										}
										catch ( InvalidCastException )
										{
											cell.Value = System.Decimal.Parse ( "0" );
										}
									}
										break;

									case "11":
									{
										try
										{
											if( ( cellValue.Length == 0 || cellValue.Equals( cell.Column.NullTextResolved )) && cell.Column.AllowNull )
												cell.Value = null;	
											else
												cell.Value = Convert.ToBoolean( cellValue );
										}
										catch ( FormatException )
										{
											cell.Value = System.Boolean.Parse( "False" );
										}
										catch ( OverflowException )
										{
											cell.Value = System.Boolean.Parse( "False" );
										}
										catch ( ArgumentException )
										{
											cell.Value = System.Boolean.Parse( "False" );
										}
										catch ( InvalidCastException )
										{
											cell.Value = System.Boolean.Parse( "false" );
										}
									}
										break;
									case "12":
									{
										try
										{
											if( cell.Column.Type == ColumnType.CheckBox && ( cellValue.Equals("true") || cellValue.Equals("false") ) )
												cell.Value = (char)(cellValue.Equals("true")?1:0);
											else if ( ( cellValue.Length == 0 || cellValue == cell.Column.NullTextResolved ) && cell.Column.AllowNull )
												cell.Value = null;	
											else
												cell.Value = Convert.ToChar( cellValue );
										}
										catch ( FormatException )
										{
											cell.Value = System.Char.Parse( "0" );
										}
										catch ( OverflowException )
										{
											cell.Value = System.Char.Parse( "0" );
										}
										catch ( ArgumentException )
										{
											cell.Value = System.Char.Parse( "0" );
										}
										catch ( InvalidCastException )
										{
											cell.Value = System.Char.Parse( "0" );
										}
									}
										break;

									case "13":
                                        
										try
										{
											if ( ( cellValue.Length == 0 || cellValue == cell.Column.NullTextResolved ) && cell.Column.AllowNull )
												cell.Value = null;	
											else
												// Used invariant culture for string conversions so that cases
												// on non-english culture work.
												//
												cell.Value = System.DateTime.Parse( cellValue, System.Globalization.CultureInfo.CreateSpecificCulture("en-US") );
										}
										catch ( FormatException )											
										{
										}
										break;

									default:
										if( ( cellValue.Length == 0 || cellValue == cell.Column.NullTextResolved ) && cell.Column.AllowNull )
											cell.Value = null;
										else
											// Use ConvertFromBrowserFriendly method to check for common things one can do in the
											// DHTML grid to represnt values. For example typing $12.34 in the currency column
											// will be typed as is on the browser but the column will actually be looking for
											// 12.34 to set the value. Similarly for other situations where the text may common
											// but doesn't conform to what the column expcets. Override ConvertFromBrowserFriendly
											// method to do your own conversion on such strings to something appropriate for the
											// column.
											//
											cell.Text			= cell.Column.ConvertFromBrowserFriendly( cellValue );
										break;
								}

								// ------------------------------------------------------------------------------
								// Check to see if the cell has a valuelist attached to it and the matching
								// value list item has a display text that matches what the user typed in
								// on the browser. If so then reset the value to that value list item's
								// data value.
								if ( cell.Column.Type == ColumnType.DropDownList &&
									null != cell.Column.ValueList && cell.Column.ValueList.ValueListItems.Count > 0 )
								{
									for ( int valListItemsIdx = 0; valListItemsIdx < cell.Column.ValueList.ValueListItems.Count; valListItemsIdx++ )
									{
										if ( null == cell.Column.ValueList.ValueListItems[valListItemsIdx].DataValue )
											continue;
										// Either the display text should match what user typed on the browser or if the valuelist is setup
										// such that the display text and value are the same so that the value is what is displayed then
										// compare the value to what the user typed in.
										//
										if ( ( cell.Column.ValueList.DisplayStyle == ValueListDisplayStyle.DataValue &&
											cell.Column.ValueList.ValueListItems[valListItemsIdx].DataValue.ToString() == cell.Text ) ||
											( null != cell.Value &&
											cell.Column.ValueList.ValueListItems[valListItemsIdx].DataValue.ToString() == cell.Value.ToString() ) )
										{
											cell.Value = cell.Column.ValueList.ValueListItems[valListItemsIdx].DataValue;
											break;
										}
									}
								}
								// ------------------------------------------------------------------------------

								// Data was modified
								if ( ( oldValue != null && ! oldValue.Equals( cell.Value ) ) ||
									 ( oldValue == null && oldValue != cell.Value ) )
								{
									bool originalCellDataChanged = cell.DataChanged;
									DataChanged origRowDataChanged = cell.Row.DataChanged;
									cell.DataChanged = true;
									if ( cell.Row.DataChanged == DataChanged.Unchanged )
										cell.Row.DataChanged = DataChanged.Modified;

									OnUpdateCell( cell, oldValue );
									OnUpdateCellBatch( cell, oldValue );

									// In the event handler the value may have been cancelled, in which case we
									// must restore the dataChanged state.
									//
									if ( object.Equals( oldValue, cell.Value ) )
									{
										cell.DataChanged = originalCellDataChanged;
										cell.Row.DataChanged = origRowDataChanged;
									}
									else
                                        gridUpdated = true;

									// Make sure we resync the CellItem in a templated column.
									//
									if ( cell.Column is TemplatedColumn )
									{
										TemplatedColumn templatedColumn = (TemplatedColumn)cell.Column;

										if ( null != templatedColumn.CellTemplate &&
											-1 != cell.CellItemIndex && 
											null != templatedColumn.CellItems &&
											templatedColumn.CellItems.Count > cell.CellItemIndex )
											((CellItem)templatedColumn.CellItems[cell.CellItemIndex]).DataBind();
									}
								}

								
								if ( cell.Column == null || ( ! cell.Column.MergeCells ) || cell.Row.NextRow == null || cell.Row.DataChanged == DataChanged.Added )
									break;

								if ( this.lo.ViewType == ViewType.Flat || ! cell.Row.HasChildRows || cell.Row.Band.ExpandableResolved == Expandable.No )
								{
									if ( ( cell.Row.ParentCollection[cell.Row.Index+1].Cells[cell.Column.Index].Value == null &&
										oldValue == null ) || 
										( oldValue != null &&
										oldValue.Equals( cell.Row.NextRow.Cells[cell.Column.Index].Value ) ) )
									{
										cell = cell.Row.NextRow.Cells[cell.Column.Index];
										row = cell.Row;
									}
									else
										break;
								}
								else
									break;
							}// End while
						}// End foreach
					}// end ChangedCells
						break;

					case 14:
					{	XmlNodeList paths = Attr.ChildNodes;

						int prevBandNo = -1;
						int prevColNo = -1;
						
						ArrayList prevCols = new ArrayList();
						ArrayList prevSortIndicators = new ArrayList();

						// remember all the sorted columns that was before
						//
						for ( int i = 0; i < this.lo.Bands.Count; i++ )
							for ( int k = 0 ; k < this.lo.Bands[i].SortedColumns.Count ; k++ )
							{
								prevCols.Add( this.lo.Bands[i].SortedColumns[k] );
								prevSortIndicators.Add( this.lo.Bands[i].SortedColumns[k].SortIndicator );
							}

						int lastBandNoChanged = -1;
						int lastColNoChanged = -1;
						int changesCount = 0;
						UltraGridColumn lastChangedColumn = null;
						
						for(int j3=0;j3<paths.Count;j3++)
						{
							int indic = System.Int32.Parse( paths[j3].Attributes["sortIndicator"].Value );
							bool lastSorted = bool.Parse( paths[j3].Attributes["lastSorted"].Value );

							string[] splittedPath = SplitName(paths[j3].Name, this.lo.Name, new char[1] { '_' });

							if(splittedPath.Length >= 4)
							{
								lastBandNoChanged = System.Int32.Parse( splittedPath[ 2 ] );

								UltraGridBand band = this.lo.Bands[lastBandNoChanged];
                                if (band == null)
                                    continue;
								if( lastBandNoChanged != prevBandNo )
								{
									prevColNo = 0;
									prevBandNo = lastBandNoChanged;
								}
								else
								{
									prevColNo++;
								}

								int nextBandNo = -1;
								if ( j3 < paths.Count - 1 )
								{
									string[] splittedPath2 = SplitName(paths[j3 + 1].Name, this.lo.Name, new char[1] { '_' });
									nextBandNo = System.Int32.Parse( splittedPath2[ 2 ] );
								}
                                    
								// New Path
								lastColNoChanged = System.Int32.Parse( splittedPath[ 3 ] );
								UltraGridColumn lastColChanged = band.Columns[lastColNoChanged];
								
								if(lastColChanged != null )
								{
									if ( band.SortedColumns.IndexOf( lastColChanged ) != prevColNo || indic != (int)lastColChanged.SortIndicator )
									{
										if ( lastSorted )
											lastChangedColumn = lastColChanged;

										if ( band.SortedColumns.IndexOf( lastColChanged ) != prevColNo )
										{										
											if ( band.SortedColumns[ prevColNo ] != null )
											{
												if(band.SortedColumns[ prevColNo ].SortIndicator != SortIndicator.Disabled)
													band.SortedColumns[ prevColNo ].SortIndicator = SortIndicator.None;
												band.SortedColumns.RemoveAt( prevColNo );
											}

											if(lastColChanged.SortIndicator != SortIndicator.Disabled)
											{
												band.SortedColumns.Insert( prevColNo, lastColChanged );
	
												// VIEW STATE ISSUE
												lastColChanged.setPrimaryCollection(band.Columns);
											}
										}

										if(lastColChanged.SortIndicator != SortIndicator.Disabled)
											lastColChanged.SortIndicator = (SortIndicator)indic;
										
										if ( lastBandNoChanged != nextBandNo && band.SortedColumns.Count > prevColNo + 1 )
										{
											while ( band.SortedColumns[ prevColNo + 1 ] != null  )
											{
												if(band.SortedColumns[ prevColNo + 1 ].SortIndicator != SortIndicator.Disabled)
													band.SortedColumns[ prevColNo + 1 ].SortIndicator = SortIndicator.None;
												band.SortedColumns.RemoveAt( prevColNo + 1);
											}
										}
										changesCount++;
									}
								}
							}
						}// End foreach
						
						if ( changesCount > 0 )
						{
                            // Grouping must be refreshed since SortedColumns might have changed.
                            this.needPerformGroupRows = true;
							
							int oldPageIndex = this.lo.Pager.CurrentPageIndex;
							if (lo.Pager.AllowPaging)
								lo.Pager.CurrentPageIndex = 1;

							bool shiftKey = false;
							if(_eventArguments.Length > 0)
							{
								string[] args = _eventArguments.Split(':');
								if(args.Length > 1 && args[0] == "shiftKey" && args[1] == "true")
									shiftKey = true;
							}

							if (this.OnSortColumn( lastChangedColumn == null ? -1 : lastChangedColumn.Band.Index, lastChangedColumn == null ? - 1 : lastChangedColumn.Index, shiftKey))
							{
								if (lo.Pager.AllowPaging)
									lo.Pager.CurrentPageIndex = oldPageIndex;

								// Cancel
								for ( int i = 0; i < this.lo.Bands.Count; i++ )
								{
									for ( int k = 0 ; k < this.lo.Bands[i].SortedColumns.Count ; k++ )
									{
										if(this.lo.Bands[i].SortedColumns[k].SortIndicator != SortIndicator.Disabled)
											this.lo.Bands[i].SortedColumns[ k ].SortIndicator = SortIndicator.None;
									}
									this.lo.Bands[ i ].SortedColumns.Clear();
								}

								for ( int i = 0; i < prevCols.Count; i++ )
								{
									((UltraGridColumn)prevCols[i]).SortIndicator = (SortIndicator)prevSortIndicators[i];
									((UltraGridColumn)prevCols[i]).Band.SortedColumns.Add(((UltraGridColumn)prevCols[i]));
								}

                                // prevent group rows from being performed if internal rows management is not switched on
								if (!lo.EnableInternalRowsManagement)
									needPerformGroupRows = false;
                            }
							else
							{
								// The page should go only to the first page when sorting
								if ( lo.Pager.AllowPaging )
								{
									bool crossPage = (lo.Pager.AllowPaging && lo.Pager.AllowCustomPaging);
									
									if (crossPage)
										lo.Pager.AllowPaging = false;

									this.ResetRows();

									if (crossPage)
										lo.Pager.AllowPaging = true;
								}

								if (lo.EnableInternalRowsManagement)
									PerformGroupRows();
							}
						}

						break;
					}// end SortedColumns
				}// end switch
			}// end foreach

			if ( selectedColumnsChanged && OnSelectedColumnsChange( this.lo.SelectedColumns ) )
			{
				this.lo.SelectedColumns.Clear();

				foreach ( UltraGridColumn oldColumn in tmpSelectedCols )
					oldColumn.Selected = true;
			}

			if ( selectedCellsChanged && OnSelectedCellsChange( this.lo.SelectedCells ) )
			{
				this.lo.SelectedCells.Clear();

				foreach ( UltraGridCell oldCell in tmpSelectedCells )
					oldCell.Selected = true;
			}

			if ( selectedRowsChanged && OnSelectedRowsChange( this.lo.SelectedRows ) )
			{
				this.lo.SelectedRows.Clear();

				foreach ( UltraGridRow oldRow in tmpSelectedRows )
					oldRow.Selected = true;
			}

			if ( gridUpdated )
				this.OnUpdateGrid( this );
		}

		#region Export Ability

		/// <summary>
		/// This method is called by the data export extensibility component. It was pulled
		/// out into an interface so that the component would not be tightly coupled to
		/// the Grid. This allow external providers of this interface to be used without
		/// having to wait for a new version of the grid browser control.
		/// </summary>
		/// <param name="exporter"></param>
		[
		EditorBrowsable(EditorBrowsableState.Never)
		]
		public void Export( IUltraGridExporter exporter )
		{
			if( null == exporter )
				throw new System.ArgumentNullException( "exporter" );

			exporter.BeginExport( this.DisplayLayout, this.Rows );
			bool terminated = ! this.Rows.InternalTraverseRowsHelper( exporter );

			exporter.EndExport( terminated );
		}

		#endregion Export Ability

        /// <summary>
        /// Interface implementation that resolves the style associated
        /// with the cell
        /// </summary>
        /// <param name="cell"></param>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        GridItemStyle IResolveStyles.Resolve(UltraGridCell cell)
        {
            return this.resolver.Resolve(cell);
        }

        /// <summary>
        /// Interface implementation that resolves the style associated
        /// with the column
        /// </summary>
        /// <param name="column"></param>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        GridItemStyle IResolveStyles.Resolve(UltraGridColumn column)
        {
            return this.resolver.Resolve(column);
        }

		/// <summary>
		/// Interface implementation that resolves the applicable styleset object to
		/// use for the current context
		/// </summary>
		/// <value></value>
        StyleContext IResolveStyles.Context
        {
            get
            {
                return this.resolver != null ? this.resolver.Context : StyleContext.Default;
            }
            set
            {
                if (this.resolver != null)
                {
                    this.resolver.Context = value;
                }
            }
        }
	}
}
