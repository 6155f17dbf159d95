/*
 * Shows a list of repertorium operations on the left and a read-only text preview of the selected
 * one on the right. Assigning Operations rebuilds the rows. Type picks the columns. Each row's
 * first-column text is passed to the collection's string indexer to find its operation again.
 * Selecting exactly one row raises OperationSelected and shows that operation's content, and any
 * other selection raises it with null. A right-click on a selection arms the context menu, whose
 * remove item deletes every selected operation from the collection and the database, then rebuilds
 * the list.
 */
namespace FENLETEC.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using FENLETEC.Classes;
    using FENLETEC.DataBase;

    public sealed class ListAndViewPanel : UserControl
    {
        /// <summary>
        /// Each value shows one more column than the one before it: the number and title, then the
        /// date, then the author.
        /// </summary>
        public enum ListType
        {
            Name,
            NameAndDate,
            NameDateAndAuthor
        }

        /// <summary>
        /// Set by a right-click in MouseDown, which clears it on every press, so
        /// RemoveMenuItem_Click only acts after a right-click on a selection.
        /// </summary>
        private RepertoriumOperationData operation;
        private RepertoriumOperations operations;
        private ListType type;

        private Panel ListViewPanel;
        private ListView DocumentsList;
        private Splitter ListViewSplitter;
        private RichTextBox DocumentsView;
        private ColumnHeader NameColumnHeader;
        private ColumnHeader TytulColumnHeader;
        private ColumnHeader DateColumnHeader;
        private ColumnHeader AuthorColumnHeader;
        private ContextMenu contextMenu1;
        private MenuItem RemoveMenuItem;
        private Container components;

        public ListView List
        {
            get { return DocumentsList; }
        }

        public RichTextBox View
        {
            get { return DocumentsView; }
        }

        public ListType Type
        {
            get { return type; }
            // Only the columns are rebuilt here; rows already listed keep their old subitems until
            // Operations is assigned again.
            set { SetColumnHeaders(value); }
        }

        public RepertoriumOperations Operations
        {
            set
            {
                operations = value;

                // Assigning null empties the list, because UpdateList clears the items before
                // checking for null.
                UpdateList();
            }

            get
            {
                return operations;
            }
        }

        public ListAndViewPanel()
        {
            InitializeComponent();
            // InitializeComponent must run first because it creates DocumentsList, and the headers
            // must exist before SetColumnHeaders adds them.
            InitializeColumnHeaders();

            SetColumnHeaders(ListType.NameAndDate);

            operations = null;
        }

        public ListAndViewPanel(ListType type)
        {
            InitializeComponent();
            InitializeColumnHeaders();

            SetColumnHeaders(type);

            operations = null;
        }

        /// <summary>
        /// The four header objects are created once and reused, so changing Type only moves them in
        /// and out of the column collection.
        /// </summary>
        private void InitializeColumnHeaders()
        {
            NameColumnHeader = new ColumnHeader();
            DateColumnHeader = new ColumnHeader();
            AuthorColumnHeader = new ColumnHeader();
            TytulColumnHeader = new ColumnHeader();

            NameColumnHeader.Text = "Nazwa";
            NameColumnHeader.Width = 100;

            TytulColumnHeader.Text = "Tytuł";
            TytulColumnHeader.Width = 100;

            DateColumnHeader.Text = "Data";
            DateColumnHeader.Width = 100;

            AuthorColumnHeader.Text = "Autor";
            AuthorColumnHeader.Width = 100;
        }
        private void SetColumnHeaders(ListType type)
        {
            this.type = type;

            // Clearing first lets the same header objects be added again without duplicate
            // columns.
            DocumentsList.Columns.Clear();

            switch (type)
            {
                case ListType.Name:
                    DocumentsList.Columns.Add(NameColumnHeader);
                    DocumentsList.Columns.Add(TytulColumnHeader);
                    break;

                case ListType.NameAndDate:
                    DocumentsList.Columns.Add(NameColumnHeader);
                    DocumentsList.Columns.Add(TytulColumnHeader);
                    DocumentsList.Columns.Add(DateColumnHeader);
                    break;

                case ListType.NameDateAndAuthor:
                    DocumentsList.Columns.Add(NameColumnHeader);
                    DocumentsList.Columns.Add(TytulColumnHeader);
                    DocumentsList.Columns.Add(DateColumnHeader);
                    DocumentsList.Columns.Add(AuthorColumnHeader);
                    break;
            }
        }

        public event OperationSelectedEventHandler OperationSelected;    

        private void UpdateList()
        {
            DocumentsList.Items.Clear();

            if (operations != null)
            {
                ListViewItem item;

                foreach (RepertoriumOperationData data in operations)
                {
                    // The repertorium number is the row text, and selection, right-click and
                    // removal all look the operation up again by this text.
                    item = new ListViewItem(data.Data.NumerRepertorium);

                    switch (type)
                    {
                        case ListType.Name:
                            item.SubItems.Add(data.Data.Tytul);
                            break;

                        case ListType.NameAndDate:
                            item.SubItems.Add(data.Data.Tytul);
                            // The date is written as two-digit day and month and a four-digit
                            // year, separated by dashes.
                            item.SubItems.Add(data.Data.DataCzynnosci.ToString("dd-MM-yyyy"));
                            break;

                        case ListType.NameDateAndAuthor:
                            item.SubItems.Add(data.Data.Tytul);
                            item.SubItems.Add(data.Data.DataCzynnosci.ToString("dd-MM-yyyy"));
                            item.SubItems.Add(data.Data.Autor);
                            break;

                        // Any other value falls back to the title-only layout.
                        default:
                            item.SubItems.Add(data.Data.Tytul);
                            break;
                    }

                    DocumentsList.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Keeps a 16-pixel margin on every side and gives the list half the inner width. For the
        /// default 712×344 control the panel is 680×312, the list is 340 wide, and the preview
        /// fills the rest beside the splitter.
        /// </summary>
        private void ListAndViewPanel_Resize(object sender, EventArgs e)
        {
            ListViewPanel.Location = new Point(16, 16);
            ListViewPanel.Size = new Size(Width - 32, Height - 32);
            
            DocumentsList.Size = new Size(ListViewPanel.Width / 2, ListViewPanel.Height);
        }

        private void DocumentsList_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (DocumentsList.SelectedItems.Count == 1)
                {
                    // The preview text is only changed when a handler is attached to
                    // OperationSelected.
                    if (OperationSelected != null)
                    {
                        OperationSelected(this, new OperationSelectedEventArgs(operations[DocumentsList.SelectedItems[0].Text]));

                        DocumentsView.Text = operations[DocumentsList.SelectedItems[0].Text].Data.Tresc;
                    }                                                       
                }

                else
                {
                    if (OperationSelected != null)
                    {                                            
                        // Null tells handlers that there is no single current operation, whether
                        // nothing or several rows are selected.
                        OperationSelected(this, new OperationSelectedEventArgs(null));

                        DocumentsView.Text = "";

                        if (DocumentsList.SelectedItems.Count > 1)
                        {
                            DocumentsView.Text = "Podgląd jest niedostępny, gdy zaznaczonych jest więcej niż jedna czynność";      
                        }
                    }                    
                }          
              
            }
            catch (Exception exception)
            {              
                // Any failure, such as an indexer lookup that throws, is shown to the user in full
                // rather than propagated.
                MessageBox.Show(exception.ToString());
            }
        }

        private void DocumentsList_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                operation = null;

                // The menu appears only for the right button with at least one selected row, and
                // it is tied to the first selected row.
                if (e.Button == MouseButtons.Right && DocumentsList.SelectedItems.Count > 0)
                {                               
                      operation = operations[DocumentsList.SelectedItems[0].Text];                    

                    if (operation != null)
                    {                        
                        contextMenu1.Show(DocumentsList, new Point(e.X, e.Y));                        
                    }
                }            
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString());
            }
        }

        private void RemoveMenuItem_Click(object sender, EventArgs e)
        {
            if (operation != null)
            {
                try
                {
                    // The list items stay in place until UpdateList runs, so SelectedItems keeps
                    // the same count and order while operations are removed from the collection.
                    for (int i = 0; i < DocumentsList.SelectedItems.Count; i++)
                    {
                        operation = operations[DocumentsList.SelectedItems[i].Text];

                        operations.Remove(operation);
                        // The operation is removed from the in-memory collection and then deleted
                        // through the query built from its Delete result.
                        FENLETEC.Classes.DataBase.DataBaseEx.Query(new Queries(operation.Delete()));                        
   
                        operation = null;
                        DocumentsView.Text = "";
                    }

                    // Rebuilding drops the rows of the removed operations.
                    UpdateList();           

                    MessageBox.Show("Usunięto czynność");
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.ToString());
                }                                       
            }                    
        }

        protected override void Dispose(bool disposing)
        {          
            if (disposing && components != null)
            {
                components.Dispose();
            }
            
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ListViewPanel = new System.Windows.Forms.Panel();
            this.DocumentsView = new System.Windows.Forms.RichTextBox();
            this.ListViewSplitter = new System.Windows.Forms.Splitter();
            this.DocumentsList = new System.Windows.Forms.ListView();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.RemoveMenuItem = new System.Windows.Forms.MenuItem();
            this.ListViewPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ListViewPanel
            // 
            this.ListViewPanel.Controls.Add(this.DocumentsView);
            this.ListViewPanel.Controls.Add(this.ListViewSplitter);
            this.ListViewPanel.Controls.Add(this.DocumentsList);
            this.ListViewPanel.Location = new System.Drawing.Point(8, 8);
            this.ListViewPanel.Name = "ListViewPanel";
            this.ListViewPanel.Size = new System.Drawing.Size(696, 328);
            this.ListViewPanel.TabIndex = 0;
            // 
            // DocumentsView
            // 
            this.DocumentsView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DocumentsView.Location = new System.Drawing.Point(411, 0);
            this.DocumentsView.Name = "DocumentsView";
            this.DocumentsView.ReadOnly = true;
            this.DocumentsView.Size = new System.Drawing.Size(285, 328);
            this.DocumentsView.TabIndex = 2;
            this.DocumentsView.TabStop = false;
            this.DocumentsView.Text = "";
            // 
            // ListViewSplitter
            // 
            this.ListViewSplitter.Enabled = false;
            this.ListViewSplitter.Location = new System.Drawing.Point(408, 0);
            this.ListViewSplitter.Name = "ListViewSplitter";
            this.ListViewSplitter.Size = new System.Drawing.Size(3, 328);
            this.ListViewSplitter.TabIndex = 1;
            this.ListViewSplitter.TabStop = false;
            // 
            // DocumentsList
            // 
            this.DocumentsList.Dock = System.Windows.Forms.DockStyle.Left;
            this.DocumentsList.FullRowSelect = true;
            this.DocumentsList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.DocumentsList.HideSelection = false;
            this.DocumentsList.Location = new System.Drawing.Point(0, 0);
            this.DocumentsList.Name = "DocumentsList";
            this.DocumentsList.Size = new System.Drawing.Size(408, 328);
            this.DocumentsList.TabIndex = 0;
            this.DocumentsList.View = System.Windows.Forms.View.Details;
            this.DocumentsList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DocumentsList_MouseDown); 
            this.DocumentsList.SelectedIndexChanged += new System.EventHandler(this.DocumentsList_SelectedIndexChanged);
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                         this.RemoveMenuItem});
            // 
            // RemoveMenuItem
            // 
            this.RemoveMenuItem.Index = 0;
            this.RemoveMenuItem.Text = "&Usuń czynność";
            this.RemoveMenuItem.Click += new System.EventHandler(this.RemoveMenuItem_Click);
            // 
            // ListAndViewPanel
            // 
            this.Controls.Add(this.ListViewPanel);
            this.Name = "ListAndViewPanel";
            this.Size = new System.Drawing.Size(712, 344);
            this.Resize += new System.EventHandler(this.ListAndViewPanel_Resize);
            this.ListViewPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }        
    }

    /// <summary>
    /// Carries the single selected operation, or null when the selection is not exactly one row.
    /// </summary>
    public sealed class OperationSelectedEventArgs
    {
        private readonly RepertoriumOperationData operation;

        public RepertoriumOperationData Operation
        {
            get { return operation; }
        }

        public OperationSelectedEventArgs(RepertoriumOperationData operation)
        {
            this.operation = operation;
        }
    }
}
