/*
 * One entry of a value list, made of a display text, a data value, a key and a free Tag, all held
 * in a StateBag that is created on first use. The item saves and restores itself by passing that
 * bag's state through as its own. When an item is added to a collection that is already tracking,
 * the collection calls TrackViewState and then SetDirty so that all of the item's values are
 * saved.
 */
using System.ComponentModel;
using System.Web.UI;
using System.Collections;
using System.ComponentModel.Design;
using Infragistics.WebUI.Design;

namespace Infragistics.WebUI.UltraWebGrid
{
  /// <summary>
  /// ValueListItem
  /// </summary>
  public class ValueListItem : KeyedObjectBase, IStateManager
  {
    private bool _isTrackingViewState;
    private StateBag _viewState;

    /// <summary>
    /// Constructor
    /// </summary>
    public ValueListItem() : base()
    {
    }

    /// <summary>
    /// ValueListItem constructor
    /// </summary>
    public ValueListItem(string displayText) : base() 
    {
      DisplayText = displayText;
    }

    /// <summary>
    /// ValueListItem constructor
    /// </summary>
    public ValueListItem(string displayText, object dataValue) : base() 
    {
      DisplayText = displayText;
      DataValue = dataValue;
    }

    /// <summary>
    /// Key
    /// </summary>
		[LocalizedDescription("LD_ValueListItem_P_Key"), NotifyParentProperty(true), DefaultValue("")]
    public override string Key
    {
      get
      {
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
    /// ValueList
    /// </summary>
    [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ValueList ValueList
    {
      get
      {
        // Reached through the collection holding the item, so it depends on that collection's
        // ValueList having been set.
        return ((ValueListItemsCollection)PrimaryCollection).ValueList;
      }
    }


    /// <summary>
    /// Tag
    /// </summary>
    [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public object Tag
    {
      get
      {
        object val = ViewState["Tag"];
        if (val != null)
          return val;
        return null;
      }
      set
      {
        ViewState["Tag"] = value;
      }
    }





    /// <summary>
    /// DisplayText
    /// </summary>
    public string DisplayText
    {
      get
      {
        object val = ViewState["DisplayText"];
        if (val != null)
          return (string) val;
        // Unset text is null; ToString falls back to "ValueListItem" for null or empty text.
        return null;
      }
      set
      {
        ViewState["DisplayText"] = value;
      }
    }

    /// <summary>
    /// DataValue
    /// </summary>
    public object DataValue
    {
      get
      {
        object val = ViewState["DataValue"];
        if (val != null)
          return val;
        return null;
      }
      set
      {
        // The object is stored in view state, so it must be something the page's view-state
        // formatter can persist.
        ViewState["DataValue"] = value;
      }
    }



    /// <summary>
    /// Returns string value for component
    /// </summary>
    public override string ToString() 
    {
      if ( DisplayText == null || DisplayText.Length == 0 )
        return ("ValueListItem");

      return (DisplayText);
    }

    /// <summary>
    /// Reset
    /// </summary>
    public void Reset()
    {
      // Drops every value at once; the next read creates a fresh, empty bag.
      _viewState = null;
    }

    /// <summary>
    /// CopyFrom
    /// </summary>
    public ValueListItem CopyFrom( ValueListItem passin)
    {
      if (passin == this)
        return (this);

      // DataValue and Tag are copied by reference, so both items share the same objects.
      Key = passin.Key;
      Tag = passin.Tag;
      DisplayText = passin.DisplayText;
      DataValue = passin.DataValue;

      return (this);
    }


	/// <summary>
	/// ViewState - The state bag that holds the properties of
	/// this item.
	/// </summary>
    [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      protected StateBag ViewState
    {
      get
      {
        if ( _viewState == null )
        {
          // Case-sensitive keys; if tracking has already begun, the new bag tracks from the start.
          _viewState = new StateBag(false);
          if ( _isTrackingViewState )
            ((IStateManager)_viewState).TrackViewState();
        }

        return (_viewState);
      }
    }


    bool IStateManager.IsTrackingViewState {
      get {
        return(_isTrackingViewState);
      }
    }


    internal void SetDirty()
    {
      // Marks every stored key dirty so the next save includes all values, not only those set
      // after tracking began; with no bag there is nothing to mark.
      if (_viewState != null)
      {
        foreach(string key in _viewState.Keys){
          _viewState.SetItemDirty(key, true);
        }
      }
    }


	/// <summary>
	/// LoadViewState
	/// </summary>
    void IStateManager.LoadViewState(object savedState) 
    {
      ((IStateManager)ViewState).LoadViewState(savedState);
    }


	/// <summary>
	/// SaveViewState
	/// </summary>
    object IStateManager.SaveViewState() 
    {
      if ( _viewState != null )
      {
        // Null when no value was ever set, which the collection records as an empty slot for this
        // position.
        return ((IStateManager)_viewState).SaveViewState();
      }

      // only return null if nothing is dirty
      return (null);
    }
      
	/// <summary>
	/// TrackViewState
	/// </summary>
    void IStateManager.TrackViewState() 
    {
		// The flag is set first so a bag created later tracks from the start.
		_isTrackingViewState = true;

		if (_viewState != null)
			((IStateManager)_viewState).TrackViewState();
    }
  }
}
