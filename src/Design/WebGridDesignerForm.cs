using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Windows.Forms;
using System.Web.UI;
using System.Collections;

using Infragistics.WebUI;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.UltraWebGrid;
using Infragistics.WebUI.Design;

namespace Infragistics.WebUI.UltraWebGrid.Design
{
	public class WebGridDesignerForm : Infragistics.WebUI.Design.DesignerFormBase
	{
		/// <summary>
		/// Edits a copy of the grid's DisplayLayout. Only properties in one category are shown, and
		/// edits stay in this copy's view state until Commit pushes them to the grid.
		/// </summary>
		private class LayoutPropertiesWrapper : UltraGridLayout, ICustomTypeDescriptor, ISupportRollback
		{
			UltraWebGrid grid;

			string _filterCategory;
			public LayoutPropertiesWrapper( UltraWebGrid grid, string filterCategory)
			{
				_filterCategory = filterCategory;
				this.grid = grid;
				// Copy first, then start tracking. Values set while the StateBag tracks are marked
				// dirty, so HasChanges reports only edits made in the dialog, not the copied
				// values.
				CopyFrom( this.grid.DisplayLayout );
				((IStateManager)ViewState).TrackViewState();
			}

			#region ICustomTypeDescriptor Members

			System.ComponentModel.AttributeCollection ICustomTypeDescriptor.GetAttributes()
			{
				return TypeDescriptor.GetAttributes (this, true);
			}

			string ICustomTypeDescriptor.GetClassName()
			{
				return TypeDescriptor.GetClassName (this, true);
			}

			string ICustomTypeDescriptor.GetComponentName()
			{
				return TypeDescriptor.GetComponentName (this, true);
			}

			TypeConverter ICustomTypeDescriptor.GetConverter()
			{
				return TypeDescriptor.GetConverter (this, true);
			}

			EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
			{
				return TypeDescriptor.GetDefaultEvent(this, true);
			}

			PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
			{
				return TypeDescriptor.GetDefaultProperty(this, true);
			}

			object ICustomTypeDescriptor.GetEditor(Type type)
			{
				return TypeDescriptor.GetEditor(this, typeof(System.Drawing.Design.UITypeEditor), true);
			}

			EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
			{
				return TypeDescriptor.GetEvents(this, true); 
			}

			EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attribs)
			{
				return TypeDescriptor.GetEvents(this, attribs, true); 
			}

			PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
			{
				PropertyDescriptorCollection coll = new PropertyDescriptorCollection(null);

				PropertyDescriptorCollection allColl = TypeDescriptor.GetProperties(this, true); 
				
				foreach ( PropertyDescriptor desc in allColl)
				{
					// Only an exact category match passes, so properties with a null or empty
					// category never show. ClientSideEvents is left out because the General tab
					// gives it its own node.
					if(desc.Category != null && desc.Category.Length > 0 && 
						desc.Category == FilterCategory && 
						desc.Name != "ClientSideEvents")
						coll.Add(desc);
				}

				return coll;
			}

			private string FilterCategory
			{
				get
				{
					return _filterCategory;
				}
			}

			PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attribs)
			{
				PropertyDescriptorCollection coll = new PropertyDescriptorCollection (null);
				PropertyDescriptorCollection allColl = TypeDescriptor.GetProperties (this, attribs, true);

				foreach ( PropertyDescriptor desc in allColl)
				{
					// Same filter as the parameterless overload; keep the two in step.
					if (desc.Category != null && desc.Category.Length > 0 && 
						desc.Category == FilterCategory && 
						desc.Name != "ClientSideEvents")
						coll.Add(desc);
				}

				return coll;
			}

			/// <summary>
			/// The wrapper owns every property it lists, so property grid edits land on the copy,
			/// not on the grid.
			/// </summary>
			object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
			{
				return this;
			}

			#endregion

			#region ISupportRollback Members

			[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			public virtual bool HasChanges 
			{
				get
				{
					// True once any key has been set since tracking began.
					foreach (string key in ViewState.Keys )
					{
						if ( ViewState.IsItemDirty(key) )
							return true;
					}
					return false;
				}
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			public virtual void CreateBackup()
			{
				// Re-copies the grid's current layout so later edits are measured against the
				// state just applied.
				CopyFrom(grid.DisplayLayout);
				((IStateManager)ViewState).TrackViewState();
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			public virtual void Commit()
			{
				// Slot 0 carries the wrapper's view state; the other slots stay null.
				object[] layoutInfo = new object[25];
				layoutInfo[0] = ((IStateManager)ViewState).SaveViewState();

				((IStateManager)grid.DisplayLayout).LoadViewState( layoutInfo );
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			public virtual void Rollback()
			{
				
			}


			#endregion
			protected override StateBag ViewState
			{
				get
				{
					return base.ViewState;
				}
			}

		}
        #region DataMembersWrapper
        /// <summary>
        /// Pass-through view of the grid's data settings. Setters write to the grid at once. The
        /// class does not implement ISupportRollback, so the commit and rollback loops skip it.
        /// </summary>
        private class DataMembersWrapper
		{
			UltraWebGrid grid;

            public DataMembersWrapper(UltraWebGrid grid)
			{
				this.grid = grid;
			}

			#region AutoGenerateColumns

			/// <summary>
			/// Indicates whether <see cref="UltraWebGrid"/> columns are automatically generated based on the data source structure.
			/// </summary>
			/// <remarks>
			/// <p class="body">The <see cref="AutoGenerateColumns"/> property determines whether columns for the <see cref="UltraWebGrid"/> are automatically generated based on the underlying data source structure. 
			/// By default, the <b>AutoGenerateColumns</b> property is set to true.
			/// To automatically create columns based on the data source structure, the <b>AutoGenerateColumns</b> property must be true and the <see cref="UltraWebGrid"/> must be data-bound. 
			/// If the data source is not specified, the columns won't be generated even if the <b>AutoGenerateColumns</b> property is true.</p>
			/// <p class="body">The <b>AutoGenerateColumns</b> property is automatically set to false when the <see cref="UltraWebGrid"/> detects that the <see cref="Infragistics.WebUI.UltraWebGrid.UltraGridBand.Columns"/> collection has been explicitly populated at design time. 
			/// You can also programmatically create bands and columns by explicitly setting the <b>AutoGenerateColumns</b> property to false.</p>
			/// <p class="body">You can also automatically create bands for the  <see cref="UltraWebGrid"/> based on the data source structure by adding a dataset or other hierarchical data source that returns several related tables. 
			/// The <see cref="UltraWebGrid"/> will automatically create a band for each table in the dataset and columns for each column in the table. By setting the <see cref="DataKeyField"/> and <see cref="DataMember"/> properties, the band relationships can similarly be used to create hierarchical bands.</p>
			/// </remarks>
			/// <seealso cref="UltraWebGrid.DataSourceID"/>
			/// <seealso cref="UltraWebGrid.DataSource"/>
			/// <seealso cref="UltraWebGrid.DataMember"/>
			[DefaultValue( typeof(bool), "true" )]
			[LocalizedDescription("LD_UltraGridLayout_P_AutoGenerateColumns")]
			public bool AutoGenerateColumns
			{
				get
				{
					// A null grid reads as true, matching the declared default.
					return grid == null || grid.DisplayLayout.AutoGenerateColumns;
				}
				set
				{
					if( grid != null ) 
						grid.DisplayLayout.AutoGenerateColumns = value;
				}
			}

			#endregion // AutoGenerateColumns

			#region EnableInternalRowsManagement

			/// <summary>
			/// Indicates whether the grid should automatically manage rows when binding to non-hierarchical data. Added for V2.
			/// </summary>
			/// <remarks>
			/// <p class="body">The default behavior of <see cref="UltraWebGrid"/> (<b>EnableInternalRowsManagement</b> is false) is to create wrapping rows around all non-hierarchical rows. 
			/// This allows band level scenarios to be applied across all rows in the grid because they are all included in the child row collection. 
			///  Setting <b>EnableInternalRowsManagement</b> to true results in <see cref="UltraWebGrid"/> creating internal rows 
			///  only as needed. The rows collection will directly contain the internal rows around the non-hierarchical data and band level scenarios will not be 
			///  applied at the grid level. Instead they must be applied at the band 0 level.</p> 
			/// </remarks>
			[DefaultValue( typeof(bool), "false" )]
			[LocalizedDescription("LD_UltraGridLayout_P_EnableInternalRowsManagement")]
			public bool EnableInternalRowsManagement
			{
				get
				{
					// A null grid reads as false, matching the declared default.
					return grid != null && grid.DisplayLayout.EnableInternalRowsManagement;
				}
				set
				{
					if( grid != null ) 
						grid.DisplayLayout.EnableInternalRowsManagement = value;
				}
			}

			#endregion EnableInternalRowsManagement

			#region ReadOnly

			/// <summary>
			/// Indicates what parts of the grid are read-only.
			/// </summary>
			/// <remarks>
			/// <p class="body">When <b>ReadOnly</b> is set for a band, all objects are inherited. You can also explicitly set the <b>ReadOnly</b> of the individual object.</p>
			/// </remarks>
			[DefaultValue( Infragistics.WebUI.UltraWebGrid.ReadOnly.NotSet )]
			[LocalizedDescription("LD_UltraGridLayout_P_ReadOnly")]
			public Infragistics.WebUI.UltraWebGrid.ReadOnly ReadOnly
			{
				get
				{
					if( grid != null )
						return grid.DisplayLayout.ReadOnly;

					return Infragistics.WebUI.UltraWebGrid.ReadOnly.NotSet;
				}
				set
				{
					if( grid != null )
						grid.DisplayLayout.ReadOnly = value;
				}
			}

			#endregion // ReadOnly

			#region DataMember
			
			/// <summary>
			/// The converter is named as a string, so the System.Web design assembly is resolved
			/// only when the converter is needed.
			/// </summary>
			[ TypeConverter("System.Web.UI.Design.DataMemberConverter") ] 																
			public string DataMember
			{
				get
				{
					if( grid != null )
						return grid.DataMember;

					return string.Empty;
				}
				set
				{

					if( grid != null )
						grid.DataMember = value;
				}
			}

			#endregion // DataMember

			#region DataSource
			
			[ TypeConverter("System.Web.UI.Design.DataSourceConverter") ] 																
			public object DataSource
			{
				get
				{
					if( grid != null )
						return grid.DataSource;

					return null;
				}
				set
				{
					
					if( grid != null )
						grid.DataSource = value;
				}
			}

			#endregion // DataSource
		}
		#endregion DataMembersWrapper

		#region Private Variables

		UltraWebGrid gridToDesign = null;
		IComponentChangeService changeService = null;
		/// <summary>
		/// Descriptors of DisplayLayout sub-objects shown by name. They are committed, rolled back
		/// and announced through the layout.
		/// </summary>
		ArrayList propertyDescriptors = new ArrayList();
		/// <summary>
		/// Objects shown directly whose ISupportRollback members are called on commit and cancel.
		/// Entries that don't implement it are skipped.
		/// </summary>
		ArrayList designableObjects = new ArrayList();

		PropertyValueChangedEventHandler propertyGridChangedHandler;

		CollectionEditorToolbar columnsCollectionToolbar;
		private CollectionEditorToolbar ColumnsCollectionToolbar 
		{
			get
			{
				if ( this.columnsCollectionToolbar == null )
					this.columnsCollectionToolbar = new CollectionEditorToolbar();
				return this.columnsCollectionToolbar;
			}
		}


		#endregion //Private Variables
		
		#region Constructor/Destructur

		/// <summary>
		/// Backups are taken before any property grid exists, so Cancel returns to the state the
		/// grid had when the dialog opened.
		/// </summary>
		public WebGridDesignerForm(UltraWebGrid grid, IComponentChangeService change)
		{
			InitializeComponent();

            changeService = change;

            propertyGridChangedHandler = new PropertyValueChangedEventHandler(this.OnValueChanged);

			gridToDesign = grid;

			// create backup of collections so they can be rolled back if cancel is pressed.
			((Infragistics.WebUI.Shared.ISupportRollback)gridToDesign.DisplayLayout.ClientSideEvents).CreateBackup();
			((Infragistics.WebUI.Shared.ISupportRollback)gridToDesign.DisplayLayout.Pager).CreateBackup();
			((Infragistics.WebUI.Shared.ISupportRollback)gridToDesign.DisplayLayout.AddNewBox).CreateBackup();
			((Infragistics.WebUI.Shared.ISupportRollback)gridToDesign.DisplayLayout.ActivationObject).CreateBackup();
			((Infragistics.WebUI.Shared.ISupportRollback)gridToDesign.DisplayLayout.GroupByBox).CreateBackup();
			((Infragistics.WebUI.Shared.ISupportRollback)gridToDesign.DisplayLayout.Bands).CreateBackup();
			

			// code for data tab
			ExplorerTabPage tempTabPage;
			ExplorerBarNode tempMainNode;
			tempTabPage = AddTab ( "Data" );
			tempMainNode = tempTabPage.ExplorerBar.Nodes[0];
			tempMainNode.ImageIndex = tempMainNode.SelectedImageIndex = 7;
			tempMainNode.TreeView.ImageList = this.imageList1;
			tempMainNode.ControlToDisplay = GetPropertyGrid ( new DataMembersWrapper(gridToDesign) );
			// Bands are registered here, although this tab's grid shows DataMembersWrapper, so
			// band edits made through the Bands node are committed and rolled back too.
			designableObjects.Add ( gridToDesign.DisplayLayout.Bands );

			ExplorerBarNode dataNode;
			// Add returns the new node's index, which is used to fetch the node back.
			dataNode = tempMainNode.Nodes[tempMainNode.Nodes.Add (new ExplorerBarNode( "Bands", null ))];
			dataNode.ImageIndex = dataNode.SelectedImageIndex = 2;

			// add node for rows
			tempMainNode.Nodes.Add (new ExplorerBarNode( "Rows", null ));
			
			BandsCollectionEditor editor = new BandsCollectionEditor(this, dataNode);

			// code for general tab
			tempTabPage = AddTab ( "General" );
			ExplorerBarNode generalNode = tempTabPage.ExplorerBar.Nodes[0];
			generalNode.ImageIndex = generalNode.SelectedImageIndex = 16;

			generalNode.Nodes.Add ( new ExplorerBarNode( "ClientSideEvents", 
				GetPropertyGrid( gridToDesign.DisplayLayout, "ClientSideEvents" ) ) );
			generalNode.Nodes.Add ( new ExplorerBarNode( "Paging", GetPropertyGrid( gridToDesign.DisplayLayout, "Pager" ) ) );

			generalNode.TreeView.ImageList = this.imageList1;

			// Child indexes follow add order: 0 is ClientSideEvents and 1 is Paging. Image indexes
			// refer to positions in imageList1.
			generalNode.Nodes[0].ImageIndex = generalNode.Nodes[0].SelectedImageIndex = 13;
			System.Windows.Forms.Control clientSideEventsControl = generalNode.Nodes[0].ControlToDisplay;
			generalNode.Nodes[1].ImageIndex = generalNode.Nodes[1].SelectedImageIndex = 15;
			generalNode.ExpandAll();

			// code for Layout tab
			tempTabPage = AddTab ( "Layout" );
			ExplorerBarNode layoutNode = tempTabPage.ExplorerBar.Nodes[0];
			layoutNode.Text = "Behavior";
			layoutNode.TreeView.ImageList = this.imageList1;

			// The properties' categories are localised (LocalizedCategory), so the filter is the same
			// localised text.
			layoutNode.ControlToDisplay = GetPropertyGrid ( new LayoutPropertiesWrapper(gridToDesign, SR.GetString("LC_Behavior") ));

			tempTabPage.ExplorerBar.Nodes[0].ImageIndex = tempTabPage.ExplorerBar.Nodes[0].SelectedImageIndex = 10;

			// Added to the tree's root, not under layoutNode. ExplorerBar.Nodes[1..3] below
			// therefore index these roots in add order.
			layoutNode.TreeView.Nodes.Add( new ExplorerBarNode( "ActivationObject", GetPropertyGrid ( gridToDesign.DisplayLayout, "ActivationObject" ) ) );

			tempTabPage.ExplorerBar.Nodes[1].ImageIndex = tempTabPage.ExplorerBar.Nodes[1].SelectedImageIndex = 9;

			layoutNode.TreeView.Nodes.Add( new ExplorerBarNode( "AddNewBox", GetPropertyGrid ( gridToDesign.DisplayLayout, "AddNewBox" ) ) );

			tempTabPage.ExplorerBar.Nodes[2].ImageIndex = tempTabPage.ExplorerBar.Nodes[2].SelectedImageIndex = 12;

			layoutNode.TreeView.Nodes.Add( new ExplorerBarNode( "GroupByBox", GetPropertyGrid ( gridToDesign.DisplayLayout, "GroupByBox" ) ) );

			tempTabPage.ExplorerBar.Nodes[3].ImageIndex = tempTabPage.ExplorerBar.Nodes[3].SelectedImageIndex = 11;


			// Stays disabled until a property grid reports a change through OnValueChanged.
			this.ButtonGroup.Apply.Enabled = false;
		}
		#endregion

		#region Public Properties

		public UltraWebGrid WebGrid
		{
			get
			{
				return this.gridToDesign;
			}
		}

		#endregion // Public Properties

		#region Internal Methods

		/// <summary>
		/// Shows the value of the named property of target. If the name is missing or target has no
		/// properties, the grid shows nothing and no descriptor is recorded.
		/// </summary>
		internal PropertyGrid GetPropertyGrid( object target, string propertyName )
		{
			PropertyGrid grid = new PropertyGrid();
			// Siting the grid on the designed component lets editors and converters reach the
			// designer's services.
			grid.Site = this.gridToDesign.Site;
			PropertyDescriptorCollection coll = TypeDescriptor.GetProperties( target );
			PropertyDescriptor property = null;
			if( coll != null && coll.Count > 0 )
				property = coll[propertyName];

			if ( property != null )
			{
				if ( property.Name == "ClientSideEvents" )
				{
					// Switching to design view is turned off for each client event while the
					// dialog is open. Commit and Cancel turn it back on.
					coll = property.GetChildProperties( property.GetValue ( target ) );
					if ( coll != null )
					{
						SwitchToDesignViewAttribute attr;
						foreach ( PropertyDescriptor desc in coll )
						{
							attr = desc.Attributes[typeof(SwitchToDesignViewAttribute)] as SwitchToDesignViewAttribute;
							if ( attr != null )
								attr.IsAllowed = false;
						}
					}
				}
				
				// Recorded so commit, rollback and UpdateDesigner reach this sub-object through
				// DisplayLayout.
				this.propertyDescriptors.Add ( property );
				grid.SelectedObject = property.GetValue ( target );
			}

			grid.ToolbarVisible = false;
            grid.PropertyValueChanged += new PropertyValueChangedEventHandler(this.OnValueChanged);
			return grid;
		}

		/// <summary>
		/// With autoRollback false, target is shown but never committed or rolled back by this
		/// form.
		/// </summary>
		internal PropertyGrid GetPropertyGrid ( object target, bool autoRollback )
		{
			PropertyGrid grid = new PropertyGrid();
			grid.Site = this.gridToDesign.Site;
			grid.SelectedObject = target;
            grid.PropertyValueChanged += new PropertyValueChangedEventHandler(this.OnValueChanged);
			grid.ToolbarVisible = false;
			
			if ( autoRollback )
				this.designableObjects.Add ( target ); 
		
			return grid;
		}

		internal PropertyGrid GetPropertyGrid ( object target )
		{
			return GetPropertyGrid( target, true );
		}

		/// <summary>
		/// Raises a changing/changed pair on DisplayLayout around a pair for each recorded
		/// sub-object, so the designer host sees the grid as modified. Old and new values are
		/// passed as null.
		/// </summary>
		internal void UpdateDesigner()
		{
			if ( this.changeService != null )
			{
				// update design area
				PropertyDescriptor propertyDesc = TypeDescriptor.GetProperties( this.gridToDesign,  new Attribute[]{} )["DisplayLayout"];
				changeService.OnComponentChanging( this.gridToDesign, propertyDesc ); 
 
				foreach ( PropertyDescriptor desc in this.propertyDescriptors )
				{
					changeService.OnComponentChanging( this.gridToDesign.DisplayLayout, desc ); 
					changeService.OnComponentChanged ( this.gridToDesign.DisplayLayout, desc, null, null );
				}

				changeService.OnComponentChanged( this.gridToDesign, propertyDesc, null, null );
			}
		}

		#endregion // Internal Methods
        
		#region Private Methods

		/// <summary>
		/// createBackup is true for Apply, so a later Cancel rolls back only to the applied state.
		/// OK passes false because the dialog is closing.
		/// </summary>
		private void CommitChanges( bool createBackup )
		{

			// commit all changes
			object obj;
			PropertyDescriptorCollection coll;
			foreach ( PropertyDescriptor desc in this.propertyDescriptors )
			{
				// Descriptors whose value does not implement ISupportRollback are not committed
				// but still get the ClientSideEvents handling below.
				obj = desc.GetValue ( gridToDesign.DisplayLayout ) as Infragistics.WebUI.Shared.ISupportRollback;
				if ( obj != null )
				{
					((Infragistics.WebUI.Shared.ISupportRollback)obj).Commit();
					if ( createBackup )
						((Infragistics.WebUI.Shared.ISupportRollback)obj).CreateBackup();
				}

				// Restores the switch-to-design-view flags turned off in GetPropertyGrid.
				if ( desc.Name == "ClientSideEvents" )
				{
					coll = desc.GetChildProperties ( desc.GetValue( gridToDesign.DisplayLayout) );
					if ( coll != null )
					{
						SwitchToDesignViewAttribute attr;
						foreach ( PropertyDescriptor desc2 in coll )
						{
							attr = desc2.Attributes[typeof(SwitchToDesignViewAttribute)] as SwitchToDesignViewAttribute;
							if ( attr != null )
								attr.IsAllowed = true;
						}
					}
				}
			}

			foreach ( object obj2 in this.designableObjects )
			{
                if (obj2 != null && obj2 is ISupportRollback)
                {
		            ((Infragistics.WebUI.Shared.ISupportRollback)obj2).Commit();
					if ( createBackup )
						((Infragistics.WebUI.Shared.ISupportRollback)obj2).CreateBackup();
				}
			}
		}

		#endregion // Private Methods
        
		#region Member Variables (Button Handlers)

		protected override void OK_Click(object sender, System.EventArgs e)
		{
			// Commit before notifying, so the designer sees the committed values.
			this.CommitChanges( false );
			this.UpdateDesigner();

			base.OK_Click (sender, e);
		}

		protected override void Apply_Click(object sender, System.EventArgs e)
		{
			this.CommitChanges( true );

			base.Apply_Click (sender, e);
		}

        protected override void Cancel_Click(object sender, System.EventArgs e)
		{
			// rollback changes to objects and update designer
			object obj;
			PropertyDescriptorCollection coll;
			foreach ( PropertyDescriptor desc in this.propertyDescriptors )
			{
				// Mirrors CommitChanges but rolls back, then restores the design-view flags in the
				// same way.
				obj = desc.GetValue ( gridToDesign.DisplayLayout );
                if (obj != null && obj is ISupportRollback)
                    ((Infragistics.WebUI.Shared.ISupportRollback)obj).Rollback();

				if ( desc.Name == "ClientSideEvents" )
				{
					coll = desc.GetChildProperties ( desc.GetValue( gridToDesign.DisplayLayout) );
					if ( coll != null )
					{
						SwitchToDesignViewAttribute attr;
						foreach ( PropertyDescriptor desc2 in coll )
						{
							attr = desc2.Attributes[typeof(SwitchToDesignViewAttribute)] as SwitchToDesignViewAttribute;
							if ( attr != null )
								attr.IsAllowed = true;
						}
					}
				}
			}

			foreach ( object obj2 in this.designableObjects )
			{
  				if (obj2 != null && obj2 is ISupportRollback)
                    ((Infragistics.WebUI.Shared.ISupportRollback)obj2).Rollback();
			}

			// Notifies the designer after rollback, so the design surface shows the restored
			// values.
			this.UpdateDesigner();

			base.Cancel_Click (sender, e);
		}

		#endregion // Member Variables (Button Handlers)

		#region Implementation
        
        /// <summary>
        /// Every property grid built by GetPropertyGrid is wired here, so any edit enables Apply.
        /// </summary>
        protected virtual void OnValueChanged(object sender, System.Windows.Forms.PropertyValueChangedEventArgs e)
		{
			this.ButtonGroup.Apply.Enabled = true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			
			base.Dispose( disposing );
		}

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.Run(new WebGridDesignerForm(null,null));
		}

		private System.Windows.Forms.ImageList imageList1;

        private System.ComponentModel.IContainer components = null;
        
        private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager (typeof(WebGridDesignerForm));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			base.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// WebGridDesignerForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(544, 388);
			this.ControlBox = false;
			this.DockPadding.All = 10;
			this.Name = "WebGridDesignerForm";
			base.ResumeLayout(false);
		}

		#endregion // Implementation
	}
}
