/*
 * Supplies the design-time behaviour of an UltraWebGrid on a Web Forms design surface. A set of
 * designer verbs opens editor dialogs for layout, columns, rows, formats and saved XML layouts,
 * toggles an XML namespace tag through a helper, and selects an attached nav bar component when
 * one is found. GetDesignTimeHtml builds the preview: it pads the live grid with placeholder rows,
 * cells and columns, renders through RenderDesignHTML into a memory stream, then strips the
 * placeholders it flagged. Template editing builds one verb per band plus one per templated column
 * and caches them in _templateEditingVerbs. The frame, get and set methods all find the frame's
 * verb in that cache by reference. Changes to DataSource or DataMember rebind the component and
 * refresh the preview.
 */
#region Using directives

using System;

using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI.Design;
using System.Web.UI.Design.WebControls;

using Infragistics.WebUI.Design;
using Infragistics.WebUI.UltraWebGrid.Design;
using Infragistics.WebUI.Shared;
using Microsoft.Win32; 

using BorderStyle = System.Web.UI.WebControls.BorderStyle;
#endregion Using directives

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Extends BaseDataListDesigner so the host's data-source and template-editing plumbing calls
	/// the overrides below. The grid field is assigned only in GetDesignTimeHtml, so the
	/// template-editing methods that read grid.lo depend on a preview having been rendered first.
	/// </summary>
	public class UltraGridDesigner : BaseDataListDesigner
	{  
        /// <summary>
        /// Built on the first read of Verbs and then kept; later reads only add or remove the nav
        /// bar verb.
        /// </summary>
        private DesignerVerbCollection verbs = null; 
        /// <summary>
        /// Looked up once in the Verbs getter. If GetIntegrationHelper returns null it stays null,
        /// and the intellisense verb then does nothing.
        /// </summary>
        private DesignerHelper helper = null;   
        /// <summary>
        /// Reassigned to the designed component on every GetDesignTimeHtml call and read by the
        /// template-editing methods.
        /// </summary>
        private UltraWebGrid grid = null;
        /// <summary>
        /// Holds the dialog most recently opened by OnEditLayoutClick; each click replaces it.
        /// </summary>
        internal DisplayLayoutForm layoutEditor = null;
        /// <summary>
        /// Both old values are copied from this designer's own DataSource and DataMember in
        /// OnComponentChanged, after the rebind for that change has run.
        /// </summary>
        internal string oldDataSource = null;
        internal string oldDataMember = null;

        /// <summary>
        /// Created once in the constructor, so the Verbs getter can find, remove and re-add this
        /// same instance by reference.
        /// </summary>
        private DesignerVerb navBarVerb;

        public UltraGridDesigner()
        {
            this.navBarVerb = new DesignerVerb(SR.GetString("EditNavBar"), new EventHandler(this.OnEditNavBarClick));
        }

        #region Intellisense
        /// <summary>
        /// Flips the verb's check mark, then adds or removes the XML namespace tag to match the new
        /// state. If the sender is not a DesignerVerb, or there is no helper, nothing changes.
        /// </summary>
        public void OnEnableIntellisenseClick(object sender, EventArgs e)
        {
            DesignerVerb verb = sender as DesignerVerb;
            if (verb != null && helper != null)
            {
                verb.Checked = !verb.Checked;
                if (verb.Checked)
                    helper.AddXMLNSTag();
                else
                    helper.RemoveXMLNSTag();
            }
        } 
        #endregion Intellisense
        
        #region Resize Directive
        /// <summary>
        /// Always true, which lets the host resize the grid on the design surface.
        /// </summary>
        public override bool AllowResize
        {
            get
            {
                return true;
            }
        }

        #endregion Resize Directive

         #region SetDefaults


        /// <summary>
        /// Set initial layout options
        /// </summary>
        public override void OnSetComponentDefaults()
        {
            // Only shows a message box with the text for the MSG_SetDefaultCalled key. No defaults
            // are applied here; InitializeStyles applies them from GetDesignTimeHtml.
            System.Windows.Forms.MessageBox.Show(SR.GetString("MSG_SetDefaultCalled"));  
        }

        /// <summary>
        /// Writes the starting look of a new grid into lo. It sets a solid 1px frame, Verdana 8pt,
        /// 20px rows with gray borders, and light gray header, footer, pager and add-new box with
        /// white left and top edges. Frame height and width (200px by 325px) are filled in only
        /// while still empty, so a size the user already set survives; every other value is
        /// overwritten. It runs only while lo.Version is null.
        /// </summary>
        private void InitializeStyles()
        {
            UltraGridLayout lo = ((UltraWebGrid)this.Component).lo;

            lo.FrameStyle.BorderStyle = System.Web.UI.WebControls.BorderStyle.Solid;
            lo.FrameStyle.BorderWidth = new Unit(1);
            if (lo.FrameStyle.Height == Unit.Empty)
                lo.FrameStyle.Height = new Unit("200px");
            if (lo.FrameStyle.Width == Unit.Empty)
                lo.FrameStyle.Width = new Unit("325px");
            lo.FrameStyle.Font.Name = "Verdana";
            lo.FrameStyle.Font.Size = new FontUnit("8pt");
            lo.BorderCollapseDefault = BorderCollapse.Separate;
            lo.CellSpacingDefault = 0;
            lo.RowHeightDefault = new Unit("20px");

            lo.RowStyleDefault.BorderColor = Color.Gray;
            lo.RowStyleDefault.BorderStyle = BorderStyle.Solid;
            lo.RowStyleDefault.BorderWidth = new Unit("1px");
            // Zero left and top widths leave each row with only its right and bottom borders, so a
            // shared edge between neighbours is drawn once.
            lo.RowStyleDefault.BorderDetails.WidthLeft = new Unit("0px");
            lo.RowStyleDefault.BorderDetails.WidthTop = new Unit("0px");
            lo.RowStyleDefault.Padding.Left = new Unit("3px");

            lo.HeaderStyleDefault.BackColor = Color.LightGray;
            lo.RowSelectorsDefault = RowSelectors.Yes;
            lo.HeaderStyleDefault.BorderStyle = BorderStyle.Solid;
            // White left and top edges on a light gray fill; the footer, pager and add-new box
            // below repeat this same pattern.
            lo.HeaderStyleDefault.BorderDetails.ColorLeft = Color.White;
            lo.HeaderStyleDefault.BorderDetails.ColorTop = Color.White;
            lo.HeaderStyleDefault.BorderDetails.WidthLeft = new Unit("1px");
            lo.HeaderStyleDefault.BorderDetails.WidthTop = new Unit("1px");

            lo.FooterStyleDefault.BackColor = Color.LightGray;
            lo.FooterStyleDefault.BorderWidth = new Unit("1px");
            lo.FooterStyleDefault.BorderStyle = BorderStyle.Solid;
            lo.FooterStyleDefault.BorderDetails.ColorLeft = Color.White;
            lo.FooterStyleDefault.BorderDetails.ColorTop = Color.White;
            lo.FooterStyleDefault.BorderDetails.WidthLeft = new Unit("1px");
            lo.FooterStyleDefault.BorderDetails.WidthTop = new Unit("1px");

            lo.Pager.Style.BackColor = Color.LightGray;
            lo.Pager.Style.BorderWidth = new Unit("1px");
            lo.Pager.Style.BorderStyle = BorderStyle.Solid;
            lo.Pager.Style.BorderDetails.ColorLeft = Color.White;
            lo.Pager.Style.BorderDetails.ColorTop = Color.White;
            lo.Pager.Style.BorderDetails.WidthLeft = new Unit("1px");
            lo.Pager.Style.BorderDetails.WidthTop = new Unit("1px");

            lo.AddNewBox.Style.BackColor = Color.LightGray;
            lo.AddNewBox.Style.BorderWidth= new Unit("1px");
            lo.AddNewBox.Style.BorderStyle = BorderStyle.Solid;
            lo.AddNewBox.Style.BorderDetails.ColorLeft = Color.White;
            lo.AddNewBox.Style.BorderDetails.ColorTop = Color.White;
            lo.AddNewBox.Style.BorderDetails.WidthLeft = new Unit("1px");
            lo.AddNewBox.Style.BorderDetails.WidthTop = new Unit("1px");

            lo.EditCellStyleDefault.BorderWidth = new Unit("0px");
            lo.EditCellStyleDefault.BorderStyle = BorderStyle.None;
        }

         #endregion SetDefaults

        #region Verbs
        /// <summary>
        /// Holds the list of available DesignerVerbs
        /// </summary>
        public override DesignerVerbCollection Verbs
        {
            get
            {
                // The first read builds the whole list in this order: the six editor verbs, the
                // nav bar verb only if a nav bar is found now, and the intellisense toggle last.
                if (verbs == null)
                {
                    verbs = new DesignerVerbCollection();
                    verbs.Add(new DesignerVerb(SR.GetString("EditLayout"), new EventHandler(OnEditLayoutClick)));
                    verbs.Add(new DesignerVerb(SR.GetString("EditColumns"), new EventHandler(OnEditColumnsClick)));
                    verbs.Add(new DesignerVerb(SR.GetString("EditRows"), new EventHandler(OnEditRowsClick)));
                    verbs.Add(new DesignerVerb(SR.GetString("PropertyBuilder"), new EventHandler(OnPropertyBuilderClick)));
                    // The LoadLayout verb is wired to the auto-format dialog, and SaveLayout to
                    // the XML writer.
                    verbs.Add(new DesignerVerb(SR.GetString("LoadLayout"), new EventHandler(OnAutoFormatClick)));
                    verbs.Add(new DesignerVerb(SR.GetString("SaveLayout"), new EventHandler(OnSaveLayoutClick)));
                    DesignerVerb designerVerb = new DesignerVerb(SR.GetString("EnableHTMLIntellisense"), new EventHandler(OnEnableIntellisenseClick));

                    if (this.IsNavBarEditable())
                    {
                        verbs.Add(this.navBarVerb);
                    }

                    // The helper is fetched once and reused by OnEnableIntellisenseClick. The
                    // toggle starts checked only when a helper exists and reports the namespace
                    // attribute as present.
                    if (helper == null)
                        helper = DesignerHelper.GetIntegrationHelper(this, this.GetService(typeof(IWebFormReferenceManager)) as IWebFormReferenceManager);
                    designerVerb.Checked = (helper != null && helper.IsXMLNSAttributePresent);
                    verbs.Add(designerVerb);
                }
                else
                {
                    // Later reads keep the cached list but check for a nav bar again each time.
                    // The nav bar verb therefore appears or disappears as nav bar components come
                    // and go, and it is disabled and hidden before being removed.
                    bool hasNavBarVerb = verbs.Contains(this.navBarVerb);

                    if (!this.IsNavBarEditable())
                    {
                        if (hasNavBarVerb)
                        {
                            this.navBarVerb.Enabled = false;
                            this.navBarVerb.Visible = false;
                            this.verbs.Remove(this.navBarVerb);
                        }
                    }
                    else
                    {
                        this.navBarVerb.Enabled = true;
                        this.navBarVerb.Visible = true;

                        if (!hasNavBarVerb)
                        {
                            this.verbs.Add(this.navBarVerb);
                        }
                    }
                }
                return verbs;
            }
        }

        #endregion Verbs

        #region Verb Related Code

        #region Layout

        /// <summary>
        /// Opens the layout dialog modally on the grid and keeps it in layoutEditor. This handler
        /// neither refreshes the preview nor marks the designer dirty.
        /// </summary>
        public void OnEditLayoutClick (object o, EventArgs e)
        {
            layoutEditor = new DisplayLayoutForm((UltraWebGrid)this.Component);
            layoutEditor.ShowDialog();
            
        }

        #endregion Layout

        #region Columns

        /// <summary>
        /// The dialog edits wg.Columns directly and is given this designer. Only an OK result marks
        /// the designer dirty and re-renders the preview.
        /// </summary>
        public void OnEditColumnsClick(object o, EventArgs e)
        {
            UltraWebGrid wg = (UltraWebGrid)this.Component;
            ColumnsEditorForm columnsEditorForm = new ColumnsEditorForm();
            columnsEditorForm.Designer = this;
            columnsEditorForm.Columns = wg.Columns;
            columnsEditorForm.ShowDialog();
            if (columnsEditorForm.DialogResult == DialogResult.OK)
            {
                this.IsDirty = true;
                UpdateDesignTimeHtml();
            }
        }

        #endregion Columns

        #region Rows

        /// <summary>
        /// Rows need at least one column. With none, the user gets a warning and no dialog opens;
        /// otherwise an OK result marks the designer dirty and refreshes the preview.
        /// </summary>
        public void OnEditRowsClick(object o, EventArgs e)
        {
            UltraWebGrid wg = (UltraWebGrid)this.Component;
            if (wg != null && Component is UltraWebGrid)
            {
                if (wg.Columns == null || wg.Columns.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show(SR.GetString("MSG_AddOneOrMoreColumns"),SR.GetString("MBUltraWebGrid"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    return;   
                }
            }
            RowsEditorForm rowEditor = new RowsEditorForm(wg);
            rowEditor.ShowDialog();
            if (rowEditor.DialogResult == DialogResult.OK)
            {
                this.IsDirty = true;
                UpdateDesignTimeHtml();
            }
        }

        #endregion Rows

        # region AutoFormat

        /// <summary>
        /// The dialog gets the grid. On OK the preview is re-rendered and the designer marked
        /// dirty, and the dialog is disposed either way.
        /// </summary>
        public void OnAutoFormatClick(object o, EventArgs e)
        {
            AutoFormat dlg = new AutoFormat();
            dlg.Grid = (UltraWebGrid)this.Component;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                UpdateDesignTimeHtml();
                this.IsDirty = true;
            }
            dlg.Dispose();

        }

        #endregion AutoFormat

        #region Save Layout XML
        /// <summary>
        /// Saves the current layout to an xml file
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        public void OnSaveLayoutClick(object o, EventArgs e)
        {
            UltraWebGrid wg = (UltraWebGrid)this.Component;

            XmlWrite xeditor = new XmlWrite();
            string filename = xeditor.GetFilename();
            // A null file name from the dialog skips writing entirely.
            if ( filename != null)
            {
                // A null encoding makes XmlTextWriter write UTF-8 and leave the encoding attribute
                // out of the declaration. The writer is closed straight after SaveLayout writes lo
                // into it.
                XmlTextWriter writer = new XmlTextWriter(filename, null);
                xeditor.SaveLayout(wg.lo, writer, true, true, false, false);
                writer.Close();
            }
        }

        #endregion Save XML

        #region Property Builder

        /// <summary>
        /// Hands the host's IComponentChangeService, which may be null, to the property builder and
        /// shows it modally. Nothing is refreshed here once the dialog closes.
        /// </summary>
        public void OnPropertyBuilderClick(object o, EventArgs e)
        {
            IComponentChangeService refreshService = this.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
            new WebGridDesignerForm(this.Component as UltraWebGrid, refreshService).ShowDialog();
        }

        #endregion Property Builder

        #region Templateframe

        /// <summary>
        /// Filled by GetCachedTemplateEditingVerbs and released by DisposeTemplateEditingVerbs.
        /// CreateTemplateEditingFrame, GetTemplateContent and SetTemplateContent match a verb
        /// against this array by reference.
        /// </summary>
        internal TemplateEditingVerb[] _templateEditingVerbs;

        /// <summary>
        /// Starts true. Once the user answers No to enabling row-template updates, it stays false
        /// for the life of this designer and that question is not asked again.
        /// </summary>
        private bool askForEnable = true;

        /// <summary>
        /// Ignores both arguments and only re-renders the preview.
        /// </summary>
        private void LoadStyleTemplate(string stylesFilename, bool bOverride)
        {
            UpdateDesignTimeHtml();
        }

        /// <summary>
        /// Returns the default value of a fixed ClassesRoot subkey. It creates the subkey when it
        /// is missing and returns null if the subkey still can't be opened. A freshly created key
        /// has no default value, so in that case GetValue(null) also yields null.
        /// </summary>
        public string GetInstallRoot()
        {
            RegistryKey  key = Registry.ClassesRoot.OpenSubKey(@"Infragistics.Web.UltraWebGrid\Version1\InstallDir");

            if ( key == null )
            {
                Registry.ClassesRoot.CreateSubKey(@"Infragistics.Web.UltraWebGrid\Version1\InstallDir");
                key = Registry.ClassesRoot.OpenSubKey(@"Infragistics.Web.UltraWebGrid\Version1\InstallDir");

                if ( key == null )
                {
                    return null;
                }
            }

            return (string) key.GetValue(null);
        }

        #endregion Templateframe

        #endregion Verb Related Code

        #region TemplateEditing
        /// <summary>
        /// Every resize of the control on the design surface re-renders the preview.
        /// </summary>
        protected override void OnControlResize()
        {
            this.UpdateDesignTimeHtml();
        }

        #endregion TemplateEditing

        #region DesignTime Override

        /// <summary>
        /// Builds the preview markup. Placeholder rows, cells and columns are added to the live
        /// grid so there is something to draw, and the refresh flags record which of them to strip
        /// after rendering. Rows and columns the user defined stay, but their cell counts are
        /// padded or trimmed to match the column count, and those changes are kept.
        /// </summary>
        public override String GetDesignTimeHtml()
        {
            grid = (UltraWebGrid)Component;
            grid.gridDesigner = this;
            string designerSite = Component.Site.Name;
            RenderDesignHTML grd = null;
            bool refreshRows = false;
            bool refreshColumns = false;
            bool refreshCells = false;
            // Defaults are five placeholder rows of three cells each, and three placeholder
            // columns.
            int nRows = 5;
            int nCols = 3;
            
            // Set the default width and height properties if this is the first time that
            // the GetDesignTimeHtml is being called.  We could set this in the OnAutoFormat
            // but that would overwrite any settings that were specifed v=before this was called.
            if (grid.lo.Version == null)
            {
                InitializeStyles();
                // Setting Version means InitializeStyles runs only on the first render. The change
                // is raised and the designer marked dirty so the new styles reach the persisted
                // markup.
                grid.lo.Version = "3.00";
                RaiseComponentChanged();
                UpdateDesignTimeHtml();
                IsDirty = true;
            }

            UltraGridBand gridBand = grid.Bands[0];

            int i,j;

             // if there are NO rows, then we'll create nRows
            if (grid.Rows.Count == 0)
            {
                refreshRows = true;
                // With paging on, one page of placeholder rows is made; for example, PageSize 10
                // gives 10 rows of 3 cells instead of 5.
                if (grid.lo.Pager.AllowPaging)
                {
                    nRows = grid.lo.Pager.PageSize;
                }
                for (i=0; i < nRows; i++)
                {
                    UltraGridRow ugr = new UltraGridRow(grid.lo.IsTrackingViewState);
                    grid.Rows.Add(ugr, true, false);
                    for (j=0; j < nCols; j++)
                    {
                        refreshCells = true;
                        UltraGridCell uct = new UltraGridCell();
                        ugr.Cells.Add(uct);
                        uct.Text = "abc";
                    }
                }
            }

            // Otherwise,
            // We need to ensure that the row object has
            // at least as many cells as columns.  This is not done at runtime
            // but avoids having a ragged array when we display at designtime
            else
            {
                    // Each user row gets grid.Rows as its parent collection before rendering.
                    foreach(UltraGridRow uWRow in grid.Rows)
                    {
                        uWRow.setParentCollection(grid.Rows);
                        // A row with no cells gets one "abc" cell per column, and a lone "Column
                        // 0" is created first when the grid has no columns. Neither these cells
                        // nor that column are flagged for removal.
                        if (uWRow.Cells.Count == 0)
                        {
                            if (grid.Columns.Count == 0)
                            {
                                UltraGridColumn uWCol = new UltraGridColumn();
                                uWCol.HeaderText = "Column 0";
                                grid.Columns.Add(uWCol);
                            }
                            for (int z=0; z < grid.Columns.Count; z++)
                            {
                                UltraGridCell uWCell = new UltraGridCell();
                                uWRow.Cells.Add(uWCell);
                                uWCell.Text = "abc";
                            }
                        }
                    }
            }
   
            // if there are NO columns, then we''ll create nCols
            if (grid.Columns.Count == 0)
            {
                // Three columns at 33% width each; refreshColumns marks them for removal after
                // rendering.
                refreshColumns = true;
                for (i=0; i < nCols; i++)
                {
                    UltraGridColumn uct = new UltraGridColumn();
                    uct.HeaderText = "Column" + i.ToString();
                    uct.Width = new Unit( "33%" );

                    grid.Columns.Add(uct);
                }
            }
            // Otherwise,
            // We need to ensure that the row object has
            // at least as many cells as columns.  This is not done at runtime
            else
            {

                    // Aligns every row to the column count: short rows get "abc" cells appended,
                    // and long rows lose cells from the end. For example, with 4 columns a 2-cell
                    // row gains 2 and a 6-cell row drops its last 2. IsDirty is set for each
                    // column visited, so rendering any grid that already has columns marks the
                    // designer dirty.
                    foreach(UltraGridColumn uWCol in grid.Columns)
                    {
                        uWCol.setPrimaryCollection(grid.Columns);
                        IsDirty = true;
                        foreach(UltraGridRow uWRow in grid.Rows)
                        {
                            if (uWRow.Cells.Count < grid.Columns.Count)
                            {
                                // The gap is counted once, so a row short by 3 cells gains 3.
                                for (int z=0, gap = grid.Columns.Count - uWRow.Cells.Count; z < gap; z++)
                                {
                                    UltraGridCell uWCell = new UltraGridCell();
                                    uWRow.Cells.Add(uWCell);
                                    uWCell.Text = "abc";
                                }
                            }
                            else if (uWRow.Cells.Count > grid.Columns.Count)
                            {
                                // Removes the last cell repeatedly until the row has no more cells
                                // than there are columns.
                                while( grid.Columns.Count < uWRow.Cells.Count )
                                {
                                    uWRow.Cells.RemoveAt(uWRow.Cells.Count - 1);
                                }
                            }

                        }
                    }
            }


            // Create a stream object for storing the memory stream.
            Stream stream = null;

            // use something to write to the stream.
            StreamWriter sw = null;

            // The markup is rendered into an in-memory stream and then read back as a string.
            stream = new MemoryStream();
            sw = new StreamWriter( stream );

            // The HtmlTextWriter will use the StreamWriter to write to the stream.
            HtmlTextWriter output = null;
                    
            output = new HtmlTextWriter(sw);

            // Ensure that all child controls have been created
            grid.EnsureChildControls();

            grd = new RenderDesignHTML( grid.lo );
            grd.DesignTime = true;
            
            // Set the size of the grid in the layout because we could have a template browse in the
            // editor keeping a different width from that one saved in the layout proper.
            grid.lo.FrameStyle.Width = grid.Width;
            grid.lo.FrameStyle.Height = grid.Height;
            // Position is forced to "absolute" only for this render and set back to null right
            // after Render.
            grid.lo.Position = "absolute";
            grd.Render(output);
            grid.lo.Position = null;

            // Both writers must be flushed and the stream rewound before reading. Otherwise
            // buffered markup would be missing and ReadToEnd would start at the end.
            output.Flush();
            stream.Flush();
            stream.Seek( 0, SeekOrigin.Begin );
                 

            //Now create a StreamReader for reading the contents of the 
            //stream.
            StreamReader sr = new StreamReader(stream);
string streamRead = sr.ReadToEnd();

            //Now, close the HtmlTextWriter.
            output.Close();

            stream.Close();


            // Placeholder rows lose their cells, then the rows themselves, then placeholder
            // columns are cleared. Padding cells added to the user's own rows are not flagged and
            // remain.
            if (refreshCells)
            {
                foreach(UltraGridRow uWRow in grid.Rows)
                {
                    uWRow.Cells.Clear();
                }
            }

            if (refreshRows)
            {
                foreach(UltraGridRow uWRow in grid.Rows )
                {
                    uWRow.Cells.Clear();
                }
                grid.Rows.Clear();
            }

            // Clearing every column is correct only because refreshColumns is set just when the
            // grid had no columns before this render.
            if (refreshColumns)
            {
                grid.Columns.Clear();                
            }

            return streamRead;
        }
        #endregion DesignTime Override

        #region Template frame

        /// <summary>
        /// Only DataSource and DataMember changes trigger a rebind; the old values are recorded
        /// after that rebind has run.
        /// </summary>
        public override void OnComponentChanged(object sender, ComponentChangedEventArgs e)
        {
            base.OnComponentChanged (sender, e);
            if (e.Member != null)
            {
                string member = e.Member.Name;
                if (member.Equals("DataSource") || member.Equals("DataMember"))
                {
                    OnDataSourceChanged();
                    oldDataSource = this.DataSource;
                    oldDataMember = this.DataMember;
                }
            }
        }
        
        /// <summary>
        /// Hands the data source the base designer resolves as selected to the grid, calls
        /// DataBind, then re-renders the preview.
        /// </summary>
        protected override void OnDataSourceChanged()
        {
            base.OnDataSourceChanged();
            IEnumerable selectedDataSource = this.GetResolvedSelectedDataSource();
            ((UltraWebGrid)this.Component).DataSource = selectedDataSource;
            ((UltraWebGrid)this.Component).DataBind();
            UpdateDesignTimeHtml();
        }

        /// <summary>
        /// Marks the designer dirty and raises a component-changed notice with no member and empty
        /// old and new values. GetDesignTimeHtml calls it after initializing styles.
        /// </summary>
        public void RaiseComponentChanged()
        {
            IsDirty = true;
            this.RaiseComponentChanged(null, "", "");
        }
        
        /// <summary>
        /// Template verbs are disposed only when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DisposeTemplateEditingVerbs();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Disposes each cached verb and clears the cache, so the next
        /// GetCachedTemplateEditingVerbs call builds a fresh list.
        /// </summary>
        internal void DisposeTemplateEditingVerbs()
        {
            if (_templateEditingVerbs != null)
            {
                for (int i = 0; i < _templateEditingVerbs.Length; i++)
                {
                    _templateEditingVerbs[i].Dispose();
                }
                _templateEditingVerbs = null;
            }
        }

        /// <summary>
        /// Builds the list once and returns the cached array after that. A first pass counts one
        /// verb per band plus one per TemplatedColumn to size the array; the second pass fills it
        /// in the same order, so each band's row-edit verb is followed by its templated-column
        /// verbs. For example, two bands where the second has one templated column give three
        /// verbs: band 0, band 1, then that column.
        /// </summary>
        protected override TemplateEditingVerb[] GetCachedTemplateEditingVerbs()
        {
            int vCount = 0;
            if (_templateEditingVerbs == null)
            {
                for (int j=0; j < grid.lo.Bands.Count; j++)
                {
                    vCount ++;
                    for (int l=0; l < grid.lo.Bands[j].Columns.Count; l++)
                    {
                        if (grid.lo.Bands[j].Columns[l] is TemplatedColumn)
                            vCount ++;
                    }
                }
                _templateEditingVerbs = new TemplateEditingVerb[vCount];
                vCount = 0;
                for (int j=0; j < grid.lo.Bands.Count; j++)
                {
                    string bandKey = grid.lo.Bands[j].Key;
                    // A band with an empty key is labelled "Band " plus its index, so a keyless
                    // first band shows as "Band 0".
                    if (bandKey.Length == 0)
                        bandKey = "Band " + j.ToString();
                    _templateEditingVerbs[vCount] = new BandsTemplateEditingVerb(bandKey + " " + SR.GetString("RowEditTemplate"), 0, this);
                    ((BandsTemplateEditingVerb)_templateEditingVerbs[vCount]).band = grid.lo.Bands[j];
                    vCount ++;
                    for (int l=0; l < grid.lo.Bands[j].Columns.Count; l++)
                    {
                        if (grid.lo.Bands[j].Columns[l] is TemplatedColumn)
                        {
                            string columnKey = grid.lo.Bands[j].Columns[l].Key;
                            // A templated column with an empty key uses its index within the band,
                            // so the verb text reads like "Band 0.Column 2".
                            if (columnKey.Length == 0)
                                columnKey = "Column " + l.ToString();
                            _templateEditingVerbs[vCount] = new ColumnsTemplateEditingVerb(bandKey + "." + columnKey, 0, this);
                            ((ColumnsTemplateEditingVerb)_templateEditingVerbs[vCount]).column = (TemplatedColumn)grid.lo.Bands[j].Columns[l];
                            vCount ++;
                        }
                    }
                }
            }
            return _templateEditingVerbs; 
        }

        /// <summary>
        /// Creates a frame only for a verb found in the cache, and only when the host offers
        /// ITemplateEditingService; otherwise it returns null. Column verbs get three templates
        /// (header, cell, footer) with the column's merged styles. Band verbs get a single row-edit
        /// template styled by the band's merged row template style.
        /// </summary>
        protected override ITemplateEditingFrame CreateTemplateEditingFrame(TemplateEditingVerb verb)
        {
            ITemplateEditingFrame _templateEditingFrame = null;
            if (_templateEditingVerbs != null)
            {
                for (int i = 0; i < _templateEditingVerbs.Length; i++)
                {
                    if (_templateEditingVerbs[i] == verb)
                    {
                        ITemplateEditingService _templateEditingService = (ITemplateEditingService)this.GetService(typeof(ITemplateEditingService));
                        if (_templateEditingService == null)
                        {
                            break;
                        }
                        if (verb is ColumnsTemplateEditingVerb)
                        {
                            ColumnsTemplateEditingVerb editVerb = (ColumnsTemplateEditingVerb)verb;
                            _templateEditingFrame = _templateEditingService.CreateFrame(this, verb.Text, new string[]{SR.GetString("HeaderTemplateTitle"), SR.GetString("CellTemplateTitle"), SR.GetString("FooterTemplateTitle")},
                                                                                        grid.lo.FrameStyle, new System.Web.UI.WebControls.Style[]{editVerb.column.HeaderStyleMerged, editVerb.column.CellStyleMerged, editVerb.column.FooterStyleMerged});
                        }
                        else if (verb is BandsTemplateEditingVerb)
                        {
                            BandsTemplateEditingVerb editVerb = (BandsTemplateEditingVerb)verb;
                            _templateEditingFrame = _templateEditingService.CreateFrame(this, verb.Text, new string[]{SR.GetString("RowEditTemplateTitle")}, 
                                                                                        editVerb.band.RowTemplateStyleMerged, null);
                        }
                        break;
                    }
                }
            }
            return _templateEditingFrame;
        }
        
        /// <summary>
        /// Returns the markup for one template of the frame's verb, and allowEditing is always
        /// true. An existing template is turned back into text. A missing row-edit template is
        /// generated instead and stored on the band with default styling; other missing templates
        /// yield an empty string.
        /// </summary>
        public override string GetTemplateContent(ITemplateEditingFrame editingFrame, string templateName, out bool allowEditing)
        {
            string content = string.Empty;

            string defRowTemplContent = SR.GetString("DefaultRowTemplContent");
            // The default row-template string gets a newline as its {0} argument;
            // SetTemplateContent builds the same string to compare against.
            defRowTemplContent = string.Format(defRowTemplContent, "\n");

            allowEditing = true;
            
            ITemplate _templ = null;      
            if (_templateEditingVerbs != null) 
            {
                for (int i=0; i<_templateEditingVerbs.Length; i++) 
                {
                    if (_templateEditingVerbs[i] == editingFrame.Verb) 
                    {
                        if (templateName == "HeaderTemplate")
                        {
                            _templ = ((ColumnsTemplateEditingVerb)editingFrame.Verb).column.HeaderTemplate;
                        }
                        else if (templateName == "CellTemplate")
                        {
                            _templ = ((ColumnsTemplateEditingVerb)editingFrame.Verb).column.CellTemplate;
                        }
                        else if (templateName == "FooterTemplate")
                        {
                            _templ = ((ColumnsTemplateEditingVerb)editingFrame.Verb).column.FooterTemplate;
                        }
                        else if (templateName == "RowEditTemplate")
                        {
                            _templ = ((BandsTemplateEditingVerb)editingFrame.Verb).band.RowEditTemplate;
                        }
                        break;
                    }
                }
            }
            if (_templ != null)
            {
                content = this.GetTextFromTemplate(_templ);
            }
            else
            {
                // The band is taken from the frame's verb directly, without the cache lookup
                // above.
                if (templateName == "RowEditTemplate")
                {
                    UltraGridBand band = ((BandsTemplateEditingVerb)editingFrame.Verb).band;
                    // The question is asked only when the band's resolved setting allows neither
                    // full updates nor row-template-only updates.
                    if (band.AllowUpdateResolved != AllowUpdate.Yes && band.AllowUpdateResolved != AllowUpdate.RowTemplateOnly)
                    {
                        if (askForEnable) 
                        {
                            if ( System.Windows.Forms.MessageBox.Show( SR.GetString ( "RowTemplateAllowUpdate" ), SR.GetString("MBUltraWebGrid"), MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.Yes )
                            {
                                // If the band itself says No while the grid default would allow
                                // updates, resetting the band to NotSet lets it inherit that
                                // default. In every other case the grid default is set to Yes.
                                if ( band.AllowUpdate == AllowUpdate.No && (grid.lo.AllowUpdateDefault == AllowUpdate.Yes || grid.lo.AllowUpdateDefault == AllowUpdate.RowTemplateOnly) )
                                    band.AllowUpdate = AllowUpdate.NotSet;
                                else
                                    grid.lo.AllowUpdateDefault = AllowUpdate.Yes;
                            }
                            else
                            {
                                askForEnable = false;
                            }
                        }
                    }

                    string template = "";
                    if ( System.Windows.Forms.MessageBox.Show( SR.GetString ( "RowTemplateAutoCreate" ), SR.GetString("MBUltraWebGrid"), MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.Yes )
                    {
                        // For each visible column this writes the header text, a non-breaking
                        // space, and a 150px input: a checkbox for CheckBox columns, a text box
                        // otherwise. The input's id holds the band and column index, and its
                        // columnKey holds the key. For example, column 2 of band 0 gives id
                        // igtbl_TextBox_0_2. Hidden columns are skipped but still use up their
                        // index.
                        template = "<P align=right>";
                        for (int i = 0; i < band.Columns.Count; i++)
                        {
                            // No template for hidden column
                            if ( band.Columns[i].Hidden == true )
                                continue;

                            template += band.Columns[i].HeaderText + "&nbsp;";
                            if ( band.Columns[i].Type == ColumnType.CheckBox )
                                template += "<INPUT type=\"checkbox\" id='igtbl_CheckBox_" + band.Index.ToString() +"_"+ i.ToString() + "' columnKey='"+band.Columns[i].Key+"' style='width:150px;'><BR>";
                            else
                                template += "<INPUT type=\"text\" id='igtbl_TextBox_" + band.Index.ToString() +"_"+ i.ToString() + "' columnKey='"+band.Columns[i].Key+"' style='width:150px;'><BR>";
                        }
                        template += "</P>";
                    }

                    // The default text is appended whether or not inputs were generated.
                    content = template + defRowTemplContent;
                    band.RowEditTemplate = GetTemplateFromText(content);
                    // Row template style values are filled only where empty. Back color comes from
                    // the frame style, or white; border color copies the back color; border style
                    // becomes Ridge. All four sides get 3px only when neither the overall width
                    // nor any side width is set.
                    if (band.RowTemplateStyle.BackColor.IsEmpty)
                    {
                        if (band.Layout.FrameStyle.BackColor.IsEmpty)
                            band.RowTemplateStyle.BackColor = Color.White;
                        else
                            band.RowTemplateStyle.BackColor = band.Layout.FrameStyle.BackColor;
                    }
                    if (band.RowTemplateStyle.BorderColor.IsEmpty)
                    {
                        band.RowTemplateStyle.BorderColor = band.RowTemplateStyle.BackColor;
                    }
                    if (band.RowTemplateStyle.BorderStyle == BorderStyle.NotSet)
                    {
                        band.RowTemplateStyle.BorderStyle = BorderStyle.Ridge;
                    }
                    if (band.RowTemplateStyle.BorderWidth.IsEmpty)
                    { 
                        if (band.RowTemplateStyle.BorderDetails.WidthLeft.IsEmpty && band.RowTemplateStyle.BorderDetails.WidthTop.IsEmpty && band.RowTemplateStyle.BorderDetails.WidthRight.IsEmpty && band.RowTemplateStyle.BorderDetails.WidthBottom.IsEmpty)
                        {
                            band.RowTemplateStyle.BorderDetails.WidthLeft = new Unit("3px");
                            band.RowTemplateStyle.BorderDetails.WidthTop = new Unit("3px");
                            band.RowTemplateStyle.BorderDetails.WidthRight = new Unit("3px");
                            band.RowTemplateStyle.BorderDetails.WidthBottom = new Unit("3px");
                        }
                    }
                }
            }
            
            return content;
        }

        /// <summary>
        /// Turns the edited text into a template, or leaves null for null or empty text, and stores
        /// it on the column or band of the matching cached verb. An unrecognized template name
        /// stores nothing.
        /// </summary>
        public override void SetTemplateContent(ITemplateEditingFrame editingFrame, string templateName, string templateContent)
        {
            ITemplate templ = null;
            string defRowTemplContent = SR.GetString("DefaultRowTemplContent");
            defRowTemplContent = string.Format(defRowTemplContent, "\n");

            if (templateContent != null && templateContent.Length != 0)
            {
                // For "RowEditTemplate", content that still equals the generated default text is
                // treated the same as empty.
                if (templateName == "RowEditTemplate")
                {
                    if (templateContent != defRowTemplContent)
                    {
                        templ = GetTemplateFromText(templateContent);
                    }
                }
                else
                {
                    templ = GetTemplateFromText(templateContent);
                }
            }

            for (int i=0; i<_templateEditingVerbs.Length; i++) 
            {
                if (_templateEditingVerbs[i] == editingFrame.Verb) 
                {
                    if (templateName == "HeaderTemplate")
                    {
                        ((ColumnsTemplateEditingVerb)editingFrame.Verb).column.HeaderTemplate = templ;
                    }
                    else if (templateName == "CellTemplate")
                    {
                        ((ColumnsTemplateEditingVerb)editingFrame.Verb).column.CellTemplate = templ;
                    }
                    else if (templateName == "FooterTemplate")
                    {
                        ((ColumnsTemplateEditingVerb)editingFrame.Verb).column.FooterTemplate = templ;
                    }
                    else if (templateName == "RowEditTemplate")
                    {
                        ((BandsTemplateEditingVerb)editingFrame.Verb).band.RowEditTemplate = templ;
                    }
                    break;
                }
            }
        }
        /// <summary>
        /// Overridden with an empty body, so a change to the template verbs triggers nothing here.
        /// </summary>
        protected override void OnTemplateEditingVerbsChanged()
        {
        }
        #endregion Template frame

        #region NavBar
        /// <summary>
        /// Set by IsNavBarEditable to the first component found among the grid's renderer plug-in
        /// factories, and read by OnEditNavBarClick.
        /// </summary>
        private IComponent navBar = null;
        /// <summary>
        /// Walks the factories of mRendererConsumer in order and stops at the first one that is
        /// also an ISite, taking its Component as the nav bar. Factories that are not sites are
        /// skipped through the caught InvalidCastException. When mRendererConsumer is null, the
        /// previous navBar value is left untouched.
        /// </summary>
        private bool IsNavBarEditable()
        {
            UltraWebGrid wg = null;
            try
            {
                wg = this.Component as UltraWebGrid;
            }
            catch (InvalidCastException)
            {
                wg = null;
            }

            if (wg.mRendererConsumer != null)
            {
                this.navBar = null;
                for (int i = 0, count = wg.mRendererConsumer.Count; i < count && this.navBar == null; ++i)
                {
                    IPlugInFactory factory = wg.mRendererConsumer.GetFactoryByIndex(i);

                    try
                    {
                        this.navBar = ((ISite)factory).Component;
                    }
                    catch (InvalidCastException)
                    {
                        this.navBar = null;
                    }
                }
            }
            return (null != this.navBar);
        }

        /// <summary>
        /// Checks for a nav bar again, then makes it the only selected component through the host's
        /// ISelectionService. Without that service, nothing happens.
        /// </summary>
        public virtual void OnEditNavBarClick(object o, EventArgs e)
        {
            if (this.IsNavBarEditable())
            {
                ISelectionService selectionService = (ISelectionService)this.Component.Site.GetService(typeof(ISelectionService));
                if (null != selectionService)
                {
                    selectionService.SetSelectedComponents(new IComponent[] { this.navBar });
                }
            }
        } 
        #endregion NavBar

    }
}
