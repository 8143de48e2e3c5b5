/*
 * Provides a design-time drop-down for a band's DataKeyField that lists the base names of the
 * band's bound columns. It lists columns only when the band has a base table. Picking an entry
 * writes the band's DataKeyField directly and closes the drop-down.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Drawing.Design;


namespace Infragistics.WebUI.UltraWebGrid
{
	internal class DataKeyFieldEditor : UITypeEditor
	{
		private IWindowsFormsEditorService edSvc = null;
		UltraGridBand band = null;
		ListBox list = new ListBox();

		public DataKeyFieldEditor()
		{
			list.BorderStyle = BorderStyle.None;
			list.SelectedValueChanged += new EventHandler(ValueChanged);
		}
		
		[ComVisible(false)]
		public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value) 
		{
			if( context != null && context.Instance != null && provider != null && context.Instance is UltraGridBand) 
			{
				band = (UltraGridBand)context.Instance;
				this.edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				if( edSvc != null ) 
				{
					list.Items.Clear();

					// Only a band bound to a table lists its bound columns; any other band gets an
					// empty list.
					if ( band.BaseTableName != null && band.BaseTableName.Length > 0 )
					{
						for( int i = 0; i < band.Columns.Count; i++ )
						{
							if( band.Columns[i].IsBound )
							{
								int index = list.Items.Add( band.Columns[i].BaseColumnName );
								// The current key, if it names a bound column, is preselected.
								if( band.DataKeyField == band.Columns[i].BaseColumnName )
									list.SelectedIndex = index;
							}
						}
					}

					edSvc.DropDownControl( list );
				}
			}
			// The value passed in is returned unchanged, since the new key is written onto the
			// band directly.
			return value;
		}

		[ComVisible(false)]
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) 
		{
			if (context != null && context.Instance != null)
			{
				return UITypeEditorEditStyle.DropDown;
			}
			return base.GetEditStyle(context);
		}

		[ComVisible(false)]
		public override bool GetPaintValueSupported(ITypeDescriptorContext context) 
		{
			return false;
		}

		private void ValueChanged(object sender, EventArgs e)
		{
			// A negative index, as when the list has no selection, changes nothing.
			if( edSvc != null && list.SelectedIndex >= 0 )
			{
				band.DataKeyField = (String) list.Items[list.SelectedIndex]; 
				edSvc.CloseDropDown();
			}
		}
	}
}
