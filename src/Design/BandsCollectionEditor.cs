/*
 * Builds a design-time editor that shows the grid's bands and their columns as a two-level tree
 * under a given explorer-bar node, where each tree node carries a property grid for its band or
 * column. The constructor fills the tree from the designer's grid and wires a shared collection
 * toolbar, whose add, remove, move and clear handlers change the bands collection and the matching
 * tree nodes together. Tree position mirrors collection position: band i is child i of the
 * collection node, and column j is child j of that band's node. CurrentBand, CurrentColumn and
 * UpdateNodes all depend on that match. After most edits, UpdateNodes re-captions every node,
 * refreshes the designer and resets which toolbar buttons are enabled.
 */
namespace Infragistics.WebUI.UltraWebGrid.Design 
{
	#region Using directives
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing.Design;
	using System.Web.UI;
	using System.Web.UI.Design;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;
	using Infragistics.WebUI.Shared;
	using Infragistics.WebUI.UltraWebGrid;
	using Infragistics.WebUI.UltraWebGrid.Design;
	using Infragistics.WebUI.Design;
	#endregion


	#region BandsCollectionEditor
	/// <summary>
	/// The panel adds no child controls of its own; its work is done on the explorer tree passed in
	/// and on the toolbar it creates.
	/// </summary>
	[ToolboxItem(false)]
	public class BandsCollectionEditor : Panel
	{
		/// <summary>
		/// Order matters here: the toolbar is attached to the collection node first, then one band
		/// node is added per band with a child node per column, and finally the toolbar menu and
		/// the tree selection handler are wired.
		/// </summary>
		public BandsCollectionEditor( WebGridDesignerForm designer, ExplorerBarNode parentNode )
		{
			this.designer = designer;

			if ( designer != null && designer.WebGrid != null)
			{
				this.bands = this.designer.WebGrid.Bands;
			}

			this.parentNode = parentNode;

			this.parentNode.Toolbar = this.Toolbar;

			if ( this.bands != null && this.bands.Count > 0 )
			{
				this.currentBand = this.bands[0];
				foreach ( UltraGridBand b in this.bands )
				{
					PropertyGrid pg = designer.GetPropertyGrid( b, false );
					pg.PropertyValueChanged += new PropertyValueChangedEventHandler(BandPropertyChanged);
					
					// Caption falls back from Key to BaseTableName to the index. For example, with
					// no Key and BaseTableName "Orders" the caption is "Orders"; with neither set,
					// band 0 shows "Band 0".
					string name = b.Key != null && b.Key.Length > 0 ? b.Key : b.BaseTableName != null && b.BaseTableName.Length > 0 ? b.BaseTableName : "Band " + b.Index;
					
					int bandNodeIndex = this.parentNode.Nodes.Add( name, pg, this.Toolbar );
					this.parentNode.Nodes[bandNodeIndex].SelectedImageIndex = this.parentNode.Nodes[bandNodeIndex].ImageIndex = 6;

					foreach ( UltraGridColumn c in b.Columns )
					{
						PropertyGrid cpg = designer.GetPropertyGrid( c, false );
						cpg.PropertyValueChanged += new PropertyValueChangedEventHandler(ColumnPropertyChanged);

						string colname = c.Key != null && c.Key.Length > 0 ? c.Key : c.BaseColumnName != null && c.BaseColumnName.Length > 0 ? c.BaseColumnName : "Column " + c.Index;

						// This finds the band node by b.Index, which assumes the collection node
						// had no children before, so the node added above sits at b.Index.
						this.parentNode.Nodes[b.Index].Nodes.Add( colname, cpg, this.Toolbar );
						this.parentNode.Nodes[b.Index].Nodes[c.Index].SelectedImageIndex = this.parentNode.Nodes[b.Index].Nodes[c.Index].ImageIndex = 14;
					}
				}
			}
				
			// Menu item order is fixed: OnMenuItemClick and OnAddButtonDropDownClicked address
			// "New Band" as item 0 and "New Column" as item 1.
			this.Toolbar.Buttons[0].Style = ToolBarButtonStyle.DropDownButton;
			this.Toolbar.Buttons[0].DropDownMenu = this.ButtonMenu;
			
			this.ButtonMenu.MenuItems.Add("New Band");
			this.ButtonMenu.MenuItems[0].Click +=new EventHandler(OnMenuItemClick);
			this.ButtonMenu.MenuItems.Add("New Column");			
			this.ButtonMenu.MenuItems[1].Click +=new EventHandler(OnMenuItemClick);

			this.Toolbar.ButtonDropDown += new ButtonDropDownEventHandler(OnAddButtonDropDownClicked);
			this.Toolbar.AddButtonClicked += new AddButtonClickedEventHandler(OnAddButtonClicked);
			this.Toolbar.RemoveButtonClicked += new RemoveButtonClickedEventHandler(OnRemoveButtonClicked);
			this.Toolbar.MoveUpButtonClicked += new MoveUpButtonClickedEventHandler(OnMoveUpButtonClicked);
			this.Toolbar.MoveDownButtonClicked += new MoveDownButtonClickedEventHandler(OnMoveDownButtonClicked);
			this.Toolbar.ClearButtonClicked += new ClearButtonClickedEventHandler(OnClearButtonClicked);

			// Every selection change recomputes which toolbar buttons are enabled.
			this.CollectionNode.TreeView.AfterSelect += new TreeViewEventHandler( OnSelectedNodeChanged );

			this.CollectionNode.EnsureVisible();
			this.CollectionNode.TreeView.HotTracking = true;
			this.CollectionNode.TreeView.Indent = 20;
		}
		#region Event handling

		private void ColumnPropertyChanged( object sender, PropertyValueChangedEventArgs e )
		{
			// Only Key and BaseColumnName feed the node caption, so other property edits skip the
			// full re-caption.
			if ( e.ChangedItem.PropertyDescriptor.Name == "Key" || e.ChangedItem.PropertyDescriptor.Name == "BaseColumnName" )
				UpdateNodes();
		}

		private void BandPropertyChanged( object sender, PropertyValueChangedEventArgs e )
		{
			if ( e.ChangedItem.PropertyDescriptor.Name == "Key" || e.ChangedItem.PropertyDescriptor.Name == "BaseTableName" )
				UpdateNodes();
		}

		private void OnMenuItemClick( object sender, EventArgs e )
		{
			if ( sender == ButtonMenu.MenuItems[0] )
			{
				this.AddNewBand();
			}

			if ( sender == ButtonMenu.MenuItems[1] )
			{
				this.AddNewColumn();
			}
		}

		/// <summary>
		/// The new column joins the band of the selected node, so a band or column must be
		/// selected. The "Column n" caption is provisional until UpdateNodes applies any key or
		/// base name.
		/// </summary>
		private void AddNewColumn()
		{
			if ( this.bands == null )
				return;
			UltraGridColumn c = new UltraGridColumn();
			c.CreateBackup();
			CurrentBand.Columns.Add( c );
			PropertyGrid pg = designer.GetPropertyGrid( c, false );
			c.CreateBackup();
			pg.PropertyValueChanged += new PropertyValueChangedEventHandler(ColumnPropertyChanged);

			int columnNodeIndex = this.CollectionNode.Nodes[this.CurrentBand.Index].Nodes.Add( "Column " + c.Index, pg, this.Toolbar );
			this.CollectionNode.Nodes[this.CurrentBand.Index].Nodes[columnNodeIndex].ImageIndex = this.CollectionNode.Nodes[this.CurrentBand.Index].Nodes[columnNodeIndex].SelectedImageIndex = 14;
			this.CollectionNode.Nodes[this.CurrentBand.Index].Expand();
			UpdateNodes();
		}

		private ContextMenu ButtonMenu 
		{
			get
			{
				if ( this.buttonMenu == null ) 
				{
					this.buttonMenu = new ContextMenu();
				}
				return this.buttonMenu;
			}
		}

		private void OnSelectedNodeChanged( object sender, TreeViewEventArgs e )
		{
			this.enableToolbarButtons( e.Node );
		}

		/// <summary>
		/// When node is null, the tree's current selection is used, as UpdateNodes does. Buttons 1,
		/// 3 and 4 start enabled for any node other than the collection root and are then narrowed
		/// by position.
		/// </summary>
		private void enableToolbarButtons(TreeNode node)
		{
			if ( node == null )
				node = CurrentNode;
						
			this.Toolbar.Buttons[4].Enabled = this.Toolbar.Buttons[3].Enabled = this.Toolbar.Buttons[1].Enabled = node != this.CollectionNode;

			// Selecting the second child of the collection node's parent opens the rows editor as
			// a modal dialog and leaves the button states as set above.
			if ( node == this.CollectionNode.Parent.Nodes[1] )
			{
				new RowsEditorForm( this.designer.WebGrid ).ShowDialog();
				return;
			}
			if ( this.IsCurrentNodeColumn && this.CurrentColumn != null )
			{
				// At the last column, button 4 is disabled, and at the first column, button 3 is
				// disabled. For example, with 3 columns, index 2 turns off only button 4.
				this.Toolbar.Buttons[4].Enabled = this.CurrentColumn.Index != CurrentBand.Columns.Count - 1;
				this.Toolbar.Buttons[3].Enabled = this.CurrentColumn.Index != 0;
			}
			else if ( this.IsCurrentNodeBand && this.CurrentBand != null )
			{
				// When the band is the only one, button 1 is disabled.
				this.Toolbar.Buttons[1].Enabled = this.BandsCollection.Count > 1;
				this.Toolbar.Buttons[4].Enabled = this.CurrentBand.Index != this.BandsCollection.Count - 1;
				this.Toolbar.Buttons[3].Enabled = this.CurrentBand.Index != 0;
			}


		}

		/// <summary>
		/// This walks the tree by position and reads band i and column j at the same positions, so
		/// it depends on the tree-collection mirror. Band fallback captions use the loop index, so
		/// after a move, unnamed bands are renumbered to their new places.
		/// </summary>
		private void UpdateNodes()
		{
			for ( int i = 0; i <	this.CollectionNode.Nodes.Count; i++)
			{
				if (this.BandsCollection == null) return;
				this.CollectionNode.Nodes[i].Text = this.BandsCollection[i].Key != null && this.BandsCollection[i].Key.Length > 0 ? this.BandsCollection[i].Key : this.BandsCollection[i].BaseTableName != null && this.BandsCollection[i].BaseTableName.Length > 0 ? this.BandsCollection[i].BaseTableName : "Band " + i;
				for ( int j = 0; j < this.CollectionNode.Nodes[i].Nodes.Count; j++)
				{
					UltraGridColumn c = this.BandsCollection[i].Columns[j];
					if ( c != null)
						this.CollectionNode.Nodes[i].Nodes[j].Text = c.Key != null && c.Key.Length > 0 ? c.Key : c.BaseColumnName != null && c.BaseColumnName.Length > 0 ? c.BaseColumnName : "Column " + c.Index;
				}
			}	
			designer.UpdateDesigner();
			this.enableToolbarButtons( null );
		}
		#endregion

		public ExplorerBarNode CollectionNode 
		{
			get
			{
				return this.parentNode;
			}
		}
		/// <summary>
		/// For a band node, this returns the band at that node's index. For a column node, it
		/// returns the band at the parent's index. For the root or any other node, it returns null.
		/// </summary>
		public UltraGridBand CurrentBand
		{
			get
			{
				if ( this.CurrentNode != null && this.CurrentNode.Parent == this.CollectionNode  )
					return this.BandsCollection[this.CurrentNode.Index];
				if ( this.CurrentNode != null && this.CurrentNode.Parent != null && this.CurrentNode.Parent.Parent == this.CollectionNode  )
					return this.BandsCollection[this.CurrentNode.Parent.Index];
				else return null;
			}
			set
			{
				this.CollectionNode.TreeView.SelectedNode = this.CollectionNode.Nodes[value.Index];			
			}
		}

		/// <summary>
		/// This returns a column only when the selection is a grandchild of the collection node,
		/// indexing the current band's columns by the node's position.
		/// </summary>
		public UltraGridColumn CurrentColumn
		{
			get
			{
				if ( this.CurrentBand != null && (this.CurrentNode.Parent).Parent == this.CollectionNode )
					return this.CurrentBand.Columns[this.CurrentNode.Index];
				else return null;
			}
		}

		# region Toolbar Code

		#region Add and Remove

		private void AddNewBand()
		{
			if ( this.bands == null )
				return;
			// The new band follows the collection's view-state tracking, then is appended so its
			// Index becomes the last position.
			UltraGridBand ugb = new UltraGridBand( ((IStateManager)this.bands).IsTrackingViewState );
			this.BandsCollection.Add( ugb );
			
			PropertyGrid pg = designer.GetPropertyGrid( ugb, false );
			pg.PropertyValueChanged += new PropertyValueChangedEventHandler(BandPropertyChanged);
			ugb.CreateBackup();
			int bandNodeIndex = this.CollectionNode.Nodes.Add( "Band " + ugb.Index, pg, Toolbar );
			this.CollectionNode.Nodes[bandNodeIndex].ImageIndex = this.CollectionNode.Nodes[bandNodeIndex].SelectedImageIndex = 6;
			// Selecting the new node raises AfterSelect, which updates the toolbar before
			// UpdateNodes runs.
			this.CollectionNode.TreeView.SelectedNode = this.CollectionNode.Nodes[bandNodeIndex];
			UpdateNodes();
		}

		protected void OnAddButtonDropDownClicked(object sender, ToolBarButtonClickEventArgs e)
		{
			// Adding a column needs a current band, so "New Column" is offered only when a band or
			// column node is selected.
			if ( this.IsCurrentNodeBand || this.IsCurrentNodeColumn)
			{
				this.ButtonMenu.MenuItems[1].Enabled = true;
			}
			else
			{
				this.ButtonMenu.MenuItems[1].Enabled = false;
			}
		}

		protected void OnAddButtonClicked(object sender, ToolBarButtonClickEventArgs e)
		{
			// With a column selected, a sibling column is added; with a band or the root selected,
			// a band is added; for any other node, nothing is added.
			if ( this.IsCurrentNodeColumn)
			{
				this.AddNewColumn();
				return;
			} 
			else if ( this.IsCurrentNodeBand || this.CurrentNode == this.CollectionNode )
			{
				this.AddNewBand();
			}
		}

		private ExplorerBarNode CurrentNode
		{
			get
			{
				return this.CollectionNode.TreeView.SelectedNode as ExplorerBarNode;
			}
		}

		protected void OnRemoveButtonClicked(object sender, ToolBarButtonClickEventArgs e)
		{ 
			if ( this.BandsCollection == null ) return;
			if ( this.IsCurrentNodeColumn)
			{
				UltraGridColumn ugc = this.CurrentColumn;
				UltraGridBand ugb = this.CurrentBand;
				// The node is removed before the column, while CurrentNode still points at it.
				// When the band has no columns left, the method returns before UpdateNodes runs.
				this.CurrentNode.Parent.Nodes.Remove( this.CurrentNode );
				ugb.Columns.Remove ( ugc );
				if ( ugb.Columns.Count == 0 )
					return;
			} 
			else if ( this.IsCurrentNodeBand )
			{
				// The index is captured first, because after removal CurrentBand would resolve the
				// same node position to a different band.
				int index = this.CurrentBand.Index;
				this.BandsCollection.Remove( this.CurrentBand );
				this.CollectionNode.Nodes.RemoveAt( index );
				// Selection moves to the previous band; removing band 0 leaves the tree to choose
				// the next selection.
				if ( index > 0 )
				{
					this.CollectionNode.TreeView.SelectedNode = this.CollectionNode.Nodes[index - 1];
				}
			}
			this.UpdateNodes();
		}
		#endregion Add and Remove

		#region Move Up and Down

		protected void OnMoveUpButtonClicked(object sender, ToolBarButtonClickEventArgs e)
		{
			if ( this.BandsCollection == null ) return;
			if ( this.IsCurrentNodeColumn)
			{
				this.MoveColumnUp();
				return;
			} 
			else if ( this.IsCurrentNodeBand )
			{
				this.MoveBandUp();
			}
		}

		/// <summary>
		/// The band is moved in the collection and then in the tree to keep the mirror, and the
		/// moved node is reselected so CurrentBand keeps pointing at it. For example, the band at
		/// index 2 goes to index 1 in both places.
		/// </summary>
		private void MoveBandUp()
		{
			if ( this.CurrentBand != null && this.CurrentBand.Index > 0 )
			{
				UltraGridBand ugb = this.CurrentBand;
				int index = ugb.Index;

				this.BandsCollection.Remove( ugb );
				this.BandsCollection.Insert(index - 1 , ugb );
				ExplorerBarNode cn = this.CurrentNode;
				this.CurrentNode.Parent.Nodes.Remove(this.CurrentNode );
				this.CollectionNode.Nodes.Insert( index - 1, cn);
				this.CollectionNode.TreeView.SelectedNode = cn;
				this.UpdateNodes();
			}
		}

		/// <summary>
		/// This method has no index check of its own; enableToolbarButtons disables the move-up
		/// button when the first column is selected.
		/// </summary>
		private void MoveColumnUp()
		{
			UltraGridBand ugb = this.CurrentBand;
			UltraGridColumn ugc = this.CurrentColumn;
			int index = ugc.Index;
			ugb.Columns.Remove( this.CurrentColumn );
			ugb.Columns.Insert( index - 1, ugc );

			ExplorerBarNode cn = this.CurrentNode;
			this.CurrentNode.Parent.Nodes.Remove( this.CurrentNode );
			this.CollectionNode.Nodes[ugb.Index].Nodes.Insert( index - 1, cn);
			this.CollectionNode.TreeView.SelectedNode = cn;
			this.UpdateNodes();
		}

		protected void OnMoveDownButtonClicked(object sender, ToolBarButtonClickEventArgs e)
		{
			if ( this.BandsCollection == null ) return;
			if ( this.IsCurrentNodeColumn)
			{
				MoveColumnDown();
				return;
			} 
			else if ( this.IsCurrentNodeBand )
			{
				MoveBandDown();
			}
		}

		/// <summary>
		/// Column 1 of 3 moves to index 2, and its node is reinserted at child 2 of the same band
		/// node.
		/// </summary>
		private void MoveColumnDown()
		{
			if ( this.CurrentColumn != null && this.CurrentColumn.Index < this.CurrentBand.Columns.Count - 1 )
			{
				UltraGridBand ugb = this.CurrentBand;
				UltraGridColumn ugc = this.CurrentColumn;
				int index = ugc.Index;
				ugb.Columns.Remove( ugc );
				ugb.Columns.Insert( index + 1, ugc );
				ExplorerBarNode cn = this.CurrentNode;
				this.CurrentNode.Parent.Nodes.Remove( this.CurrentNode );
				this.CollectionNode.Nodes[ugb.Index].Nodes.Insert( index + 1, cn);
				this.CollectionNode.TreeView.SelectedNode = cn;
				this.UpdateNodes();

			}
		}

		/// <summary>
		/// Removing the node and inserting it at index + 1 keeps it at the same position as the
		/// moved band.
		/// </summary>
		private void MoveBandDown()
		{
			if ( this.CurrentBand != null && this.CurrentBand.Index < this.BandsCollection.Count - 1 )
			{
				int index = this.CurrentBand.Index;
				UltraGridBand ugb = this.CurrentBand;
				this.BandsCollection.Remove( ugb );
				this.BandsCollection.Insert(index + 1 , ugb );
				ExplorerBarNode cn = this.CurrentNode;
				this.CollectionNode.Nodes.Remove( cn );
				this.CollectionNode.Nodes.Insert( index + 1, cn);
				this.CollectionNode.TreeView.SelectedNode = this.CollectionNode.Nodes[index + 1];
				this.UpdateNodes();

			}
		}
		/// <summary>
		/// This is true when the selected node is a grandchild of the collection node, meaning a
		/// column node.
		/// </summary>
		private bool IsCurrentNodeColumn
		{
			get
			{
				// False when no node is selected.
				return this.CurrentNode != null && this.CurrentNode.Parent != null && this.CurrentNode.Parent.Parent == this.CollectionNode;
			}
		}

		/// <summary>
		/// This is true when the selected node is a direct child of the collection node, meaning a
		/// band node.
		/// </summary>
		private bool IsCurrentNodeBand
		{
			get
			{
				return this.CurrentNode != null  &&  this.CurrentNode.Parent != null && (ExplorerBarNode)this.CurrentNode.Parent == this.CollectionNode;
			}
		}
		
		/// <summary>
		/// With a band or column selected, this empties only that band's columns and their nodes.
		/// With the root selected, it removes all bands and all band nodes. No re-captioning or
		/// button update follows.
		/// </summary>
		protected void OnClearButtonClicked(object sender, ToolBarButtonClickEventArgs e)
		{
			if ( this.IsCurrentNodeColumn || this.IsCurrentNodeBand )
			{
				this.CurrentBand.Columns.Clear();
				this.CollectionNode.Nodes[this.CurrentBand.Index].Nodes.Clear();
				return;
			} 
			if ( this.CurrentNode == this.CollectionNode && this.BandsCollection != null )
			{
				this.BandsCollection.Clear();
				this.CollectionNode.Nodes.Clear();
			}
		}
		#endregion Move Up and Down
		#endregion
	
		#region Properties

		/// <summary>
		/// Read live from the designer's grid on each access, unlike the bands field captured in
		/// the constructor; returns null when the designer or its grid is missing.
		/// </summary>
		public BandsCollection BandsCollection
		{
			get
			{
				if (this.designer == null || this.designer.WebGrid == null) return null;
				return this.designer.WebGrid.Bands;
			}

		}
		#endregion

		#region Data Members
		private CollectionEditorToolbar bandsCollectionToolbar		= null;
		/// <summary>
		/// This field is set once in the constructor; null here means the designer had no grid,
		/// which makes the add methods do nothing.
		/// </summary>
		private BandsCollection bands								= null;
		private UltraGridBand currentBand							= null;
		private WebGridDesignerForm designer;
		private Infragistics.WebUI.Design.ExplorerBarNode parentNode	= null;

		/// <summary>
		/// The menu is created at declaration, so the lazy check in ButtonMenu finds it already
		/// set.
		/// </summary>
		private ContextMenu	buttonMenu								= new ContextMenu();
		#endregion

		/// <summary>
		/// The toolbar is created on first access and then shared: the constructor attaches it to
		/// the collection node and to every band and column node.
		/// </summary>
		public CollectionEditorToolbar Toolbar 
		{
			get
			{
				if ( bandsCollectionToolbar == null ) 
				{
					bandsCollectionToolbar = new CollectionEditorToolbar();
				}
				return bandsCollectionToolbar;
			}
		}
	}
	#endregion
}
