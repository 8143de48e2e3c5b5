/*
 * Binds an UltraWebGrid to a data source. DataBind picks a table view or list out of the source
 * and hands it to BindList; for any other source it strips bound columns, child bands and rows.
 * BindList first builds bands and columns with FillColumns, which recurses into child bands
 * through DataSet relations or list-typed properties. It then instantiates header, footer and row
 * edit templates and fills rows with FillRows, which recurses into child rows the same way. The
 * currentBand field is shared state: DataBind points it at the first band, and FillRows moves it
 * down a band and back while recursing. Automatic load-on-demand then trims unexpanded children,
 * and when the grid pages the data itself the rows are cut to the current page.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Web.UI;
using System.Data;

namespace Infragistics.WebUI.UltraWebGrid
{
	internal class DBBinding
	{

		private UltraWebGrid grid = null;
		private const String noChildBand = "NoChildBand";
		private UltraGridBand currentBand = null;

		internal DBBinding( UltraWebGrid control )
		{
			grid = control;
		}

		public void DataBind( Object dataSource, String dataMember )
		{
			// A grid with no bands gets one, so every branch below can use band 0.
			if( grid.lo.Bands.Count <= 0 )
				grid.lo.Bands.Add( new UltraGridBand( grid.lo.IsTrackingViewState ));
   
			if( dataSource is String )
			{
				// try to find the data object in design time
				String objectName = (String)dataSource;
				// A string source is only a component name; it can be resolved only while the grid
				// is sited in a designer container, and otherwise nothing is bound.
				ISite mySite = grid.Site;
				if (mySite != null) 
				{
					IContainer container = (IContainer)mySite.GetService(typeof(IContainer));
					if (container != null) 
					{
						IComponent component = container.Components[objectName];
						if( component is DataSet )
						{
							DataSet dataSet = (DataSet)component;
							if( dataSet.Tables.Count == 0 ) return;
							// An unknown or null dataMember falls back to the first table, so a
							// DataSet with one table binds whatever member name is given.
							DataTable dataTable = dataSet.Tables[dataMember];
							if( dataTable == null )
								dataTable = dataSet.Tables[0];
							currentBand = grid.lo.Bands[0];
							BindList( dataTable.DefaultView );
						}
					}
				}
			}
			else if( dataSource is DataSet )
			{
				DataSet dataSet = (DataSet)dataSource;					
				if( dataSet.Tables.Count == 0 ) return;
				DataTable dataTable = dataSet.Tables[dataMember];
				if( dataTable == null )
					dataTable = dataSet.Tables[0];
				currentBand = grid.lo.Bands[0];
				BindList( dataTable.DefaultView );
			}
			else if(dataSource is DataView )
			{
				currentBand = grid.lo.Bands[0];
				BindList( (DataView)dataSource );
			}
			else if( dataSource is DataTable )
			{
				DataTable dataTable = (DataTable)dataSource;
				currentBand = grid.lo.Bands[0];
				BindList( dataTable.DefaultView );
			}
			else if( dataSource is IEnumerable )
			{
				IEnumerable ie = (IEnumerable)dataSource;
				currentBand = grid.lo.Bands[0];
				BindList( ie );
			}
			else
			{
				// For an unrecognised source, every band after the first is removed, along with
				// the first band's bound columns; its unbound columns stay.
				while( grid.Bands[1] != null )
				{
					grid.Bands.Remove( grid.Bands[1] );
				}
			
				for( int i = 0; i < grid.Bands[0].Columns.Count; i++ )
				{
					if( grid.Bands[0].Columns[i].IsBound )
					{
						// The i-- makes the next pass re-check slot i, which now holds the column
						// that followed the removed one; for example, with bound columns at 0 and
						// 1, both are removed.
						grid.Bands[0].Columns.Remove( grid.Bands[0].Columns[i--] );
					}
				}
				grid.Bands[0].BaseTableName = null;
				grid.lo.Rows.Clear();
			}
		}

		/// <summary>
		/// Expanded rows and group-by rows are walked into; other rows with children lose them but
		/// keep their expand button, so those children can be fetched when the row is expanded.
		/// A row is named by its path as the Toggle links write it, counted from first, the first
		/// row of the page the bind keeps: rows named in expanded are expanded, and the row named
		/// by toggled keeps its children for the Toggle handled after the bind.
		/// </summary>
		private void ClearForLoadOnDemand( RowsCollection rows, string path, int first, ArrayList expanded, string toggled )
		{
			for( int i=0; i < rows.Count; i++ )
			{
				// Paths count from first, so with first = 40 the row at index 41 is named "_1" and
				// its third child "_1_2".
				string level = path + "_" + ( i - first ).ToString();
				if( expanded.Contains( level ) )
					rows[i].Expanded = true;
				// Rows being shown, group-by rows, and the row about to be toggled keep their
				// children and are walked; no other row keeps its children.
				if( rows[i].HasChildRows && ( rows[i].Expanded || rows[i] is GroupByRow || level == toggled ) )
					ClearForLoadOnDemand( rows[i].Rows, level, 0, expanded, toggled );
				else if( rows[i].HasChildRows )
				{
					// The expand button stays visible although the children are dropped, so the
					// user can still ask for them.
					rows[i].ShowExpand = true;
					rows[i].Rows.Clear();
				}
			}
		}

		/// <summary>
		/// Adds the paths of the expanded rows, as the Toggle links write them, to levels.
		/// </summary>
		private void AddExpandedRows( RowsCollection rows, ArrayList levels )
		{
			for( int i=0; i < rows.Count; i++ )
			{
				if( rows[i].Expanded )
					levels.Add( RenderDHTMLGrid.GetRowLevel( rows[i], true ) );
				// Recurses into every row, expanded or not, so an expanded row under a collapsed
				// parent is still recorded.
				this.AddExpandedRows( rows[i].Rows, levels );
			}
		}

		#region New code for NestedGrid

		private void BindList( IEnumerable datasource )
		{
			UltraWebGrid grid = this.grid;

			// The down-level page posts no list of expanded rows; the rows it shows expanded are
			// read from view state before the bind replaces them.
			ArrayList expanded = new ArrayList();
			if( grid.lo.LoadOnDemand == LoadOnDemand.Automatic && grid._valueXml == null )
				this.AddExpandedRows( grid.Rows, expanded );

			// Columns and child bands must exist before rows are built, since FillRows reads each
			// band's columns and child property descriptor.
			FillColumns( grid, currentBand, datasource );


			grid.DisplayLayout.Rows.Clear();
			grid.DisplayLayout.Rows.Band = currentBand;

			// Process template column templates.
			if( grid.Page == null || grid.Page.Site == null || !grid.Page.Site.DesignMode )
			for( int i = 0; i < grid.Bands.Count; i++ )
			{
				// This runs only outside design mode: each band's row edit template is put in a
				// new RowEditItem, added to the grid's controls and data bound.
				if( grid.Bands[i].RowEditTemplate != null )
				{
					grid.Bands[i].RowEditItem = new RowEditItem( grid.Bands[i] );
					grid.Bands[i].RowEditTemplate.InstantiateIn( grid.Bands[i].RowEditItem );
					grid.Controls.Add( grid.Bands[i].RowEditItem );
					grid.Bands[i].RowEditItem.DataBind();
				}

				foreach( UltraGridColumn column in grid.Bands[i].Columns )
				{
					if( column is TemplatedColumn )
					{
						TemplatedColumn tcolumn = (TemplatedColumn)column;

						// Old cell items are dropped before the rows are rebuilt; the paging code
						// below indexes into this list by row position.
						tcolumn.CellItems.Clear();

						if( tcolumn.HeaderTemplate != null )
						{
							tcolumn.HeaderItem = new HeaderItem( tcolumn );
							tcolumn.HeaderTemplate.InstantiateIn( tcolumn.HeaderItem );
							grid.Controls.Add( tcolumn.HeaderItem );
							tcolumn.HeaderItem.DataBind();
						}
						if( tcolumn.FooterTemplate != null )
						{
							tcolumn.FooterItem = new FooterItem( tcolumn );
							tcolumn.FooterTemplate.InstantiateIn( tcolumn.FooterItem );
							grid.Controls.Add( tcolumn.FooterItem );
							tcolumn.FooterItem.DataBind();
						}
					}
				}
			}

			// Layout handlers run after columns and templates exist but before any row is created.
			grid.OnInitializeLayout( grid.DisplayLayout );

			FillRows( grid, grid.Rows, datasource );
			grid.PerformGroupRows();

			// Automatic load-on-demand needs the expanded and collapsed row lists posted back, or
			// the down-level page's expanded rows and Toggle, to know what to fetch.
			if( grid.lo.LoadOnDemand == LoadOnDemand.Automatic )
			{
				grid.ApplyPostBackAttribute("ExpandedRows;CollapsedRows");
				int first = 0;
				// When the grid pages the rows itself, the rows still hold every page here, so
				// paths are counted from the page's first row: page 3 of size 20 gives first = 40.
				if( !grid.lo.EnableInternalRowsManagement && grid.lo.Pager.AllowPaging && !grid.lo.Pager.AllowCustomPaging )
					first = ( grid.lo.Pager.CurrentPageIndex - 1 ) * grid.lo.Pager.PageSize;
				string toggled = null;
				// "Toggle:" is seven characters, so the rest of the argument is the toggled row's
				// path.
				if( grid._eventArguments != null && grid._eventArguments.StartsWith( "Toggle:" ) )
					toggled = grid._eventArguments.Substring( 7 );
				//collapse the rows that have child rows
				this.ClearForLoadOnDemand( grid.Rows, "", first, expanded, toggled );
			}


			// Only when the grid pages the rows itself does the bound set need cutting down to one
			// page.
			if( grid.lo.EnableInternalRowsManagement || !grid.lo.Pager.AllowPaging || grid.lo.Pager.AllowCustomPaging )
				return;
			
			RowsCollection rows = new RowsCollection( grid.lo.IsTrackingViewState );
			rows.Band = currentBand;

			// Page indexes start at 1: page 2 with a size of 10 starts at row 10.
			int start = (grid.DisplayLayout.Pager.CurrentPageIndex-1) * grid.DisplayLayout.Pager.PageSize;
			if( grid.DisplayLayout.Pager.AllowCustomPaging )
			{
				start = 0;
			}
			// Both ends are clamped to the row count: 25 rows, page 3, size 10 gives start 20 and
			// end 25 rather than 30.
			if( start > grid.DisplayLayout.Rows.Count )
				start = grid.DisplayLayout.Rows.Count;
			int end = start + grid.DisplayLayout.Pager.PageSize;

			if (end > grid.DisplayLayout.Rows.Count || grid.DisplayLayout.Pager.AllowCustomPaging )
				end = grid.DisplayLayout.Rows.Count;

			// The rows after the page are handled before the rows in front of it, so removing the
			// front items cannot shift the positions the back range is read from.
			RemoveRowsColumnTemplates( grid.DisplayLayout.Rows, end, grid.DisplayLayout.Rows.Count );
			RemoveRowsColumnTemplates( grid.DisplayLayout.Rows, 0, start );
			for( int i = start; i < end; i++ )
			{
				// Rows are moved into the new collection, keeping their order, and the new
				// collection then replaces the full one.
				grid.DisplayLayout.Rows[i].setParentCollection( rows );

				rows.Add( grid.DisplayLayout.Rows[i], false, false );
			}

			grid.DisplayLayout.Rows = rows;
			
			// The kept rows' templated cells are renumbered to match the cell items that remain.
			if( grid.DisplayLayout.Rows != null && grid.DisplayLayout.Rows.Count > 0 )
				StraightenRowsColumnTemplates( grid.DisplayLayout.Rows );
		}

		internal void RemoveRowsColumnTemplates( RowsCollection rows, int start, int end )
		{
			// The first row's BandIndex is used as a CellItems position. The same position is
			// removed once for each row in the range, since each removal shifts the later items
			// down. An empty range starting at the end of the collection removes nothing.
			int rowCellIndex = 0;
			if( start < rows.Count )
				rowCellIndex = rows[start].BandIndex;

			for( int i = end - 1; i >= start; i-- )
			{
				for( int j = 0; j < rows.Band.Columns.Count; j++ )
				{
					if( rows.Band.Columns[j] is TemplatedColumn && ((TemplatedColumn)rows.Band.Columns[j]).CellTemplate != null )
					{
						TemplatedColumn column = (TemplatedColumn)rows.Band.Columns[j];
						if( rowCellIndex < column.CellItems.Count )
						{
							grid.Controls.Remove( (CellItem)column.CellItems[rowCellIndex] );
							column.CellItems.RemoveAt( rowCellIndex );
						}
					}
				}
				// Child rows are handled with their own collection's band and their own first
				// row's BandIndex.
				if( rows[i].Rows != null && rows[i].Rows.Count > 0 )
					RemoveRowsColumnTemplates( rows[i].Rows, 0, rows[i].Rows.Count );
			}
		}

		internal void StraightenRowsColumnTemplates( RowsCollection rows )
		{
			// Each row's templated cells get one CellItems position, counting up from the first
			// row's BandIndex: rows with BandIndex 5, 6, 7 keep 5, 6, 7 after reordering.
			int rowCellIndex = rows[0].BandIndex;
			for( int i = 0; i < rows.Count; i++ )
			{
				for( int j = 0; j < rows.Band.Columns.Count; j++ )
				{
					if( rows.Band.Columns[j] is TemplatedColumn && ((TemplatedColumn)rows.Band.Columns[j]).CellTemplate != null )
					{
						rows[i].Cells[j].CellItemIndex = rowCellIndex;
					}
				}

				// Child rows are numbered from their own first row's BandIndex.
				if( rows[i].Rows != null && rows[i].Rows.Count > 0 )
					StraightenRowsColumnTemplates( rows[i].Rows );
				// rowCellIndex++ regardless of the expansion state of the row.
				rowCellIndex++;
			}
		}
	
		internal bool FillColumns( UltraWebGrid grid, UltraGridBand currentBand, IEnumerable datasource )
		{
			// Returns false only when no columns could be derived, because the source is empty and
			// not a table or view, or its first item has no properties.
			currentBand.Layout = grid.DisplayLayout;

			if( datasource is DataView )
			{
				// Rebinding to the same table keeps the columns the band already has; a different
				// table renames the band and drops its bound columns.
				if( currentBand.BaseTableName != ((DataView)datasource).Table.TableName )
				{
					currentBand.Key = ((DataView)datasource).Table.TableName;
					currentBand.BaseTableName = currentBand.Key;
					currentBand.AddButtonCaption = currentBand.Key;
					for( int i = 0; i < currentBand.Columns.Count; i++ )
					{
						if( currentBand.Columns[i].IsBound )
						{
							currentBand.Columns.Remove( currentBand.Columns[i--] );
						}
					}
				}
			}
			else
			{
				// Sources that are not a DataView key the band by its position, for example "Band
				// 1".
				currentBand.Key = "Band " + currentBand.Index;
			}


			bool columnCollectionIsEmpty = true;
			for( int i = 0; i < currentBand.Columns.Count && columnCollectionIsEmpty != false; i++ )
			{
				if( currentBand.Columns[i].IsBound )
					columnCollectionIsEmpty = false;
			}

			if( datasource is IDataReader )
			{
				DataTable dt;
				grid.OnInitializeBand( currentBand );

				IDataReader data = (IDataReader)datasource;
				// Each schema row gives a column's name and type; existing columns are matched by
				// Key and only get their type updated.
				dt = data.GetSchemaTable();
				foreach( DataRow row in dt.Rows )
				{
					for( int i = 0; i < currentBand.Columns.Count;i++ )
					{
						if( currentBand.Columns[i].Key == (String)row[ "ColumnName" ] )
						{
							currentBand.Columns[i].internalDataType = (Type)row[ "DataType" ];
						}
					}
					if( grid.lo.AutoGenerateColumns )
					{
						if( columnCollectionIsEmpty )
						{
							UltraGridColumn column = new UltraGridColumn( currentBand.Columns.IsTrackingViewState );
							column.internalDataType = (Type)row[ "DataType" ];
							// Boolean columns are shown as check boxes.
							if( column.DataType.ToString().Equals( "System.Boolean" ) )
								column.Type = ColumnType.CheckBox;
							column.BaseColumnName = (String)row[ "ColumnName" ];
							column.HeaderText = (String)row[ "ColumnName" ];
							column.Key = column.BaseColumnName;
							column.IsBound = true;
							currentBand.Columns.Add( column );
						}
					}
				}
			}
			else 
			{
				IEnumerator enumerator = datasource.GetEnumerator();
				// The source is enumerated here once; with no rows, columns are read from the
				// table schema, which only a DataView or DataTable can supply.
				if( !enumerator.MoveNext() )
				{
					// Create columns for empty bands.
					DataTable dataTable = null;
					if( datasource is DataView )
					{
						dataTable = ((DataView)datasource).Table;
					}
					else if( datasource is DataTable )
					{
						dataTable = (DataTable)datasource;
					}
					else
						// can't enumerate columns, return false to removed the row...
						return false;

					grid.OnInitializeBand( currentBand );
					DataColumnCollection columns = dataTable.Columns;
					for( int j = 0; j < columns.Count; j++ )
					{
						// List-typed data columns are not turned into grid columns.
						if( !typeof(IList).IsAssignableFrom( columns[j].DataType ) )
						{
							for( int i = 0; i < currentBand.Columns.Count;i++ )
							{
								if( currentBand.Columns[i].Key == columns[j].ColumnName )
								{
									currentBand.Columns[i].internalDataType = columns[j].DataType;
									// Clearing the descriptor makes FillRows look it up by name
									// from the first bound item.
									currentBand.Columns[i].propertyDescriptor = null;
								}
							}

							if( grid.lo.AutoGenerateColumns )
							{
								if( columnCollectionIsEmpty )
								{
									UltraGridColumn column = new UltraGridColumn( currentBand.Columns.IsTrackingViewState );
									column.internalDataType = columns[j].DataType;
									if( columns[j].DataType.FullName.Equals( "System.Boolean" ) )
										column.Type = ColumnType.CheckBox;
									column.BaseColumnName = columns[j].ColumnName;
									column.HeaderText = columns[j].Caption;
									column.Key = column.BaseColumnName;
									column.IsBound = true;
									currentBand.Columns.Add( column );
								}
							}
						}
					}
     
					if( dataTable.DataSet != null )
					{
						int i;
						// Picks the first relation from this table that matches ChildBandColumn.
						// An empty ChildBandColumn accepts any relation, and the noChildBand value
						// accepts none.
						for( i=0; i < dataTable.DataSet.Relations.Count; i++ )
						{
							DataRelation rel = dataTable.DataSet.Relations[i];
							if( rel.ParentTable == dataTable )
							{
								if( currentBand.ChildBandColumn.Length == 0 || currentBand.ChildBandColumn == rel.RelationName )
								{
									if( currentBand.ChildBandColumn != noChildBand )
									{
										dataTable = rel.ChildTable;
										break;
									}
								}
							}
						}

						// The loop ran short only when it broke on a matching relation, so this
						// tests whether a child table was found.
						if( i < dataTable.DataSet.Relations.Count )
						{
							if( grid.Bands[currentBand.Index+1] == null )
							{
								UltraGridBand childBand = new UltraGridBand( grid.lo.IsTrackingViewState );
								childBand.Layout = grid.lo;
								grid.lo.Bands.Add( childBand );
							}
							
							// The child band's columns come from the child table's view, which is
							// empty here, so the recursion again reads the schema and relations.
							FillColumns( grid, grid.Bands[currentBand.Index+1], dataTable.DefaultView );
						}
						else
						{
							// Without a child relation, all deeper bands are removed.
							while( grid.Bands[currentBand.Index+1] != null )
							{
								grid.Bands.Remove( grid.Bands[currentBand.Index + 1] );
							}
						}
					}
				}
				else
				{
					// Columns are taken from the properties of the first item only.
					PropertyDescriptorCollection properties = TypeDescriptor.GetProperties( enumerator.Current );
					if( properties.Count == 0 ) // Unlikely to occur, unless someone passes in a null object.)
						return false;

					grid.OnInitializeBand( currentBand );
					int count = properties.Count;
					bool childBandCreated = false;
					DataTable dataTable = null;
					if( datasource is DataView )
					{
						dataTable = ((DataView)datasource).Table;
					}
					else if( datasource is DataTable )
					{
						dataTable = (DataTable)datasource;
					}
					
					for( int i = 0; i < count; i++ )
					{
						// A list-typed property can become the child band, except in
						// OutlookGroupBy view.
						if( typeof(IList).IsAssignableFrom( properties[ i ].PropertyType )
							&& grid.lo.ViewType != ViewType.OutlookGroupBy )
						{
							if( currentBand.ChildBandColumn.Length == 0 || currentBand.ChildBandColumn == properties[ i ].Name )
							{
								if( currentBand.ChildBandColumn != noChildBand )
								{
									// Each band gets at most one child band; later list properties
									// are skipped.
									if( childBandCreated )
										continue;

									childBandCreated = true;
									bool empty = false;
									// Moves past items whose child list is null until one is found
									// to read child columns from. This advances the same
									// enumerator the rest of this loop reads from.
									while( !empty && properties[ i ].GetValue( enumerator.Current ) == null )
									{
										empty = !enumerator.MoveNext();
									}
									if( empty )
										continue;
									
									if( grid.Bands[ currentBand.Index + 1 ] == null )
									{
										UltraGridBand childBand = new UltraGridBand( grid.lo.IsTrackingViewState );
										childBand.Layout = grid.lo;
										grid.lo.Bands.Add( childBand );
									}
									currentBand.nextLevelPropDescriptor = properties[ i ];

									// If the child list yields columns, the property is done;
									// otherwise the child descriptor is cleared so another list
									// property can be tried.
									if( FillColumns( grid, grid.Bands[currentBand.Index + 1], (IEnumerable)properties[ i ].GetValue( enumerator.Current )) )
										continue;

									currentBand.nextLevelPropDescriptor = null;
									childBandCreated = false;
								}
							}
						}

						if( !typeof(IList).IsAssignableFrom( properties[ i ].PropertyType ) )
						{
							for( int j = 0; j < currentBand.Columns.Count;j++ )
							{
								if( currentBand.Columns[j].BaseColumnName == properties[ i ].Name)
								{
									currentBand.Columns[j].propertyDescriptor = properties[ i ];
									currentBand.Columns[j].internalDataType = properties[ i ].PropertyType;
								}
							}

							if( grid.lo.AutoGenerateColumns )
							{
								if( columnCollectionIsEmpty )
								{
									UltraGridColumn column = new UltraGridColumn( currentBand.Columns.IsTrackingViewState );
									column.propertyDescriptor = properties[ i ];
									column.internalDataType = column.propertyDescriptor.PropertyType;
									if( column.DataType.ToString().Equals( "System.Boolean" ) )
										column.Type = ColumnType.CheckBox;
									column.BaseColumnName = column.propertyDescriptor.Name;
									// For a table source, the header is the matching DataColumn's
									// caption; other sources, or names with no such column, use
									// the property's display name.
									if( dataTable != null )
									{
										int index =0;
										for( ;index < dataTable.Columns.Count; index++)
										{
											if( column.BaseColumnName == dataTable.Columns[index].ColumnName )
											{
												column.HeaderText = dataTable.Columns[index].Caption;
												break;
											}
										}

										if( index == dataTable.Columns.Count )
										{
											column.HeaderText = column.propertyDescriptor.DisplayName;
										}
									}
									else
									{
										column.HeaderText = column.propertyDescriptor.DisplayName;
									}
									column.Key = column.BaseColumnName;
									column.IsBound = true;
									currentBand.Columns.Add( column );
								}
							}
						}
					}

					// When no child band was set up, every band below this one is removed.
					if( !childBandCreated )
					{
						while( grid.Bands[currentBand.Index+1] != null )
						{
							grid.Bands.Remove( grid.Bands[currentBand.Index + 1] );
						}
					}
				}
				
			}

			return true;
		}

		internal void FillRows( UltraWebGrid grid, RowsCollection rows, IEnumerable datasource )
		{

			UltraGridRow row = null;
			rows.Clear();
			String[] gridKeys = null;
			// With several key fields, DataKey becomes an array with one slot for each key:
			// "Id,Code" gives a two-slot array, while a single key is stored as a plain value.
			if( currentBand.DataKeyField != null )
				gridKeys = currentBand.DataKeyField.Split(',');

			if( datasource is IDataReader )
			{
				IDataReader data = (IDataReader)datasource;
				DataTable dt = data.GetSchemaTable();
				while( data.Read() )
				{
					row = new UltraGridRow( grid.lo.IsTrackingViewState );

					if( gridKeys != null && gridKeys.Length > 1 )
						row.DataKey = new Object[ gridKeys.Length ];

					for( int i = 0; i < currentBand.Columns.Count; i++ )
					{
						UltraGridCell cell = new UltraGridCell();
						row.Cells.Add( cell );

						// The column's name is looked up in the schema to find its ordinal; a
						// column missing from the reader keeps a cell with no value.
						for( int j = 0; j < dt.Rows.Count;j++ )
						{
							if( ( (String)dt.Rows[ j ][ "ColumnName" ] ) == currentBand.Columns[ i ].BaseColumnName )
							{
								cell.Value = data.GetValue( j );
								break;
							}
						}

						// Database nulls become plain null cell values.
						if( cell.Value is DBNull)
							cell.Value = null;

						if( gridKeys != null )
							for( int j = 0; j < gridKeys.Length; j++ )
							{
								if( gridKeys[j] == currentBand.Columns[ i ].BaseColumnName )
								{
									// DataKey is still null only for a single key, which is then
									// stored as the value itself; array keys are filled by the
									// key's position in the list.
									if( row.DataKey == null )
									{
										row.DataKey = cell.Value;
									}
									else
									{
										((Object[])row.DataKey)[j] = cell.Value;
									}
									break;
								}
							}
					}

					row.setParentCollection( rows );
					rows.Add( row, true, false );
					grid.OnInitializeRow( row, data );
				}
			}
			else
			{
				// The first item is read only to get the property set; the foreach below
				// enumerates the source again, so the source must be enumerable more than once.
				IEnumerator enumerator = datasource.GetEnumerator();
				if ( !enumerator.MoveNext() )
					return;

				PropertyDescriptorCollection properties = TypeDescriptor.GetProperties( enumerator.Current );
				if( properties.Count == 0 ) // Unlikely to occur, unless someone passes in a null object.)
					return;

				int count = properties.Count;

				foreach( Object item in datasource )
				{
					// If FillColumns left no child descriptor and a deeper band exists, one is
					// picked here from the first item that has child objects.
					if( grid.lo.ViewType != ViewType.OutlookGroupBy && currentBand.nextLevelPropDescriptor == null && currentBand.Index < grid.Bands.Count-1 )
					{
						for( int j = 0; j < count; j++ )
						{
							if( typeof(IList).IsAssignableFrom( properties[ j ].PropertyType ))
							{
								if( currentBand.ChildBandColumn == properties[j].Name && currentBand.ChildBandColumn != noChildBand )
								{
									currentBand.nextLevelPropDescriptor = properties[j];
									break;
								}
								else if( currentBand.ChildBandColumn.Length == 0 && currentBand.ChildBandColumn != noChildBand )
								{
									IEnumerator e = ((IEnumerable)properties[j].GetValue( item )).GetEnumerator();
									e.Reset();
									// An item with an empty child list ends the search for that
									// item only; the next item tries again.
									if( !e.MoveNext() ) // there are no child objects
										break;

									PropertyDescriptorCollection props = TypeDescriptor.GetProperties( e.Current );
									if( props.Count != 0 )
									{
										currentBand.nextLevelPropDescriptor = properties[j];
										break;
									}
								}
							}
						}
					}

					row = new UltraGridRow( grid.lo.IsTrackingViewState );

					if( gridKeys != null && gridKeys.Length > 1 )
						row.DataKey = new Object[ gridKeys.Length ];

					for( int i = 0; i < currentBand.Columns.Count; i++ )
					{
						// List-typed columns get no cell.
						if( !typeof(IList).IsAssignableFrom( currentBand.Columns[ i ].internalDataType ) )
						{
							UltraGridCell cell = new UltraGridCell();
							row.Cells.Add( cell );

							// Columns built from a table schema have no descriptor yet and are
							// matched by display name the first time; the match is cached on the
							// column.
							if( currentBand.Columns[ i ].propertyDescriptor == null )
							{
								for( int j = 0; j < properties.Count; j++ )
								{
									if( currentBand.Columns[ i ].BaseColumnName == properties[ j ].DisplayName )
									{
										currentBand.Columns[ i ].propertyDescriptor = properties[ j ];
										currentBand.Columns[ i ].internalDataType = properties[ j ].PropertyType;
										break;
									}
								}
							}

							if( currentBand.Columns[i].propertyDescriptor != null )
							{
								cell.Value = currentBand.Columns[ i ].propertyDescriptor.GetValue( item );

								if( cell.Value is DBNull )
									cell.Value = null;

								if( gridKeys != null )
								for( int j = 0; j < gridKeys.Length; j++ )
								{
									if( gridKeys[j] == currentBand.Columns[ i ].BaseColumnName )
									{
										if( row.DataKey == null )
											row.DataKey = cell.Value;
										else
										// we assume that grid Keys are being added in order
										// but not necessarily starting from first key
										((Object[])row.DataKey)[j] = cell.Value;
										break;
									}
								}
							}
						}
					}

					row.setParentCollection( rows );
					rows.Add( row, true, false );
					// Adding a nested band if needed
					if( currentBand.nextLevelPropDescriptor != null && currentBand.nextLevelPropDescriptor.GetValue( item ) != null && grid.lo.ViewType != ViewType.OutlookGroupBy )
					{				
						PropertyDescriptor childRowsProperty = currentBand.nextLevelPropDescriptor;

						// The child rows use the band one level below this collection's band.
						row.Rows.Band = grid.Bands[ rows.Band.Index + 1 ];

						// currentBand is moved down a band so the nested call reads the child
						// band's columns and keys, then moved back before the next item.
						currentBand = grid.Bands[currentBand.Index+1];
						FillRows( grid, row.Rows, (IEnumerable) childRowsProperty.GetValue(item) );
						currentBand = grid.Bands[currentBand.Index-1];	
					}

					// Row handlers run after the row's child rows are filled.
					grid.OnInitializeRow( row, item );
				}
			}
		}
		#endregion New code for NestedGrid
	}
}
