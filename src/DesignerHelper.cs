using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI.Design;
using System.Web.UI.HtmlControls;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Backs the "Enable HTML Intellisense" verb: adds or removes the attribute
	/// xmlns:prefix="namespace" on the page's server-side body element, where prefix is the tag
	/// prefix the page registers for the control and namespace comes from the control's
	/// IntellisenseTargetNamespaceAttribute.
	/// </summary>
	public class DesignerHelper
	{
		private IComponent component;
		private string attributeName;
		private string targetNamespace;

		private DesignerHelper(IComponent component, string attributeName, string targetNamespace)
		{
			this.component = component;
			this.attributeName = attributeName;
			this.targetNamespace = targetNamespace;
		}

		/// <summary>
		/// Null when the designer has no sited component, the page registers no tag prefix for
		/// it, the control names no target namespace, or the page has no server-side body.
		/// </summary>
		public static DesignerHelper GetIntegrationHelper(ControlDesigner designer, IWebFormReferenceManager referenceManager)
		{
			if (designer == null || designer.Component == null || designer.Component.Site == null || referenceManager == null)
				return null;
			IntellisenseTargetNamespaceAttribute ns = TypeDescriptor.GetAttributes(designer.Component)[typeof(IntellisenseTargetNamespaceAttribute)] as IntellisenseTargetNamespaceAttribute;
			string prefix = referenceManager.GetTagPrefix(designer.Component.GetType());
			if (ns == null || ns.TargetNamespace == null || ns.TargetNamespace.Length == 0 || prefix == null || prefix.Length == 0)
				return null;
			DesignerHelper helper = new DesignerHelper(designer.Component, "xmlns:" + prefix, ns.TargetNamespace);
			return helper.Body != null ? helper : null;
		}

		public bool IsXMLNSAttributePresent
		{
			get
			{
				HtmlGenericControl body = this.Body;
				return body != null && body.Attributes[this.attributeName] == this.targetNamespace;
			}
		}

		public void AddXMLNSTag()
		{
			this.SetAttribute(this.targetNamespace);
		}

		public void RemoveXMLNSTag()
		{
			this.SetAttribute(null);
		}

		/// <summary>
		/// The first body element among the designer host's components.
		/// </summary>
		private HtmlGenericControl Body
		{
			get
			{
				IDesignerHost host = this.component.Site == null ? null : this.component.Site.GetService(typeof(IDesignerHost)) as IDesignerHost;
				if (host == null)
					return null;
				foreach (IComponent c in host.Container.Components)
				{
					HtmlGenericControl element = c as HtmlGenericControl;
					if (element != null && string.Compare(element.TagName, "body", StringComparison.OrdinalIgnoreCase) == 0)
						return element;
				}
				return null;
			}
		}

		/// <summary>
		/// Changes the body through the change service, so the host persists the new markup.
		/// </summary>
		private void SetAttribute(string value)
		{
			HtmlGenericControl body = this.Body;
			if (body == null)
				return;
			IComponentChangeService changeService = this.component.Site.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			if (changeService != null)
				changeService.OnComponentChanging(body, null);
			if (value == null)
				body.Attributes.Remove(this.attributeName);
			else
				body.Attributes[this.attributeName] = value;
			if (changeService != null)
				changeService.OnComponentChanged(body, null, null, null);
		}
	}
}
