/*
 * Computes footer summary text for a column and renders the HTML of data cells.
 * ColumnFooterSummary walks rows via GetNGRowsCount and GetNGRow, converts each non-null value by
 * the column's DataType, and formats the result with column.Format when one is set. RenderCell
 * decides whether a cell is emitted at all: it checks server-only and group-by columns, value
 * merging with the previous row, and spans recorded in the shared mergedCells list. It then writes
 * the td tag and calls RenderCellText, which shows a checkbox, button, hyperlink or plain text
 * unless a cell template takes over.
 */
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
						// Every integral type is added up as a long. A value Convert cannot turn
						// into a number is caught and adds 0, and null cells are skipped.
						long longSum = 0;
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

								longSum += v;
							}
						}

						// A format such as 'N2' becomes the pattern '{0:N2}' for string.Format.
						// Without a format, the value's own ToString is used.
						if (column.Format != null && column.Format.Length > 0)
							s = string.Format(concat(sb, "{0:", column.Format , "}") , longSum );
						else
							s = longSum.ToString();
						break;
					case "System.Decimal":
						decimal decimalSum = 0;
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

								decimalSum += v;
							}
						}

						if (column.Format != null && column.Format.Length > 0)
							s = string.Format(concat(sb, "{0:", column.Format , "}") , decimalSum );
						else
							s = decimalSum.ToString();
						break;
					case "System.Single":
						float floatSum = 0;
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

								floatSum += v;
							}
						}

						if (column.Format != null && column.Format.Length > 0)
							s = string.Format(concat(sb, "{0:", column.Format , "}") , floatSum );
						else
							s = floatSum.ToString();
						break;
					case "System.Double":
					case "System.String":
						double doubleSum = 0;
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

								doubleSum += v;
							}
						}

						if (column.Format != null && column.Format.Length > 0)
							s = string.Format(concat(sb, "{0:", column.Format , "}") , doubleSum );
						else
							s = doubleSum.ToString();
						break;
					// Booleans are counted, not summed: only cells whose text, lowercased, equals
					// 'true' are counted. Three true, two false and one null give 3.
					case "System.Boolean":
						int trueCount = 0;
						for (int j = 0; j < GetNGRowsCount(rows); j++)
						{
							if (GetNGRow(rows, j).GetCellValue(column) != null)
							{
								if (GetNGRow(rows, j).GetCellText(column).ToString().ToLower().Equals("true"))
									trueCount++;
							}
						}

						if (column.Format != null && column.Format.Length > 0)
							s = string.Format(concat(sb, "{0:", column.Format , "}") , trueCount );
						else
							s = trueCount.ToString();
						break;
					}
					break;
				// The divisor is the full row count, with null and unconvertible cells included.
				// The integral average uses long division, so values 4, null and 9 give 13 / 3 =
				// 4. With no rows nothing is computed and the result stays empty.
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
							long longAvg = 0;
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

									longAvg += v;
								}
							}

							longAvg = longAvg / rowsCount;
							if (column.Format != null && column.Format.Length > 0)
								s = string.Format(concat(sb, "{0:", column.Format , "}") , longAvg );
							else
								s = longAvg.ToString();
							break;
						case "System.Decimal":
							decimal decimalAvg = 0;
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

									decimalAvg += v;
								}
							}

							decimalAvg = decimalAvg / rowsCount;
							if (column.Format != null && column.Format.Length > 0)
								s = string.Format(concat(sb, "{0:", column.Format , "}") , decimalAvg );
							else
								s = decimalAvg.ToString();
							break;
						case "System.Single":
							float floatAvg = 0;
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

									floatAvg += v;
								}
							}

							floatAvg = floatAvg / rowsCount;
							if (column.Format != null && column.Format.Length > 0)
								s = string.Format(concat(sb, "{0:", column.Format , "}") , floatAvg );
							else
								s = floatAvg.ToString();
							break;
						case "System.String":
						case "System.Double":
							double doubleAvg = 0;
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

									doubleAvg += v;
								}
							}

							doubleAvg = doubleAvg / rowsCount;
							if (column.Format != null && column.Format.Length > 0)
								s = string.Format(concat(sb, "{0:", column.Format , "}") , doubleAvg );
							else
								s = doubleAvg.ToString();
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
						// The minimum starts at the type's largest value. A failed conversion
						// leaves v at that value, so it never lowers the running minimum. The
						// result stays empty when nothing lowered it, such as when every cell is
						// null.
						long longMin = long.MaxValue;
						for (int j = 0; j < GetNGRowsCount(rows); j++)
						{
							if (GetNGRow(rows, j).GetCellValue(column) != null)
							{
								long v = long.MaxValue;
								try
								{
									v = Convert.ToInt64(GetNGRow(rows, j).GetCellValue(column));
								}
								catch(InvalidCastException){}					
								catch(ArgumentException){}					
								catch(FormatException){}					
								catch(OverflowException){}

								if (v < longMin)
									longMin = v;
							}
						}

						if (longMin != long.MaxValue)
						{
							if (column.Format != null && column.Format.Length > 0)
								s = string.Format(concat(sb, "{0:", column.Format , "}") , longMin );
							else
								s = longMin.ToString();
						}
						break;
					case "System.Decimal":
						// new Decimal(-1, -1, -1, false, 0) sets all 96 bits with a positive sign
						// and scale 0, which is decimal.MaxValue. It plays the same role as
						// long.MaxValue above.
						decimal decimalMin = new Decimal(-1, -1, -1, false, 0);
						for (int j = 0; j < GetNGRowsCount(rows); j++)
						{
							if (GetNGRow(rows, j).GetCellValue(column) != null)
							{
								decimal v = new Decimal(-1, -1, -1, false, 0);
								try
								{
									v = Convert.ToDecimal(GetNGRow(rows, j).GetCellValue(column));
								}
								catch(InvalidCastException){}					
								catch(ArgumentException){}					
								catch(FormatException){}					
								catch(OverflowException){}

								if (v < decimalMin)
									decimalMin = v;
							}
						}

						if (decimalMin != new Decimal(-1, -1, -1, false, 0))
						{
							if (column.Format != null && column.Format.Length > 0)
								s = string.Format(concat(sb, "{0:", column.Format , "}") , decimalMin );
							else
								s = decimalMin.ToString();
						}
						break;
					case "System.Single":
						float floatMin = float.MaxValue;
						for (int j = 0; j < GetNGRowsCount(rows); j++)
						{
							if (GetNGRow(rows, j).GetCellValue(column) != null)
							{
								float v = float.MaxValue;
								try
								{
									v = Convert.ToSingle(GetNGRow(rows, j).GetCellValue(column));
								}
								catch(InvalidCastException){}					
								catch(ArgumentException){}					
								catch(FormatException){}					
								catch(OverflowException){}

								if (v < floatMin)
									floatMin = v;
							}
						}

						if (floatMin != float.MaxValue)
						{
							if (column.Format != null && column.Format.Length > 0)
								s = string.Format(concat(sb, "{0:", column.Format , "}") , floatMin );
							else
								s = floatMin.ToString();
						}
						break;
					case "System.String":
					case "System.Double":
						double doubleMin = double.MaxValue;
						for (int j = 0; j < GetNGRowsCount(rows); j++)
						{
							if (GetNGRow(rows, j).GetCellValue(column) != null)
							{
								double v = double.MaxValue;
								try
								{
									v = Convert.ToDouble(GetNGRow(rows, j).GetCellValue(column));
								}
								catch(InvalidCastException){}					
								catch(ArgumentException){}					
								catch(FormatException){}					
								catch(OverflowException){}

								if (v < doubleMin)
									doubleMin = v;
							}
						}

						if (doubleMin != double.MaxValue)
						{
							if (column.Format != null && column.Format.Length > 0)
								s = string.Format(concat(sb, "{0:", column.Format , "}") , doubleMin );
							else
								s = doubleMin.ToString();
						}
						break;
					// DateTime is handled only by Min and Max, with DateTime.MaxValue as the
					// starting value here.
					case "System.DateTime":
						DateTime dateMin = DateTime.MaxValue;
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

								if (v < dateMin)
									dateMin = v;
							}
						}

						if (dateMin != DateTime.MaxValue)
						{
							if (column.Format != null && column.Format.Length > 0)
								s = string.Format(concat(sb, "{0:", column.Format , "}") , dateMin );
							else
								s = dateMin.ToString();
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
						// Max mirrors Min: it starts and falls back at the type's smallest value,
						// and the output stays empty when no value raised it.
						long longMax = long.MinValue;
						for (int j = 0; j < GetNGRowsCount(rows); j++)
						{
							if (GetNGRow(rows, j).GetCellValue(column) != null)
							{
								long v = long.MinValue;
								try
								{
									v = Convert.ToInt64(GetNGRow(rows, j).GetCellValue(column));
								}
								catch(InvalidCastException){}					
								catch(ArgumentException){}					
								catch(FormatException){}					
								catch(OverflowException){}

								if (v > longMax)
									longMax = v;
							}
						}

						if (longMax != long.MinValue)
						{
							if (column.Format != null && column.Format.Length > 0)
								s = string.Format(concat(sb, "{0:", column.Format , "}") , longMax );
							else
								s = longMax.ToString();
						}
						break;
					case "System.Decimal":
						// With the sign flag true, the same bits give decimal.MinValue.
						decimal decimalMax = new Decimal(-1, -1, -1, true, 0);
						for (int j = 0; j < GetNGRowsCount(rows); j++)
						{
							if (GetNGRow(rows, j).GetCellValue(column) != null)
							{
								decimal v = new Decimal(-1, -1, -1, true, 0);
								try
								{
									v = Convert.ToDecimal(GetNGRow(rows, j).GetCellValue(column));
								}
								catch(InvalidCastException){}					
								catch(ArgumentException){}					
								catch(FormatException){}					
								catch(OverflowException){}

								if (v > decimalMax)
									decimalMax = v;
							}
						}

						if (decimalMax != new Decimal(-1, -1, -1, true, 0))
						{
							if (column.Format != null && column.Format.Length > 0)
								s = string.Format(concat(sb, "{0:", column.Format , "}") , decimalMax );
							else
								s = decimalMax.ToString();
						}
						break;
					case "System.Single":
						float floatMax = float.MinValue;
						for (int j = 0; j < GetNGRowsCount(rows); j++)
						{
							if (GetNGRow(rows, j).GetCellValue(column) != null)
							{
								float v = float.MinValue;
								try
								{
									v = Convert.ToSingle(GetNGRow(rows, j).GetCellValue(column));
								}
								catch(InvalidCastException){}					
								catch(ArgumentException){}					
								catch(FormatException){}					
								catch(OverflowException){}

								if (v > floatMax)
									floatMax = v;
							}
						}

						if (floatMax != float.MinValue)
						{
							if (column.Format != null && column.Format.Length > 0)
								s = string.Format(concat(sb, "{0:", column.Format , "}") , floatMax );
							else
								s = floatMax.ToString();
						}
						break;
					case "System.String":
					case "System.Double":
						double doubleMax = double.MinValue;
						for (int j = 0; j < GetNGRowsCount(rows); j++)
						{
							if (GetNGRow(rows, j).GetCellValue(column) != null)
							{
								double v = double.MinValue;
								try
								{
									v = Convert.ToDouble(GetNGRow(rows, j).GetCellValue(column));
								}
								catch(InvalidCastException){}					
								catch(ArgumentException){}					
								catch(FormatException){}					
								catch(OverflowException){}

								if (v > doubleMax)
									doubleMax = v;
							}
						}

						if (doubleMax != double.MinValue)
						{
							if (column.Format != null && column.Format.Length > 0)
								s = string.Format(concat(sb, "{0:", column.Format , "}") , doubleMax );
							else
								s = doubleMax.ToString();
						}
						break;
					case "System.DateTime":
						DateTime dateMax = DateTime.MinValue;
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

								if (v > dateMax)
									dateMax = v;
							}
						}

						if (dateMax != DateTime.MinValue)
						{
							if (column.Format != null && column.Format.Length > 0)
								s = string.Format(concat(sb, "{0:", column.Format , "}") , dateMax );
							else
								s = dateMax.ToString();
						}
						break;
					}
					break;
				// Count is the number of rows from GetNGRowsCount, whatever the cell values, and
				// ignores column.Format. It is reached only when DataType is not null.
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
			// ServerOnly columns produce no td at all.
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
				// Under built-in paging, the first row of a page is never merged away. With page 2
				// and size 10, the row at Index 10 is always rendered, while Index 11 may merge
				// with it. Without paging or internal rows management, every row that has a
				// previous row is checked.
				if (!this.lo.EnableInternalRowsManagement || !this.lo.Pager.AllowPaging || row.Index > (this.lo.Pager.CurrentPageIndex - 1) * this.lo.Pager.PageSize)
				{
					// Rows merge only when no child rows sit between them: in the Flat view, after
					// a previous row without children, or in a band that cannot expand.
					if(lo.ViewType == ViewType.Flat || row.PrevRow.HasChildRows == false || row.Band.ExpandableResolved == Expandable.No)
					{
						// A cell whose value equals the previous row's value in this column
						// renders nothing, and two nulls count as equal. A null under a non-null
						// is still rendered.
						if(cell.Value == null && row.PrevRow.Cells[column.Index].Value == null)
							return;
						if(cell.Value != null && cell.Value.Equals(row.PrevRow.Cells[column.Index].Value))
							return;
					}
				}
			}

			// check if the cell is in a merged area
			int si = 0;
			// mergedCells holds cells already rendered with spans. A cell inside one of their
			// rectangles, in the same band and parent collection, is skipped. Entries from another
			// band, or whose rows end above this row, are removed. The index advances only when
			// nothing is removed.
			while(si < mergedCells.Count)
			{
				UltraGridCell mergedCell = ((UltraGridCell)mergedCells[si]);
				if (cell.Band == mergedCell.Band &&
					cell.Column.Index >= mergedCell.Column.Index && cell.Column.Index < mergedCell.Column.Index + mergedCell.ColSpan &&
					cell.Row.Index >= mergedCell.Row.Index && cell.Row.Index < mergedCell.Row.Index + mergedCell.RowSpan &&
					cell.Row.ParentCollection == mergedCell.Row.ParentCollection)
				{
					// hide it
					return;
				}
				else if (cell.Band != mergedCell.Band || cell.Row.Index >= mergedCell.Row.Index + mergedCell.RowSpan)
				{
					mergedCells.Remove(mergedCell);
				}
				else
					si++;
			}

			// Spans are clipped before rendering, with a minimum of 1. ColSpan stops at the first
			// covered column that merges values or lies past the band's last column; RowSpan stops
			// at the first row with child rows or past the collection's end. Example: ColSpan 3
			// from column 3 of 5, where column 4 merges cells, stops at si = 1, so ColSpan becomes
			// 1.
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

				// The clipped cell is recorded for the rows that follow. allowClientSort is turned
				// off once any spanned cell is rendered.
				mergedCells.Add(cell);
				this.allowClientSort = false;
			}

			//begin rendering table cell
			siw( "<td" );
			// render row and band type
			this.RenderCellPreArea( row, column );
			// RenderCellPreArea writes into the open td tag before it is closed. The content then
			// follows as before-text, text and after-text parts.
			w( ">" );

			RenderCellBeforeText( cell );

			// render text
			RenderCellText( cell );

			RenderCellAfterText( cell );

			swl( "</td>" );
		}

		protected override void RenderCellText(UltraGridCell cell)
		{
			// t collects the content for the non-template case, and text is the cell's display
			// text from GetText.
			string t = null;

				// get the type of column
				string text = cell.GetText();
				switch (cell.Column.Type)
				{
					case ColumnType.CheckBox:
						{
							// A bool value is used directly. Otherwise the box is unchecked for
							// null, an empty string, a string 'false' in any case, a Text of
							// 'false', or display text '0'. Anything else, such as 'yes' or 1, is
							// checked.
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
					// A real button is rendered only when the column always shows cell buttons and
					// lo.ReadOnly is NotSet. Otherwise the text is shown as in a plain cell.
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
								t = ReplaceLeadTrailSpaces(cell.Column.ConvertToBrowserFriendly(text));
							}
							
							break;
						}
					// Text containing '@' gets a mailto: prefix in the href. With
					// ChangeLinksColor, the link color is the resolved style's ForeColor in hex.
					// Empty text shows &nbsp; as the link text. Null text gives an empty href
					// showing the column's null text, or &nbsp; when there is none. tabindex=-1
					// takes the link out of the tab order.
					case ColumnType.HyperLink:
					{
						string style = "";
						if (cell.Column.ChangeLinksColor) 
						{
							style = concat(" style='color:#" , tohex(ResolveStyle(cell).ForeColor.ToArgb() ) ,";'" );
						}

						if(text != null)
							t = "<a href=" + QUOTE + (((text.IndexOf('@') < 0) ? "" : "mailto:") + cell.Column.ConvertToBrowserFriendly(text)) + QUOTE + " tabindex=-1" + style + ">" + ((text.Length==0) ? "&nbsp;" : cell.Column.ConvertToBrowserFriendly(text))  + "</a>";
						else
							t = concat("<a href=" , QUOTE , QUOTE , " tabindex=-1" , style , ">" , ((cell.Column.NullTextResolved == null || cell.Column.NullTextResolved.Length == 0)) ? "&nbsp;" : cell.Column.ConvertToBrowserFriendly(cell.Column.NullTextResolved) , "</a>" );
						break;
					}
					// Other column types show the browser-friendly text passed through
					// ReplaceLeadTrailSpaces.
					default:
						t = ReplaceLeadTrailSpaces( cell.Column.ConvertToBrowserFriendly( text ) );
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
				// When the cell style does not wrap, the text is enclosed in nobr tags. An empty t
				// is written as &nbsp;.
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
				// A null t falls back to the column's resolved null text, or to &nbsp; when that
				// is empty.
				if(cell.Column.NullTextResolved != null && cell.Column.NullTextResolved.Length != 0)
					w(cell.Column.ConvertToBrowserFriendly(cell.Column.NullTextResolved));
				else
                    w("&nbsp;");
			}


		}
	}
	#endregion RenderDHTMLGrid
}
