/*
 * Provides a search panel for an Enterprise Architect add-in, exposed through COM so that EA can
 * host it as a dockable window or as a tab. The static factories ask the repository to create the
 * control by its ProgID and then set its title; the host assigns Repository separately, and the
 * search and navigation handlers use it. A search click runs a Search for each filled field,
 * collects the results in one list box and saves the entered values to user settings.
 * Double-clicking a result navigates to it in the project view or in a diagram. The display mode
 * and path delimiter choices are saved to the same settings and restored on load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SELDAZO.EAAddin.IntegrationArchitect.Plugin.AdvancedSearch.Properties;
using EA;
using Diagram = SELDAZO.EAAddin.Foundation.Types.DiagramTypes;
using Connector = SELDAZO.EAAddin.Foundation.Types.ConnectorTypes;
using Element = SELDAZO.EAAddin.Foundation.Types.ElementTypes;

namespace SELDAZO.EAAddin.IntegrationArchitect.Plugin.AdvancedSearch
{
    /// <summary>
    /// COM registration attributes: EA creates this control from the ProgId string passed to
    /// AddWindow or AddTab, and AutoDual plus the default interface let the returned COM object be
    /// cast to IAdvancedSearchTab.
    /// </summary>
    [ProgId(AdvancedSearchTab.progID)]
    [ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual), Guid("95103123-f49e-486c-a07a-504e0db74e78")]
    [ComDefaultInterface(typeof(IAdvancedSearchTab))]
    public class AdvancedSearchTab : UserControl, IAdvancedSearchTab
    {
        /// <summary>
        /// Passed to AddWindow and AddTab and also used in the ProgId attribute, so the string EA
        /// looks up always matches the registered class.
        /// </summary>
        private const string progID = "EAControl.LL.EAAddin.IntegrationArchitect.Plugin.AdvancedSearch.AdvancedSearchTab";

        /// <summary>
        /// Stays null until the host sets the Repository property; ShowDiagram throws, and the
        /// search and navigation handlers fail, while it is unset.
        /// </summary>
        private Repository repository;

        /// <summary>
        /// Used by ShowDiagram as the tab name to look up in EA, so it must equal the title the tab
        /// was created with.
        /// </summary>
        private string title;

        private IContainer components;
        private GroupBox groupBox1;
        private Button btnSearch;
        private TextBox tbGuid;
        private Label label2;
        private TextBox tbId;
        private Label label1;
        private GroupBox groupBox2;
        private ListBox lbResults;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel lStatus;
        private ToolTip toolTip1;
        private ToolStripDropDownButton toolStripDropDownButton1;
        private ToolStripMenuItem tsmiDiagram;
        private ToolStripMenuItem tsmiTab;
        private TextBox tbPath;
        private Label label3;
        private ToolStripDropDownButton toolStripDropDownButton2;
        private ToolStripMenuItem tsmiDelimiterPoint;
        private ToolStripMenuItem tsmiDelimiterBackslash;
        private TextBox tbName;
        private Label label4;
        private TextBox tbSelectedPath;
        private ComboBox cbType;
        private Label label5;
        private ComboBox cbTypes;

        public string ProgID
        {
            get { return progID; }
        }

        public string Title 
        {
            get { return title; }
            set { title = value; }
        }

        /// <summary>
        /// Adds a dockable window to EA and inserts our usercontrol in it. 
        /// </summary>
        public static IAdvancedSearchTab CreateDockableWindow(Repository repository, string title)
        {
            // The ProgID makes EA instantiate this class inside a new window; a null result means
            // EA could not load the control, which is reported with both the title and the ProgID.
            if (object.Equals(repository, null)) throw new ApplicationException("No Enterprise Architect repository provided.");
            IAdvancedSearchTab ctrl = repository.AddWindow(title, progID) as IAdvancedSearchTab;
            if (object.Equals(ctrl, null)) throw new ApplicationException(string.Format("Enterprise Architect could not load addin dockable window '{0}' ({1}).", title, progID));
            ctrl.Title = title;
            return ctrl;
        }

        /// <summary>
        /// Same as CreateDockableWindow, but EA hosts the control in a main-view tab through AddTab
        /// instead of a dockable window.
        /// </summary>
        public static IAdvancedSearchTab CreateDiagram(Repository repository, string title)
        {
            if (object.Equals(repository, null)) throw new ApplicationException("No Enterprise Architect repository provided.");
            IAdvancedSearchTab ctrl = repository.AddTab(title, progID) as IAdvancedSearchTab;
            if (object.Equals(ctrl, null)) throw new ApplicationException(string.Format("Enterprise Architect could not load addin diagram '{0}' ({1}).", title, progID));
            ctrl.Title = title;
            return ctrl;
        }

        public void ShowDiagram()
        {
            if (object.Equals(repository, null)) throw new ApplicationException("No Enterprise Architect repository provided.");
            // IsTabOpen returns 0 when no tab has this title, 1 when it is open but not top-most,
            // and 2 when it is visible; activating covers both open states.
            int result = repository.IsTabOpen(title);
            switch (result)
            {
                case 0:
                    throw new ApplicationException("No diagram found with the provided name.");
                case 1:
                case 2:
                    repository.ActivateTab(title);
                    break;
                default:
                    throw new ApplicationException("Unknown diagram state returned by Enterprise Architect.");
            }
        }

        /// <summary>
        /// Only for debugging
        /// </summary>
        public static void CheckDiagramState(Repository repository, string title)
        {
            // Diagnostic counterpart of ShowDiagram that reports the same three IsTabOpen states
            // in message boxes instead of activating the tab.
            if (object.Equals(repository, null)) throw new ApplicationException("No Enterprise Architect repository provided.");
            int result = repository.IsTabOpen(title);
            switch (result)
            {
                case 0:
                    MessageBox.Show("Diagram not Visible");
                    break;
                case 1:
                    MessageBox.Show("Diagram opened but not top-most");
                    break;
                case 2:
                    MessageBox.Show("Diagram Visible");
                    break;
                default:
                    throw new ApplicationException("Unknown diagram state returned by Enterprise Architect.");
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AdvancedSearchTab"/> class.
        /// </summary>
        public AdvancedSearchTab()
            : base()
        {
            InitializeComponent();
        }

        public Repository Repository
        {
            get { return repository; }
            set { repository = value; }
        }

        private void BtnSearchClick(object sender, EventArgs e)
        {
            // Disabling the button blocks re-entry through the Enter key or a click, and
            // LbResultsDoubleClick checks it to ignore navigation during a search.
            btnSearch.Enabled = false;
            try
            {
                lStatus.Text = "";
                tbSelectedPath.Text = "";
                lbResults.Items.Clear();

                // Each filled field adds its matches to the same list box in the order ID, GUID,
                // path, name and type, and the status text concatenates one label per field
                // searched.
                Search search = new Search();

                if (!string.IsNullOrEmpty(tbId.Text))
                {
                    lStatus.Text += Resources.statusSearchId;
                    search.SearchById(Repository, lbResults, tbId.Text);
                }

                if (!string.IsNullOrEmpty(tbGuid.Text))
                {
                    lStatus.Text += Resources.statusSearchGuid;
                    search.SearchByGuid(Repository, lbResults, tbGuid.Text);
                }

                if (!string.IsNullOrEmpty(tbPath.Text))
                {
                    lStatus.Text += Resources.statusSearchPath;
                    // A rejected value only shows a message and skips that field; the searches for
                    // the remaining fields still run.
                    if (!Validate(tbPath.Text))
                    {
                        MessageBox.Show(Resources.msgPathValidation, Resources.titleAdvancedSearch, MessageBoxButtons.OK);
                    }
                    else
                    {
                        search.SearchByPath(Repository, lbResults, tbPath.Text);
                    }
                }

                if (!string.IsNullOrEmpty(tbName.Text))
                {
                    lStatus.Text += Resources.statusSearchName;
                    if (!Validate(tbName.Text))
                    {
                        MessageBox.Show(Resources.msgNameValidation, Resources.titleAdvancedSearch, MessageBoxButtons.OK);
                    }
                    else
                    {
                        search.SearchByName(Repository, lbResults, tbName.Text);
                    }
                }

                if (!string.IsNullOrEmpty(cbType.Text))
                {
                    lStatus.Text += Resources.statusSearchType;
                    if (!Validate(cbType.Text))
                    {
                        MessageBox.Show(Resources.msgNameValidation, Resources.titleAdvancedSearch, MessageBoxButtons.OK);
                    }
                    else
                    {
                        search.SearchByType(Repository, lbResults, cbType.Text);
                    }
                }

                // Runs only when every search completed; an exception in any search skips the
                // later fields and the save, and its message replaces the status text.
                SaveSettings();                
            }
            catch (Exception ex)
            {
                lStatus.Text = ex.Message;
            }
            finally
            {
                // Runs even after an exception, so the button is never left disabled.
                btnSearch.Enabled = true;
            }
        }

        private void LbResultsDoubleClick(object sender, EventArgs e)
        {
            if (lbResults.SelectedItem == null) return;
            if (!btnSearch.Enabled) return;
            try
            {
                // Result items are assumed to be SearchResultItem; any other item type makes the
                // cast null and the double-click does nothing.
                SearchResultItem selectedItem = lbResults.SelectedItem as SearchResultItem;

                if (selectedItem != null)
                {
                    // ShowInElement is checked before ShowInTree, so an item can report both and
                    // still be shown through its parent; items matching neither are treated as
                    // connectors.
                    if (selectedItem.ShowInElement())
                    {
                        EA.Element parentElement = selectedItem.GetParentElement(Repository);
                        if(parentElement != null)
                        {
                            Repository.ShowInProjectView(parentElement);
                            lStatus.Text = Resources.msgShowParent;
                        }
                    }
                    else if (selectedItem.ShowInTree())
                    {
                        lStatus.Text = Resources.msgShowInTreeview;
                        Repository.ShowInProjectView(selectedItem.Element);
                    }
                    else
                    {
                        lStatus.Text = Resources.msgShowConnector;
                        ShowConnector(selectedItem);
                    }
                }
            }
            catch (Exception ex)
            {
                lStatus.Text = ex.Message;
            }
        }

        private void ShowConnector(SearchResultItem selectedItem)
        {
            // Prefers opening the diagram that holds the connector; with no diagram ID above zero,
            // it falls back to asking whether to show the connector's client element.
            int diagramId = selectedItem.GetDiagramId(Repository);
            if (diagramId > 0)
            {
                lStatus.Text = Resources.msgShowInDiagram;
                Repository.OpenDiagram(diagramId);
                return;
            }

            // diagramId is reused here to hold the client element ID, which GetElementByID then
            // resolves.
            diagramId = selectedItem.GetClientId(Repository);
            if (diagramId > 0 && MessageBox.Show(
                                                Resources.msgConnectorNoDiagramId,
                                                Resources.titleAdvancedSearch,
                                                MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                EA.Element ownerElement = Repository.GetElementByID(diagramId);
                if (ownerElement != null)
                {
                    lStatus.Text = Resources.msgShowElement;
                    Repository.ShowInProjectView(ownerElement);
                    return;
                }

            }

            // Reached when there is no diagram, no client ID, the user answers No, or the element
            // lookup returns null.
            lStatus.Text = Resources.msgCannotShowConnector;
        }

        private void SaveSettings()
        {
            // Stores every search field as typed, including empty ones, so a cleared field
            // overwrites the previous value.
            Properties.Settings.Default.LastId = tbId.Text;
            Properties.Settings.Default.LastGuid = tbGuid.Text;
            Properties.Settings.Default.LastPath = tbPath.Text;
            Properties.Settings.Default.LastName = tbName.Text;
            Properties.Settings.Default.LastType = cbType.Text;

            // Save writes the user settings to disk, and Reload reads them back so later reads see
            // the saved state.
            Properties.Settings.Default.Save();
            Properties.Settings.Default.Reload();
        }

        private void LoadSettings()
        {
            // Empty stored values are skipped, so a field keeps the value set in
            // InitializeComponent instead of being overwritten with an empty string.
            if (!String.IsNullOrEmpty(Properties.Settings.Default.LastId))
            {
                tbId.Text = Properties.Settings.Default.LastId;
            }

            if (!String.IsNullOrEmpty(Properties.Settings.Default.LastGuid))
            {
                tbGuid.Text = Properties.Settings.Default.LastGuid;
            }

            if (!String.IsNullOrEmpty(Properties.Settings.Default.LastPath))
            {
                tbPath.Text = Properties.Settings.Default.LastPath;
            }

            if (!String.IsNullOrEmpty(Properties.Settings.Default.LastName))
            {
                tbName.Text = Properties.Settings.Default.LastName;
            }

            if (!String.IsNullOrEmpty(Properties.Settings.Default.LastType))
            {
                cbType.Text = Properties.Settings.Default.LastType;
            }

            // The designer checks the dot item, so only a stored backslash switches the menu; any
            // other value, including an empty one, leaves dot selected.
            if (!String.IsNullOrEmpty(Settings.Default.PathDelimiter) &&
                Settings.Default.PathDelimiter.Equals("\\"))
            {
                tsmiDelimiterPoint.Checked = false;
                tsmiDelimiterBackslash.Checked = true;
            }

            // Exactly one of the two display-mode items ends up checked, mirroring the boolean
            // setting.
            tsmiTab.Checked = Settings.Default.DisplayAsTab;
            tsmiDiagram.Checked = !tsmiTab.Checked;
        }

        private void AdvancedSearchTab_Load(object sender, EventArgs e)
        {
            LoadSettings();
            // Index 2 is "Element" in the designer list; setting it raises
            // CbTypesSelectedIndexChanged, which fills cbType with the element type names.
            cbTypes.SelectedIndex = 2;
        }

        /// <summary>
        /// The display-mode items act as a radio pair: the checks are swapped by hand and the
        /// choice is saved at once.
        /// </summary>
        private void TsmiDiagramClick(object sender, EventArgs e)
        {
            tsmiTab.Checked = false;
            tsmiDiagram.Checked = true;
            Properties.Settings.Default.DisplayAsTab = false;
            Properties.Settings.Default.Save();
            Properties.Settings.Default.Reload();
        }

        private void TsmiTabClick(object sender, EventArgs e)
        {
            tsmiTab.Checked = true;
            tsmiDiagram.Checked = false;
            Properties.Settings.Default.DisplayAsTab = true;
            Properties.Settings.Default.Save();
            Properties.Settings.Default.Reload();
        }

        private void AdvancedSearchTab_Paint(object sender, PaintEventArgs e)
        {
            // Shrinking the size by one pixel keeps the rectangle inside the client area, e.g. 0,0
            // to 799,599 for the designer size of 800 by 600.
            var rect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
            // The brush is disposed after each paint, and the fill runs horizontally from light
            // grey on the left to white on the right behind the transparent group boxes.
            using (Brush b = new System.Drawing.Drawing2D.LinearGradientBrush(rect,
                System.Drawing.Color.FromArgb(224, 224, 224),
                System.Drawing.Color.FromArgb(255, 255, 255), System.Drawing.Drawing2D.LinearGradientMode.Horizontal))
                e.Graphics.FillRectangle(b, rect);
        }

        /// <summary>
        /// Like the display-mode pair, the delimiter items are kept mutually exclusive by hand, and
        /// the stored delimiter is read again at each result selection.
        /// </summary>
        private void TsmiDelimiterPointClick(object sender, EventArgs e)
        {
            tsmiDelimiterPoint.Checked = true;
            tsmiDelimiterBackslash.Checked = false;
            Properties.Settings.Default.PathDelimiter = ".";
            Properties.Settings.Default.Save();
            Properties.Settings.Default.Reload();
        }

        private void TsmiDelimiterBackslashClick(object sender, EventArgs e)
        {
            tsmiDelimiterPoint.Checked = false;
            tsmiDelimiterBackslash.Checked = true;
            Properties.Settings.Default.PathDelimiter = "\\";
            Properties.Settings.Default.Save();
            Properties.Settings.Default.Reload();
        }

        /// <summary>
        /// Wired to the ID, GUID, path and name text boxes, but not to the type combo box.
        /// </summary>
        private void TextBoxKeyDown(object sender, KeyEventArgs e)
        {
            // Let's be comfortable
            if (e.KeyData == Keys.Return) btnSearch.PerformClick();
        }

        /// <summary>
        /// The function identfies  SQL injections, 
        /// it is by no means complete, but as these tool shoudl be used in a small group, it may be okay.
        /// </summary>
        /// <param name="value">The input.</param>
        /// <returns>True if the input is okay</returns>
        private static bool Validate(string value)
        {
            // Returns false when the text contains a single quote or two consecutive hyphens, e.g.
            // "it's" and "a--b" fail while "a-b" passes.
            if ((!value.Contains("'")) && (!value.Contains("--")))
            {
                return true;
            }

            return false;
        }

        private void LbResultsSelectedIndexChanged(object sender, EventArgs e)
        {
            // The path box is cleared when the selection is removed or when the item is not a
            // SearchResultItem.
            string path = string.Empty;
            if (lbResults.SelectedItem != null)
            {
                SearchResultItem selectedItem = lbResults.SelectedItem as SearchResultItem;
                if (selectedItem != null)
                {
                    // The path is built with the delimiter stored at selection time, so switching
                    // the delimiter only affects the next selection.
                    path = selectedItem.GetPath(Settings.Default.PathDelimiter);
                }
            }

            tbSelectedPath.Text = path;
        }

        private void CbTypesSelectedIndexChanged(object sender, EventArgs e)
        {
            // cbTypes is a drop-down list filled with exactly these three strings, so one branch
            // always runs; each passes the None member of the matching enum just to identify its
            // type.
            if (Equals(cbTypes.SelectedItem.ToString(), "Connector"))
            {
                this.ReflectEnumeration(Connector.None);
            }
            else if (Equals(cbTypes.SelectedItem.ToString(), "Diagram"))
            {
                this.ReflectEnumeration(Diagram.None);
            }
            else if (Equals(cbTypes.SelectedItem.ToString(), "Element"))
            {
                this.ReflectEnumeration(Element.None);
            }
        }
        
        /// <summary>
        /// Replaces the cbType entries with every public static field name of the argument's type;
        /// for an enum these are its member names, including None, and cbType sorts them
        /// alphabetically.
        /// </summary>
        private void ReflectEnumeration(object enumeration)
        {
            cbType.Items.Clear();

            Type type = enumeration.GetType();

            foreach (System.Reflection.FieldInfo fieldInfo
                in type.GetFields(
                System.Reflection.BindingFlags.Public |
                System.Reflection.BindingFlags.Static))
            {
                cbType.Items.Add(fieldInfo.Name);
            }
        }

        /// <summary>
        /// components owns the tooltip; the child controls are released by the base UserControl
        /// disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the child controls and wires every event handler used above; the
        /// designer pre-checks the dot delimiter, which LoadSettings may later override.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AdvancedSearchTab));
            this.groupBox1 = new GroupBox();
            this.cbTypes = new ComboBox();
            this.cbType = new ComboBox();
            this.label5 = new Label();
            this.tbName = new TextBox();
            this.label4 = new Label();
            this.tbPath = new TextBox();
            this.label3 = new Label();
            this.btnSearch = new Button();
            this.tbGuid = new TextBox();
            this.label2 = new Label();
            this.tbId = new TextBox();
            this.label1 = new Label();
            this.groupBox2 = new GroupBox();
            this.tbSelectedPath = new TextBox();
            this.lbResults = new ListBox();
            this.statusStrip1 = new StatusStrip();
            this.lStatus = new ToolStripStatusLabel();
            this.toolStripDropDownButton1 = new ToolStripDropDownButton();
            this.tsmiDiagram = new ToolStripMenuItem();
            this.tsmiTab = new ToolStripMenuItem();
            this.toolStripDropDownButton2 = new ToolStripDropDownButton();
            this.tsmiDelimiterPoint = new ToolStripMenuItem();
            this.tsmiDelimiterBackslash = new ToolStripMenuItem();
            this.toolTip1 = new ToolTip(this.components);
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox1.BackColor = Color.Transparent;
            this.groupBox1.Controls.Add(this.cbTypes);
            this.groupBox1.Controls.Add(this.cbType);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.tbName);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.tbPath);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.btnSearch);
            this.groupBox1.Controls.Add(this.tbGuid);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.tbId);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new Point(12, 15);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(773, 187);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Search by";
            // 
            // cbTypes
            // 
            this.cbTypes.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cbTypes.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbTypes.FormattingEnabled = true;
            this.cbTypes.Items.AddRange(new object[] {
            "Connector",
            "Diagram",
            "Element"});
            this.cbTypes.Location = new Point(599, 152);
            this.cbTypes.Name = "cbTypes";
            this.cbTypes.Size = new Size(85, 21);
            this.cbTypes.TabIndex = 11;
            this.toolTip1.SetToolTip(this.cbTypes, "Changes selection in Type-Combobox.");
            this.cbTypes.SelectedIndexChanged += new EventHandler(this.CbTypesSelectedIndexChanged);
            // 
            // cbType
            // 
            this.cbType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cbType.AutoCompleteMode = AutoCompleteMode.Append;
            this.cbType.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.cbType.FormattingEnabled = true;
            this.cbType.Location = new Point(57, 152);
            this.cbType.Name = "cbType";
            this.cbType.Size = new Size(536, 21);
            this.cbType.Sorted = true;
            this.cbType.TabIndex = 10;
            this.toolTip1.SetToolTip(this.cbType, "Search by Type.");
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(12, 155);
            this.label5.Name = "label5";
            this.label5.Size = new Size(31, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "Type";
            // 
            // tbName
            // 
            this.tbName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tbName.Location = new Point(57, 120);
            this.tbName.Name = "tbName";
            this.tbName.Size = new Size(627, 20);
            this.tbName.TabIndex = 8;
            this.toolTip1.SetToolTip(this.tbName, "Search By Name.");
            this.tbName.KeyDown += new KeyEventHandler(this.TextBoxKeyDown);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(12, 123);
            this.label4.Name = "label4";
            this.label4.Size = new Size(35, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Name";
            // 
            // tbPath
            // 
            this.tbPath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tbPath.Location = new Point(57, 86);
            this.tbPath.Name = "tbPath";
            this.tbPath.Size = new Size(627, 20);
            this.tbPath.TabIndex = 6;
            this.toolTip1.SetToolTip(this.tbPath, "Search By Path. This is a best-match search (as far, as elements can be identified).");
            this.tbPath.KeyDown += new KeyEventHandler(this.TextBoxKeyDown);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 89);
            this.label3.Name = "label3";
            this.label3.Size = new Size(29, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Path";
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnSearch.Location = new Point(690, 22);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new Size(68, 152);
            this.btnSearch.TabIndex = 4;
            this.btnSearch.Text = "search";
            this.toolTip1.SetToolTip(this.btnSearch, "Search model for attributes, connectors, diagrams, elements, methods, packages.");
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new EventHandler(this.BtnSearchClick);
            // 
            // tbGuid
            // 
            this.tbGuid.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tbGuid.Location = new Point(57, 53);
            this.tbGuid.Name = "tbGuid";
            this.tbGuid.Size = new Size(627, 20);
            this.tbGuid.TabIndex = 3;
            this.toolTip1.SetToolTip(this.tbGuid, "Search by Guid (Please include brackets {}).");
            this.tbGuid.KeyDown += new KeyEventHandler(this.TextBoxKeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(10, 56);
            this.label2.Name = "label2";
            this.label2.Size = new Size(34, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "GUID";
            // 
            // tbId
            // 
            this.tbId.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tbId.Location = new Point(57, 22);
            this.tbId.Name = "tbId";
            this.tbId.Size = new Size(627, 20);
            this.tbId.TabIndex = 1;
            this.toolTip1.SetToolTip(this.tbId, "Search by ID.");
            this.tbId.KeyDown += new KeyEventHandler(this.TextBoxKeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 25);
            this.label1.Name = "label1";
            this.label1.Size = new Size(18, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "ID";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox2.BackColor = Color.Transparent;
            this.groupBox2.Controls.Add(this.tbSelectedPath);
            this.groupBox2.Controls.Add(this.lbResults);
            this.groupBox2.Location = new Point(13, 222);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(772, 342);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Results";
            // 
            // tbSelectedPath
            // 
            this.tbSelectedPath.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tbSelectedPath.BackColor = SystemColors.Window;
            this.tbSelectedPath.Location = new Point(12, 309);
            this.tbSelectedPath.Name = "tbSelectedPath";
            this.tbSelectedPath.ReadOnly = true;
            this.tbSelectedPath.Size = new Size(745, 20);
            this.tbSelectedPath.TabIndex = 1;
            // 
            // lbResults
            // 
            this.lbResults.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lbResults.FormattingEnabled = true;
            this.lbResults.IntegralHeight = false;
            this.lbResults.Location = new Point(12, 24);
            this.lbResults.Name = "lbResults";
            this.lbResults.Size = new Size(745, 279);
            this.lbResults.TabIndex = 0;
            this.toolTip1.SetToolTip(this.lbResults, "Double-click on Search result to navigate to item.");
            this.lbResults.SelectedIndexChanged += new EventHandler(this.LbResultsSelectedIndexChanged);
            this.lbResults.DoubleClick += new EventHandler(this.LbResultsDoubleClick);
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = Color.Transparent;
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.lStatus,
            this.toolStripDropDownButton1,
            this.toolStripDropDownButton2});
            this.statusStrip1.Location = new Point(0, 578);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(800, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lStatus
            // 
            this.lStatus.Name = "lStatus";
            this.lStatus.Size = new Size(594, 17);
            this.lStatus.Spring = true;
            this.lStatus.Text = "..";
            this.lStatus.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.Alignment = ToolStripItemAlignment.Right;
            this.toolStripDropDownButton1.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new ToolStripItem[] {
            this.tsmiDiagram,
            this.tsmiTab});
            this.toolStripDropDownButton1.Image = (Image)resources.GetObject("toolStripDropDownButton1.Image");
            this.toolStripDropDownButton1.ImageTransparentColor = Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new Size(96, 20);
            this.toolStripDropDownButton1.Text = "Display Search";
            this.toolStripDropDownButton1.ToolTipText = "Display Advanced Search as diagram or tab.";
            // 
            // tsmiDiagram
            // 
            this.tsmiDiagram.Name = "tsmiDiagram";
            this.tsmiDiagram.Size = new Size(141, 22);
            this.tsmiDiagram.Text = ".. as diagram";
            this.tsmiDiagram.Click += new EventHandler(this.TsmiDiagramClick);
            // 
            // tsmiTab
            // 
            this.tsmiTab.Name = "tsmiTab";
            this.tsmiTab.Size = new Size(141, 22);
            this.tsmiTab.Text = ".. as Tab";
            this.tsmiTab.Click += new EventHandler(this.TsmiTabClick);
            // 
            // toolStripDropDownButton2
            // 
            this.toolStripDropDownButton2.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton2.DropDownItems.AddRange(new ToolStripItem[] {
            this.tsmiDelimiterPoint,
            this.tsmiDelimiterBackslash});
            this.toolStripDropDownButton2.Image = (Image)resources.GetObject("toolStripDropDownButton2.Image");
            this.toolStripDropDownButton2.ImageTransparentColor = Color.Magenta;
            this.toolStripDropDownButton2.Name = "toolStripDropDownButton2";
            this.toolStripDropDownButton2.Size = new Size(95, 20);
            this.toolStripDropDownButton2.Text = "Path Delimiter";
            // 
            // tsmiDelimiterPoint
            // 
            this.tsmiDelimiterPoint.Checked = true;
            this.tsmiDelimiterPoint.CheckState = CheckState.Checked;
            this.tsmiDelimiterPoint.Name = "tsmiDelimiterPoint";
            this.tsmiDelimiterPoint.Size = new Size(79, 22);
            this.tsmiDelimiterPoint.Text = ".";
            this.tsmiDelimiterPoint.Click += new EventHandler(this.TsmiDelimiterPointClick);
            // 
            // tsmiDelimiterBackslash
            // 
            this.tsmiDelimiterBackslash.Name = "tsmiDelimiterBackslash";
            this.tsmiDelimiterBackslash.Size = new Size(79, 22);
            this.tsmiDelimiterBackslash.Text = "\\";
            this.tsmiDelimiterBackslash.Click += new EventHandler(this.TsmiDelimiterBackslashClick);
            // 
            // AdvancedSearchTab
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "AdvancedSearchTab";
            this.Size = new Size(800, 600);
            this.Load += new EventHandler(this.AdvancedSearchTab_Load);
            this.Paint += new PaintEventHandler(this.AdvancedSearchTab_Paint);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
