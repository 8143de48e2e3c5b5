/*
 * Provides designer verbs that carry a band or templated column, an enumerator that walks one
 * band's rows across a grid's nested row collections, and an enumerator over a grid's invalid
 * changed-cell pairs. Each enumerator keeps only its current item. Each step works out the next
 * item from that item's position, so no stack or index is stored.
 */
using System;
using System.Collections;
using System.Web.UI.Design;
using Infragistics.WebUI.UltraWebGrid;

namespace Infragistics.WebUI.UltraWebGrid{
	
	/// <summary>
	/// Summary description for BandsTemplateEditingVerb.
	/// </summary>
	internal class BandsTemplateEditingVerb : TemplateEditingVerb{
		public UltraGridBand band;
		public BandsTemplateEditingVerb(string text, int index, TemplatedControlDesigner designer) : base(text, index, designer){}
	}

	/// <summary>
	/// Summary description for ColumnsTemplateEditingVerb.
	/// </summary>
	internal class ColumnsTemplateEditingVerb : TemplateEditingVerb{
		public TemplatedColumn column;
		public ColumnsTemplateEditingVerb(string text, int index, TemplatedControlDesigner designer) : base(text, index, designer){}
	}

	/// <summary>
	/// Summary description for UltraGridRowsEnumerator.
	/// </summary>
	public class UltraGridRowsEnumerator : IEnumerator{
		/// <summary>
		/// AllRows is the default; ChangedRows yields only rows whose DataChanged is not Unchanged.
		/// </summary>
		private RowsEnumMode mode = RowsEnumMode.AllRows;
		private UltraGridBand band = null;
		private UltraGridRow row = null;
		
		public UltraGridRowsEnumerator(UltraGridBand band){
			this.band = band;
		}

		public UltraGridRowsEnumerator(UltraGridBand band, RowsEnumMode mode){
			this.band = band;
			this.mode = mode;
		}

		public bool MoveNext()
		{
			// A null row starts the walk from the layout's top-level rows, and otherwise the walk
			// continues after the current row. When nothing is found, row is left null, so a
			// further MoveNext starts again from the top.
			if(this.row == null){
				this.row = GetFirst(this.band.Layout.Rows);
				if(this.row == null)
					return false;
			}
			else{
				this.row = GetNext(this.row);
				if(this.row == null)
					return false;
			}
			return true;
		}

		private UltraGridRow GetFirst(RowsCollection rows){
			UltraGridRow row;
			foreach(UltraGridRow tempRow in rows){
				// A row of the target band is returned without visiting its children. Any other
				// row, group-by rows included, is searched recursively through its child rows. The
				// first match is therefore the earliest row in depth-first order.
				if(this.band == rows.Band && !(tempRow is GroupByRow)){
					// In changed-rows mode, rows whose DataChanged is Unchanged are skipped but still
					// stand in the walk order.
					if(this.mode == RowsEnumMode.ChangedRows){
						if(tempRow.DataChanged != DataChanged.Unchanged){
							return tempRow;
						}
					}
					else{
						return tempRow;
					}
				}
				else if(tempRow.Rows != null && tempRow.Rows.Count > 0){
					row = GetFirst(tempRow.Rows);
					if(row != null)return row;
				}
			}
			return null;
		}
		private UltraGridRow GetNext(UltraGridRow row){
			UltraGridRow tempRow, firstChildRow;
			// Scans the siblings after row, taking row.Index as its position in ParentCollection.
			// For example, a row at index 2 of a five-row collection checks indexes 3 and 4.
			for(int i = row.Index + 1; i < row.ParentCollection.Count; i++){
				tempRow = row.ParentCollection[i];
				if(this.band == tempRow.Band && !(tempRow is GroupByRow)){
					if(this.mode == RowsEnumMode.ChangedRows){
						if(tempRow.DataChanged != DataChanged.Unchanged){
							return tempRow;
						}
					}
					else{
						return tempRow;
					}
				}
				else if(tempRow.Rows != null && tempRow.Rows.Count > 0){
					firstChildRow = GetFirst(tempRow.Rows);
					if(firstChildRow != null)return firstChildRow;
				}
			}
			// When no later sibling gives a match, the walk climbs to the parent row and resumes
			// after it. It ends with null once the top level is used up.
			if(row.ParentRow != null)return GetNext(row.ParentRow);
			return null;
		}
		object IEnumerator.Current{ get{ return this.row; } }
		public UltraGridRow Current{ get{ return this.row; } }
		public void Reset(){ this.row = null; }
	}

	/// <summary>
	/// Summary description for ChangedCellPair.
	/// </summary>
	public class ChangedCellPair{
		private UltraGridCell cell = null;
		private string changedValue = null;

		public ChangedCellPair(){}
		public ChangedCellPair(UltraGridCell cell, string changedValue){
			this.cell = cell;
			this.changedValue = changedValue;
		}

		public UltraGridCell Cell{
			get{ return this.cell; }
			set{ this.cell = value; }
		}

		public string ChangedValue{
			get{ return this.changedValue; }
			set{ this.changedValue = value; }
		}
	}

	/// <summary>
	/// Summary description for InvalidCellsEnumerator.
	/// </summary>
	public class InvalidCellsEnumerator : IEnumerator{
		/// <summary>
		/// Null before the first step and after the last one.
		/// </summary>
		private ChangedCellPair chCellPair = null;
		private UltraWebGrid grid = null;

		public InvalidCellsEnumerator(UltraWebGrid grid){ this.grid = grid; }
		public bool MoveNext(){
			if(this.chCellPair == null){
				if(this.grid.invalidChangedCellPairs.Count == 0)return false;
				this.chCellPair = (ChangedCellPair)this.grid.invalidChangedCellPairs[0];
			}
			else{
				// Finds the current pair by reference in the grid's list and moves to the entry
				// after it. With three pairs, a current pair at index 2 is the last one, so the
				// pair is cleared and false is returned.
				for(int i = 0; i < this.grid.invalidChangedCellPairs.Count; i++){
					if(this.grid.invalidChangedCellPairs[i] == this.chCellPair){
						if(i < this.grid.invalidChangedCellPairs.Count - 1){
							this.chCellPair = (ChangedCellPair)this.grid.invalidChangedCellPairs[i + 1];
							break;
						}
						else{
							this.chCellPair = null;
							return false;
						}
					}
				}
			}
			return true;
		}
		object IEnumerator.Current{ get{ return this.chCellPair; } }
		public ChangedCellPair Current{ get{ return this.chCellPair; } }
		public void Reset(){ this.chCellPair = null; }
	}
}
