using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml.Serialization;
using Infragistics.WebUI.UltraWebGrid;
using System.Windows.Forms.Design;

using Infragistics.WebUI.Shared;
using tage=Infragistics.WebUI.UltraWebGrid;

namespace Infragistics.WebUI.UltraWebGrid
{
	#region "NonVisual Control"

	/// <summary>
	/// ClientSideEvents
	/// </summary>
	public class ClientSideEvents: Infragistics.WebUI.Shared.WebComponentBase
	{
		#region "Constructors"

		/// <summary>
		///    Creates a new instance with no client-side handlers set.
		/// </summary>
		/// 
		public ClientSideEvents() : base()
		{

		}


		#endregion "Constructors"


		#region AfterCellUpdateHandler	
		///<summary>
		///  	AfterCellUpdateHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called after someone tries to update the value in a cell.
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_AfterCellUpdateHandler"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, cellId"), Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string AfterCellUpdateHandler 
		{
			// The state-bag key is the property name without the "Handler" suffix. Values saved on
			// earlier postbacks are read back by this key, so renaming it would make page state
			// saved under the old key unreadable. Every handler property below follows the same
			// pattern.
			get
			{
				{
					object o;
					// When nothing was stored under the key, the getter returns null, not the
					// empty string named in DefaultValue. Callers that build script from this
					// value must treat null and "" as "no handler".
					o = ViewState["AfterCellUpdate"];
					if (o!=null)
					{
						// The stored object is cast directly to string. Any non-string placed
						// under this key by other code would throw InvalidCastException here.
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			// The value is stored in ViewState as given, with no check that it names an existing
			// script function. A null value reads back as null.
			set
			{
				ViewState["AfterCellUpdate"] = value;
			}
		}
#endregion

#region AfterColumnMove
		///<summary>
		///  	AfterColumnMoveHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be invoked right after a column is moved.
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_AfterColumnMove"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, columnId"), Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string AfterColumnMoveHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["AfterColumnMove"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["AfterColumnMove"] = value;
			}
		}
#endregion

#region AfterColumnSizeChangeHandler
		///<summary>
		///  	AfterColumnSizeChangeHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called after the width of a column is changed.
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_AfterColumnSizeChangeHandler"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, columnId, width"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string AfterColumnSizeChangeHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["AfterColumnSizeChange"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["AfterColumnSizeChange"] = value;
			}
		}
#endregion

#region AfterEnterEditModeHandler
		///<summary>
		///  	AfterEnterEditModeHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called after the editor's been added to a cell and focus been set to the editor.
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_AfterEnterEditModeHandler"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, cellId"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string AfterEnterEditModeHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["AfterEnterEditMode"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["AfterEnterEditMode"] = value;
			}
		}
#endregion

#region "AfterExitEditModeHandler"
		///<summary>
		///  	AfterExitEditModeHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called after the editor's been removed from a cell and focus been set to the grid.
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_AfterExitEditModeHandler"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, cellId"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string AfterExitEditModeHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["AfterExitEditMode"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["AfterExitEditMode"] = value;
			}
		}
#endregion

#region "AfterRowActivateHandler"
		///<summary>
		///  	AfterRowActivateHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called after the specified row has been activated.
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_AfterRowActivateHandler"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, rowId"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string AfterRowActivateHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["AfterRowActivate"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["AfterRowActivate"] = value;
			}
		}
#endregion

#region "AfterRowCollapsedHandler"
		///<summary>
		///  	AfterRowCollapsedHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called when the specified row has been collapsed.
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_AfterRowCollapsedHandler"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, rowId"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string AfterRowCollapsedHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["AfterRowCollapsed"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["AfterRowCollapsed"] = value;
			}
		}
#endregion

#region "AfterRowDeletedHandler"
		///<summary>
		///  	AfterRowDeletedHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called after one or more rows are deleted via the UI
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_AfterRowDeletedHandler"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, rowId"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string AfterRowDeletedHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["AfterRowDeleted"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["AfterRowDeleted"] = value;
			}
		}
#endregion

#region AfterRowTemplateCloseHandler
		///<summary>
		///  	AfterRowTemplateCloseHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called when the row template is closed.
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_AfterRowTemplateClose"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, rowId, bSaveChanges"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string AfterRowTemplateCloseHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["AfterRowTemplateClose"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["AfterRowTemplateClose"] = value;
			}
		}
#endregion		

#region AfterRowTemplateOpenHandler
		///<summary>
		///  	AfterRowTemplateOpenHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called when the row is expanded and the row template is open.
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_AfterRowTemplateOpen"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, rowId"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string AfterRowTemplateOpenHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["AfterRowTemplateOpen"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["AfterRowTemplateOpen"] = value;
			}
		}
#endregion

#region "AfterRowExpandedHandler"
		///<summary>
		///  	AfterRowExpandedHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called right after the specified row has been expanded.
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_AfterRowExpandedHandler"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, rowId"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string AfterRowExpandedHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["AfterRowExpanded"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["AfterRowExpanded"] = value;
			}
		}
#endregion		
		
#region AfterRowInsertHandler
		///<summary>
		///  	AfterRowInsertHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called when the new row has been added to the grid.
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_AfterRowInsertHandler"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, rowId"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string AfterRowInsertHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["AfterRowInsert"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["AfterRowInsert"] = value;
			}
		}
#endregion

#region AfterRowSizeChangeHandler
		///<summary>
		///  	AfterRowSizeChangeHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called after the height of a row is changed.
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_AfterRowSizeChangeHandler"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, rowId, height"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string AfterRowSizeChangeHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["AfterRowSizeChange"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["AfterRowSizeChange"] = value;
			}
		}
#endregion

#region AfterSelectChangeHandler
		///<summary>
		///  	AfterSelectChangeHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called when the change to the selected status has been stored.
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_AfterSelectChangeHandler"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, id"), Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string AfterSelectChangeHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["AfterSelectChange"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["AfterSelectChange"] = value;
			}
		}
#endregion

#region "AfterSortColumnHandler"
		///<summary>
		///  	AfterSortColumnHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called after the specified column has been sorted.
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_AfterSortColumnHandler"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, columnId"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string AfterSortColumnHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["AfterSortColumn"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["AfterSortColumn"] = value;
			}
		}
#endregion

#region "BeforeCellChangeHandler"
		///<summary>
		///  	BeforeCellChangeHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called after someone tries to change the active cell.
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_BeforeCellChangeHandler"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, cellId"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string BeforeCellChangeHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["BeforeCellChange"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["BeforeCellChange"] = value;
			}
		}
#endregion

#region BeforeCellUpdateHandler

		///<summary>
		///  	BeforeCellUpdateHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called before the value in a cell is updated. In this function you can cancel the update.
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_BeforeCellUpdateHandler"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, cellId, value"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string BeforeCellUpdateHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["BeforeCellUpdate"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["BeforeCellUpdate"] = value;
			}
		}
#endregion	

#region "BeforeColumnMove"
		///<summary>
		///  	BeforeColumnMove:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be invoked right after starting to move a column.
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_BeforeColumnMove"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, columnId"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string BeforeColumnMoveHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["BeforeColumnMove"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["BeforeColumnMove"] = value;
			}
		}
#endregion

#region BeforeColumnSizeChangeHandler
		///<summary>
		///  	BeforeColumnSizeChangeHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called before the width of a column is changed.
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_BeforeColumnSizeChangeHandler"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, columnId, width"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string BeforeColumnSizeChangeHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["BeforeColumnSizeChange"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["BeforeColumnSizeChange"] = value;
			}
		}
#endregion

#region "BeforeEnterEditModeHandler"
		///<summary>
		///  	BeforeEnterEditModeHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called before the editor's added to a cell and focus set to the editor.
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_BeforeEnterEditModeHandler"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, cellId"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string BeforeEnterEditModeHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["BeforeEnterEditMode"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["BeforeEnterEditMode"] = value;
			}
		}
#endregion

#region BeforeExitEditModeHandler
		///<summary>
		///  	BeforeExitEditModeHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called before the editor's removed from a cell and focus set back to the grid.
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_BeforeExitEditModeHandler"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, cellId"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string BeforeExitEditModeHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["BeforeExitEditMode"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["BeforeExitEditMode"] = value;
			}
		}
#endregion

#region "BeforeRowActivateHandler"
		///<summary>
		///  	BeforeRowActivateHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called before the activated row is changed.
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_BeforeRowActivateHandler"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, rowId"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string BeforeRowActivateHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["BeforeRowActivate"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["BeforeRowActivate"] = value;
			}
		}
#endregion
 
#region "BeforeRowCollapsedHandler"
		///<summary>
		///  	BeforeRowCollapsedHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called before the specified row is collapsed.
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_BeforeRowCollapsedHandler"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, rowId"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string BeforeRowCollapsedHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["BeforeRowCollapsed"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["BeforeRowCollapsed"] = value;
			}
		}
#endregion

#region "BeforeRowDeletedHandler"
		///<summary>
		///  	BeforeRowDeletedHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called before one or more rows are deleted via the UI...
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_BeforeRowDeletedHandler"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, rowId"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string BeforeRowDeletedHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["BeforeRowDeleted"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["BeforeRowDeleted"] = value;
			}
		}
#endregion

#region BeforeRowTemplateCloseHandler
		///<summary>
		///  	BeforeRowTemplateCloseHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called before the row template is closed.
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_BeforeRowTemplateClose"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, rowId, bSaveChanges"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string BeforeRowTemplateCloseHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["BeforeRowTemplateClose"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["BeforeRowTemplateClose"] = value;
			}
		}
#endregion
		
#region BeforeRowTemplateOpenHandler
		///<summary>
		///  	BeforeRowTemplateOpenHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called before the row is expanded and the row template is open.
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_BeforeRowTemplateOpen"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, rowId, templateId"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string BeforeRowTemplateOpenHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["BeforeRowTemplateOpen"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["BeforeRowTemplateOpen"] = value;
			}
		}
#endregion

#region "BeforeRowExpandedHandler"
		///<summary>
		///  	BeforeRowExpandedHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called right before the specified row is expanded.
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_BeforeRowExpandedHandler"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, rowId"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string BeforeRowExpandedHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["BeforeRowExpanded"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["BeforeRowExpanded"] = value;
			}
		}
#endregion

#region BeforeRowInsertHandler
		///<summary>
		///  	BeforeRowInsertHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called before a new row is added to the grid.
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_BeforeRowInsertHandler"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, rowId"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string BeforeRowInsertHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["BeforeRowInsert"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["BeforeRowInsert"] = value;
			}
		}
#endregion

#region BeforeRowSizeChangeHandler
		///<summary>
		///  	BeforeRowSizeChangeHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called before the height of a row is changed.
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_BeforeRowSizeChangeHandler"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, rowId"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string BeforeRowSizeChangeHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["BeforeRowSizeChange"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["BeforeRowSizeChange"] = value;
			}
		}
#endregion

#region BeforeSelectChangeHandler
		///<summary>
		///  	BeforeSelectChangeHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called before the change to the selected status...
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_BeforeSelectChangeHandler"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, id"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string BeforeSelectChangeHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["BeforeSelectChange"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["BeforeSelectChange"] = value;
			}
		}
#endregion

#region "BeforeSortColumnHandler"
		///<summary>
		///  	BeforeSortColumnHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called before the specified column is sorted.
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_BeforeSortColumnHandler"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, columnId"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string BeforeSortColumnHandler 
		{
			get
			{
				{
					object o;
					// This key is "eforeSortColumn", not "BeforeSortColumn". The getter and setter
					// must keep using the same literal, or the value set here would never be read
					// back. Changing it would also lose values already saved in page state under
					// this key.
					o = ViewState["eforeSortColumn"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				// This must stay identical to the key read in the getter above.
				ViewState["eforeSortColumn"] = value;
			}
		}
#endregion

#region ClickCellButtonHandler
		///<summary>
		///  	ClickCellButtonHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called when someone clicks the ellipsis or dropdown button for a cell.
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_ClickCellButtonHandler"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, cellId"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string ClickCellButtonHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["ClickCellButton"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["ClickCellButton"] = value;
			}
		}
#endregion

#region CellChangeHandler

				
		///<summary>
		///  	CellChangeHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called after the active cell has changed.
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_CellChangeHandler"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, cellId"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string CellChangeHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["CellChange"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["CellChange"] = value;
			}
		}
#endregion	

#region CellClickHandler
		///<summary>
		///  	CellClickHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called when someone clicks the mouse button with the mouse over a cell.
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_CellClickHandler"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, cellId, button"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string CellClickHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["CellClick"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["CellClick"] = value;
			}
		}
#endregion

#region ColumnDragHandler
		///<summary>
		///  	ColumnDragHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called repeatedly as someone is dragging a column.
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_ColumnDragHandler"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, columnId, insertBeforeColumnId"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string ColumnDragHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["ColumnDrag"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["ColumnDrag"] = value;
			}
		}
#endregion		

#region "ColumnHeaderClickHandler"
		///<summary>
		///  	ColumnHeaderClickHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called when someone clicks the mouse button with the mouse over a column header.
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_ColumnHeaderClickHandler"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, columnId, button"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string ColumnHeaderClickHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["ColumnHeaderClick"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["ColumnHeaderClick"] = value;
			}
		}
#endregion

#region DblClickHandler
		///<summary>
		///  	DblClickHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called when someone double-clicks the mouse button over a cell.
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_DblClickHandler"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, cellId"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string DblClickHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["DblClick"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["DblClick"] = value;
			}
		}
#endregion

#region "EditKeyDownHandler"
		///<summary>
		///  	EditKeyDownHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called when someone presses a key while a cell is in edit mode.
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_EditKeyDownHandler"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, cellId, key"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string EditKeyDownHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["EditKeyDown"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["EditKeyDown"] = value;
			}
		}
#endregion

#region "EditKeyUpHandler"
		///<summary>
		///  	EditKeyUpHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called when someone releases a key while a cell is in edit mode.
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_EditKeyUpHandler"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, cellId, key"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string EditKeyUpHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["EditKeyUp"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["EditKeyUp"] = value;
			}
		}
#endregion

#region GridCornerImageClickHandler
		///<summary>
		///  	GridCornerImageClickHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called when someone clicks the corner image in the upper left corner of the grid.
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_GridCornerImageClickHandler"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string GridCornerImageClickHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["GridCornerImageClick"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["GridCornerImageClick"] = value;
			}
		}
#endregion

#region "InitializeLayoutHandler"
		///<summary>
		///  	InitializeLayoutHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called after all the layout information has been initialized.
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_InitializeLayoutHandler"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string InitializeLayoutHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["InitializeLayout"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["InitializeLayout"] = value;
			}
		}
#endregion

#region "InitializeRowHandler"
		///<summary>
		///  	InitializeRowHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called every time a row is displayed or it's data changes.
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_InitializeRowHandler"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, rowId"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string InitializeRowHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["InitializeRow"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["InitializeRow"] = value;
			}
		}
#endregion

#region KeyDownHandler
		///<summary>
		///  	KeyDownHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called when someone presses a key while a cell is active.
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_KeyDownHandler"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, cellId, key"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string KeyDownHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["KeyDown"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["KeyDown"] = value;
			}
		}
#endregion

#region KeyUpHandler
		///<summary>
		///  	KeyUpHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called when someone releases a key while a cell is active.
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_KeyUpHandler"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, cellId, key"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string KeyUpHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["KeyUp"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["KeyUp"] = value;
			}
		}
#endregion

#region MouseDownHandler
		///<summary>
		///  	MouseDownHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called when someone presses the mouse button down.
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_MouseDownHandler"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, id, button"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string MouseDownHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["MouseDown"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["MouseDown"] = value;
			}
		}
#endregion

#region MouseOverHandler
		///<summary>
		///  	MouseOverHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called when someone moves the mouse pointer over an element in the grid.
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_MouseOverHandler"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, id, button"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string MouseOverHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["MouseOver"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["MouseOver"] = value;
			}
		}
#endregion

#region MouseOutHandler
		///<summary>
		///  	MouseOutHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called when someone moves the mouse pointer off an element in the grid.
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_MouseOutHandler"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, id, button"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string MouseOutHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["MouseOut"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["MouseOut"] = value;
			}
		}
#endregion

#region MouseUpHandler
		///<summary>
		///  	MouseUpHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called when someone releases the mouse button.
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_MouseUpHandler"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, id, button"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string MouseUpHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["MouseUp"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["MouseUp"] = value;
			}
		}
#endregion

#region RowSelectorClickHandler
		///<summary>
		///  	RowSelectorClickHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called when someone clicks the mouseButton with the mouse over a row selector in the grid.
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_RowSelectorClickHandler"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, rowId, button"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string RowSelectorClickHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["RowSelectorClick"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["RowSelectorClick"] = value;
			}
		}
#endregion

#region "TemplateUpdateCellsHandler"
		///<summary>
		///  	TemplateUpdateCellsHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called before a cell's text is copied into an editor template.
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_TemplateUpdateCellsHandler"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, controlId, cellId"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string TemplateUpdateCellsHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["TemplateUpdateCells"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["TemplateUpdateCells"] = value;
			}
		}
#endregion

#region "TemplateUpdateControlsHandler"
		///<summary>
		///  	TemplateUpdateControlsHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called when the corresponding editor template (inline drop-down, calendar, or custom editor...
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_TemplateUpdateControlsHandler"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, controlId, cellId, value"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string TemplateUpdateControlsHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["TemplateUpdateControls"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["TemplateUpdateControls"] = value;
			}
		}
#endregion

#region "ValueListSelChangeHandler"
		///<summary>
		///  	ValueListSelChangeHandler:     
		///  	Description :Gets/sets an value indicating the name of a client-side function that will be called after the value list selection changed.
		/// </summary>
		[ LocalizedDescription("LD_ClientSideEvents_P_ValueListSelChangeHandler"),  DefaultValue(""), 
		NotifyParentProperty(true), Editor(typeof (Infragistics.WebUI.Design.ClientSideEventEditor) , typeof (UITypeEditor)),
		Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("gridName, selectId, cellId"),
		Infragistics.WebUI.Design.SwitchToDesignViewAttribute(true)]		
		public string ValueListSelChangeHandler 
		{
			get
			{
				{
					object o;
					o = ViewState["ValueListSelChange"];
					if (o!=null)
					{
						return (string) o;
					}
					else
					{
						return null;
					}
				}
			}
			set
			{
				ViewState["ValueListSelChange"] = value;
			}
		}
#endregion

		#region "ToString"

		/// <summary>
		///  Returns an empty string.
		/// </summary>
		/// 
		public override string ToString()
		{
			// The empty string means a designer or property grid shows no summary text for this
			// object.
			return "";
		}

		#endregion "ToString"


		/// <summary>
		///  Copies all client-side handler names from another instance.
		/// </summary>
		/// 
	public ClientSideEvents CopyFrom(ClientSideEvents passin)
		{

			// Copying an instance onto itself would just rewrite each key with its own value, so
			// this returns early. A null argument is not checked, and the first read below throws
			// NullReferenceException.
			if(object.ReferenceEquals(passin,this))
			{
				return this;
			}
				// Each property is copied as the source returns it, nulls included. A handler that
				// is unset in the source therefore clears any handler set here, so the result
				// mirrors the source rather than merging with it. Each line touches its own key,
				// so the order of these lines does not matter. A new handler property is copied
				// only if a line for it is added here.
				AfterCellUpdateHandler=passin.AfterCellUpdateHandler;
				AfterColumnMoveHandler=passin.AfterColumnMoveHandler;
				AfterColumnSizeChangeHandler=passin.AfterColumnSizeChangeHandler;
				AfterEnterEditModeHandler=passin.AfterEnterEditModeHandler;
				AfterExitEditModeHandler=passin.AfterExitEditModeHandler;
				AfterRowActivateHandler=passin.AfterRowActivateHandler;
				AfterRowCollapsedHandler=passin.AfterRowCollapsedHandler;
				AfterRowDeletedHandler=passin.AfterRowDeletedHandler;
				AfterRowTemplateCloseHandler=passin.AfterRowTemplateCloseHandler;
				AfterRowTemplateOpenHandler=passin.AfterRowTemplateOpenHandler;
				AfterRowExpandedHandler=passin.AfterRowExpandedHandler;
				AfterRowInsertHandler=passin.AfterRowInsertHandler;
				AfterRowSizeChangeHandler=passin.AfterRowSizeChangeHandler;
				AfterSelectChangeHandler=passin.AfterSelectChangeHandler;
				AfterSortColumnHandler=passin.AfterSortColumnHandler;
				BeforeCellChangeHandler=passin.BeforeCellChangeHandler;
				BeforeCellUpdateHandler=passin.BeforeCellUpdateHandler;
				BeforeColumnMoveHandler=passin.BeforeColumnMoveHandler;
				BeforeColumnSizeChangeHandler=passin.BeforeColumnSizeChangeHandler;
				BeforeEnterEditModeHandler=passin.BeforeEnterEditModeHandler;
				BeforeExitEditModeHandler=passin.BeforeExitEditModeHandler;
				BeforeRowActivateHandler=passin.BeforeRowActivateHandler;
				BeforeRowCollapsedHandler=passin.BeforeRowCollapsedHandler;
				BeforeRowDeletedHandler=passin.BeforeRowDeletedHandler;
				BeforeRowTemplateCloseHandler=passin.BeforeRowTemplateCloseHandler;
				BeforeRowTemplateOpenHandler=passin.BeforeRowTemplateOpenHandler;
				BeforeRowExpandedHandler=passin.BeforeRowExpandedHandler;
				BeforeRowInsertHandler=passin.BeforeRowInsertHandler;
				BeforeRowSizeChangeHandler=passin.BeforeRowSizeChangeHandler;
				BeforeSelectChangeHandler=passin.BeforeSelectChangeHandler;
				BeforeSortColumnHandler=passin.BeforeSortColumnHandler;
				// These lines are not in declaration order. Check the whole list, not just the
				// neighbouring lines, when confirming that a property is copied.
				DblClickHandler=passin.DblClickHandler;
				EditKeyDownHandler=passin.EditKeyDownHandler;
				EditKeyUpHandler=passin.EditKeyUpHandler;
				GridCornerImageClickHandler=passin.GridCornerImageClickHandler;
				CellChangeHandler=passin.CellChangeHandler;
				CellClickHandler=passin.CellClickHandler;
				ClickCellButtonHandler=passin.ClickCellButtonHandler;
				ColumnDragHandler=passin.ColumnDragHandler;
				ColumnHeaderClickHandler=passin.ColumnHeaderClickHandler;
				InitializeLayoutHandler=passin.InitializeLayoutHandler;
				InitializeRowHandler=passin.InitializeRowHandler;
				KeyDownHandler=passin.KeyDownHandler;
				KeyUpHandler=passin.KeyUpHandler;
				MouseDownHandler=passin.MouseDownHandler;
				MouseOverHandler=passin.MouseOverHandler;
				MouseOutHandler=passin.MouseOutHandler;
				MouseUpHandler=passin.MouseUpHandler;
				RowSelectorClickHandler=passin.RowSelectorClickHandler;
				TemplateUpdateCellsHandler=passin.TemplateUpdateCellsHandler;
				TemplateUpdateControlsHandler=passin.TemplateUpdateControlsHandler;
				ValueListSelChangeHandler=passin.ValueListSelChangeHandler;
			// Returns this instance so the call can be chained or assigned.
			return this;
		}
	}
	#endregion "nonvisual control"

	
}
