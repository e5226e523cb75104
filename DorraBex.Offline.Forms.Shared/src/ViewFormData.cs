/*
 * Shows an INROForm's FormData XML as a tree of element nodes, with the selected node's XML in the
 * text box below. The constructor that takes the form wires it up: the tree is rebuilt on Load, on
 * every DataChanged, on each checkbox change and on Refresh. It unsubscribes on closing and closes
 * itself when the source form closes. RefreshTree clears the tree and fills it through the
 * recursive DisplayText. It then restores expansion from m_expandedNodes, which the AfterExpand
 * and AfterCollapse handlers keep keyed by node text, and reselects the node matching the previous
 * selection. ShowFor opens a non-modal window for a given form.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DorraBex.Utilities.XmlUtils;

namespace DorraBex.Offline.Forms.Shared
{
    /// <summary>
    /// A form for showing the underlying data. Useful for debugging.
    /// </summary>
    public class ViewFormData : System.Windows.Forms.Form
    {
        private readonly INROForm _raldaroForm;

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkInscope;
        private System.Windows.Forms.CheckBox chkErrors;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TextBox txtXmlNode;
        /// <summary>
        /// Text of the node selected before a rebuild; DisplayText compares each new node's text
        /// against it as a prefix.
        /// </summary>
        private string m_lastSelected = string.Empty;
        private System.Windows.Forms.Splitter splitter1;
        /// <summary>
        /// Node to select after a rebuild; RefreshTree resets it to the top node, so the top node
        /// is selected when no new node matches.
        /// </summary>
        private TreeNode m_lastNode = null;
        /// <summary>
        /// Keys are the texts of expanded nodes and values are always true, so only the presence of
        /// a key matters; nodes with identical text share one entry.
        /// </summary>
        private Hashtable m_expandedNodes = new Hashtable();

        public ViewFormData()
        {
            InitializeComponent();

            treeView1.AfterExpand += new TreeViewEventHandler(treeView1_AfterExpand);
            treeView1.AfterCollapse += new TreeViewEventHandler(treeView1_AfterCollapse);
        }

        public ViewFormData(INROForm raldaroForm)
            : this()
        {
            _raldaroForm = raldaroForm;
            // The subscription is removed again in FormClosing, so a closed viewer stops
            // rebuilding on data changes.
            _raldaroForm.DataChanged += RaldaroFormOnDataChanged;

            Load += (sender, args) => RefreshTree();
            FormClosing += (sender, args) => DetachFromDataChanged();
            ((Form)raldaroForm).Closed += (sender, args) => Close();
        }

        private void DetachFromDataChanged()
        {
            _raldaroForm.DataChanged -= RaldaroFormOnDataChanged;
        }

        private void RaldaroFormOnDataChanged(XmlNode dataNode)
        {
            RefreshTree();
        }

        private void RefreshTree()
        {
            if (DesignMode)
                return;

            // Nothing is shown until the source form has data; the tree keeps its previous
            // content.
            if (_raldaroForm.FormData == null)
                return;

            try
            {
                m_lastSelected = string.Empty;

                if (treeView1.SelectedNode != null)
                {
                    m_lastSelected = treeView1.SelectedNode.Text;
                }

                treeView1.Nodes.Clear();
                //Stop TreeView redrawing whilst updates made
                treeView1.BeginUpdate();

                TreeNode topNode = new TreeNode();
                m_lastNode = topNode;
                // The timestamp shows when the tree was last rebuilt.
                topNode.Text = "Form Data @ " + DateTime.Now.ToLongTimeString();

                DisplayText(_raldaroForm.FormData, topNode);

                treeView1.Nodes.Add(topNode);

                // Open the top node
                treeView1.TopNode.Expand();

                if (treeView1.TopNode.FirstNode != null)
                {
                    treeView1.TopNode.FirstNode.Expand();
                }

                // ExpandNodes collapses every node whose text is not recorded, so it is skipped
                // when nothing is recorded, leaving the top node and its first child open.
                if (m_expandedNodes.Count > 0)
                {
                    ExpandNodes(treeView1.Nodes);
                }

                //Restart redrawing of TreeView
                treeView1.EndUpdate();

                treeView1.SelectedNode = m_lastNode;
                m_lastNode.EnsureVisible();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                MessageBox.Show(ex.Message);
            }

        }

        private void ExpandNodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                if (m_expandedNodes[node.Text] != null)
                {
                    node.Expand();
                }
                else
                {
                    node.Collapse();
                }

                ExpandNodes(node.Nodes);
            }
        }

        /// <summary>
        /// Adds one tree node per element child of data and recurses into each added node except
        /// field elements, so a node hidden by a filter also hides its whole subtree.
        /// </summary>
        private void DisplayText(System.Xml.XmlNode data, TreeNode parentNode)
        {
            // child::* selects only element children, so text and attribute nodes never become
            // tree nodes.
            XmlNodeList dataFieldNodes = data.SelectNodes("child::*");
            foreach (XmlNode field in dataFieldNodes)
            {
                string nodeText = GetName(field);
                bool isInScope = field.IsInScope();
                // Checks the field itself and all its descendants for level-3 errors; this keeps a
                // parent red and visible under Errors Only when any descendant fails in scope.
                XmlNodeList errors = field.SelectNodes("descendant-or-self::errors[@error_level='3']");
                bool hasFails = (errors != null && errors.Count > 0
                     && errors.OfType<XmlNode>().Any(node1 => node1.IsInScope()));
                TreeNode newNode = new TreeNode(nodeText) { Tag = field, ForeColor = hasFails ? Color.Red : Color.Blue };
                // Grey text for out-of-scope fields
                if (!isInScope)
                {
                    // Gray overrides the red or blue colour, so an out-of-scope field looks the
                    // same whether or not it has errors.
                    newNode.ForeColor = Color.Gray;
                }

                // When several nodes match, the last one visited wins; an unchanged field such as
                // "rate=5" is found again, but "rate=6" is not.
                if (m_lastSelected.StartsWith(nodeText))
                {
                    m_lastNode = newNode;
                }

                if (!isInScope && chkInscope.Checked)
                {
                    continue;
                }

                if (!hasFails && chkErrors.Checked)
                {
                    continue;
                }

                parentNode.Nodes.Add(newNode);

                // Field elements are shown as leaves, because GetName already puts their value
                // into the label.
                if (field.Name != "field")
                {
                    DisplayText(field, newNode);
                }
            }
        }

        /// <summary>
        /// Labels a field element as name=value, taking the value attribute before the inner text,
        /// so &lt;field name="rate" value="5"/&gt; and &lt;field name="rate"&gt;5&lt;/field&gt;
        /// both give "rate=5". A field element must have a name attribute; other elements are
        /// labelled with their element name.
        /// </summary>
        private string GetName(XmlNode field)
        {
            string name = field.Name;
            if (field.Name.ToLower() == "field")
            {
                name = field.Attributes["name"].Value;
                if (field.Attributes["value"] != null)
                {
                    name += "=" + field.Attributes["value"].Value;
                }
                else
                {
                    name += "=" + field.InnerText;
                }
            }
            return name;
        }


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DorraBex.Offline.Forms.Shared.ViewFormData));
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.chkErrors = new System.Windows.Forms.CheckBox();
            this.chkInscope = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.txtXmlNode = new System.Windows.Forms.TextBox();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.treeView1.ImageIndex = -1;
            this.treeView1.Location = new System.Drawing.Point(0, 56);
            this.treeView1.Name = "treeView1";
            this.treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            new System.Windows.Forms.TreeNode("Node0")});
            this.treeView1.SelectedImageIndex = -1;
            this.treeView1.Size = new System.Drawing.Size(544, 349);
            this.treeView1.TabIndex = 3;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnRefresh);
            this.groupBox1.Controls.Add(this.chkErrors);
            this.groupBox1.Controls.Add(this.chkInscope);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(544, 56);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "groupBox1";
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(200, 16);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(88, 24);
            this.btnRefresh.TabIndex = 2;
            this.btnRefresh.Text = "Refresh";
            this.toolTip1.SetToolTip(this.btnRefresh, "This is for alex");
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // chkErrors
            // 
            this.chkErrors.Location = new System.Drawing.Point(110, 16);
            this.chkErrors.Name = "chkErrors";
            this.chkErrors.TabIndex = 1;
            this.chkErrors.Text = "Errors Only";
            this.chkErrors.CheckedChanged += new System.EventHandler(this.chkErrors_CheckedChanged);
            // 
            // chkInscope
            // 
            this.chkInscope.Location = new System.Drawing.Point(16, 16);
            this.chkInscope.Name = "chkInscope";
            this.chkInscope.Size = new System.Drawing.Size(96, 24);
            this.chkInscope.TabIndex = 0;
            this.chkInscope.Text = "In Scope Only";
            this.chkInscope.CheckedChanged += new System.EventHandler(this.chkInscope_CheckedChanged);
            // 
            // txtXmlNode
            // 
            this.txtXmlNode.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtXmlNode.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtXmlNode.Location = new System.Drawing.Point(0, 405);
            this.txtXmlNode.Multiline = true;
            this.txtXmlNode.Name = "txtXmlNode";
            this.txtXmlNode.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtXmlNode.Size = new System.Drawing.Size(544, 112);
            this.txtXmlNode.TabIndex = 4;
            this.txtXmlNode.Text = "XML";
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point(0, 397);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(544, 8);
            this.splitter1.TabIndex = 6;
            this.splitter1.TabStop = false;
            // 
            // ViewFormData
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(544, 517);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.txtXmlNode);
            this.Controls.Add(this.groupBox1);
            this.Icon = DorraBex.Utilities.Properties.Resources.ApplicationIcon;
            this.Name = "ViewFormData";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "View Form Data";
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            if (e.Node.Tag is System.Xml.XmlNode)
            {
                XmlNode xmlNode = e.Node.Tag as XmlNode;
                // A line break after each '>' puts each tag on its own line in the text box.
                txtXmlNode.Text = xmlNode.OuterXml.Replace(">", ">" + Environment.NewLine);
            }
            else
            {
                // The top node has no Tag, so this shows the event args' ToString text instead.
                txtXmlNode.Text = e.ToString();
            }
        }

        private void chkInscope_CheckedChanged(object sender, System.EventArgs e)
        {
            RefreshTree();
        }

        private void chkErrors_CheckedChanged(object sender, System.EventArgs e)
        {
            RefreshTree();
        }

        private void btnRefresh_Click(object sender, System.EventArgs e)
        {
            RefreshTree();
        }

        private void treeView1_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            m_expandedNodes.Remove(e.Node.Text);
        }

        private void treeView1_AfterExpand(object sender, TreeViewEventArgs e)
        {
            // Checked first because Hashtable.Add throws on a duplicate key.
            if (m_expandedNodes[e.Node.Text] == null)
            {
                m_expandedNodes.Add(e.Node.Text, true);
            }
        }


        /// <summary>
        /// Does nothing for a null form; otherwise opens a non-modal viewer that closes along with
        /// the form.
        /// </summary>
        public static void ShowFor(INROForm raldaroForm)
        {
            if (raldaroForm == null)
                return;
            var button = new ViewFormData(raldaroForm);
            button.Show();
        }
    }
}
