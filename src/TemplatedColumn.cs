using System;
using System.Collections;
using System.ComponentModel;
using System.Web.UI;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// A column whose header, cells and footer can be drawn by templates. The grid instantiates
	/// the templates into HeaderItem, one CellItem per cell and FooterItem, adds them to its
	/// controls and renders them in place of the text.
	/// </summary>
	public class TemplatedColumn : UltraGridColumn
	{
		private ITemplate headerTemplate = null;
		private ITemplate cellTemplate = null;
		private ITemplate footerTemplate = null;
		private HeaderItem headerItem = null;
		private FooterItem footerItem = null;
		private ArrayList cellItems = new ArrayList();

		/// <summary>
		/// Initializes a new templated column.
		/// </summary>
		public TemplatedColumn()
		{
		}

		/// <summary>
		/// This constructor should not be used by user.
		/// </summary>
		public TemplatedColumn(bool bTrackViewState) : base(bTrackViewState)
		{
		}

		/// <summary>
		/// The template of the column header.
		/// </summary>
		[
		Browsable(false),
		DefaultValue(null),
		PersistenceMode(PersistenceMode.InnerProperty),
		TemplateContainer(typeof(HeaderItem))
		]
		public ITemplate HeaderTemplate
		{
			get { return headerTemplate; }
			set { headerTemplate = value; }
		}

		/// <summary>
		/// The template of each cell of the column.
		/// </summary>
		[
		Browsable(false),
		DefaultValue(null),
		PersistenceMode(PersistenceMode.InnerProperty),
		TemplateContainer(typeof(CellItem))
		]
		public ITemplate CellTemplate
		{
			get { return cellTemplate; }
			set { cellTemplate = value; }
		}

		/// <summary>
		/// The template of the column footer.
		/// </summary>
		[
		Browsable(false),
		DefaultValue(null),
		PersistenceMode(PersistenceMode.InnerProperty),
		TemplateContainer(typeof(FooterItem))
		]
		public ITemplate FooterTemplate
		{
			get { return footerTemplate; }
			set { footerTemplate = value; }
		}

		/// <summary>
		/// The instantiated header template; null when there is none.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public HeaderItem HeaderItem
		{
			get { return headerItem; }
			set { headerItem = value; }
		}

		/// <summary>
		/// The instantiated footer template; null when there is none.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public FooterItem FooterItem
		{
			get { return footerItem; }
			set { footerItem = value; }
		}

		/// <summary>
		/// The CellItem of each cell that has one, at the index the cell keeps in CellItemIndex.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ArrayList CellItems
		{
			get { return cellItems; }
		}

		/// <summary>
		/// Copies the column settings and, from another templated column, its templates.
		/// </summary>
		public override UltraGridColumn CopyFrom(UltraGridColumn source)
		{
			base.CopyFrom(source);

			TemplatedColumn templated = source as TemplatedColumn;
			if (templated != null && templated != this)
			{
				HeaderTemplate = templated.HeaderTemplate;
				CellTemplate = templated.CellTemplate;
				FooterTemplate = templated.FooterTemplate;
			}
			return this;
		}
	}
}
