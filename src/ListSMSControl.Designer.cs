using System.Collections;
using System.Windows.Forms;

namespace SMSConfigurator
{
    public partial class ListSMSControl : UserControl
    {
        protected System.Data.OleDb.OleDbConnection oleDbConnection;
        protected string selectedNodeName;
        protected TreeNode _selectedNode;
        private System.ComponentModel.IContainer components;
        private ContextMenuStrip smsListContextMenuStrip1;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ListView smsListView;
        private ColumnHeader column_index;
        private ColumnHeader column_name;
        private ColumnHeader column_phone_number;
        private ColumnHeader column_date;
        private SplitContainer splitContainer1;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel1;
        private TextBox toPhoneNumber;
        private Label label3;
        private TextBox dateSMS;
        private TextBox fromPhoneNumber;
        private Label label2;
        private Label label1;
        private RichTextBox smsTextView;
        private ArrayList smsDataArray = new ArrayList();
        private ArrayList recipientsArray = new ArrayList();
        private ColumnHeader column_result;
        private ColumnHeader column_deliveryMethod;

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListSMSControl));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.smsListView = new System.Windows.Forms.ListView();
            this.column_index = new System.Windows.Forms.ColumnHeader();
            this.column_name = new System.Windows.Forms.ColumnHeader();
            this.column_deliveryMethod = new System.Windows.Forms.ColumnHeader();
            this.column_phone_number = new System.Windows.Forms.ColumnHeader();
            this.column_date = new System.Windows.Forms.ColumnHeader();
            this.column_result = new System.Windows.Forms.ColumnHeader();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.toPhoneNumber = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.dateSMS = new System.Windows.Forms.TextBox();
            this.fromPhoneNumber = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.smsTextView = new System.Windows.Forms.RichTextBox();
            this.smsListContextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.smsListContextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.BackgroundImage = null;
            this.splitContainer1.Font = null;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.BackgroundImage = null;
            this.splitContainer1.Panel1.Controls.Add(this.smsListView);
            this.splitContainer1.Panel1.Font = null;
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.BackgroundImage = null;
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel1);
            this.splitContainer1.Panel2.Font = null;
            // 
            // smsListView
            // 
            resources.ApplyResources(this.smsListView, "smsListView");
            this.smsListView.BackgroundImage = null;
            this.smsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.column_index,
            this.column_name,
            this.column_deliveryMethod,
            this.column_phone_number,
            this.column_date,
            this.column_result});
            this.smsListView.Font = null;
            this.smsListView.FullRowSelect = true;
            this.smsListView.GridLines = true;
            this.smsListView.Name = "smsListView";
            this.smsListView.UseCompatibleStateImageBehavior = false;
            this.smsListView.View = System.Windows.Forms.View.Details;
            this.smsListView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.smsListView_ItemSelectionChanged);
            // 
            // column_index
            // 
            resources.ApplyResources(this.column_index, "column_index");
            // 
            // column_name
            // 
            resources.ApplyResources(this.column_name, "column_name");
            // 
            // column_deliveryMethod
            // 
            resources.ApplyResources(this.column_deliveryMethod, "column_deliveryMethod");
            // 
            // column_phone_number
            // 
            resources.ApplyResources(this.column_phone_number, "column_phone_number");
            // 
            // column_date
            // 
            resources.ApplyResources(this.column_date, "column_date");
            // 
            // column_result
            // 
            resources.ApplyResources(this.column_result, "column_result");
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.BackgroundImage = null;
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.smsTextView, 0, 1);
            this.tableLayoutPanel1.Font = null;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackgroundImage = null;
            this.panel1.Controls.Add(this.toPhoneNumber);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.dateSMS);
            this.panel1.Controls.Add(this.fromPhoneNumber);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Font = null;
            this.panel1.Name = "panel1";
            // 
            // toPhoneNumber
            // 
            resources.ApplyResources(this.toPhoneNumber, "toPhoneNumber");
            this.toPhoneNumber.BackgroundImage = null;
            this.toPhoneNumber.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.toPhoneNumber.Font = null;
            this.toPhoneNumber.Name = "toPhoneNumber";
            this.toPhoneNumber.ReadOnly = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // dateSMS
            // 
            resources.ApplyResources(this.dateSMS, "dateSMS");
            this.dateSMS.BackgroundImage = null;
            this.dateSMS.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dateSMS.Font = null;
            this.dateSMS.Name = "dateSMS";
            this.dateSMS.ReadOnly = true;
            // 
            // fromPhoneNumber
            // 
            resources.ApplyResources(this.fromPhoneNumber, "fromPhoneNumber");
            this.fromPhoneNumber.BackgroundImage = null;
            this.fromPhoneNumber.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.fromPhoneNumber.Font = null;
            this.fromPhoneNumber.Name = "fromPhoneNumber";
            this.fromPhoneNumber.ReadOnly = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // smsTextView
            // 
            resources.ApplyResources(this.smsTextView, "smsTextView");
            this.smsTextView.BackColor = System.Drawing.SystemColors.Window;
            this.smsTextView.BackgroundImage = null;
            this.smsTextView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.smsTextView.Font = null;
            this.smsTextView.Name = "smsTextView";
            this.smsTextView.ReadOnly = true;
            // 
            // smsListContextMenuStrip1
            // 
            resources.ApplyResources(this.smsListContextMenuStrip1, "smsListContextMenuStrip1");
            this.smsListContextMenuStrip1.BackgroundImage = null;
            this.smsListContextMenuStrip1.Font = null;
            this.smsListContextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteToolStripMenuItem});
            this.smsListContextMenuStrip1.Name = "smsListContextMenuStrip1";
            // 
            // deleteToolStripMenuItem
            // 
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            this.deleteToolStripMenuItem.BackgroundImage = null;
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.ShortcutKeyDisplayString = null;
            // 
            // ListSMSControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.splitContainer1);
            this.Font = null;
            this.Name = "ListSMSControl";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.smsListContextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
