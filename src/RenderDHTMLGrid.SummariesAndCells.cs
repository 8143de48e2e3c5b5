using System;
using System.Web;
using System.Web.UI;
using System.Web.Caching;
using System.ComponentModel;
using System.Text;
using System.Globalization;

namespace Infragistics.WebUI.UltraWebGrid
{
	#region RenderDHTMLGrid
	internal partial class RenderDHTMLGrid : GridRendererBase
	{
		internal static string ColumnFooterSummary(RowsCollection rows, UltraGridColumn column, SummaryInfo si)
		{
			string s = "";

			// initialize string builder
			StringBuilder sb = new StringBuilder();

			// default is no value
			if (column.DataType == null)
				return s;

			switch (si)
			{
				case SummaryInfo.Sum:
					switch(column.DataType.ToString())
					{
					case "System.SByte":
					case "System.Byte":
					case "System.Int16":
					case "System.UInt16":
					case "System.Int32":
					case "System.UInt32":
					case "System.Int64":
					case "System.UInt64":
						long m_0 = 0;
						for (int j = 0; j < GetNGRowsCount(rows); j++)
						{
							if (GetNGRow(rows, j).GetCellValue(column) != null)
							{
								long v = 0;
								try
								{
									v = Convert.ToInt64(GetNGRow(rows, j).GetCellValue(column));
								}
								catch(InvalidCastException){}					
								catch(ArgumentException){}					
								catch(FormatException){}					
								catch(OverflowException){}

								m_0 += v;
							}
						}

						if (column.Format != null && column.Format.Length > 0)
							s = string.Format(concat(sb, "{0:", column.Format , "}") , m_0 );
						else
							s = m_0.ToString();
						break;
					case "System.Decimal":
						decimal m_1 = 0;
						for (int j = 0; j < GetNGRowsCount(rows); j++)
						{
							if (GetNGRow(rows, j).GetCellValue(column) != null)
							{
								decimal v = 0;
								try
								{
									v = Convert.ToDecimal(GetNGRow(rows, j).GetCellValue(column));
								}
								catch(InvalidCastException){}					
								catch(ArgumentException){}					
								catch(FormatException){}					
								catch(OverflowException){}

								m_1 += v;
							}
						}

						if (column.Format != null && column.Format.Length > 0)
							s = string.Format(concat(sb, "{0:", column.Format , "}") , m_1 );
						else
							s = m_1.ToString();
						break;
					case "System.Single":
						float m_2 = 0;
						for (int j = 0; j < GetNGRowsCount(rows); j++)
						{
							if (GetNGRow(rows, j).GetCellValue(column) != null)
							{
								float v = 0;
								try
								{
									v = Convert.ToSingle(GetNGRow(rows, j).GetCellValue(column));
								}
								catch(InvalidCastException){}					
								catch(ArgumentException){}					
								catch(FormatException){}					
								catch(OverflowException){}

								m_2 += v;
							}
						}

						if (column.Format != null && column.Format.Length > 0)
							s = string.Format(concat(sb, "{0:", column.Format , "}") , m_2 );
						else
							s = m_2.ToString();
						break;
					case "System.Double":
					case "System.String":
						double m_3 = 0;
						for (int j = 0; j < GetNGRowsCount(rows); j++)
						{
							if (GetNGRow(rows, j).GetCellValue(column) != null)
							{
								double v = 0;
								try
								{
									v = Convert.ToDouble(GetNGRow(rows, j).GetCellValue(column));
								}
								catch(InvalidCastException){}					
								catch(ArgumentException){}					
								catch(FormatException){}					
								catch(OverflowException){}

								m_3 += v;
							}
						}

						if (column.Format != null && column.Format.Length > 0)
							s = string.Format(concat(sb, "{0:", column.Format , "}") , m_3 );
						else
							s = m_3.ToString();
						break;
					case "System.Boolean":
						int m_4 = 0;
						for (int j = 0; j < GetNGRowsCount(rows); j++)
						{
							if (GetNGRow(rows, j).GetCellValue(column) != null)
							{
								if (GetNGRow(rows, j).GetCellText(column).ToString().ToLower().Equals("true"))
									m_4++;
							}
						}

						if (column.Format != null && column.Format.Length > 0)
							s = string.Format(concat(sb, "{0:", column.Format , "}") , m_4 );
						else
							s = m_4.ToString();
						break;
					}
					break;
				case SummaryInfo.Avg:
					int rowsCount = GetNGRowsCount(rows);
					if (rowsCount > 0)
					{
						switch(column.DataType.ToString())
						{
						case "System.SByte":
						case "System.Byte":
						case "System.Int16":
						case "System.UInt16":
						case "System.Int32":
						case "System.UInt32":
						case "System.Int64":
						case "System.UInt64":
							long m_0 = 0;
							for (int j = 0; j < GetNGRowsCount(rows); j++)
							{
								if (GetNGRow(rows, j).GetCellValue(column) != null)
								{
									long v = 0;
									try
									{
										v = Convert.ToInt64(GetNGRow(rows, j).GetCellValue(column));
									}
									catch(InvalidCastException){}					
									catch(ArgumentException){}					
									catch(FormatException){}					
									catch(OverflowException){}

									m_0 += v;
								}
							}

							m_0 = m_0 / rowsCount;
							if (column.Format != null && column.Format.Length > 0)
								s = string.Format(concat(sb, "{0:", column.Format , "}") , m_0 );
							else
								s = m_0.ToString();
							break;
						case "System.Decimal":
							decimal m_1 = 0;
							for (int j = 0; j < GetNGRowsCount(rows); j++)
							{
								if (GetNGRow(rows, j).GetCellValue(column) != null)
								{
									decimal v = 0;
									try
									{
										v = Convert.ToDecimal(GetNGRow(rows, j).GetCellValue(column));
									}
									catch(InvalidCastException){}					
									catch(ArgumentException){}					
									catch(FormatException){}					
									catch(OverflowException){}

									m_1 += v;
								}
							}

							m_1 = m_1 / rowsCount;
							if (column.Format != null && column.Format.Length > 0)
								s = string.Format(concat(sb, "{0:", column.Format , "}") , m_1 );
							else
								s = m_1.ToString();
							break;
						case "System.Single":
							float m_2 = 0;
							for (int j = 0; j < GetNGRowsCount(rows); j++)
							{
								if (GetNGRow(rows, j).GetCellValue(column) != null)
								{
									float v = 0;
									try
									{
										v = Convert.ToSingle(GetNGRow(rows, j).GetCellValue(column));
									}
									catch(InvalidCastException){}					
									catch(ArgumentException){}					
									catch(FormatException){}					
									catch(OverflowException){}

									m_2 += v;
								}
							}

							m_2 = m_2 / rowsCount;
							if (column.Format != null && column.Format.Length > 0)
								s = string.Format(concat(sb, "{0:", column.Format , "}") , m_2 );
							else
								s = m_2.ToString();
							break;
						case "System.String":
						case "System.Double":
							double m_3 = 0;
							for (int j = 0; j < GetNGRowsCount(rows); j++)
							{
								if (GetNGRow(rows, j).GetCellValue(column) != null)
								{
									double v = 0;
									try
									{
										v = Convert.ToDouble(GetNGRow(rows, j).GetCellValue(column));
									}
									catch(InvalidCastException){}					
									catch(ArgumentException){}					
									catch(FormatException){}					
									catch(OverflowException){}

									m_3 += v;
								}
							}

							m_3 = m_3 / rowsCount;
							if (column.Format != null && column.Format.Length > 0)
								s = string.Format(concat(sb, "{0:", column.Format , "}") , m_3 );
							else
								s = m_3.ToString();
							break;
						}
					}
					break;
				case SummaryInfo.Min:
					switch(column.DataType.ToString())
					{
					case "System.SByte":
					case "System.Byte":
					case "System.Int16":
					case "System.UInt16":
					case "System.Int32":
					case "System.UInt32":
					case "System.Int64":
					case "System.UInt64":
						long m_0 = long.MaxValue;
						for (int j = 0; j < GetNGRowsCount(rows); j++)
						{
							if (GetNGRow(rows, j).GetCellValue(column) != null)
							{
								long v = 0;
								try
								{
									v = Convert.ToInt64(GetNGRow(rows, j).GetCellValue(column));
								}
								catch(InvalidCastException){}					
								catch(ArgumentException){}					
								catch(FormatException){}					
								catch(OverflowException){}

								if (v < m_0)
									m_0 = v;
							}
						}

						if (m_0 != long.MaxValue)
						{
							if (column.Format != null && column.Format.Length > 0)
								s = string.Format(concat(sb, "{0:", column.Format , "}") , m_0 );
							else
								s = m_0.ToString();
						}
						break;
					case "System.Decimal":
						decimal m_1 = new Decimal(-1, -1, -1, false, 0);
						for (int j = 0; j < GetNGRowsCount(rows); j++)
						{
							if (GetNGRow(rows, j).GetCellValue(column) != null)
							{
								decimal v = 0;
								try
								{
									v = Convert.ToDecimal(GetNGRow(rows, j).GetCellValue(column));
								}
								catch(InvalidCastException){}					
								catch(ArgumentException){}					
								catch(FormatException){}					
								catch(OverflowException){}

								if (v < m_1)
									m_1 = v;
							}
						}

						if (m_1 != new Decimal(-1, -1, -1, false, 0))
						{
							if (column.Format != null && column.Format.Length > 0)
								s = string.Format(concat(sb, "{0:", column.Format , "}") , m_1 );
							else
								s = m_1.ToString();
						}
						break;
					case "System.Single":
						float m_2 = float.MaxValue;
						for (int j = 0; j < GetNGRowsCount(rows); j++)
						{
							if (GetNGRow(rows, j).GetCellValue(column) != null)
							{
								float v = 0;
								try
								{
									v = Convert.ToSingle(GetNGRow(rows, j).GetCellValue(column));
								}
								catch(InvalidCastException){}					
								catch(ArgumentException){}					
								catch(FormatException){}					
								catch(OverflowException){}

								if (v < m_2)
									m_2 = v;
							}
						}

						if (m_2 != float.MaxValue)
						{
							if (column.Format != null && column.Format.Length > 0)
								s = string.Format(concat(sb, "{0:", column.Format , "}") , m_2 );
							else
								s = m_2.ToString();
						}
						break;
					case "System.String":
					case "System.Double":
						double m_3 = double.MaxValue;
						for (int j = 0; j < GetNGRowsCount(rows); j++)
						{
							if (GetNGRow(rows, j).GetCellValue(column) != null)
							{
								double v = 0;
								try
								{
									v = Convert.ToDouble(GetNGRow(rows, j).GetCellValue(column));
								}
								catch(InvalidCastException){}					
								catch(ArgumentException){}					
								catch(FormatException){}					
								catch(OverflowException){}

								if (v < m_3)
									m_3 = v;
							}
						}

						if (m_3 != double.MaxValue)
						{
							if (column.Format != null && column.Format.Length > 0)
								s = string.Format(concat(sb, "{0:", column.Format , "}") , m_3 );
							else
								s = m_3.ToString();
						}
						break;
					case "System.DateTime":
						DateTime m_4 = DateTime.MaxValue;
						for (int j = 0; j < GetNGRowsCount(rows); j++)
						{
							if (GetNGRow(rows, j).GetCellValue(column) != null)
							{
								DateTime v = DateTime.MaxValue;
								try
								{
									v = Convert.ToDateTime(GetNGRow(rows, j).GetCellValue(column));
								}
								catch(InvalidCastException){}					
								catch(ArgumentException){}					
								catch(FormatException){}					
								catch(OverflowException){}

								if (v < m_4)
									m_4 = v;
							}
						}

						if (m_4 != DateTime.MaxValue)
						{
							if (column.Format != null && column.Format.Length > 0)
								s = string.Format(concat(sb, "{0:", column.Format , "}") , m_4 );
							else
								s = m_4.ToString();
						}
						break;
					}
					break;
				case SummaryInfo.Max:
					switch(column.DataType.ToString())
					{
					case "System.SByte":
					case "System.Byte":
					case "System.Int16":
					case "System.UInt16":
					case "System.Int32":
					case "System.UInt32":
					case "System.Int64":
					case "System.UInt64":
						long m_0 = long.MinValue;
						for (int j = 0; j < GetNGRowsCount(rows); j++)
						{
							if (GetNGRow(rows, j).GetCellValue(column) != null)
							{
								long v = 0;
								try
								{
									v = Convert.ToInt64(GetNGRow(rows, j).GetCellValue(column));
								}
								catch(InvalidCastException){}					
								catch(ArgumentException){}					
								catch(FormatException){}					
								catch(OverflowException){}

								if (v > m_0)
									m_0 = v;
							}
						}

						if (m_0 != long.MinValue)
						{
							if (column.Format != null && column.Format.Length > 0)
								s = string.Format(concat(sb, "{0:", column.Format , "}") , m_0 );
							else
								s = m_0.ToString();
						}
						break;
					case "System.Decimal":
						decimal m_1 = new Decimal(-1, -1, -1, true, 0);
						for (int j = 0; j < GetNGRowsCount(rows); j++)
						{
							if (GetNGRow(rows, j).GetCellValue(column) != null)
							{
								decimal v = 0;
								try
								{
									v = Convert.ToDecimal(GetNGRow(rows, j).GetCellValue(column));
								}
								catch(InvalidCastException){}					
								catch(ArgumentException){}					
								catch(FormatException){}					
								catch(OverflowException){}

								if (v > m_1)
									m_1 = v;
							}
						}

						if (m_1 != new Decimal(-1, -1, -1, true, 0))
						{
							if (column.Format != null && column.Format.Length > 0)
								s = string.Format(concat(sb, "{0:", column.Format , "}") , m_1 );
							else
								s = m_1.ToString();
						}
						break;
					case "System.Single":
						float m_2 = float.MinValue;
						for (int j = 0; j < GetNGRowsCount(rows); j++)
						{
							if (GetNGRow(rows, j).GetCellValue(column) != null)
							{
								float v = 0;
								try
								{
									v = Convert.ToSingle(GetNGRow(rows, j).GetCellValue(column));
								}
								catch(InvalidCastException){}					
								catch(ArgumentException){}					
								catch(FormatException){}					
								catch(OverflowException){}

								if (v > m_2)
									m_2 = v;
							}
						}

						if (m_2 != float.MinValue)
						{
							if (column.Format != null && column.Format.Length > 0)
								s = string.Format(concat(sb, "{0:", column.Format , "}") , m_2 );
							else
								s = m_2.ToString();
						}
						break;
					case "System.String":
					case "System.Double":
						double m_3 = double.MinValue;
						for (int j = 0; j < GetNGRowsCount(rows); j++)
						{
							if (GetNGRow(rows, j).GetCellValue(column) != null)
							{
								double v = 0;
								try
								{
									v = Convert.ToDouble(GetNGRow(rows, j).GetCellValue(column));
								}
								catch(InvalidCastException){}					
								catch(ArgumentException){}					
								catch(FormatException){}					
								catch(OverflowException){}

								if (v > m_3)
									m_3 = v;
							}
						}

						if (m_3 != double.MinValue)
						{
							if (column.Format != null && column.Format.Length > 0)
								s = string.Format(concat(sb, "{0:", column.Format , "}") , m_3 );
							else
								s = m_3.ToString();
						}
						break;
					case "System.DateTime":
						DateTime m_4 = DateTime.MinValue;
						for (int j = 0; j < GetNGRowsCount(rows); j++)
						{
							if (GetNGRow(rows, j).GetCellValue(column) != null)
							{
								DateTime v = DateTime.MinValue;
								try
								{
									v = Convert.ToDateTime(GetNGRow(rows, j).GetCellValue(column));
								}
								catch(InvalidCastException){}					
								catch(ArgumentException){}					
								catch(FormatException){}					
								catch(OverflowException){}

								if (v > m_4)
									m_4 = v;
							}
						}

						if (m_4 != DateTime.MinValue)
						{
							if (column.Format != null && column.Format.Length > 0)
								s = string.Format(concat(sb, "{0:", column.Format , "}") , m_4 );
							else
								s = m_4.ToString();
						}
						break;
					}
					break;
				case SummaryInfo.Count:
					s = GetNGRowsCount(rows).ToString();
					break;
			}

			return s;
		}

		/// <summary>
		/// Renders the style used when rendering the column footer.
		/// </summary>
		protected override void RenderColumnFooterStyleClass( UltraGridColumn column )
		{
			// get a reference to the style
			w( this.ResolveColumnFooterStyleString( column ) );
		}

		/// <summary>
		/// Renders the specified cell for the specified row.
		/// </summary>
		protected override void RenderCell( UltraGridRow row, UltraGridColumn column )
		{
			if (column.ServerOnly)
				return;
			// check if the column is group by and if it is hidde it
			if (column.IsGroupByColumn && lo.ViewType == ViewType.OutlookGroupBy)
			{
				// if it's not the last group by column hide it
				if (this.currentBand.SortedColumns.IndexOf(column) != this.currentBand.SortedColumns.Count-1 || this.currentBand.GrouppedColumnsCount() != this.currentBand.Columns.Count)
					return;
			}
			
			// create a reference to the cell object
			UltraGridCell cell = row.Cells[column.Index];
			
			// check if the cell is null, although, IT SHOULDNT BE!!
			if (cell == null)
				return;

			// column merging check
			if(column.MergeCells && row.PrevRow != null)
			{
				if (!this.lo.EnableInternalRowsManagement || !this.lo.Pager.AllowPaging || row.Index > (this.lo.Pager.CurrentPageIndex - 1) * this.lo.Pager.PageSize)
				{
					if(lo.ViewType == ViewType.Flat || row.PrevRow.HasChildRows == false || row.Band.ExpandableResolved == Expandable.No)
					{
						if(cell.Value == null && row.PrevRow.Cells[column.Index].Value == null)
							return;
						if(cell.Value != null && cell.Value.Equals(row.PrevRow.Cells[column.Index].Value))
							return;
					}
				}
			}

			// check if the cell is in a merged area
			int si = 0;
			while(si < mergedCells.Count)
			{
				UltraGridCell cellsp = ((UltraGridCell)mergedCells[si]);
				if (cell.Band == cellsp.Band &&
					cell.Column.Index >= cellsp.Column.Index && cell.Column.Index < cellsp.Column.Index + cellsp.ColSpan &&
					cell.Row.Index >= cellsp.Row.Index && cell.Row.Index < cellsp.Row.Index + cellsp.RowSpan &&
					cell.Row.ParentCollection == cellsp.Row.ParentCollection)
				{
					// hide it
					return;
				}
				else if (cell.Band != cellsp.Band || cell.Row.Index >= cellsp.Row.Index + cellsp.RowSpan)
				{
					mergedCells.Remove(cellsp);
				}
				else
					si++;
			}

			if(cell.ColSpan > 1 || cell.RowSpan > 1)
			{
				for(si=0; si<cell.ColSpan; si++)
				{
					if(cell.Column.Index + si >= cell.Row.Band.Columns.Count || cell.Row.Band.Columns[cell.Column.Index + si].MergeCells)
					{
						cell.ColSpan = si;
						if(cell.ColSpan == 0)
							cell.ColSpan = 1;
						break;
					}
				}
				for(si=0; si<cell.RowSpan; si++)
				{
					if(cell.Row.Index + si >= cell.Row.ParentCollection.Count || cell.Row.ParentCollection[cell.Row.Index + si].HasChildRows)
					{
						cell.RowSpan = si;
						if(cell.RowSpan == 0)
							cell.RowSpan = 1;
						break;
					}
				}

				mergedCells.Add(cell);
				this.allowClientSort = false;
			}

			//begin rendering table cell
			siw( "<td" );
			// render row and band type
			this.RenderCellPreArea( row, column );
			w( ">" );

			RenderCellBeforeText( cell );

			// render text
			RenderCellText( cell );

			RenderCellAfterText( cell );

			swl( "</td>" );
		}

		protected override void RenderCellText(UltraGridCell cell)
		{
			string t = null;

				// get the type of column
				string text = cell.GetText();
				switch (cell.Column.Type)
				{
					case ColumnType.CheckBox:
						{
							bool isChecked = false;

							if(cell.Value is bool)
								isChecked = (bool)cell.Value;
							else if(cell.Value == null || 
								(cell.Value is string && (cell.Value.ToString().Length == 0 || cell.Value.ToString().ToLower( CultureInfo.CurrentCulture ).Equals("false")) || 
								cell.Text.ToLower( CultureInfo.CurrentCulture ).Equals("false") || text.Equals("0")))
								isChecked = false;
							else isChecked = true;
							// render the check box
							t = RenderCellCheckbox( cell, isChecked );
							break;
						}
					case ColumnType.Button:
						{
							// Render a clickable button
							if( cell.Column.CellButtonDisplay == CellButtonDisplay.Always
								&& lo.ReadOnly == ReadOnly.NotSet )
							{
								t = RenderCellButton( cell );
							}
							else
							{
								t = ReplaceLeadTrialSpaces(cell.Column.ConvertToBrowserFriendly(text));
							}
							
							break;
						}
					case ColumnType.HyperLink:
					{
						string style = "";
						if (cell.Column.ChangeLinksColor) 
						{
							style = concat(" style='color:#" , tohex(((System.Web.UI.WebControls.Style)ResolveStyle(cell)).ForeColor.ToArgb() ) ,";'" );
						}

						if(text != null)
							t = "<a href=" + QUOTE + (((text.IndexOf('@') < 0) ? "" : "mailto:") + cell.Column.ConvertToBrowserFriendly(text)) + QUOTE + " tabindex=-1" + style + ">" + ((text.Length==0) ? "&nbsp;" : cell.Column.ConvertToBrowserFriendly(text))  + "</a>";
						else
							t = concat("<a href=" , QUOTE , QUOTE , " tabindex=-1" , style , ">" , ((cell.Column.NullTextResolved == null || cell.Column.NullTextResolved.Length == 0)) ? "&nbsp;" : cell.Column.ConvertToBrowserFriendly(cell.Column.NullTextResolved) , "</a>" );
						break;
					}
					default:
						t = ReplaceLeadTrialSpaces( cell.Column.ConvertToBrowserFriendly( text ) );
						break;
				}


			// check if the column has a cell template and an item for this cell
			if( cell.Column is TemplatedColumn && ((TemplatedColumn)cell.Column).CellTemplate != null && cell.CellItemIndex != -1 )
			{
				// render the cells sample template
				((CellItem)((TemplatedColumn)cell.Column).CellItems[ cell.CellItemIndex ]).RenderControl( o );
			}
			//write text back
			else if( t != null )
			{
				if( t.Length > 0 )
				{
					// honor the cell's wrap property
					if(!cell.StyleMerged.Wrap)
						w( "<nobr>" );

					w( t );

					//end the wrapping stuff
					if(!cell.StyleMerged.Wrap)
						w("</nobr>");
				}
				else
				{
                    w("&nbsp;");
				}
			}
			// otherwise render the column's null text
			else
			{
				if(cell.Column.NullTextResolved != null && cell.Column.NullTextResolved.Length != 0)
					w(cell.Column.ConvertToBrowserFriendly(cell.Column.NullTextResolved));
				else
                    w("&nbsp;");
			}


		}
	}
	#endregion RenderDHTMLGrid
}
