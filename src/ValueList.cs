/*
 * Holds the choices a grid column offers for its cells, either as a list of display-text and
 * data-value items or by handing the work to a separate combo control that hosts a grid. Simple
 * settings live in a StateBag so they travel with view state, while the style and the item
 * collection save their own state. SaveViewState packs those three parts into a three-slot array,
 * and LoadViewState unpacks them in the same order. The combo is either assigned directly or found
 * again from its stored UniqueID through the owning column's page, so Column must be set before
 * that lookup can run. DataBind either defers to the combo or fills the items itself from a
 * DataSet, DataTable, DataView, a designer DataSet named by a string, or any IEnumerable, using
 * BindList to read members by property name.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Design;
using System.Data;

namespace Infragistics.WebUI.UltraWebGrid
{
  /// <summary>
  /// ValueList
  /// </summary>
  public class ValueList : KeyedObjectBase, IStateManager
  {
    private bool isTrackingViewState;
    private StateBag _viewState;
    /// <summary>
    /// The combo's UniqueID and a cached reference to it; the id is also written to ViewState so
    /// the control can be found again in a later request, when only the saved id is restored.
    /// </summary>
    private string comboid = null;
    private WebControl comboCtl  = null;
    internal GridItemStyle		style = null;
    private ValueListItemsCollection valueListItems = null;
    /// <summary>
    /// Kept only in this field, not in ViewState, so SaveViewState does not carry the data source
    /// into a later request.
    /// </summary>
    private object dataSource = null;
    private UltraGridColumn column = null;


    /// <summary>
    /// ValueList
    /// </summary>
    public ValueList() : base()
    {
    }

    /// <summary>
    /// Key
    /// </summary>
		[LocalizedDescription("LD_ValueList_P_Key"), NotifyParentProperty(true), DefaultValue("")]
    public override string Key
    {
      get
      {
        // An unset key reads as null, not as an empty string.
        object val = ViewState["Key"];
        if (val != null)
          return (string)val;
        return null;
      }

      set
      {
        ViewState["Key"] = value;
      }
    }

    /// <summary>
    /// WebCombo
    /// </summary>
    [DefaultValue(""), NotifyParentProperty(true), Browsable(false), EditorBrowsable(EditorBrowsableState.Advanced), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Description("")]
    public System.Web.UI.WebControls.WebControl WebCombo
    {
      get
      {
        // Resolution order: cached control, then the id from the field or ViewState, then a page
        // lookup whose result is cached; with no stored id this returns null without any lookup.
        if ( this.comboCtl != null)
            return comboCtl;
        if ( this.comboid == null)
            this.comboid = (string)ViewState["WebComboId"];
        if ( this.comboid == null)
            return null;
        comboCtl = GetWebComboCtl(comboid);
        return comboCtl;
      }
      set
      {
        // A null value throws here, before anything is stored.
        comboid = value.UniqueID;
        comboCtl = value;
        ViewState["WebComboId"] = comboid;
        
        // marks this webcombo instance as intended for single value display
        value.Attributes.Add("ValueList", "1");
        
        // set type to custom for combo columns
        if (Column != null && Column.Band != null)
        {
            // This wiring happens only if Column and its Band are already set; assigning Column
            // afterwards does not redo it, because the Column setter only stores the field.
            Column.Type = ColumnType.Custom;
            Column.EditorControlID = comboid;
            value.Attributes.Add("ParentWebGridId", Column.Band.Layout.Name);
            value.Attributes.Add("ParentBandIndex", Column.Band.Index.ToString() );
            value.Attributes.Add("ParentColumnIndex", Column.Index.ToString());
        }
      }
    }

    /// <summary>
    /// GetComboGrid
    /// </summary>
    internal UltraWebGrid GetComboGrid()
    {
      // WebCombo must be non-null here, and the combo must hold at least one child control, or
      // Controls[0] throws.
      // combo is contained inside of a WebGrid
      WebControl ctrl = (WebControl)WebCombo.Controls[0];
      // Returns null when the combo's first child is not an UltraWebGrid; a combo with no children
      // throws on Controls[0] instead.
      if ( ctrl != null && ctrl is UltraWebGrid )
        return (UltraWebGrid)ctrl;

      return null;
    }

    /// <summary>
    /// GetWebComboCtl
    /// </summary>
    internal WebControl GetWebComboCtl( string comboid)
    {
      // Needs Column, its Band, Layout, Grid and Page all non-null; a match that is not a
      // WebControl is reported as null.
      System.Web.UI.Control ctl = Column.Band.Layout.Grid.Page.FindControl( comboid );
      if ( ctl is WebControl )
        return (WebControl)ctl;

      return null;
    }


    /// <summary>
    /// Style
    /// </summary>
    [PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), DefaultValue(""), Editor(typeof(Infragistics.WebUI.Design.StyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public GridItemStyle Style
    {
      get
      {
        if ( style == null )
          style = new GridItemStyle( IsTrackingViewState );

        return (style);
      }

      set
      {
        style = value;
      }
    }


    /// <summary>
    /// HasStyle
    /// </summary>
    [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool HasStyle
    {
      get
      {
        // Checks the field first, so asking HasStyle never creates an empty style as a side
        // effect.
        return (style != null && !Style.IsEmpty());
      }
    }

    /// <summary>
    /// ValueListItems
    /// </summary>
    public ValueListItemsCollection ValueListItems
    {
      get
      {
        if ( valueListItems == null )
        {
          valueListItems = new ValueListItemsCollection();
          // The back-reference lets the collection, and through it each item, reach this list.
          valueListItems.ValueList = this;
        }

        return (valueListItems);
      }
    }


    /// <summary>
    /// setValueListItems
    /// </summary>
    internal void setValueListItems( ValueListItemsCollection passInItems)
    {
        // Swaps in the given collection as it is; unlike the lazy getter, it does not set the
        // collection's ValueList back to this list.
        valueListItems = passInItems;
    }

    /// <summary>
    /// DataSource
    /// </summary>
    [LocalizedDescription("LD_ValueList_P_DataSource"), NotifyParentProperty(true), ReadOnly(true), DefaultValue(null)]
    public object DataSource
    {
      get
      {
        return dataSource;
      }
      set
      {
        dataSource = value;

        // Reading WebCombo may itself trigger the page lookup; the value reaches the combo's grid
        // only if a combo resolves at the moment of assignment.
        if ( WebCombo != null )
        {
          GetComboGrid().DataSource = value;
        }
      }
    }

    /// <summary>
    /// DataMember
    /// </summary>
		[LocalizedDescription("LD_ValueList_P_DataMember"), NotifyParentProperty(true), DefaultValue("")]
    public string DataMember
    {
      get
      {
        object val = ViewState["DataMember"];
        if (val != null)
          return (string) val;
        return null;
      }
      set
      {
        ViewState["DataMember"] = value;

        // As with DataSource, a member set before a combo is attached is not passed to the combo's
        // grid later.
        if ( WebCombo != null )
        {
          GetComboGrid().DataMember = value;
        }
      }
    }


    /// <summary>
    /// DisplayMember
    /// </summary>
		[LocalizedDescription("LD_ValueList_P_DisplayMember"), NotifyParentProperty(true), DefaultValue("")]
    public string DisplayMember
    {
      get
      {
        object val = ViewState["DisplayMember"];
        if (val != null)
          return (string) val;
        return null;
      }
      set
      {
        ViewState["DisplayMember"] = value;

        WebControl ctrl = WebCombo;
      }
    }


    /// <summary>
    /// DisplayStyle
    /// </summary>
    [LocalizedDescription("LD_ValueList_P_DisplayStyle"), NotifyParentProperty(true), DefaultValue(ValueListDisplayStyle.DisplayText)]
    public ValueListDisplayStyle DisplayStyle
    {
      get
      {
        object val = ViewState["DisplayStyle"];
        if (val != null)
          return (ValueListDisplayStyle) val;
        // When nothing is stored, the style is DisplayText.
        return ValueListDisplayStyle.DisplayText;
      }
      set
      {
        ViewState["DisplayStyle"] = value;
      }
    }


    /// <summary>
    /// ValueMember
    /// </summary>
		[LocalizedDescription("LD_ValueList_P_ValueMember"), NotifyParentProperty(true), DefaultValue("")]
    public string ValueMember
    {
      get
      {
        object val = ViewState["ValueMember"];
        if (val != null)
          return (string) val;
        return null;
      }
      set
      {
        ViewState["ValueMember"] = value;

        WebControl ctrl = WebCombo;
      }
    }

    /// <summary>
    /// Column
    /// </summary>
    internal UltraGridColumn Column
    {
      get
      {
        return column;
      }
      set
      {
        column = value;
      }
    }



    /// <summary>
    /// Prompt
    /// </summary>
		[LocalizedDescription("LD_ValueList_P_Prompt"), NotifyParentProperty(true), DefaultValue("")]
    public string Prompt
    {
      get
      {
        object val = ViewState["Prompt"];
        if (val != null)
          return (string) val;
        return null;
      }
      set
      {
        ViewState["Prompt"] = value;
      }
    }

    /// <summary>
    /// CopyFrom
    /// </summary>
    public ValueList CopyFrom(ValueList passin)
    {
      if (passin == this)
        return (this);

      // Going through the setters means DataSource and DataMember are also pushed to this list's
      // own combo, if it has one; WebCombo and Column are not copied.
      Key = passin.Key;
      DataSource = passin.DataSource;
      DataMember = passin.DataMember;
      DisplayMember = passin.DisplayMember;
      DisplayStyle = passin.DisplayStyle;
      ValueMember = passin.ValueMember;
      Prompt = passin.Prompt;


      // An empty source style leaves this list's own style untouched rather than clearing it.
      if ( passin.HasStyle )
        Style.CopyFrom( passin.Style );

      // Items are replaced only when the source has some, so copying from an empty list keeps the
      // existing items; each item is copied into a new instance so the two lists never share
      // items.
      if ( passin.ValueListItems.Count > 0 )
      {
        // remove all
        ValueListItems.Clear();

        // add back in the ones from the passin collection
        for(int i=0; i < passin.ValueListItems.Count ; i++)
        {
          ValueListItem itemCopy = new ValueListItem();
          itemCopy.CopyFrom( passin.ValueListItems[i] );
          ValueListItems.Add( itemCopy );
        }
      }

      return (this);
    }


    /// <summary>
    /// DataBind
    /// </summary>
    public void DataBind()
    {
      // WebCombo
      if ( WebCombo == null )
      {
        // ultragrid
        DataBind( DataSource, DataMember, DisplayMember, ValueMember );
        return;
      }
      else
      {
        // Only the combo binds here, so its grid sees just the DataSource and DataMember that
        // reached it through the setters.
        WebCombo.DataBind();
      }

    }


    /// <summary>
    /// DataBind
    /// </summary>
    public void DataBind(object dataSource, string dataMember, string displayMember, string valueMember)
    {
      // WebCombo
      if ( WebCombo != null )
      {
        // With a combo, displayMember and valueMember are ignored; only the source and member go
        // to the combo's grid.
        UltraWebGrid grid = GetComboGrid();

        grid.DataSource = dataSource;
        grid.DataMember = dataMember;

        this.WebCombo.DataBind();
        return;
      }

      // DataSet - set the combos DataSource
      if ( dataSource is string )
      {
        // A string names a DataSet component in the designer's container; without a site, which is
        // normal outside the designer, this branch binds nothing.
        string name = (string)dataSource;

        // An empty dataMember, or a name that matches no table, returns without touching the
        // current items.
        if ( dataMember == null || dataMember.Length == 0 )
          return;

        ISite site = Column.Band.Layout.Grid.Site;
        if ( site != null )
        {
          // look for a DataSet with the given name in the design components collection
          IContainer container = (IContainer)site.GetService(typeof(IContainer));
          if ( container != null )
          {
            IComponent comp = container.Components[name];
            if ( comp is DataSet )
            {
              DataSet ds = (DataSet)comp;
              DataTable dt = ds.Tables[dataMember];
              if ( dt == null )
                return;

              BindList( dt.DefaultView, displayMember, valueMember );
              return;
            }
          }
        }
      }
      else if ( dataSource is DataSet )
      {
        // A DataSet also needs a table name; a missing or unknown name leaves the items as they
        // were.
        if ( dataMember == null || dataMember.Length == 0 )
          return;

        DataSet ds = (DataSet)dataSource;
        DataTable dt = ds.Tables[dataMember];
        if ( dt == null )
          return;

        BindList( dt.DefaultView, displayMember, valueMember );
        return;
      } else if (dataSource is DataView) {
		BindList( (DataView)dataSource, displayMember, valueMember );
		return;
	  } else if (dataSource is DataTable) {
		  // A DataTable is bound through its DefaultView, so any sort or filter set on that view
		  // decides the item order and content.
		  BindList( ((DataTable)dataSource).DefaultView, displayMember, valueMember );
		  return;
	  }
	  
	  // A null source matches no branch and leaves the items unchanged.
	  if (dataSource is IEnumerable ){
		BindList( (IEnumerable)dataSource, displayMember, valueMember );
	  }
	  
    }

    /// <summary>
    /// BindList
    /// </summary>
    private void BindList( IEnumerable datasource, string displayMember, string valueMember )
    {
      if ( datasource == null )
        return;

      IEnumerator e = datasource.GetEnumerator();
      // An empty source returns before Clear, so the previous items remain.
      if ( !e.MoveNext() )
		return;
      
      // Descriptors come from the first element only, and every later element is read through
      // them.
      PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(e.Current);

      PropertyDescriptor pdValue = null;
      PropertyDescriptor pdDisplay = null;

      // look up the members on the first element only
      int count = pdc.Count;
		for( int i = 0; i < count; i++ )			
		{
		  // Names must match exactly, case included.
		  if ( pdc[i].Name == displayMember )
		  {
			pdDisplay = pdc[i];
		  }
		  
		  if ( pdc[i].Name == valueMember )
		  {
			pdValue = pdc[i];
		  }

		  if ( pdDisplay != null && pdValue != null )
		  {
			break;
		  }
		}

      // Example: displayMember "Name" is found but valueMember "Id" is not, so each item gets the
      // Name value as both its text and its data value; if neither is found, nothing changes.
      if ( pdDisplay == null && pdValue == null ) {
        return;
      } else if ( pdDisplay == null) {
        pdDisplay = pdValue;
      } else if ( pdValue == null ) {
         pdValue = pdDisplay;
      }

      // Clearing happens only after the members are resolved, so a failed lookup never empties the
      // list.
      ValueListItems.Clear();
      
      // add the elements of the data source to the collection
      foreach( object dataItem in datasource )
      {
        ValueListItem item = new ValueListItem();
        // A null value for the display member gives an empty text.
        item.DisplayText = Convert.ToString( pdDisplay.GetValue( dataItem ) );
        item.DataValue = pdValue.GetValue( dataItem );
        ValueListItems.Add( item );
      }
    }


    ///<summary>
		/// Returns string value for component
		///</summary>
    public override string ToString() 
    {
      return ("");
    }

	/// <summary>
	/// Reset
	/// </summary>
    public void Reset()
    {
      // Dropping the bag returns every ViewState-backed property, including the stored combo id,
      // to its default, but the cached combo, data source and column fields stay as they are.
      _viewState = null;

      if ( HasStyle )
        Style.Reset();

      if (valueListItems != null)
        valueListItems.Clear();
    }

	/// <summary>
	/// Check to see if StateHolder object is tracking its current properties.
	/// </summary>
    protected bool IsTrackingViewState
    {
      get
      {
        return isTrackingViewState;
      }
      set
      {
        isTrackingViewState = value;
      }
    }
      
	/// <summary>
	/// ViewState - The state bag that holds the properties of
	/// this value list.
	/// </summary>
    [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    protected StateBag ViewState
    {
      get
      {
        if ( _viewState == null )
        {
          // The false argument gives case-sensitive keys; a bag created after tracking has begun
          // starts tracking at once, so later sets are saved.
          _viewState = new StateBag(false);
          if ( IsTrackingViewState )
            ((IStateManager)_viewState).TrackViewState();
        }

        return (_viewState);
      }
    }


    bool IStateManager.IsTrackingViewState {
      get {
        return(IsTrackingViewState);
      }
    }

    void IStateManager.LoadViewState(object savedState) 
    {
      object state = null;
      object[] myState = null;

      if ( savedState != null )
      {
        myState = (object[])savedState;
        // Saved state must be null or exactly a three-slot object array, matching SaveViewState's
        // layout.
        if (myState.Length != 3)
          throw new ArgumentException("Invalid ViewState");

        state = myState[0];
      }

      ((IStateManager)ViewState).LoadViewState(state);

      if ( myState == null )
        return;

      // The Style and ValueListItems getters create those objects on demand, so empty slots are
      // skipped to avoid creating them.
      if ( myState[1] != null )
        ((IStateManager)Style).LoadViewState(myState[1]);

      if ( myState[2] != null )
        ((IStateManager)ValueListItems).LoadViewState(myState[2]);
    }


    object IStateManager.SaveViewState() 
    {
      object viewStateSaved = null;
      object styleSaved = null;
      object valueListItemsSaved = null;

      // Reading _viewState directly and using HasStyle avoid creating empty parts just to save
      // them.
      if ( _viewState != null )
        viewStateSaved = ((IStateManager)_viewState).SaveViewState();

      if ( HasStyle )
        styleSaved = ((IStateManager)Style).SaveViewState();

      if ( ValueListItems.Count > 0 )
        valueListItemsSaved = ((IStateManager)ValueListItems).SaveViewState();

      // Returns null when none of the three parts has anything to save.
      if ( viewStateSaved != null || styleSaved != null || valueListItemsSaved != null )
      {
        // This array contains all the state that the value list
        // is responsible for - there should be 3 elements
        object[] state = new object[3];
        state[0] = viewStateSaved;
        state[1] = styleSaved;
        state[2] = valueListItemsSaved;
        return state;
      }

      // only return null if nothing is dirty
      return (null);
    }

    void IStateManager.TrackViewState() 
    {
		// The flag is set first so a bag or style created later starts tracking on creation.
		isTrackingViewState = true;

		if (_viewState != null)
			((IStateManager)_viewState).TrackViewState();
 		
		if (HasStyle)
			((IStateManager)Style).TrackViewState();
 		
		// The ValueListItems getter never returns null, so this creates the collection if needed
		// and always starts it tracking.
		if (ValueListItems != null)
		((IStateManager)ValueListItems).TrackViewState();
    }
  }
}
