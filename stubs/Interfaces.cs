// Stands in for the shared library: small contracts between controls and their tools.
using System;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// A control whose client-side events a designer can edit.
	/// </summary>
	public interface IGetClientSideEvents
	{
		/// <summary>
		/// The object holding the client-side event handler names, or null.
		/// </summary>
		object GetClientSideEvents();

		/// <summary>
		/// The name the control has on the client.
		/// </summary>
		string GetClientSideControlName();
	}

	/// <summary>
	/// A control that can serve as the editor of a grid column.
	/// </summary>
	public interface IProvidesEmbeddableEditor
	{
		/// <summary>
		/// True when RenderValue can show values of the type.
		/// </summary>
		bool CanRenderType( Type type );

		/// <summary>
		/// True when the editor can edit values of the type.
		/// </summary>
		bool CanEditType( Type type );

		/// <summary>
		/// The editor's id on the client.
		/// </summary>
		string EditorClientID { get; }

		/// <summary>
		/// The display text of a value.
		/// </summary>
		string RenderValue( object value );
	}

	/// <summary>
	/// The XML namespace of the schema that describes the control's markup for editors.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class IntellisenseTargetNamespaceAttribute : Attribute
	{
		private readonly string targetNamespace;

		public IntellisenseTargetNamespaceAttribute( string targetNamespace )
		{
			this.targetNamespace = targetNamespace;
		}

		public string TargetNamespace
		{
			get { return this.targetNamespace; }
		}
	}
}
