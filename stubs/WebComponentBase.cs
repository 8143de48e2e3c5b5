// Stands in for the shared library: the base of the small components a control keeps its settings in
// (pager, boxes, client-side events...), with their view state and the backup/commit/rollback contract
// that design-time dialogs use.
using System.ComponentModel;
using System.Web.UI;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// An object whose edits can be accepted or undone: CreateBackup starts an edit, Commit keeps it,
	/// Rollback returns to the state at CreateBackup.
	/// </summary>
	public interface ISupportRollback
	{
		/// <summary>
		/// True when something changed since tracking started.
		/// </summary>
		bool HasChanges { get; }

		/// <summary>
		/// Remembers the current state.
		/// </summary>
		void CreateBackup();

		/// <summary>
		/// Accepts the changes made since CreateBackup.
		/// </summary>
		void Commit();

		/// <summary>
		/// Discards the changes made since CreateBackup.
		/// </summary>
		void Rollback();
	}

	/// <summary>
	/// A component that keeps its properties in a StateBag.
	/// </summary>
	public class WebComponentBase : IStateManager, ISupportRollback
	{
		private StateBag viewState;
		private StateBag backupCopy;
		private bool isTrackingViewState;

		/// <summary>
		/// The component's properties. Created on first use, tracking when the component tracks.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected StateBag ViewState
		{
			get
			{
				if ( this.viewState == null )
				{
					this.viewState = new StateBag( false );
					if ( this.isTrackingViewState )
						((IStateManager)this.viewState).TrackViewState();
				}
				return this.viewState;
			}
		}

		/// <summary>
		/// True once TrackViewState has run.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected bool IsTrackingViewState
		{
			get { return this.isTrackingViewState; }
		}

		bool IStateManager.IsTrackingViewState
		{
			get { return this.isTrackingViewState; }
		}

		/// <summary>
		/// Drops every stored property, so each reads its default again.
		/// </summary>
		public virtual void Reset()
		{
			this.viewState = null;
		}

		/// <summary>
		/// Starts recording property changes.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void TrackViewState()
		{
			this.isTrackingViewState = true;
			if ( this.viewState != null )
				((IStateManager)this.viewState).TrackViewState();
		}

		/// <summary>
		/// The properties changed while tracking, or null.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public virtual object SaveViewState()
		{
			return ( this.viewState != null ) ? ((IStateManager)this.viewState).SaveViewState() : null;
		}

		/// <summary>
		/// Restores properties saved by SaveViewState.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void LoadViewState( object savedState )
		{
			if ( savedState != null )
				((IStateManager)this.ViewState).LoadViewState( savedState );
		}

		/// <summary>
		/// True when a property was set while tracking, or since CreateBackup.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool HasChanges
		{
			get
			{
				if ( this.viewState != null )
				{
					foreach ( string key in this.viewState.Keys )
						if ( this.viewState.IsItemDirty( key ) )
							return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Edits go to a tracked copy of the properties from now on; the original is kept aside.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void CreateBackup()
		{
			StateBag copy = new StateBag( false );
			foreach ( string key in this.ViewState.Keys )
				copy[key] = this.ViewState[key];
			this.backupCopy = this.viewState;
			this.viewState = copy;
			((IStateManager)copy).TrackViewState();
		}

		/// <summary>
		/// Puts the original properties back and applies to them the changes made in the copy.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void Commit()
		{
			if ( this.backupCopy == null )
				return;
			StateBag changed = this.viewState;
			this.viewState = this.backupCopy;
			this.backupCopy = null;
			((IStateManager)this.viewState).LoadViewState( ((IStateManager)changed).SaveViewState() );
		}

		/// <summary>
		/// Puts the original properties back and drops the changes.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void Rollback()
		{
			if ( this.backupCopy == null )
				return;
			this.viewState = this.backupCopy;
			this.backupCopy = null;
		}
	}
}
