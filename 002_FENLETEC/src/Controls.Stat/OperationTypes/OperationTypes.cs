/*
 * Lets the user tick document types in two side-by-side checked lists and choose one of the ticked
 * types as the main one in a drop-down. The selection lives in two fields: the main type number,
 * or -1 for none, and a sorted list of the other ticked numbers. The tick handler, the drop-down
 * handler and the Rodzaje setter change those fields, then ZaznaczStatystyki redraws every tick
 * and the drop-down from them. The lists are filled only once, by whichever runs first: the
 * Rodzaje getter or the Load handler.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FENLETEC.Classes.DataBase;
using FENLETEC.Classes.BasicData;

namespace FENLETEC.Controls.Shared
{
    public sealed class OperationTypes : UserControl
    {
        /// <summary>
        /// Setting this does not redraw the ticks; only the Rodzaje setter, a tick change or Load
        /// does.
        /// </summary>
        public int StatystykaGl { get { return statystykaGl; } set { statystykaGl = value; } }
        /// <summary>
        /// Copies in both directions, so callers cannot change the stored list through the value
        /// they get or pass.
        /// </summary>
        public List<int> StatystykiInne { get { return new List<int>(statystykiInne); } set { statystykiInne = new List<int>(value); } }
        public ListaRodzajow Rodzaje
        {
            get
            {
                // Fills the lists on first read, so the getter also works before the control has
                // loaded.
                if (!initialized)
                {
                    Initialize();
                    initialized = true;
                }
                // The same list object is cleared and refilled on each read, so a list returned by
                // an earlier read changes too.
                rodzaje.Clear();
                // The main type is added first, with its flag set to true, and the others follow
                // in the order of statystykiInne.
                if (statystykaGl > -1)
                {
                    for (int i = 0; i < dostepne.Count; i++)
                    {
                        if (dostepne[i].Numer == statystykaGl)
                        {
                            dostepne[i].CzyNadrzedny = true;
                            rodzaje.Add(dostepne[i]);
                        }
                    }
                }
                foreach (int stat in statystykiInne)
                {
                    for (int i = 0; i < dostepne.Count; i++)
                    {
                        if (dostepne[i].Numer == stat)
                        {
                            dostepne[i].CzyNadrzedny = false;
                            rodzaje.Add(dostepne[i]);
                        }
                    }
                }
                return rodzaje;
            }
            set
            {
                rodzaje = value;
                statystykiInne = new List<int>();
                statystykiInne.Clear();
                statystykaGl = -1;
                // If more than one entry is flagged as main, the last one wins. If none is
                // flagged, the main number stays -1.
                foreach (Rodzaj rodz in rodzaje)
                {
                    if (rodz.CzyNadrzedny)
                    {
                        statystykaGl = (int)rodz.Numer;
                    }
                    else
                        statystykiInne.Add((int)rodz.Numer);
                }
                // Before Load the checked lists are still empty, so nothing is ticked here; Load
                // calls ZaznaczStatystyki again later.
                ZaznaczStatystyki();
            }
        }

        /// <summary>
        /// -1 means no main type is chosen.
        /// </summary>
        private int statystykaGl = -1;
        private Panel panel;
        private GroupBox DocumentTypesGroupBox;
        private CheckedListBox types;
        private CheckedListBox types2;
        private GroupBox MainTypeGroupBox;
        private ComboBox main;
        private System.ComponentModel.Container components = null;

        private bool initialized;
        List<int> statystykiInne = new List<int>();
        private ListaRodzajow rodzaje;
        private ListaDostepnychRodzajow dostepne;

        public OperationTypes()
        {
            InitializeComponent();
            initialized = false;
        }

        void Initialize()
        {
            rodzaje = new ListaRodzajow();
            dostepne = ListaDostepnychRodzajow.Create();
            foreach (Rodzaj rodzaj in dostepne)
            {
                // Types with the PARTIA_SAMOCHODOW status and type number 1 are never offered.
                if (rodzaj.Status != StatusRodzaju.Typ.PARTIA_SAMOCHODOW && rodzaj.Numer != 1)
                {
                    types.Items.Add(rodzaj);
                }
            }
            // Moves the upper half into types2. With 7 items, baseItem is 3 and the loop runs for
            // i = 7 down to 4. Each pass moves the item at index 3, so types keeps 3 items and
            // types2 gets 4.
            int baseItem = types.Items.Count / 2;
            for (int i = types.Items.Count; i > baseItem; i--)
            {
                types2.Items.Add(types.Items[baseItem]);
                types.Items.RemoveAt(baseItem);
            }
        }

        private void DocumentTypesGroupBox_SizeChanged(object sender, EventArgs e)
        {
            // Splits the group box width between the two lists. With a width of 584, each list is
            // (584 - 24) / 2 = 280 wide, and types2 starts at x = 296.
            types.Width = (DocumentTypesGroupBox.Width - 24) / 2;
            types2.Width = types.Width;
            types2.Location = new System.Drawing.Point(types.Width + 16, types2.Location.Y);
        }

        /// <summary>
        /// WinForms raises ItemCheck before the tick changes, so e.CurrentValue is the old state
        /// and e.NewValue is the requested state.
        /// </summary>
        private void types_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            ListBox source  = (ListBox)sender;
            int numer = (int)((Rodzaj)source.Items[e.Index]).Numer;

            if (e.NewValue == CheckState.Checked)
            {
                if (e.CurrentValue == CheckState.Unchecked)
                {
                    // The first ticked type becomes the main type, and later ticks go to the other
                    // list.
                    if (statystykaGl < 0)
                    {
                            statystykaGl = numer;
                    }
                    else if (!statystykiInne.Contains(numer))
                    {
                        statystykiInne.Add(numer);
                        // The list is kept sorted, so index 0 holds the lowest number. That entry
                        // is the one promoted when the main type is unticked.
                        statystykiInne.Sort();
                    }
                }
            }
            else if (e.NewValue == CheckState.Unchecked && e.CurrentValue == CheckState.Checked)
            {
                if (statystykiInne.Contains(numer))
                {
                    statystykiInne.Remove(numer);
                    if (statystykaGl == numer)
                        statystykaGl = -1;
                }
                else if(statystykaGl == numer)
                {
                    // Unticking the main type promotes the lowest other number, or leaves no main
                    // type if nothing else is ticked.
                    statystykaGl = -1;
                    if (statystykiInne.Count > 0)
                    {
                        statystykaGl = statystykiInne[0];
                        statystykiInne.Remove(statystykaGl);
                    }
                }
            }
            ZaznaczStatystyki();
        }

        private void main_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the drop-down items in ZaznaczStatystyki sets the index to -1, and this
            // check ignores that.
            if (main.SelectedIndex > -1)
            {
                Rodzaj val = (Rodzaj)main.SelectedItem;
                if (statystykaGl > -1)
                {
                    // The previous main type stays ticked, so it moves back into the other list.
                    statystykiInne.Add(statystykaGl);
                    statystykiInne.Sort();
                }
                statystykaGl = (int)val.Numer;
                statystykiInne.Remove((int)val.Numer);
            }
        }

        private void ZaznaczStatystyki()
        {
            // The handler is detached so that the SetItemCheckState calls below do not re-enter
            // types_ItemCheck.
            types.ItemCheck -= new ItemCheckEventHandler(types_ItemCheck);
            types2.ItemCheck -= new ItemCheckEventHandler(types_ItemCheck);
            types.ClearSelected();
            types2.ClearSelected();
            main.Items.Clear();
            for (int i = 0; i < types.Items.Count; i++)
            {
                Rodzaj rodzaj = (Rodzaj)types.Items[i];
                // The StatystykiInne property returns a new copy of the list on each call.
                if (StatystykiInne.Contains((int)rodzaj.Numer)
                    || (int)rodzaj.Numer == statystykaGl)
                {
                    types.SetItemCheckState(i, CheckState.Checked);
                    main.Items.Add(rodzaj);
                    if ((int)rodzaj.Numer == statystykaGl)
                    {
                        // This raises main_SelectedIndexChanged. Because the item is already the
                        // main type, that handler adds its number and then removes it, so nothing
                        // changes.
                        main.SelectedItem = types.Items[i];
                    }
                }
                else
                {
                    types.SetItemCheckState(i, CheckState.Unchecked);
                }
            }
            for (int i = 0; i < types2.Items.Count; i++)
            {
                Rodzaj rodzaj = (Rodzaj)types2.Items[i];
                if (StatystykiInne.Contains((int)rodzaj.Numer)
                    || (int)rodzaj.Numer == statystykaGl)
                {
                    types2.SetItemCheckState(i, CheckState.Checked);
                    main.Items.Add(rodzaj);
                    if ((int)rodzaj.Numer == statystykaGl)
                    {
                        main.SelectedItem = types2.Items[i];
                    }
                }
                else
                {
                    types2.SetItemCheckState(i, CheckState.Unchecked);
                }
            }
            // With no main type, the drop-down shows no selection even though the ticked types are
            // listed in it.
            if (statystykaGl < 0)
            {
                main.SelectedIndex = -1;
            }
            types.ItemCheck += new ItemCheckEventHandler(types_ItemCheck);
            types2.ItemCheck += new ItemCheckEventHandler(types_ItemCheck);
        }

        /// <summary>
        /// Sets the main flag on the entry at index in rodzaje and clears it on every other entry.
        /// An index outside the range clears them all.
        /// </summary>
        private void SetMain( int index)
        {
            for (int i = 0; i < rodzaje.Count; i++)
            {
                if (i == index)
                {
                    rodzaje[i].CzyNadrzedny = true;
                }
                else
                {
                    rodzaje[i].CzyNadrzedny = false;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel = new System.Windows.Forms.Panel();
            this.DocumentTypesGroupBox = new System.Windows.Forms.GroupBox();
            this.types = new System.Windows.Forms.CheckedListBox();
            this.types2 = new System.Windows.Forms.CheckedListBox();
            this.MainTypeGroupBox = new System.Windows.Forms.GroupBox();
            this.main = new System.Windows.Forms.ComboBox();
            this.panel.SuspendLayout();
            this.DocumentTypesGroupBox.SuspendLayout();
            this.MainTypeGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.Controls.Add(this.DocumentTypesGroupBox);
            this.panel.Controls.Add(this.MainTypeGroupBox);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(584, 388);
            this.panel.TabIndex = 6;
            // 
            // DocumentTypesGroupBox
            // 
            this.DocumentTypesGroupBox.Controls.Add(this.types);
            this.DocumentTypesGroupBox.Controls.Add(this.types2);
            this.DocumentTypesGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DocumentTypesGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.DocumentTypesGroupBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.DocumentTypesGroupBox.Location = new System.Drawing.Point(0, 0);
            this.DocumentTypesGroupBox.Name = "DocumentTypesGroupBox";
            this.DocumentTypesGroupBox.Size = new System.Drawing.Size(584, 343);
            this.DocumentTypesGroupBox.TabIndex = 15;
            this.DocumentTypesGroupBox.TabStop = false;
            this.DocumentTypesGroupBox.Text = "Dostępne typy dokumentów";
            this.DocumentTypesGroupBox.Enter += new System.EventHandler(this.DocumentTypesGroupBox_Enter);
            this.DocumentTypesGroupBox.SizeChanged += new System.EventHandler(this.DocumentTypesGroupBox_SizeChanged);
            // 
            // types
            // 
            this.types.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.types.CheckOnClick = true;
            this.types.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.types.HorizontalScrollbar = true;
            this.types.Location = new System.Drawing.Point(6, 19);
            this.types.Name = "types";
            this.types.Size = new System.Drawing.Size(280, 319);
            this.types.Sorted = true;
            this.types.TabIndex = 0;
            this.types.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.types_ItemCheck);
            // 
            // types2
            // 
            this.types2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.types2.CheckOnClick = true;
            this.types2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.types2.HorizontalScrollbar = true;
            this.types2.Location = new System.Drawing.Point(298, 19);
            this.types2.Name = "types2";
            this.types2.Size = new System.Drawing.Size(280, 319);
            this.types2.Sorted = true;
            this.types2.TabIndex = 0;
            this.types2.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.types_ItemCheck);
            // 
            // MainTypeGroupBox
            // 
            this.MainTypeGroupBox.Controls.Add(this.main);
            this.MainTypeGroupBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.MainTypeGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.MainTypeGroupBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.MainTypeGroupBox.Location = new System.Drawing.Point(0, 343);
            this.MainTypeGroupBox.Name = "MainTypeGroupBox";
            this.MainTypeGroupBox.Size = new System.Drawing.Size(584, 45);
            this.MainTypeGroupBox.TabIndex = 4;
            this.MainTypeGroupBox.TabStop = false;
            this.MainTypeGroupBox.Text = "Główny typ dokumentu";
            // 
            // main
            // 
            this.main.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.main.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.main.DropDownWidth = 100;
            this.main.Location = new System.Drawing.Point(6, 18);
            this.main.MaxDropDownItems = 5;
            this.main.Name = "main";
            this.main.Size = new System.Drawing.Size(572, 21);
            this.main.Sorted = true;
            this.main.TabIndex = 1;
            this.main.SelectedIndexChanged += new System.EventHandler(this.main_SelectedIndexChanged);
            // 
            // OperationTypes
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(242)))), ((int)(((byte)(203)))));
            this.Controls.Add(this.panel);
            this.Name = "OperationTypes";
            this.Size = new System.Drawing.Size(584, 388);
            this.Load += new System.EventHandler(this.OperationTypes_Load);
            this.panel.ResumeLayout(false);
            this.DocumentTypesGroupBox.ResumeLayout(false);
            this.MainTypeGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private void DocumentTypesGroupBox_Enter(object sender, EventArgs e)
        {

        }

        private void OperationTypes_Load(object sender, EventArgs e)
        {
            // Shares the initialized flag with the Rodzaje getter, so Initialize runs only once
            // whichever comes first.
            if (!initialized)
            {
                Initialize();
                initialized = true;
            }
            ZaznaczStatystyki();
        }
    }
}
