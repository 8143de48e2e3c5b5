// Stands in for the shared library's design-time part: attributes read by the client-side event editor.
using System;

namespace Infragistics.WebUI.Design
{
	/// <summary>
	/// Tells whether the client-side event editor may switch the designer's view after an edit.
	/// A dialog that edits the events turns it off while it is open.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class SwitchToDesignViewAttribute : Attribute
	{
		private bool isAllowed;

		public SwitchToDesignViewAttribute(bool isAllowed)
		{
			this.isAllowed = isAllowed;
		}

		public bool IsAllowed
		{
			get { return this.isAllowed; }
			set { this.isAllowed = value; }
		}
	}

	/// <summary>
	/// The argument list the client calls a client-side event handler with, e.g. "gridName, cellId".
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class ClientSideEventArgumentsAttribute : Attribute
	{
		private string arguments;

		public ClientSideEventArgumentsAttribute(string arguments)
		{
			this.arguments = arguments;
		}

		public string Arguments
		{
			get { return this.arguments; }
		}
	}
}
