// Stands in for the shared library's design-time part: the explorer tree of the designer dialogs.
using System;
using System.Collections;
using System.Windows.Forms;

namespace Infragistics.WebUI.Design
{
	/// <summary>
	/// A tab of a designer form holding one explorer tree.
	/// </summary>
	public class ExplorerTabPage : TabPage
	{
		private ExplorerBar explorerBar = new ExplorerBar();

		public ExplorerTabPage(string text) : base(text)
		{
			this.explorerBar.Dock = DockStyle.Fill;
			this.Controls.Add(this.explorerBar);
		}

		public ExplorerBar ExplorerBar
		{
			get { return this.explorerBar; }
		}
	}

	/// <summary>
	/// A tree whose root nodes are read as ExplorerBarNodes.
	/// </summary>
	public class ExplorerBar : TreeView
	{
		private TreeNode lastSelected;
		private TreeNode lastParent;
		private int lastIndex;

		public ExplorerBar()
		{
			this.HideSelection = false;
		}

		/// <summary>
		/// When the selected node is removed, the selection moves to its previous sibling, else its
		/// next sibling, else its parent, whichever node the host's tree would pick: so removing a
		/// column keeps the selection inside its band instead of jumping to an unrelated node.
		/// </summary>
		protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
		{
			TreeNodeCollection siblings = this.lastParent == null ? base.Nodes : this.lastParent.Nodes;
			if (this.lastSelected != null && e.Node != null && !siblings.Contains(this.lastSelected))
			{
				TreeNode preferred = this.lastIndex > 0 && this.lastIndex <= siblings.Count ? siblings[this.lastIndex - 1] : this.lastIndex < siblings.Count ? siblings[this.lastIndex] : this.lastParent;
				if (preferred != null && preferred != e.Node)
				{
					e.Cancel = true;
					this.SelectedNode = preferred;
					return;
				}
			}
			base.OnBeforeSelect(e);
		}

		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			this.lastSelected = e.Node;
			this.lastParent = e.Node == null ? null : e.Node.Parent;
			this.lastIndex = e.Node == null ? -1 : e.Node.Index;
			base.OnAfterSelect(e);
		}

		public new ExplorerBarNodeCollection Nodes
		{
			get { return new ExplorerBarNodeCollection(base.Nodes); }
		}
	}

	/// <summary>
	/// A tree node that carries the control and toolbar shown while it is selected.
	/// </summary>
	public class ExplorerBarNode : TreeNode
	{
		private Control controlToDisplay;
		private CollectionEditorToolbar toolbar;

		public ExplorerBarNode(string text, Control controlToDisplay) : base(text)
		{
			this.controlToDisplay = controlToDisplay;
		}

		public Control ControlToDisplay
		{
			get { return this.controlToDisplay; }
			set
			{
				this.controlToDisplay = value;
				this.RefreshView();
			}
		}

		public CollectionEditorToolbar Toolbar
		{
			get { return this.toolbar; }
			set
			{
				this.toolbar = value;
				this.RefreshView();
			}
		}

		/// <summary>
		/// A typed view over the real child nodes: changes through either view show in both.
		/// </summary>
		public new ExplorerBarNodeCollection Nodes
		{
			get { return new ExplorerBarNodeCollection(base.Nodes); }
		}

		private void RefreshView()
		{
			if (this.TreeView != null && this.TreeView.SelectedNode == this)
			{
				DesignerFormBase form = this.TreeView.FindForm() as DesignerFormBase;
				if (form != null)
					form.ShowSelectedNode();
			}
		}
	}

	/// <summary>
	/// Typed access to a TreeNodeCollection whose nodes are ExplorerBarNodes.
	/// </summary>
	public class ExplorerBarNodeCollection : IEnumerable
	{
		private TreeNodeCollection nodes;

		internal ExplorerBarNodeCollection(TreeNodeCollection nodes)
		{
			this.nodes = nodes;
		}

		public int Count
		{
			get { return this.nodes.Count; }
		}

		public ExplorerBarNode this[int index]
		{
			get { return (ExplorerBarNode)this.nodes[index]; }
		}

		public int Add(ExplorerBarNode node)
		{
			return this.nodes.Add(node);
		}

		public int Add(string text, Control controlToDisplay, CollectionEditorToolbar toolbar)
		{
			ExplorerBarNode node = new ExplorerBarNode(text, controlToDisplay);
			node.Toolbar = toolbar;
			return this.nodes.Add(node);
		}

		public void Insert(int index, ExplorerBarNode node)
		{
			this.nodes.Insert(index, node);
		}

		public void Remove(ExplorerBarNode node)
		{
			this.nodes.Remove(node);
		}

		public void RemoveAt(int index)
		{
			this.nodes.RemoveAt(index);
		}

		public void Clear()
		{
			this.nodes.Clear();
		}

		public IEnumerator GetEnumerator()
		{
			return this.nodes.GetEnumerator();
		}
	}
}
