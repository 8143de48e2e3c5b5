// Stands in for the designer's host, the page designer of the development environment, which is not
// rebuilt here: a container whose components are sited with DesignMode on, and the services that the
// grid's designer, dialogs and type editors ask for (IDesignerHost, IComponentChangeService,
// ISelectionService, IWindowsFormsEditorService), each doing only what their calls need.
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Infragistics.WebUI.Design
{
	public class DesignHost : Container, IDesignerHost, IComponentChangeService, ISelectionService, IWindowsFormsEditorService
	{
		private readonly ServiceContainer services = new ServiceContainer();
		private ICollection selection = new object[0];
		private Form dropDown;

		public DesignHost()
		{
			services.AddService(typeof(IDesignerHost), this);
			services.AddService(typeof(IContainer), this);
			services.AddService(typeof(IComponentChangeService), this);
			services.AddService(typeof(ISelectionService), this);
			services.AddService(typeof(IWindowsFormsEditorService), this);
		}

		protected override ISite CreateSite(IComponent component, string name)
		{
			return new HostSite(this, component, name);
		}

		protected override object GetService(Type service)
		{
			return services.GetService(service);
		}

		/// <summary>The context a property grid hands a type editor for one property of an object.</summary>
		public ITypeDescriptorContext Context(object instance, string property)
		{
			return new EditorContext(this, instance, TypeDescriptor.GetProperties(instance)[property]);
		}

		// IServiceProvider and IServiceContainer
		object IServiceProvider.GetService(Type service) { return GetService(service); }
		public void AddService(Type serviceType, object serviceInstance) { services.AddService(serviceType, serviceInstance); }
		public void AddService(Type serviceType, object serviceInstance, bool promote) { services.AddService(serviceType, serviceInstance, promote); }
		public void AddService(Type serviceType, ServiceCreatorCallback callback) { services.AddService(serviceType, callback); }
		public void AddService(Type serviceType, ServiceCreatorCallback callback, bool promote) { services.AddService(serviceType, callback, promote); }
		public void RemoveService(Type serviceType) { services.RemoveService(serviceType); }
		public void RemoveService(Type serviceType, bool promote) { services.RemoveService(serviceType, promote); }

		// IDesignerHost: the host's container and its components; no designers are loaded here.
		public IContainer Container { get { return this; } }
		public bool InTransaction { get { return false; } }
		public bool Loading { get { return false; } }
		public IComponent RootComponent { get { return Components.Count > 0 ? Components[0] : null; } }
		public string RootComponentClassName { get { return RootComponent == null ? null : RootComponent.GetType().FullName; } }
		public string TransactionDescription { get { return null; } }
		public event EventHandler Activated { add { } remove { } }
		public event EventHandler Deactivated { add { } remove { } }
		public event EventHandler LoadComplete { add { } remove { } }
		public event DesignerTransactionCloseEventHandler TransactionClosed { add { } remove { } }
		public event DesignerTransactionCloseEventHandler TransactionClosing { add { } remove { } }
		public event EventHandler TransactionOpened { add { } remove { } }
		public event EventHandler TransactionOpening { add { } remove { } }
		public void Activate() { }
		public IComponent CreateComponent(Type componentClass) { return CreateComponent(componentClass, null); }
		public IComponent CreateComponent(Type componentClass, string name)
		{
			IComponent component = (IComponent)Activator.CreateInstance(componentClass);
			Add(component, name);
			return component;
		}
		/// <summary>
		/// CreateTransaction returns null in this stub, unlike a development environment's designer
		/// host, which returns a DesignerTransaction to commit or cancel, so any caller that uses
		/// the result needs a null check.
		/// </summary>
		public DesignerTransaction CreateTransaction() { return null; }
		public DesignerTransaction CreateTransaction(string description) { return null; }
		public void DestroyComponent(IComponent component) { Remove(component); component.Dispose(); }
		/// <summary>
		/// GetDesigner gives null for every component here, whereas a real designer host returns
		/// the designer it created for the component.
		/// </summary>
		public IDesigner GetDesigner(IComponent component) { return null; }
		public Type GetType(string typeName) { return Type.GetType(typeName); }

		// IComponentChangeService: raises the change events for whoever listens.
		public event ComponentEventHandler ComponentAdded { add { } remove { } }
		public event ComponentEventHandler ComponentAdding { add { } remove { } }
		public event ComponentChangedEventHandler ComponentChanged;
		public event ComponentChangingEventHandler ComponentChanging;
		public event ComponentEventHandler ComponentRemoved { add { } remove { } }
		public event ComponentEventHandler ComponentRemoving { add { } remove { } }
		public event ComponentRenameEventHandler ComponentRename { add { } remove { } }
		public void OnComponentChanged(object component, MemberDescriptor member, object oldValue, object newValue)
		{
			if (ComponentChanged != null)
				ComponentChanged(this, new ComponentChangedEventArgs(component, member, oldValue, newValue));
		}
		public void OnComponentChanging(object component, MemberDescriptor member)
		{
			if (ComponentChanging != null)
				ComponentChanging(this, new ComponentChangingEventArgs(component, member));
		}

		// ISelectionService
		public event EventHandler SelectionChanged;
		public event EventHandler SelectionChanging { add { } remove { } }
		public object PrimarySelection { get { foreach (object o in selection) return o; return null; } }
		public int SelectionCount { get { return selection.Count; } }
		public bool GetComponentSelected(object component) { return new ArrayList(selection).Contains(component); }
		public ICollection GetSelectedComponents() { return selection; }
		public void SetSelectedComponents(ICollection components) { SetSelectedComponents(components, SelectionTypes.Replace); }
		/// <summary>
		/// selectionType is ignored, so each call replaces the whole selection, where the real
		/// service adds, removes or toggles for those flags; SelectionChanging is never raised.
		/// </summary>
		public void SetSelectedComponents(ICollection components, SelectionTypes selectionType)
		{
			selection = components != null ? components : new object[0];
			if (SelectionChanged != null)
				SelectionChanged(this, EventArgs.Empty);
		}

		// IWindowsFormsEditorService: a drop-down is the control in a borderless modal window until
		// CloseDropDown; a CloseDropDown with no drop-down open does nothing.
		public void DropDownControl(Control control)
		{
			using (dropDown = new Form())
			{
				dropDown.FormBorderStyle = FormBorderStyle.None;
				dropDown.ShowInTaskbar = false;
				// The window is centred on the screen, not dropped below the edited row as a
				// property grid does.
				dropDown.StartPosition = FormStartPosition.CenterScreen;
				dropDown.ClientSize = control.Size;
				control.Dock = DockStyle.Fill;
				dropDown.Controls.Add(control);
				dropDown.ShowDialog();
				dropDown.Controls.Remove(control);
			}
			dropDown = null;
		}
		public void CloseDropDown()
		{
			if (dropDown != null)
				dropDown.Close();
		}
		public DialogResult ShowDialog(Form dialog) { return dialog.ShowDialog(); }

		private sealed class HostSite : ISite
		{
			private readonly DesignHost host;
			private readonly IComponent component;
			private string name;

			public HostSite(DesignHost host, IComponent component, string name)
			{
				this.host = host;
				this.component = component;
				this.name = name;
			}

			public IComponent Component { get { return component; } }
			public IContainer Container { get { return host; } }
			public bool DesignMode { get { return true; } }
			public string Name { get { return name; } set { name = value; } }
			public object GetService(Type service) { return ((IServiceProvider)host).GetService(service); }
		}

		private sealed class EditorContext : ITypeDescriptorContext
		{
			private readonly DesignHost host;
			private readonly object instance;
			private readonly PropertyDescriptor property;

			public EditorContext(DesignHost host, object instance, PropertyDescriptor property)
			{
				this.host = host;
				this.instance = instance;
				this.property = property;
			}

			public IContainer Container { get { return host; } }
			public object Instance { get { return instance; } }
			public PropertyDescriptor PropertyDescriptor { get { return property; } }
			public bool OnComponentChanging() { host.OnComponentChanging(instance, property); return true; }
			public void OnComponentChanged() { host.OnComponentChanged(instance, property, null, null); }
			public object GetService(Type service) { return ((IServiceProvider)host).GetService(service); }
		}
	}
}
