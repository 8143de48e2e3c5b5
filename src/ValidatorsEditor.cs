/*
 * Provides a design-time modal editor for a grid column's validators: when the edited object is a
 * column, it opens a collection editor form bound to that column's Validators and the descriptor
 * context, then returns the incoming value unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.InteropServices;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// ValidatorsEditor - A custom type editor for the ValidatorsCollection.
	/// </summary>
	public class ValidatorsEditor : UITypeEditor
	{
		/// <summary>
		/// Creates a new instance of the ValidatorsEditor class.
		/// </summary>
		public ValidatorsEditor()
		{
		}

		#region EditorValue

		[ ComVisible( false) ] 
		public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
		{
			// A missing context, instance or provider, or an instance that is not a column, skips
			// the dialog and returns value as is.
			if (context != null &&
				context.Instance != null &&
				provider != null &&
				context.Instance is UltraGridColumn
				)
			{

			
				// Create designer form.
				Infragistics.WebUI.UltraWebGrid.ValidatorsCollectionEditor editorForm;
				editorForm = new ValidatorsCollectionEditor();
				editorForm.Validators = ((UltraGridColumn)context.Instance).Validators;
				editorForm.Context = context;
				editorForm.ShowDialog();
			}
			// Return possibly modified value.
			return value;
		}
		#endregion // EditorValue

		#region GetEditStyle
		[ ComVisible( false) ] 
		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			// The editor is modal only when there is an instance to edit; otherwise the base style
			// applies.
			if ( context != null && context.Instance != null )
			{
				return UITypeEditorEditStyle.Modal;
			}

			return base.GetEditStyle( context );
		}
		#endregion // GetEditStyle
		
		#region GetPaintValueSupported
		[ ComVisible( false ) ] 
		public override bool GetPaintValueSupported( ITypeDescriptorContext context )
		{
			return false;
		}
		#endregion // GetPaintValueSupported
	}
}
