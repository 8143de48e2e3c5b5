namespace Infragistics.WebUI.UltraWebGrid
{
	using System;
	using System.Collections;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.ComponentModel;
	using System.Text;
	using System.ComponentModel.Design;
	using System.Data;
	using System.Globalization;
	
	using Infragistics.WebUI.Shared;
	using Infragistics.WebUI.Design;

	/// <summary>
	/// Represents UltraGridColumn that can be serialized and used with value editor.
	/// </summary>
	public class UltraGridColumn : KeyedObjectBase, IStateManager
	{
    	internal System.ComponentModel.PropertyDescriptor propertyDescriptor;
    	private StateBag backupCopy;
		private bool _isTrackingViewState;
		private StateBag _viewState;

		internal GridItemStyle footerStyle = null;
		private GridItemStyle	footerStyleMerged = null;
		internal GridItemStyle cellButtonStyle = null;
		internal GridItemStyle	headerStyle = null;
		private GridItemStyle	headerStyleMerged = null;
		internal GridItemStyle	selectedHeaderStyle = null;
		private GridItemStyle	selectedHeaderStyleMerged = null;
		private ValueList		valueList = null;
		private GridItemStyle cellStyle = null;
		private GridItemStyle cellStyleMerged = null;
		private GridItemStyle	selectedCellStyle = null;
		private GridItemStyle	selectedCellStyleMerged = null;
		private ValidatorItemsCollection validators = null;
        internal IProvidesEmbeddableEditor editorControl = null;

		/// <summary>
		/// Initializes new instance of UltraGridColumn object
		/// </summary>
		public UltraGridColumn() 
		{
		}

		/// <summary>
		/// This constructor should not be used by user.
		/// </summary>
		/// <param name="bTrackViewState"></param>
		public UltraGridColumn(bool bTrackViewState)
		{
			// Passing true starts tracking at once, so every property set afterwards is marked
			// dirty and persisted.
			if (bTrackViewState)
			{
				TrackViewState();
			}
		}

		/// <summary>
		/// Initializes new instance of UltraGridColumn object
		/// </summary>
		/// <param name="key">Column key. This value is kept in Key property</param>
		/// <param name="columnHeaderText">Text, that is displayed in column header in Grid.</param>
		/// <param name="colType">Type, that will be created in rendering. this value is kept in Type property.</param>
		/// <param name="defaultValue">Default value for column. In case IsBound column that values means defalut value for newly added Rows that do not have 
		/// appropriate value for that.</param>
		public UltraGridColumn(string key, string columnHeaderText, ColumnType colType, object defaultValue)
		{
			Key = key;
			HeaderText = columnHeaderText;
			Type = colType;
			DefaultValue = defaultValue;
		}

		/// <summary>
		/// Key value that functions as an indentifier for the column.
		/// </summary>
		[NotifyParentPropertyAttribute(true)]
		[LocalizedCategory("LC_Data")]
		[DefaultValue(null)]
		public override string Key 
		{
			get 
			{
				// ViewState key names are what gets persisted between requests. Renaming a key
				// stops state saved under the old name from being read back.
				object key = ViewState["Key"];
				// A missing key reads as an empty string, never null.
				return ((key == null) ? String.Empty : (string)key);
			}
			set 
			{
				ViewState["Key"] = value;
			}
		}

		/// <summary>
		/// Specifies wether this column is filled with bound or unbound data (Default false)
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[DefaultValue(false)]
		public bool IsBound
		{
			get
			{
				object o = ViewState["IsBound"];
				return (o != null) && ((bool)o);
			}

			set
			{
				ViewState["IsBound"] = value;
			}
		}

		internal Type internalDataType
		{
			get 
			{
				// The stored value is a type name resolved with Type.GetType. A missing entry
				// means String.
				object o = ViewState["DataType"];
				return (o == null) ? System.Type.GetType("System.String") : System.Type.GetType((string) o);
			}
			set 
			{
				// The entry is written only when the new type's name differs from the stored one
				// or the default. Setting the same type again leaves the bag unchanged and does
				// not dirty the entry.
				string type = "System.String";
				if (ViewState["DataType"] != null)
					type = (string)ViewState["DataType"];
				if (value.ToString() != type)
				{
					ViewState["DataType"] = value.ToString();
				}
			}
		}
		
		[ReadOnly(true)]
		[LocalizedCategory("LC_Data")]
		[NotifyParentPropertyAttribute(true)]
		[DefaultValue("System.String")]
		[LocalizedDescription("LD_UltraGridColumn_M_DataType")]
		public string DataType
		{
			get
			{
				object o = ViewState["DataType"];
				return (o == null) ? "System.String" : (string) o;
			}
			set
			{
				ViewState["DataType"] = value;
			}
		}
		
		/// <summary>
		/// This property can be used by the developer to store arbitrary data associated with the column.		
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object Tag 
		{
			get 
			{
				return ViewState["Tag"];
			}
			set 
			{
				ViewState["Tag"] = value;
			}
		}

		/// <summary>
		/// Returns parent band object.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public UltraGridBand Band
		{
			get 
			{
				if (PrimaryCollection != null)
				{
					// Band is null while the column is not in a columns collection. The Resolved
					// properties, NullTextResolved, WidthResolved, Id and the Find methods
					// dereference Band without a check, so they need the column to be in a band.
					return ((ColumnsCollection)PrimaryCollection).Band;
				}
				return null;
			}
		}

		/// <summary>
		/// when set to true or yes, cell will enlarge to accomodate cell text.
		/// By default, cells in a band with a header displaying Select buttons to cover only one row.
		/// </summary>
		[DefaultValue(typeof(CellMultiline), "NotSet"), LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_UltraGridColumn_P_CellMultiline"), NotifyParentPropertyAttribute(true)]
		public CellMultiline CellMultiline 
		{
			get 
			{
				object o = ViewState["CellMultiline"];
				return (CellMultiline)((o == null) ? CellMultiline.NotSet: o);
			}
			set 
			{
				ViewState["CellMultiline"] = value;
			}
		}

		/// <summary>
		/// Indicates whether the column can be used to group data in OutlookGroupByRow mode (Default Yes)
		/// </summary>
		[DefaultValue(typeof(AllowGroupBy), "Yes"), LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_UltraGridColumn_P_AllowGroupBy"), NotifyParentPropertyAttribute(true)]
		public AllowGroupBy AllowGroupBy 
		{
			get 
			{
				object o = ViewState["AllowGroupBy"];
				return (AllowGroupBy)((o == null) ?  AllowGroupBy.Yes : o);
			}
			set 
			{
				ViewState["AllowGroupBy"] = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the default value for column. In case IsBound column that values means defalut value for newly added Rows that do not have appropriate value for that.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraGridColumn_P_DefaultValue")]
		[DefaultValue(null)]
		[NotifyParentPropertyAttribute(true)]
		public object DefaultValue 
		{
			get 
			{
				return ViewState["DefaultValue"];
			}
			set 
			{
				ViewState["DefaultValue"] = value;
			}
		}

		/// <summary>
		/// Determines if the entire column can be resized when AllowColSizing="Free".  	
		/// </summary>
		[DefaultValue(typeof(AllowSizing), "NotSet")]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraGridColumn_P_AllowResize")]
		[NotifyParentPropertyAttribute(true)]
		public AllowSizing AllowResize 
		{
			get 
			{
				object o = ViewState["AllowResize"];
				return (AllowSizing)((o == null) ? AllowSizing.NotSet : o);
			}
			set 
			{
				ViewState["AllowResize"] = value;
			}
		}

		/// <summary>
		/// Gets merged value with Band and Layout.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public AllowSizing AllowResizeResolved
		{
			get 
			{
				// Resolution order is column, then band, then layout. NotSet at one level defers
				// to the next.
				if (this.AllowResize != AllowSizing.NotSet)
					return this.AllowResize;
				if (Band.AllowColSizing != AllowSizing.NotSet)
					return Band.AllowColSizing;
				return Band.Layout.AllowColSizingDefault;
			}
		}

		/// <summary>
		/// Determines the action that occurs when the header is clicked.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraGridColumn_P_HeaderClickAction")]
		[NotifyParentPropertyAttribute(true)]
		[DefaultValue(typeof(HeaderClickAction), "NotSet")]
		public HeaderClickAction HeaderClickAction
		{
			get 
			{
				object o = ViewState["HeaderClickAction"];
				return (HeaderClickAction)((o == null) ? HeaderClickAction.NotSet : o);
			}
			set 
			{
				ViewState["HeaderClickAction"] = value;
			}
		}

		/// <summary>
		/// Gets merged value of Column, Band and Layout.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public HeaderClickAction HeaderClickActionResolved
		{
			get 
			{
				// The layout default is the fallback. An explicit column value wins over the
				// band's value.
				HeaderClickAction header = Band.Layout.HeaderClickActionDefault;

				if (this.HeaderClickAction != HeaderClickAction.NotSet)
					header = this.HeaderClickAction;
				else if (Band.HeaderClickAction != HeaderClickAction.NotSet)
					header = Band.HeaderClickAction;

				return header;
			}
		}

		/// <summary>
		/// Specifies or determines whether the text typed into the column gets converted to
		/// lowercase or uppercase.
		/// 
		/// In case of SelectList, case is only applied in case of "editable selectlist", i.e. combobox
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraGridColumn_P_Case")]
		[NotifyParentPropertyAttribute(true)]
		[DefaultValue(typeof(Case), "Unchanged")]
		public Case Case 
		{
			get 
			{
				object o = ViewState["Case"];
				return (Case)((o == null) ? Case.Unchanged : o);
			}
			set 
			{
				ViewState["Case"] = value;
			}
		}

		/// <summary>
		/// Identifies cell editing style for all cells within the column. The "Checkbox" style 
		/// displays true/false values as a checkbox. By default the this property is set to "NotSet".
		/// </summary>
		[DefaultValue(typeof(ColumnType), "NotSet")]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraGridColumn_P_Type")]
		[NotifyParentPropertyAttribute(true)]
		public ColumnType Type 
		{
			get 
			{
				object o = ViewState["ColumnType"];
				return (ColumnType)((o == null) ? ColumnType.NotSet : o);
			}
			set 
			{
				// While a WebCombo is attached to the value list, the column type is forced to
				// Custom whatever value is assigned.
				if (HasValueList && ValueList.WebCombo != null && value != ColumnType.Custom)
				{
					this.ViewState["ColumnType"] = ColumnType.Custom;
				}
				else
				{
					ViewState["ColumnType"] = value;				
				}
			}
		}

		/// <summary>
		/// Identifies the column to update in an existing database table.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraGridColumn_P_BaseColumnName")]
		[NotifyParentPropertyAttribute(true)]
		[DefaultValue(null)]
		public string BaseColumnName 
		{
			get 
			{
				object o = ViewState["BaseColumnName"];
				return (o == null) ? String.Empty : (string) o;
			}
			set 
			{
				ViewState["BaseColumnName"] = value;
			}
		}
		
		/// <summary>
		/// Determines the maximum number of characters that can be entered into the text fields of a column. By default, the FieldLen property is set to 0 (zero)
		/// which specifies an unlimited number of characters.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraGridColumn_P_FieldLen")]
		[NotifyParentPropertyAttribute(true)]
		[DefaultValue(0)]
		public int FieldLen 
		{
			get 
			{
				object o = ViewState["FieldLen"];				
				return (o == null) ? 0 : (int) o;
			}
			set 
			{
				ViewState["FieldLen"] = value;
			}
		}

		/// <summary>
		/// Specifies the default style used for rendering the header of the column identified by the column object. 
		/// </summary>
		[LocalizedCategory("LC_Headers and Footers")]
		[Editor(typeof(StyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentPropertyAttribute(true)]
		[DefaultValue(null)]
		public GridItemStyle FooterStyle 
		{
			get 
			{
				if (footerStyle == null)
				{
					footerStyle = new GridItemStyle(IsTrackingViewState);
				}
				return footerStyle;
			}
			set 
			{
				footerStyle = value;
			}
		}

		/// <summary>
		/// This property stores value, that results of merging of settings of layout, column and column footers.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		internal GridItemStyle	FooterStyleMerged
		{
			get 
			{
				if (footerStyleMerged == null)
				{
					footerStyleMerged = new GridItemStyle();
					if (HasFooterStyle)
					{
						footerStyleMerged.CopyFrom(this.FooterStyle);
					}
					// The merged style is built once and cached. Column settings are copied first,
					// and the band's merged style fills the rest only when the layout merges
					// styles. Later changes to the source styles are not reflected until the
					// cached value is replaced through the setter.
					if (Band.Layout.MergeStyles)
					{
						footerStyleMerged.MergeWith(Band.FooterStyleMerged);
					}
				}
				return footerStyleMerged;
			}
			set
			{
				footerStyleMerged = value;
			}
		}

		/// <summary>
		/// Provides information about presence of a specific member of an object.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
        public bool HasFooterStyle
        {
            get { return footerStyle != null; }
        }

		/// <summary>
		/// Returns the result of merging header settings of column, band and layout.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public GridItemStyle FooterStyleResolved
		{
			get
			{
				// The whole style object is chosen from the first level that has one; values are
				// not combined across levels.
				if (HasFooterStyle)
					return FooterStyle;
				if (Band.HasFooterStyle)
					return Band.FooterStyle;
				return Band.Layout.FooterStyleDefault;
			}
		}

		/// <summary>
		/// Specifies the text displayed in the column footers
		/// </summary>
		[DefaultValue(null)]
		[LocalizedCategory("LC_Headers and Footers")]
		[LocalizedDescription("LD_UltraGridColumn_P_FooterText")]
		[NotifyParentPropertyAttribute(true)]
		public string FooterText 
		{
			get 
			{
				object o = ViewState["FooterText"];
				return (o != null) ? (string)o : null;
			}
			set 
			{
				ViewState["FooterText"] = value;
			}
		}
		
		/// <summary>
		/// Specifies the calculation that is displayed in the footer of the column
		/// </summary>
		[LocalizedCategory("LC_Headers and Footers")]
		[LocalizedDescription("LD_UltraGridColumn_P_FooterTotal")]
		[NotifyParentPropertyAttribute(true)]
		[DefaultValue(SummaryInfo.Text)]
		public SummaryInfo FooterTotal 
		{
			get 
			{
				object o = ViewState["FooterTotal"];
				return (o != null) ? (SummaryInfo)o : SummaryInfo.Text;
			}
			set 
			{
				ViewState["FooterTotal"] = value;
			}
		}

		/// <summary>
		/// Determines how and when the cell button is displayed. 
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraGridColumn_P_CellButtonDisplay")]
		[NotifyParentPropertyAttribute(true)]
		[DefaultValue(CellButtonDisplay.OnMouseEnter)]
		public CellButtonDisplay CellButtonDisplay 
		{
			get 
			{
				object o = ViewState["CellButtonDisplay"];
				return (CellButtonDisplay)((o != null) ? o : CellButtonDisplay.OnMouseEnter);
			}
			set 
			{
				ViewState["CellButtonDisplay"] = value;
			}
		}

		/// <summary>
		/// Returns style of a button in a cell. For example used to display combobox button or add button for a
		/// cells with long text.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor(typeof(StyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentPropertyAttribute(true)]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue("")]
		public GridItemStyle CellButtonStyle 
		{
			get 
			{
				if (cellButtonStyle == null)
				{
					cellButtonStyle = new GridItemStyle(IsTrackingViewState);
				}
				return cellButtonStyle;
			}
			set 
			{
				cellButtonStyle = value;
			}
		}

		/// <summary>
		/// Specifies the style used for rendering the header of the column identified by the column object. 
		/// </summary>
		[LocalizedCategory("LC_Headers and Footers")]
		[Editor(typeof(StyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentPropertyAttribute(true)]
		[DefaultValue(null)]
		public GridItemStyle HeaderStyle 
		{
			get 
			{
				if (headerStyle == null)
				{
					headerStyle = new GridItemStyle(IsTrackingViewState);
				}
				return headerStyle;
			}
			set 
			{
				headerStyle = value;
			}
		}

		/// <summary>
		/// This property stores value, that results of merging of settings of layout, column and column header.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		internal GridItemStyle	HeaderStyleMerged
		{
			get 
			{
				if (headerStyleMerged == null)
				{
					headerStyleMerged = new GridItemStyle();
					if (HasHeaderStyle)
					{
						headerStyleMerged.CopyFrom(this.HeaderStyle);
					}
					if (Band.Layout.MergeStyles)
					{
						headerStyleMerged.MergeWith(Band.HeaderStyleMerged);
					}
				}
				return headerStyleMerged;
			}
			set
			{
				headerStyleMerged = value;
			}
		}

		/// <summary>
		/// Specifies the header style, in the column identified by the column object, used when the header is selected
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor(typeof(StyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentPropertyAttribute(true)]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(null)]
		public GridItemStyle SelectedHeaderStyle 
		{
			get 
			{
				if (selectedHeaderStyle == null)
				{
					selectedHeaderStyle = new GridItemStyle(IsTrackingViewState);
				}
				return selectedHeaderStyle;
			}
			set 
			{
				selectedHeaderStyle = value;
			}
		}

		/// <summary>
		/// This property stores value, that results of merging of settings of layout, column and selected column header.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		internal GridItemStyle SelectedHeaderStyleMerged
		{
			get 
			{
				if (selectedHeaderStyleMerged == null)
				{
					selectedHeaderStyleMerged = new GridItemStyle();
					if (HasSelectedHeaderStyle)
					{
						selectedHeaderStyleMerged.CopyFrom(this.SelectedHeaderStyle);
					}
					if (Band.Layout.MergeStyles)
					{
						selectedHeaderStyleMerged.MergeWith(Band.SelectedHeaderStyleMerged);
					}
				}
				return selectedHeaderStyleMerged;
			}
			set
			{
				selectedHeaderStyleMerged = value;
			}
		}

		/// <summary>
		/// Specifies the header caption for the column identified by the column object. 
		/// </summary>
		[LocalizedCategory("LC_Headers and Footers")]
		[LocalizedDescription("LD_UltraGridColumn_P_HeaderText")]
		[NotifyParentPropertyAttribute(true)]
		[DefaultValue(null)]
		public string HeaderText 
		{
			get 
			{
				object o = ViewState["HeaderText"];
				return (o != null) ? (string)o : null;
			}
			set 
			{
				ViewState["HeaderText"] = value;
			}
		}

		/// <summary>
		/// Specifies whether or not the column identified by the column object is visible. Setting the 
		/// Hidden property to "true" or "1" causes the column to be hidden.  Default is false.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraGridColumn_P_Hidden")]
		[NotifyParentPropertyAttribute(true)]
		[DefaultValue(false)]
		public bool Hidden 
		{
			get 
			{
				object o = ViewState["Hidden"];
				return (o != null) && ((bool)o);
			}
			set 
			{
				ViewState["Hidden"] = value;
			}
		}
		
		/// <summary>
		/// Identifies the column that only is stored in XmlFile (On serverside)
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraGridColumn_P_ServerOnly")]
		[NotifyParentPropertyAttribute(true)]
		[DefaultValue(false)]
		public bool ServerOnly 
		{
			get 
			{
				object o = ViewState["ServerOnly"];
				return (o != null) && ((bool)o);
			}
			set 
			{
				ViewState["ServerOnly"] = value;
			}
		}

		/// <summary>
		/// Returns index of exact object is its parent. Index of the object whose Key is equal to Key.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int Index
		{
			get 
			{
				if (PrimaryCollection == null)
				{
					return -1;
				}
				ColumnsCollection cols = (ColumnsCollection)PrimaryCollection;
				return cols.IndexOf(this);
			}
		}

		internal void setPrimaryCollection(ColumnsCollection cols)
		{
			PrimaryCollection = cols;
		}

		/// <summary>
		/// Used in OutlookGroupByRow view style to indicates if this column is grouped by column.
		/// </summary>
		internal bool IsGroupByColumnInternal
		{
			set 
			{
				ViewState["IsGroupByColumn"] = value;
			}
		}

		/// <summary>
		/// Used in OutlookGroupByRow view style to indicates if this column is grouped by column.
		/// </summary>
		[NotifyParentPropertyAttribute(true), DefaultValue(false), Browsable(false), LocalizedDescription("LD_UltraGridColumn_P_IsGroupByColumn")]
		public bool IsGroupByColumn 
		{
			get 
			{
				object o = ViewState["IsGroupByColumn"];
				return (o != null) && ((bool)o);
			}
			set 
			{
				object o = ViewState["IsGroupByColumn"];
				// Assigning the current value does nothing, so regrouping is not triggered
				// needlessly.
				if (o != null && (bool)o == value)
					return;

				// Grouping only applies while the column is in a band whose layout uses the
				// OutlookGroupBy view. Otherwise the assignment is silently ignored and the stored
				// flag is left unchanged.
				if (Band == null || Band.Layout == null)
					return;

				if (Band.Layout.ViewType != ViewType.OutlookGroupBy)
					return;
				if (value)
				{
					// A column that does not allow group-by cannot be grouped. The flag stays
					// false.
					if (AllowGroupBy != AllowGroupBy.Yes)
						return;
					// The column is removed first so that it never appears twice in the sorted
					// list.
					if (Band.SortedColumns.Contains(this))
						Band.SortedColumns.Remove(this);
					// The insert position is just after the leading run of group-by columns.
					// Grouped columns stay at the front of the sorted list in the order they were
					// grouped, ahead of the plain sort columns. For example, with sorted columns
					// [G1, G2, S1] the new column goes to index 2.
					int i = 0;
					for (i = 0; i < Band.SortedColumns.Count; i++)
					{
						if (!Band.SortedColumns[i].IsGroupByColumn)
							break;
					}
					Band.SortedColumns.Insert(i, this);
					// This keeps the column's PrimaryCollection pointing at Band.Columns after the
					// insert into the sorted list, so Band and Index keep resolving through the
					// columns collection.
					setPrimaryCollection(Band.Columns);
					// A grouped column must have a sort direction; with none, it defaults to
					// Ascending.
					if (SortIndicator == SortIndicator.None ||
						SortIndicator == SortIndicator.Disabled)
						SortIndicator = SortIndicator.Ascending;
					HeaderClickAction = HeaderClickAction.SortMulti;
				}
				else
				{
					// Ungrouping clears the sort indicator and header action only when the column
					// was actually in the sorted list.
					if (Band.SortedColumns.Contains(this))
					{
						Band.SortedColumns.Remove(this);
						SortIndicator = SortIndicator.None;
						HeaderClickAction = HeaderClickAction.NotSet;
					}
				}

				// The flag is stored only after the sorted list has been updated. The grid is then
				// flagged so that group rows are rebuilt.
				ViewState["IsGroupByColumn"] = value;
                Band.Layout.Grid.needPerformGroupRows = true;
			}
		}
		
		/// <summary>
		/// Gets or sets the format of output.  There are different format strings for different types
		/// of objects.  See the Microsoft .NET framework documentation (online help)
		/// for more information.
		/// </summary>
		[NotifyParentPropertyAttribute(true), Editor(typeof(MaskEditor), typeof(System.Drawing.Design.UITypeEditor)), LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_UltraGridColumn_P_Format"), DefaultValue(null)]
		public string Format 
		{
			get 
			{
				object o = ViewState["Format"];
				return (o != null) ? (string)o : null;
			}
			set 
			{
				ViewState["Format"] = value;
			}
		}
		
		/// <summary>
		/// Specifies whether or not the column identified by the column object is selected. 
		/// </summary>
		[LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_UltraGridColumn_P_Selected"), NotifyParentPropertyAttribute(true), Browsable(false), DefaultValue(false)]
		public bool Selected 
		{
			get 
			{
				// A column outside a band or layout always reads as not selected.
				return (Band != null) && (Band.Layout != null) && (Band.Layout.SelectedColumns.Contains(this));
			}
			set 
			{
				if (Band != null && Band.Layout != null)
				{
					if (value)
					{
						// The band's select type wins, and the layout default is the fallback.
						// When neither allows column selection, setting true is ignored.
						SelectType t = Band.SelectTypeCol;
						if (t == SelectType.NotSet)
							t = Band.Layout.SelectTypeColDefault;
						if (t == SelectType.NotSet || t == SelectType.None)
							return;
						
						// Single selection clears every other selected column before adding this
						// one.
						if (t == SelectType.Single)
							Band.Layout.SelectedColumns.Clear();
						Band.Layout.SelectedColumns.Add(this);
					}
					else
						Band.Layout.SelectedColumns.Remove(this);	
				}
			}
		}

		/// <summary>
		/// Specifies whether ascending or descending arrows are displayed in the column headers.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraGridColumn_P_SortIndicator")]
		[NotifyParentPropertyAttribute(true)]
		[DefaultValue(typeof(SortIndicator), "None")]
		public SortIndicator SortIndicator 
		{
			get 
			{
				object o = ViewState["SortIndicator"];
				return (SortIndicator)((o != null) ? o : SortIndicator.None);
			}
			set 
			{
				ViewState["SortIndicator"] = value;
			}
		}

		internal string SortIndicatorHTMLCode
		{
			get
			{
				// None and Disabled both render no image, an empty string.
				switch (this.SortIndicator)
				{
					case SortIndicator.Ascending:
						// An empty alt attribute is added only when the layout asks for Section
						// 508 output.
						return "<img src='" + Band.Layout.ImageUrls.SortAscendingResolved + "' border='0'" + (Band.Layout.Section508Complaint ? " alt=''" : "") + " width='12' height='12' imgType='sort'>";
					case SortIndicator.Descending:
						return "<img src='" + Band.Layout.ImageUrls.SortDescendingResolved + "' border='0'" + (Band.Layout.Section508Complaint ? " alt=''" : "") + " width='12' height='12' imgType='sort'>";					
				}
				return "";
			}
		}

		/// <summary>
		/// Used to create a pick-list of valid values for the current column. This property encapsulates list of ValueListItems 
		/// to provide a set of static methods to add or remove items to a Value List object. For a combo box item you can 
		/// assign a display value for the text that you would like the end user to see and you can assign a data value for 
		/// the actual value of the item and those items can be retrieved by calling the GetText or GetValue methods. 
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentPropertyAttribute(true), LocalizedCategory("LC_Data"), TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		public ValueList ValueList 
		{
			get 
			{
				if (valueList == null)
				{
					valueList = new ValueList();
					valueList.Column = this;
					if (IsTrackingViewState)
						((IStateManager)valueList).TrackViewState();
				}
				return valueList;
			}
			set 
			{
				// Assigning a value list makes it belong to this column. A null assignment is not
				// guarded against.
				valueList = value;
				valueList.Column = this;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasValueList 
		{
			get 
			{
				return valueList != null;
			}
		}

		/// <summary>
		/// Specifies or gets the text to display for null values.
		/// If <b>NullText</b> is empty (<b>NullText</b> == null), AD Help sample<B> - or a</B> non-breaking space character is displayed where null values exist
		/// to preserve the cell's existing style.  If that is undesirable simply set <b>NullText</b> to String.Empty.
		/// </summary>
		[LocalizedCategory("LC_Data"), LocalizedDescription("LD_UltraGridColumn_P_NullText"), NotifyParentPropertyAttribute(true), DefaultValue(null)]
		public string NullText 
		{
			get 
			{
				object o = ViewState["NullText"];
				return (o != null) ? (string)o : null;
			}
			set 
			{
				ViewState["NullText"] = value;
			}
		}

		/// <summary>
		/// Returns NullText from object, where it is explicitly specified.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public string NullTextResolved
		{
			get 
			{
				string nullText = Band.Layout.NullTextDefault;
				// An empty string counts as unset here. A column or band NullText of "" therefore
				// falls through to the next level instead of showing nothing.
				if ((this.NullText != null) && (this.NullText.Length>0))
					nullText = this.NullText;
				else if ((Band.NullText != null) && (Band.NullText.Length>0))
					nullText = Band.NullText;
				return nullText;
			}
		}

		/// <summary>
		/// Gets or sets the width of the column.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraGridColumn_P_Width")]
		[NotifyParentPropertyAttribute(true)]
		[DefaultValue(typeof(System.Web.UI.WebControls.Unit), "")]
		public Unit Width 
		{
			get 
			{
				object o = ViewState["Width"];
				return (o != null) ? (Unit)o : Unit.Empty;
			}
			set 
			{
				ViewState["Width"] = value;
			}
		}

		/// <summary>
		/// Returns width value, that is merged from Band and Layout where this specific value is not
		/// specified (in case it is not specified in column)
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Unit WidthResolved
		{
			get 
			{
				Unit width = Band.Layout.ColWidthDefault;
				// Unit.Empty at the column means unset. The band default comes next, then the
				// layout default.
				if (Width != Unit.Empty)
				{
					width = Width;
				}
				else if (Band.DefaultColWidth != Unit.Empty)
				{
					width = Band.DefaultColWidth;
				}
				return width;
			}
		}

		/// <summary>
		/// Sets the default style used for rendering cells within the column identified by the column object. 
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor(typeof(StyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedCategory("LC_Appearance")]
		public GridItemStyle CellStyle 
		{
			get 
			{
				if (cellStyle == null)
				{
					cellStyle = new GridItemStyle(IsTrackingViewState);
				}
				return cellStyle;
			}
			set 
			{
				cellStyle = value;
			}
		}

		/// <summary>
		/// This property stores value, that results of merging of settings of layout, column
		/// and column cells.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		internal GridItemStyle CellStyleMerged
		{
			get 
			{
				if (cellStyleMerged == null)
				{
					cellStyleMerged = new GridItemStyle();
					if (HasCellStyle)
					{
						cellStyleMerged.CopyFrom(this.CellStyle);
					}
					if (Band.Layout.MergeStyles)
					{
						// Cell styles merge with the band's row style, and selected cells merge
						// with the band's selected row style, since the band has no separate cell
						// style.
						cellStyleMerged.MergeWith(Band.RowStyleMerged);
					}
				}
				return cellStyleMerged;
			}
			set
			{
				cellStyleMerged = value;
			}
		}

		/// <summary>
		/// Sets the default style attributes to use for each Data Cell in the column identified by the column object when it has "Selected" focus.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor(typeof(StyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedCategory("LC_Appearance")]
		public GridItemStyle SelectedCellStyle 
		{
			get 
			{
				if (selectedCellStyle == null)
				{
					selectedCellStyle = new GridItemStyle(IsTrackingViewState);
				}
				return selectedCellStyle;
			}
			set 
			{
				selectedCellStyle = value;
			}
		}

		/// <summary>
		/// This property stores value, that results of merging of settings of layout, column
		/// and display row cells.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		internal GridItemStyle SelectedCellStyleMerged
		{
			get 
			{
				if (selectedCellStyleMerged == null)
				{
					selectedCellStyleMerged = new GridItemStyle();
					if (HasSelectedCellStyle)
					{
						selectedCellStyleMerged.CopyFrom(this.SelectedCellStyle);
					}
					if (Band.Layout.MergeStyles)
					{
						selectedCellStyleMerged.MergeWith(Band.SelectedRowStyleMerged);
					}
				}
				return selectedCellStyleMerged;
			}
			set
			{
				selectedCellStyleMerged = value;
			}
		}

		/// <summary>
		/// Determines whether Data Cells in the column identified by the column object can be updated by the end user. 
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraGridColumn_P_AllowUpdate")]
		[DefaultValue(AllowUpdate.NotSet), NotifyParentPropertyAttribute(true)]
		public AllowUpdate AllowUpdate 
		{
			get 
			{
				object o = ViewState["AllowUpdate"];
				return (AllowUpdate)((o != null) ? o : AllowUpdate.NotSet);
			}
			set 
			{
				// While the layout has a ReadOnly setting, an attempt to set Yes is ignored. No
				// and NotSet are still stored.
				if (Band != null && Band.Layout != null && (Band.Layout.ReadOnly != ReadOnly.NotSet) && (value == AllowUpdate.Yes))
				{
					//ignore this attempt
				}
				else
				{
					ViewState["AllowUpdate"] = value;
				}
			}
		}

		/// <summary>
		/// Returns value of AllowUpdate, where if is is set to NotSet, merged value from 
		/// band and layout is returned.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public AllowUpdate AllowUpdateResolved
		{
			get 
			{
				// A NotSet column value defers entirely to the band's resolved value.
				if (this.AllowUpdate != AllowUpdate.NotSet)
					return this.AllowUpdate;
				else
					return Band.AllowUpdateResolved;
			}
		}

		/// <summary>
		/// Provides information about presence of a specific member of an object.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasCellStyle
		{
			get 
			{
    			return (cellStyle != null);
			}
		}
		
		/// <summary>
		/// Provides information about presence of a specific member of an object.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasSelectedCellStyle
		{
			get 
			{
    			return (selectedCellStyle != null);
			}
		}

		/// <summary>
		/// Provides information about presence of a specific member of an object.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasHeaderStyle
		{
			get 
			{
    			return (headerStyle != null);
			}
		}
		
		/// <summary>
		/// Provides information about presence of a specific member of an object.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasSelectedHeaderStyle
		{
			get 
			{
    			return (selectedHeaderStyle != null);
			}
		}

		/// <summary>
		/// Provides information about presence of a specific member of an object.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasCellButtonStyle
		{
			get 
			{
    			return (cellButtonStyle != null);
			}
		}
		
		internal string Id
		{
			get
			{
				// The id combines the layout name, a prefix of "cg_" for group-by columns or "c_"
				// otherwise, the band index and the column index. For example, layout "Grid1",
				// band 0, column 2 gives "Grid1c_0_2". It changes when the column moves or is
				// grouped.
				return Band.Layout.Name+ (IsGroupByColumn ? "cg_" : "c_")+Band.Index+"_"+Index;
			}
		}
		
		/// <summary>
		/// When true, the data that is supposed to be in multiple cells appears as one cell.  No borders will be rendered in between the cells involved.
		/// </summary>
		[LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_UltraGridColumn_P_MergeCells"), NotifyParentPropertyAttribute(true), DefaultValue(false)]
		public bool MergeCells 
		{
			get 
			{
				object o = ViewState["MergeCells"];
				return (o != null) && ((bool)o);
			}
			set 
			{
				ViewState["MergeCells"] = value;
			}
		}

		/// <summary>
		/// Returns a collection of validators.
		/// </summary>
		[Editor(typeof(ValidatorsEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraGridColumn_P_Validators")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[DefaultValue("")]
		public ValidatorItemsCollection Validators
		{
			get 
			{
				if (validators == null)
				{
					validators = new ValidatorItemsCollection();
					validators.column = this;
					if (IsTrackingViewState)
						((IStateManager)validators).TrackViewState();
				}
				return validators;
			}
		}

		/// <summary>
		/// Indicates whether the validators exist.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasValidators
		{
			get 
			{
				return validators != null;
			}
		}

		/// <summary>
		/// Indicates whether null values are allowed. If null values are allowed but the
		/// column has null values, an error will occur if this property is set to false.
		/// Is used only in EditMode when in basic edit mode, multiline textbox can be actually used to insert null values in cells. Use this property to avoid this.
		/// </summary>
		[LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_UltraGridColumn_P_AllowNull"), NotifyParentPropertyAttribute(true), DefaultValue(true)]
		public bool AllowNull 
		{
			get 
			{
				object o = ViewState["AllowNull"];
				return (o == null) || ((bool)o);
			}
			set 
			{
				ViewState["AllowNull"] = value;
			}
		}

		/// <summary>
		/// If set to true, converts the browser sensitive text into plain HTML format and vice-versa in
		/// the server events of the control while retaining the orignal formatting in the data source.
		/// </summary>
		[LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_UltraGridColumn_P_HTMLEncodeContent"), NotifyParentPropertyAttribute(true), DefaultValue(false)]
		public bool HTMLEncodeContent 
		{
			get 
			{
				object o = ViewState["HTMLEncodeContent"];
				return (o != null) && ((bool)o);
			}
			set 
			{
				ViewState["HTMLEncodeContent"] = value;
			}
		}

		/// <summary>
		/// Specifies the ID of the control in the 'active cell' on the client side that can edit
		/// the contents of the cell with the specified type of this column.
		/// </summary>
		[Editor(typeof(ColumnControlIDEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentPropertyAttribute(true), LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_UltraGridColumn_P_EditorControlID"), DefaultValue(null)]
		public string EditorControlID 
		{
			get 
			{
				object o = ViewState["EditorControlID"];
				string ctlID = (o == null) ? null : (string)o;
				// The editor control is resolved lazily on the first read after state is restored,
				// because the setter's lookup does not run when the value comes back from view
				// state. The control must implement IProvidesEmbeddableEditor and accept the
				// column's DataType.
				if(editorControl == null && ctlID != null && ctlID.Length > 0 && Band != null)
				{
					Control c = Band.Layout.Grid.Page.FindControl(ctlID);
					if(c != null && c is IProvidesEmbeddableEditor && ((IProvidesEmbeddableEditor)(c)).CanEditType(System.Type.GetType(DataType)))
					{
                        editorControl = ((IProvidesEmbeddableEditor)c);
					}
				}
				return ctlID;
			}
			set 
			{
				// The ID is stored even when no matching editor control is found; only
				// editorControl is cleared in that case.
				this.ViewState["EditorControlID"] = value;
				//make sure the given ID belongs to an embeddable editor control
				//that can edit the data type of this column
				if(value != null && value.Length > 0 && Band != null)
				{
					Control c = Band.Layout.Grid.Page.FindControl(value);
					if(c != null && c is IProvidesEmbeddableEditor && ((IProvidesEmbeddableEditor)(c)).CanEditType(System.Type.GetType(DataType)))
					{
						editorControl = ((IProvidesEmbeddableEditor)(c));
						// A control whose first child is a grid is treated as a drop-down grid and
						// attached to the value list as its WebCombo. Through the Type setter,
						// this also makes the column's type Custom.
						if(c.Controls != null && c.Controls.Count > 0 && c.Controls[0] is UltraWebGrid &&
							this.ValueList.WebCombo != c)
						{
							this.ValueList.WebCombo = (WebControl) c;
						}
						// The client id is kept in view state so that it is still available on
						// later requests. The server control itself is hidden because it is shown
						// only inside the edited cell.
						EditorClientID = editorControl.EditorClientID;
						((WebControl)c).Style.Add("display","none");
					}
					else
					{
					    editorControl = null;
					}
				}
				else
				    editorControl = null;
			}
		}

        internal string EditorClientID
        {
            get 
            {
                object o = ViewState["EditorClientID"];
                return (o != null) ? (string)o : null;
            }
            set 
            {
                ViewState["EditorClientID"] = value;
            }
        }
		/// <summary>
		/// Indicates if hyperlinked content to change colors similar to visited links.
		/// </summary>
		[LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_UltraGridColumn_P_ChangeLinksColor"), NotifyParentPropertyAttribute(true), DefaultValue(false)]
		public bool ChangeLinksColor 
		{
			get 
			{
				object o = ViewState["ChangeLinksColor"];
				return (o != null) && ((bool)o);
			}
			set 
			{
				ViewState["ChangeLinksColor"] = value;
			}
		}

        /// <summary>
        /// Returns a string representation of this object.
        /// </summary>
        /// <returns>Returns this object's HeaderText property or if there is none then 
        /// the returns the object's index surrounded by the display name of the object.</returns>
		public override string ToString()
		{
			if (this.HeaderText == null || this.HeaderText.Length == 0) 
			{
				// With no header text, the display name is built from the column index, for
				// example "Column (3)". The index is -1 when the column is not in a collection.
				string index = this.Index.ToString();
				return SR.GetString("Column") + " (" + index + ")";
			} 
			else 
			{
				return this.HeaderText;
			}
		}
				
		/// <summary>
		/// This method clears viewstate and all styles
		/// </summary>
		public void Reset() 
		{
			// Dropping the bag discards every stored property, including Key. The bag is recreated
			// empty on the next access.
			_viewState = null;
			cellButtonStyle = null;
			cellStyle = null;
			footerStyle = null;
			headerStyle = null;
			selectedCellStyle = null;
			selectedHeaderStyle = null;
			valueList = null;
		}
		
		private static string BR = "<BR/>";

		internal int DataTypeInt()
		{
            
			// The name-to-index table is built once and shared through GridStatics. Entries are
			// only read after that.
			if (GridStatics.DataTypeIndexes == null)
			{
				Hashtable map = new Hashtable(32, 0.5f);
				map["System.SByte"] = 0;
				map["System.Int16"] = 1;
				map["System.Int32"] = 2;
				map["System.Int64"] = 3;
				map["System.Byte"] = 4;
				map["System.UInt16"] = 5;
				map["System.UInt32"] = 6;
				map["System.UInt64"] = 7;
				map["System.Single"] = 8;
				map["System.Double"] = 9;
				map["System.Decimal"] = 10;
				map["System.Boolean"] = 11;
				map["System.Char"] = 12;
				map["System.Object"] = 13;
				map["System.DateTime"] = 14;
				GridStatics.DataTypeIndexes = map;
			}

			// A missing type name, or one not in the table, yields the code 8.
			if (DataType == null)
			{
				return 8;
			}

			string s = DataType.ToString();

			object i = s;
			if (i != null)
			{
				i = GridStatics.DataTypeIndexes[i];
				if (i != null)
				{

					// The table index is then translated into the code the rest of the grid
					// expects. SByte and Char map to the same code.
					switch ((int)i)
					{
						case 0:
							return 17;
						case 1:
							return 2;
						case 2:
							return 3;
						case 3:
							return 20;
						case 4:
							return 16;
						case 5:
							return 18;
						case 6:
							return 19;
						case 7:
							return 21;
						case 8:
							return 4;
						case 9:
							return 5;
						case 10:
							return 14;
						case 11:
							return 11;
						case 12:
							return 17;
						case 13:
							return 12;
						case 14:
							return 7;
					}
				}
			}
			return 8;
		}

		/// <summary>
		/// Checks whether the column is editable.
		/// If column AllowUpdate is set, it is checked first.
		/// Otherwise, Band's AllowUpdate is checked. 
		/// If Band's AllowUpdate is not set, layout.AllowUpdate is checked
		/// </summary>
		/// <returns>True if value is set to Yes, else false.</returns>
		public bool IsEditable()
		{
			// This follows the same column, band, layout order as the other Resolved members, but
			// only an explicit Yes counts as editable.
			if (this.AllowUpdate != AllowUpdate.NotSet)
				return this.AllowUpdate == AllowUpdate.Yes;
			if (Band.AllowUpdate != AllowUpdate.NotSet)
				return Band.AllowUpdate == AllowUpdate.Yes;
			return Band.Layout.AllowUpdateDefault == AllowUpdate.Yes;
		}

		/// <summary>
		/// Checks whether the column is sortable. First checks band AllowSorting.
		/// If band property is not set, layout value is check.
		/// HeaderClickActionResolved is checked in addition.
		/// </summary>
		/// <returns>True if sortable, false otherwise.</returns>
		public bool IsSortable()
		{
			// Sorting must be allowed at band or layout level, and the resolved header click
			// action must also be a sort action. Allowing sorting alone is not enough.
			if (Band != null && Band.AllowSorting != AllowSorting.NotSet)
				return Band.AllowSorting == AllowSorting.Yes && 
				(HeaderClickActionResolved == HeaderClickAction.SortSingle || HeaderClickActionResolved == HeaderClickAction.SortMulti);
			
			return Band != null && Band.Layout.AllowSortingDefault == AllowSorting.Yes && 
				(HeaderClickActionResolved == HeaderClickAction.SortSingle || HeaderClickActionResolved == HeaderClickAction.SortMulti);
		}

		/// <summary>
		/// Checks whether the column is selectable.
		/// </summary>
		/// <returns>True if column is selectable.</returns>
		public bool IsSelectable()
		{
			// Selection requires a Single or Extended select type together with a header click
			// action of Select.
			if (Band != null && Band.SelectTypeCol != SelectType.NotSet)
				return (Band.SelectTypeCol == SelectType.Single || Band.SelectTypeCol == SelectType.Extended) 
					&& HeaderClickActionResolved == HeaderClickAction.Select;
			else if (Band != null)
			{
				if ((Band.Layout.SelectTypeColDefault == SelectType.Single || Band.Layout.SelectTypeColDefault == SelectType.Extended) &&
					HeaderClickActionResolved == HeaderClickAction.Select)
					return true;
			}
			return false;
		}

		#region Cloning
		/// <summary>
		/// Copies all property values of passed <paramref name="source"/> object to this object.
		/// It is used for cloning (property bag) operation.
		/// </summary>
		/// <param name="source">Source object to be copied.</param>
		/// <returns></returns>
		public virtual UltraGridColumn CopyFrom(UltraGridColumn source)
		{
			// Copying a column onto itself returns at once. Without this check, each style would
			// be reset before it is copied from itself.
			if (source == this)
				return this;

			Key = source.Key;
			IsBound = source.IsBound;
			propertyDescriptor = source.propertyDescriptor;
			DataType = source.DataType;
			Tag = source.Tag;
			CellMultiline = source.CellMultiline;
			AllowGroupBy = source.AllowGroupBy;
			AllowResize = source.AllowResize;
			HeaderClickAction = source.HeaderClickAction;
			Case = source.Case;
			Type = source.Type;
			NullText = source.NullText;
			BaseColumnName = source.BaseColumnName;
			FieldLen = source.FieldLen;
			FooterText = source.FooterText;
			FooterTotal = source.FooterTotal;
			CellButtonDisplay = source.CellButtonDisplay;
			// Each existing style is reset before the copy. Settings the source does not have do
			// not survive from the target's old style.
			if (HasFooterStyle)
			{
				FooterStyle.Reset();
			}
			if (source.HasFooterStyle)
			{
				FooterStyle.CopyFrom(source.FooterStyle);
			}

			if (HasHeaderStyle)
			{
				HeaderStyle.Reset();
			}
			if (source.HasHeaderStyle)
			{
				HeaderStyle.CopyFrom(source.HeaderStyle);
			}

			if (HasSelectedHeaderStyle)
			{
				SelectedHeaderStyle.Reset();
			}
			if (source.HasSelectedHeaderStyle)
			{
				SelectedHeaderStyle.CopyFrom(source.SelectedHeaderStyle);
			}

			if (HasCellButtonStyle)
			{
				CellButtonStyle.Reset();
			}
			if (source.HasCellButtonStyle)
			{
				CellButtonStyle.CopyFrom(source.CellButtonStyle);
			}

			HeaderText = source.HeaderText;
			Hidden = source.Hidden;
			ServerOnly = source.ServerOnly;

			Format = source.Format;
			SortIndicator = source.SortIndicator;
			// The value list is bound to this column before copying, so items copied into it
			// belong to this column.
			if (source.HasValueList)
			{
				ValueList.Column = this;
				ValueList.CopyFrom(source.ValueList);
			}
			Width = source.Width;

			if (HasCellStyle)
			{
				CellStyle.Reset();
			}
			if (source.HasCellStyle)
			{
				CellStyle.CopyFrom(source.CellStyle);
			}
			if (HasSelectedCellStyle)
			{
				SelectedCellStyle.Reset();
			}
			if (source.HasSelectedCellStyle)
			{
				SelectedCellStyle.CopyFrom(source.SelectedCellStyle);
			}

			AllowUpdate = source.AllowUpdate;
			MergeCells = source.MergeCells;
			AllowNull = source.AllowNull;
			HTMLEncodeContent = source.HTMLEncodeContent;
			// Setting the editor ID goes through the setter, which looks the control up on the
			// page again and may hide it or attach it as the WebCombo.
			EditorControlID = source.EditorControlID;
			ChangeLinksColor = source.ChangeLinksColor;

			Validators.Clear();
			for (int i=0; i<source.Validators.Count; i++)
			{
				Validators.Add((ValidatorItem)source.Validators[i]);
			}


			// The group-by flag is written straight into view state, bypassing the IsGroupByColumn
			// setter, so copying does not change any band's sorted columns. A false flag is not
			// copied, so a target that was already grouped stays grouped.
			if (source.IsGroupByColumn)
			{
				ViewState["IsGroupByColumn"] = source.IsGroupByColumn;
			}
			
			return this;
		}

		/// <summary>
		/// Allow to move column in the indicated <paramref name="position"/>.
		/// </summary>
		/// <param name="position"></param>
		public void Move(int position)
		{
			// Positions are clamped to the range 0 to Count - 1. A position past the end becomes
			// the last place.
			if (position < 0) // normalization;
				position = 0;
			if (position >= PrimaryCollection.Count)
				position = PrimaryCollection.Count - 1;
			if (Index == position)
				return;
			// The old index is captured before the removal, because Index is looked up in the
			// collection and changes once the column moves.
			int colIndex = Index;

			// remove 
			ColumnsCollection parent = (ColumnsCollection)PrimaryCollection;
			// The false argument is passed to both RemoveAt and Insert; their effect is not
			// visible here.
			parent.RemoveAt(colIndex, false);

			// insert at new position
			parent.Insert(position, this, false);

			// move all cells as well.
			UltraGridRowsEnumerator en = Band.GetRowsEnumerator();
			// Every row's cells are moved to match, using the same old and new positions. For
			// example, moving column 1 to position 3 takes cell 1 out of each row and inserts it
			// at 3.
			while (en.MoveNext())
			{
				UltraGridRow row = en.Current;
				UltraGridCell cell = row.Cells[colIndex];
				row.Cells.RemoveAt(colIndex);
				row.Cells.Insert(position, cell);
			}
		}
		#endregion Cloning
		
		internal string GetText(object value)
		{
			// Display text from the value list is used only for drop-down lists, or for Custom
			// columns with a WebCombo, and only when the list shows display text.
			if (this.ValueList != null &&  (Type == ColumnType.DropDownList ||
				Type == ColumnType.Custom && this.ValueList.WebCombo != null) &&
				(this.ValueList.DisplayStyle == ValueListDisplayStyle.Default || this.ValueList.DisplayStyle == ValueListDisplayStyle.DisplayText))
			{

				if (this.ValueList.ValueListItems.Count > 0)
				{
					for (int i=0; i<this.ValueList.ValueListItems.Count; i++)
					{
						// The first item whose DataValue equals the value decides. If that item
						// has no display text, the search stops and the raw value is used.
						if (value != null && value.Equals(this.ValueList.ValueListItems[i].DataValue))
						{
							if (this.ValueList.ValueListItems[i].DisplayText != null && this.ValueList.ValueListItems[i].DisplayText.Length > 0)
								return this.ValueList.ValueListItems[i].DisplayText;
							break;
						}
					}
				}

			}

			if (value != null)
			{
				// Dates are formatted in the current culture. Other values use their own ToString,
				// and null stays null.
				if (value is DateTime)
					return ((DateTime)value).ToString(CultureInfo.CurrentCulture);
				return value.ToString(); 
			}
			else
				return null;
		}

		/// <summary>
		/// method for translate "\r\n" set of sumbols or "\n" or "\r"  in text to "<BR/>" 
		/// </summary>
		/// <param name="multiText">string buffer where translate are accomplished </param>
		/// <returns> </returns>
		private string TranslateLineBreaks(string multiText)
		{
			// Both line-break characters are located first. The sum of the two indexes is at least
			// -1 only when at least one of them is present, since both missing gives -2.
			int newLineIndex = multiText.IndexOf('\n', 0);
			int carReturnIndex = multiText.IndexOf('\r', 0);

			if ((newLineIndex + carReturnIndex) >= -1) 
			{
				StringBuilder osSB = new StringBuilder(multiText);
				if (newLineIndex != -1)
				{
					if (carReturnIndex != -1)
					{
						if (newLineIndex < carReturnIndex)
						{
							osSB = osSB.Replace("\n\r", "<br/>", newLineIndex, osSB.Length - newLineIndex);
							osSB = osSB.Replace("\r\n", "<br/>", carReturnIndex, osSB.Length - carReturnIndex);
						}
						else
						{
							osSB = osSB.Replace("\r\n", "<br/>", carReturnIndex, osSB.Length - carReturnIndex);
							osSB = osSB.Replace("\n\r", "<br/>", newLineIndex, osSB.Length - newLineIndex);
						}
						osSB = osSB.Replace("\n\r", BR, newLineIndex, osSB.Length - newLineIndex);
						osSB = osSB.Replace("\r\n", BR, carReturnIndex, osSB.Length - carReturnIndex);
					}
					osSB = osSB.Replace("\n", BR, newLineIndex, osSB.Length - newLineIndex);
				}
				if (carReturnIndex != -1)
				{
					osSB = osSB.Replace("\r", BR, carReturnIndex, osSB.Length - carReturnIndex);
				}
				multiText = osSB.ToString();
			}
			return multiText;
		}

		internal string GetSortableDate(object date)
		{
			if (date is DateTime)
			{
				// The "u" pattern writes dates as yyyy-MM-dd HH:mm:ssZ, so the text sorts in date
				// order. The time is not converted to UTC.
				return ((DateTime)date).ToString("u");
			}
			else
			{
				return date.ToString();
			}
		}

		internal string GetFormattedText(object value)
		{
			string text = GetText(value);
			if (text == null)
			{
				return null;
			}
			// Precedence is editor rendering first, then the Format string, then case and length.
			// Case and FieldLen are not applied when a Format string is used, and Format is
			// skipped for drop-down lists.
			if (Type == ColumnType.Custom && editorControl != null 
					&& editorControl.CanRenderType(System.Type.GetType(DataType)))
			{
				text = editorControl.RenderValue(value);
			}
			else if ((Format != null && Format.Length > 0) && Type != ColumnType.DropDownList)
			{
				// The format string is spliced into a composite format. For example, a Format of
				// "N2" formats 1234.5 as "1,234.50" in an en-US culture.
				text = String.Format("{0:" + Format + "}", value);
			}
			else
			{
				if (Case != Case.Unchanged)
				{
					if (Case == Case.Lower)
					{
						text = text.ToLower(CultureInfo.CurrentCulture);
					}
					else
					{
						text = text.ToUpper(CultureInfo.CurrentCulture);
					}
				}
				if (FieldLen > 0)
				{
					// Text is cut to FieldLen characters. For example, a FieldLen of 5 turns
					// "abcdefgh" into "abcde", and 0 or less means no limit.
					text = text.Substring(0, Math.Min(FieldLen, text.Length));
				}
			}
			// Line breaks become HTML breaks last, after every other transformation, and only when
			// CellMultiline is Yes.
			if (this.CellMultiline == CellMultiline.Yes)
			{
				text = TranslateLineBreaks(text);
			}
			return text;
		}

		/// <summary>
		/// This method starts searching the active object from the first row with text specified in Grid.Find method option for a value
		/// of the cell. Direction of search and exactness of search can be specified 
		/// in this method.
		/// </summary>
		/// <returns>Found cell if any, null if no value was found</returns>
		public UltraGridCell Find(string lookingString, bool backward, bool findExact)
		{
			UltraWebGrid grid = Band.Layout.Grid;

			// The search text is stored on the grid in lower case and is shared by every column's
			// Find and FindNext. Passing null keeps the previous search text.
			if (lookingString != null)
			{
				grid.lookingString = lookingString.ToLower(System.Globalization.CultureInfo.CurrentCulture);
			}
			if (grid.lookingString == null)
			{
				return null;
			}

			// The last found cell is cleared so that a backward search starts from the end of the
			// band.
			grid.lastSearchedCell = null;
			grid.backwardSearch = backward;
			grid.findExact = findExact;

			UltraGridRow resultRow = null;

			if (!grid.backwardSearch)
			{
				UltraGridRowsEnumerator en = Band.GetRowsEnumerator();
				en.MoveNext();
				resultRow = en.Current;
				if (findExact)
				{
					// Hidden rows and null cells are skipped. A cell matches when its lower-cased
					// text equals the search text, or with an inexact search, when it starts with
					// it.
					while (resultRow != null && (resultRow.Hidden || !(resultRow.GetCellValue(this) != null && 
						resultRow.GetCellValue(this).ToString().ToLower(CultureInfo.CurrentCulture).Equals(grid.lookingString))))
					{
						en.MoveNext();
						resultRow = en.Current;
					}
				}
				else
				{
					while (resultRow != null && (resultRow.Hidden || !(resultRow.GetCellValue(this) != null && 
						resultRow.GetCellValue(this).ToString().ToLower(CultureInfo.CurrentCulture).StartsWith(grid.lookingString))))
					{
						en.MoveNext();
						resultRow = en.Current;
					}
				}
				if (resultRow != null)
				{
					grid.lastSearchedCell = resultRow.Cells[Index];
				}
				else
				{
					grid.lastSearchedCell = null;
				}
			}
			else
			{
				FindRowsBck(Band.GetRowsEnumerator());
			}

			return grid.lastSearchedCell;
		}


		/// <summary>
		/// This method starts search in the active object with text specified in Grid.Find method option for a value
		/// of the cell. Direction of search and exactness of search is specified 
		/// in properties at design- and run- time.
		/// </summary>
		/// <returns>Found cell if any, null if no value was found</returns>
		public UltraGridCell Find(string lookingString, bool backward)
		{
			return Find(lookingString, backward, Band.Layout.Grid.findExact);
		}

		/// <summary>
		/// This method starts search in the active object with specified text in the cell for a value
		/// of the cell. Direction of search and exactness of search is specified 
		/// in properties at design- and run- time.
		/// </summary>
		/// <returns>Found cell if any, null if no value was found</returns>
		public UltraGridCell Find(string lookingString)
		{
			return Find(lookingString, Band.Layout.Grid.backwardSearch, Band.Layout.Grid.findExact);
		}

		/// <summary>
		/// This method starts search in the active object with text pecified at design- and run-time 
		/// for a value in the cell. Direction of search and exactness of search is specified 
		/// in properties at design- and run- time.
		/// </summary>
		/// <returns>Found cell if any, null if no value was found</returns>
		public UltraGridCell Find()
		{
			return Find(Band.Layout.Grid.lookingString, Band.Layout.Grid.backwardSearch, Band.Layout.Grid.findExact);
		}

		/// <summary>
		/// This method continues searching the active object from the current position with text specified in Grid.Find method option for a value
		/// of the cell. Direction of search and exactness of search can be specified 
		/// in this method.
		/// </summary>	
		/// <returns>Found cell if any, null if no value was found</returns>
		public UltraGridCell FindNext()
		{
			UltraWebGrid grid = Band.Layout.Grid;

			// With no earlier hit, or one in another band, FindNext starts a fresh search from the
			// beginning.
			if (grid.lastSearchedCell == null || grid.lastSearchedCell.Row.Band != Band)
			{
				return Find(grid.lookingString, grid.backwardSearch, grid.findExact);
			}

			if (grid.lookingString == null)
			{
				return null;
			}

			UltraGridRow resultRow = null;

			if (!grid.backwardSearch)
			{
				UltraGridRowsEnumerator en = Band.GetRowsEnumerator();
				en.MoveNext();
				resultRow = en.Current;
				// The enumerator is walked up to the row of the last hit, and the search continues
				// from the row after it. That row must still be in the band.
				while (resultRow != grid.lastSearchedCell.Row)
				{
					en.MoveNext();
					resultRow = en.Current;
				}
				en.MoveNext();
				resultRow = en.Current;
				if (grid.findExact)
				{
					while (resultRow != null && (resultRow.Hidden || !(resultRow.GetCellValue(this) != null && 
						resultRow.GetCellValue(this).ToString().ToLower(CultureInfo.CurrentCulture).Equals(grid.lookingString))))
					{
						en.MoveNext();
						resultRow = en.Current;
					}
				}
				else
				{
					while (resultRow != null && (resultRow.Hidden || !(resultRow.GetCellValue(this) != null && 
						resultRow.GetCellValue(this).ToString().ToLower(CultureInfo.CurrentCulture).StartsWith(grid.lookingString))))
					{
						en.MoveNext();
						resultRow = en.Current;
					}
				}
				// When no further match exists, nothing is found, as in a backward search; the next
				// FindNext starts over.
				grid.lastSearchedCell = resultRow != null ? resultRow.Cells[Index] : null;
			}
			else
			{
				FindRowsBck(Band.GetRowsEnumerator());			
			}
			return grid.lastSearchedCell;
		}

		/// <summary>
		/// This method continues search in the active object with text specified in Grid.Find method option for a value
		/// of the cell. Direction of search and exactness of search is specified 
		/// in properties at design- and run- time.
		/// </summary>	
		/// <param name="lookingString">String to look for</param>
		/// <returns>Found cell if any, null if no value was found</returns>
		public UltraGridCell FindNext(string lookingString)
		{
			Band.Layout.Grid.lookingString = lookingString == null ? null : lookingString.ToLower(CultureInfo.CurrentCulture);
			return FindNext();
		}

		/// <summary>
		/// This method continues search in the active object with text specified in Grid.Find method options for a value
		/// of the cell. Direction of search and exactness of search is specified 
		/// in properties at design- and run- time.
		/// </summary>	
		/// <param name="lookingString">String to look for</param>
		/// <param name="backward">Direction of search: forward or backward</param>
		/// <returns>Found cell if any, null if no value was found</returns>
		public UltraGridCell FindNext(string lookingString, bool backward)
		{
			Band.Layout.Grid.lookingString = lookingString == null ? null : lookingString.ToLower(CultureInfo.CurrentCulture);
			Band.Layout.Grid.backwardSearch = backward;
			return FindNext();
		}

		/// <summary>
		/// This method continues search in the active object with text, Direction of search and exactness of search specified 
		/// in parameters. Other properties are saved and will be used for continuing searching.
		/// </summary>	
		/// <param name="backward"></param>
		/// <param name="lookingString"></param>
		/// <param name="findExact"></param>
		/// <returns>Found cell if any, null if no value was found</returns>
		public UltraGridCell FindNext(string lookingString, bool backward, bool findExact)
		{
			Band.Layout.Grid.lookingString = lookingString == null ? null : lookingString.ToLower(CultureInfo.CurrentCulture);
			Band.Layout.Grid.backwardSearch = backward;
			Band.Layout.Grid.findExact = findExact;
			return FindNext();
		}

		/// <summary>
		/// The search recurses to the last row of the band, or to the row before the last hit, and
		/// tests rows as the calls return. The first match found is therefore the nearest one
		/// before the starting point. Recursion depth grows with the number of rows.
		/// </summary>
		private bool FindRowsBck(UltraGridRowsEnumerator rowsEnum)
		{
			UltraGridRow resultRow = null;

			bool foundPrev = false;
			if (Band.Layout.Grid.lastSearchedCell == null || Band.Layout.Grid.lastSearchedCell.Band != Band)
			{
				rowsEnum.MoveNext();
				if (rowsEnum.Current == null)
				{
					Band.Layout.Grid.lastSearchedCell = null;
					return false;
				}
				resultRow = rowsEnum.Current;
				foundPrev	= FindRowsBck(rowsEnum);
			}
			else
			{
				// Reaching the last hit's row ends the recursion. With a fresh search, the end of
				// the rows does the same.
				if (rowsEnum.Current != Band.Layout.Grid.lastSearchedCell.Row)
				{
					rowsEnum.MoveNext();
					resultRow = rowsEnum.Current;
					if (rowsEnum.Current != Band.Layout.Grid.lastSearchedCell.Row)
					{
						foundPrev	= FindRowsBck(rowsEnum);
					}
					else
					{
						Band.Layout.Grid.lastSearchedCell = null;
						return false;
					}
				}
				else
				{
					Band.Layout.Grid.lastSearchedCell = null;
					return false;
				}
			}
			if (!foundPrev)
			{
				if (Band.Layout.Grid.findExact)
				{
					if(resultRow != null && resultRow.GetCellValue(this) != null && 
						resultRow.GetCellValue(this).ToString().ToLower(CultureInfo.CurrentCulture).Equals(Band.Layout.Grid.lookingString))
					{
						Band.Layout.Grid.lastSearchedCell = resultRow.Cells[Index];
						return true;
					}
				}
				else
				{
					if(resultRow != null && resultRow.GetCellValue(this) != null && 
						resultRow.GetCellValue(this).ToString().ToLower(CultureInfo.CurrentCulture).StartsWith(Band.Layout.Grid.lookingString))
					{
						Band.Layout.Grid.lastSearchedCell = resultRow.Cells[Index];
						return true;
					}
				}
				// A row that fails the test clears the hit, so the caller one level up tries its
				// own row next.
				Band.Layout.Grid.lastSearchedCell = null;
				return false;
			}
			return foundPrev;
		}
		
		internal string ConvertToBrowserFriendly(string s)
		{
			// Spaces become &nbsp; after encoding, so runs of spaces survive in the browser. For
			// example, "a <b>" becomes "a&nbsp;&lt;b&gt;".
			return (s == null || !HTMLEncodeContent) ? s  : HttpUtility.HtmlEncode(s).Replace(" ", "&nbsp;");
		}

		internal string ConvertFromBrowserFriendly(string s)
		{
			// Decoding does not depend on HTMLEncodeContent.
			return (s == null) ? s : HttpUtility.HtmlDecode(s);
		}

		#region IStateManager Members

		#region IHasChanges Members
		/// <summary>
		/// Returns true if control has changes.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Advanced), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool HasChanges { get { foreach (string key in ViewState.Keys) { if (ViewState.IsItemDirty(key)) return true; } return false; } }
		#endregion

		#region ISupportRollback Members
		/// <summary>
		/// Creates backup of object.
		/// </summary>
		[
        EditorBrowsable(EditorBrowsableState.Advanced)
        ]
		public virtual void CreateBackup()
		{
			// The backup starts as a plain copy of every current entry in the column's bag.
			this.backupCopy = new StateBag();
			foreach (string key in this.ViewState.Keys)
			{
				this.backupCopy[key] = this.ViewState[key];
			}
			// The two bags are then swapped. From now on ViewState is the copy that edits go to,
			// and backupCopy keeps the untouched original for Commit or Rollback.
			StateBag savedViewState = this.ViewState;
			this._viewState = this.backupCopy;
			this.backupCopy = savedViewState;
			// Each existing style object takes its own backup as well. Styles created after this
			// point have no backup to commit or roll back.
			if (this.HasCellButtonStyle)
			{
				((ISupportRollback)this.CellButtonStyle).CreateBackup();
			}
			if (this.HasCellStyle)
			{
				((ISupportRollback)this.CellStyle).CreateBackup();
			}
			if (this.HasFooterStyle)
			{
				((ISupportRollback)this.FooterStyle).CreateBackup();
			}
			if (this.HasHeaderStyle)
			{
				((ISupportRollback)this.HeaderStyle).CreateBackup();
			}
			if (this.HasSelectedCellStyle)
			{
				((ISupportRollback)this.SelectedCellStyle).CreateBackup();
			}
			if (this.HasSelectedHeaderStyle)
			{
				((ISupportRollback)this.SelectedHeaderStyle).CreateBackup();
			}
			// Enable setting dirty flag
			((IStateManager)this.ViewState).TrackViewState();
		}
		/// <summary>
		/// Commits all changes made after last CreateBackup call.
		/// </summary>
		[
        EditorBrowsable(EditorBrowsableState.Advanced)
        ]
		public virtual void Commit()
		{
			// Commit puts the original bag back and then replays the working copy's saved state
			// onto it. A tracked StateBag saves only dirty entries, so only the changes made since
			// CreateBackup are applied.
			StateBag changedViewState = this.ViewState;
			this._viewState = this.backupCopy;
			((IStateManager)this.ViewState).LoadViewState(((IStateManager)changedViewState).SaveViewState());
			if (this.HasCellButtonStyle)
			{
				((ISupportRollback)this.CellButtonStyle).Commit();
			}
			if (this.HasCellStyle)
			{
				((ISupportRollback)this.CellStyle).Commit();
			}
			if (this.HasFooterStyle)
			{
				((ISupportRollback)this.FooterStyle).Commit();
			}
			if (this.HasHeaderStyle)
			{
				((ISupportRollback)this.HeaderStyle).Commit();
			}
			if (this.HasSelectedCellStyle)
			{
				((ISupportRollback)this.SelectedCellStyle).Commit();
			}
			if (this.HasSelectedHeaderStyle)
			{
				((ISupportRollback)this.SelectedHeaderStyle).Commit();
			}
		}
		/// <summary>
		/// Discard all changes made after last CreateBackup call.
		/// </summary>
		[
        EditorBrowsable(EditorBrowsableState.Advanced)
        ]
		public virtual void Rollback()
		{
			// Rollback puts the original bag back and drops the working copy, so every change made
			// since CreateBackup is discarded.
			this._viewState = this.backupCopy;
			// Clearing the reference means a second Rollback without a new CreateBackup leaves
			// ViewState null. The ViewState getter would then start an empty bag.
			this.backupCopy = null;
			if (this.HasCellButtonStyle)
			{
				((ISupportRollback)this.CellButtonStyle).Rollback();
			}
			if (this.HasCellStyle)
			{
				((ISupportRollback)this.CellStyle).Rollback();
			}
			if (this.HasFooterStyle)
			{
				((ISupportRollback)this.FooterStyle).Rollback();
			}
			if (this.HasHeaderStyle)
			{
				((ISupportRollback)this.HeaderStyle).Rollback();
			}
			if (this.HasSelectedCellStyle)
			{
				((ISupportRollback)this.SelectedCellStyle).Rollback();
			}
			if (this.HasSelectedHeaderStyle)
			{
				((ISupportRollback)this.SelectedHeaderStyle).Rollback();
			}
		}
		#endregion

		#region IStateManager Members
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected StateBag ViewState
		{
		  get
		  {
		    if (this._viewState == null)
		    {
		      // The bag is created lazily and with case-sensitive keys. It picks up tracking if
		      // the column was already tracking, so entries written later are marked dirty and
		      // saved.
		      this._viewState = new StateBag(false);
		      if (this._isTrackingViewState)
		      {
		        ((IStateManager)this._viewState).TrackViewState();
		      }
		    }
		    return this._viewState;
		  }
		}
      
		protected bool IsTrackingViewState
		{
		  get
		  {
		    return this._isTrackingViewState;
		  }
		  set
		  {
		    this._isTrackingViewState = value;
		  }
		}
		bool IStateManager.IsTrackingViewState
		{
  		  get
		  {
		    return this.IsTrackingViewState;
		  }
		}
		protected virtual void LoadViewState(object savedState) 
		{
	      object[] state = null;
	      if (savedState != null)
	      {
            state = (object[])savedState;
            // The saved state must be an array of exactly nine slots, laid out as SaveViewState
            // builds them. Any other length is rejected rather than loaded into the wrong parts.
            if (state.Length != 9)
            {
               throw new ArgumentException("Invalid ViewState");
            }
            // Each slot is loaded only when it holds something. Reading a style property creates
            // that style, so an empty slot never brings a style object into being.
            if (state[0] != null)
            {
              ((IStateManager)ViewState).LoadViewState(state[0]);
            }
            if (state[1] != null)
            {
              ((IStateManager)CellButtonStyle).LoadViewState(state[1]);
            }
            if (state[2] != null)
            {
              ((IStateManager)CellStyle).LoadViewState(state[2]);
            }
            if (state[3] != null)
            {
              ((IStateManager)FooterStyle).LoadViewState(state[3]);
            }
            if (state[4] != null)
            {
              ((IStateManager)HeaderStyle).LoadViewState(state[4]);
            }
            if (state[5] != null)
            {
              ((IStateManager)SelectedCellStyle).LoadViewState(state[5]);
            }
            if (state[6] != null)
            {
              ((IStateManager)SelectedHeaderStyle).LoadViewState(state[6]);
            }
			if (state[7] != null)
			{
				((IStateManager)ValueList).LoadViewState(state[7]);
			}
			if (state[8] != null)
			{
				((IStateManager)Validators).LoadViewState(state[8]);
			}
	      }
		}
		void IStateManager.LoadViewState(object savedState) 
		{
		  LoadViewState(savedState);
		}
		protected virtual object SaveViewState() 
		{
	      object baseState = null;
		  object cellButtonStyleState = null;
	      object cellStyleState = null;
		  object footerStyleState = null;
	      object headerStyleState = null;
	      object selectedCellStyleState = null;
	      object selectedHeaderStyleState = null;
		  object valueListState = null;
		  object validatorItemsState = null;
          
		  if (this._viewState != null)
		  {
			baseState = ((IStateManager)this._viewState).SaveViewState();
		  }
		  if (this.HasCellButtonStyle)
		  {
  			cellButtonStyleState = ((IStateManager)this.CellButtonStyle).SaveViewState();
		  }
		  if (this.HasCellStyle)
		  {
			cellStyleState = ((IStateManager)this.CellStyle).SaveViewState();
		  }
		  if (this.HasFooterStyle)
		  {
			footerStyleState = ((IStateManager)this.FooterStyle).SaveViewState();
		  }
		  if (this.HasHeaderStyle)
		  {
			headerStyleState = ((IStateManager)this.HeaderStyle).SaveViewState();
		  }
		  if (this.HasSelectedCellStyle)
		  {
			selectedCellStyleState = ((IStateManager)this.SelectedCellStyle).SaveViewState();
		  }
		  if (this.HasSelectedHeaderStyle)
		  {
			selectedHeaderStyleState = ((IStateManager)this.SelectedHeaderStyle).SaveViewState();
		  }
		  
		  if (this.HasValueList)
		  {
			valueListState = ((IStateManager)this.ValueList).SaveViewState();
		  }
		  if (this.HasValidators)
		  {
			validatorItemsState = ((IStateManager)this.Validators).SaveViewState();
		  }
          
		  // When no part has anything to persist, null is returned and no array is written.
		  // LoadViewState treats a null saved state as nothing to load.
		  if ((baseState != null) || (cellButtonStyleState != null) || 
			(cellStyleState != null) || (footerStyleState != null) 
			|| (headerStyleState != null) || (selectedCellStyleState != null) 
			|| (selectedHeaderStyleState != null) || (valueListState != null) 
			|| (validatorItemsState != null))
		  {
            // Slot order is a contract with LoadViewState: 0 is the column's own bag, 1 to 6 are
            // the cell button, cell, footer, header, selected cell and selected header styles, 7
            // is the value list and 8 the validators. A new slot means changing the array size
            // here and the length check there together.
            object[] state = new object[9];
            state[0] = baseState;
            state[1] = cellButtonStyleState;
            state[2] = cellStyleState;
            state[3] = footerStyleState;
            state[4] = headerStyleState;
            state[5] = selectedCellStyleState;
            state[6] = selectedHeaderStyleState;
            state[7] = valueListState;
            state[8] = validatorItemsState;
            return state;
		  }
          
          // A column with no state and no style, value list or validator objects contributes
          // nothing to the page's view state.
          return null;
		}

		internal void SetDirty()
		{
			// Marks every existing entry dirty so the whole bag is written on the next save, not
			// just the entries changed since tracking began.
			if (this._viewState != null)
			{
				foreach (string key in _viewState.Keys)
				{
					this._viewState.SetItemDirty(key, true);
				}
			}
		}
		
		object IStateManager.SaveViewState() 
		{
		  return SaveViewState();
		}
   		protected virtual void TrackViewState() 
		{
		  // The flag is set before any child object exists. Styles, value lists and bags created
		  // later pick tracking up from IsTrackingViewState or from the ViewState getter.
		  this._isTrackingViewState = true;
	      // Only objects that already exist are switched to tracking here; reading the properties
	      // would create them.
	      if (this._viewState != null)
	      {
            ((IStateManager)this._viewState).TrackViewState();
	      }
          if (HasCellButtonStyle)
          {
            ((IStateManager)CellButtonStyle).TrackViewState();
          }
          if (HasCellStyle)
          {
            ((IStateManager)CellStyle).TrackViewState();
          }
          if (HasFooterStyle)
          {
            ((IStateManager)FooterStyle).TrackViewState();
          }
          if (HasHeaderStyle)
          {
            ((IStateManager)HeaderStyle).TrackViewState();
          }
          if (HasSelectedCellStyle)
          {
            ((IStateManager)SelectedCellStyle).TrackViewState();
          }
          if (HasSelectedHeaderStyle)
          {
            ((IStateManager)SelectedHeaderStyle).TrackViewState();
          }
		  if (HasValueList)
		  {
			((IStateManager)ValueList).TrackViewState();
		  }
		  if (HasValidators)
		  {
			((IStateManager)Validators).TrackViewState();
		  }
		}
		void IStateManager.TrackViewState() 
		{
		  TrackViewState();
		}
		#endregion
		#endregion
	}
}
