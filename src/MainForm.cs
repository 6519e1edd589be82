/*
 * Loads recipients, groups, their links and sorting rules once at start-up, then lets the user
 * browse message lists and add recipients to groups. The constructor takes the SMSDatabase
 * connection string from the executable's config and shares one connection with the list control.
 * Selecting a tree node hands its name, the node and the recipient list to that control and
 * reloads it. New group links from the picking dialog go into the in-memory list only.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data.OleDb;
using System.Reflection;
using System.Windows.Forms;

namespace SMSConfigurator
{
	/// <summary>
	/// Main window: the message and group tree on the left, the message list of the selected node
	/// on the right.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// One connection, shared with the list control; loadDatabase opens it and closes it again
		/// in its finally block.
		/// </summary>
		protected OleDbConnection	oleDbConnection;
		protected ArrayList			recipients = new ArrayList();
		/// <summary>
		/// EventUsers links; a link row naming an unknown ID leaves a null member here.
		/// </summary>
		protected ArrayList			eventUsers = new ArrayList();

		public MainForm()
		{
			// InitializeComponent creates the ListSMSControl first, whose constructor sets the UI
			// culture from the Language setting before the texts below are applied.
			InitializeComponent();

			// The SMSDatabase entry must exist, or the constructor fails before any data is read.
			Configuration config = ConfigurationManager.OpenExeConfiguration(Assembly.GetExecutingAssembly().Location);
			oleDbConnection = new OleDbConnection(config.ConnectionStrings.ConnectionStrings["SMSDatabase"].ConnectionString);
			listSMSControl1.DatabaseConnection = oleDbConnection;

			loadDatabase();
		}

		#region Load data

		/// <summary>
		/// Reads the recipients, the groups, their links and the sorting definitions, and adds a
		/// tree node for each group and each sorting definition.
		/// </summary>
		private void loadDatabase()
		{
			// A failure ends loading at that point; rows read before it stay in the lists and
			// tree, and the error is logged.
			try
			{
				// ID lookups that turn link rows into objects; a repeated ID keeps the later row
				// here while both rows stay in recipients.
				Hashtable recipientsByID = new Hashtable();
				Hashtable groupsByID = new Hashtable();
				oleDbConnection.Open();

				OleDbDataReader reader = new OleDbCommand("SELECT * FROM RecipientsTbl", oleDbConnection).ExecuteReader();
				while (reader.Read())
				{
					RecipientData data = new RecipientData();
					data.ID = reader.GetInt32(reader.GetOrdinal("ID"));
					// GetValue(...).ToString() turns a NULL column into an empty string.
					data.Name = reader.GetValue(reader.GetOrdinal("Name")).ToString();
					data.Surname = reader.GetValue(reader.GetOrdinal("Surname")).ToString();
					data.PhoneNumber = reader.GetValue(reader.GetOrdinal("PhoneNumber")).ToString();
					data.Email = reader.GetValue(reader.GetOrdinal("Email")).ToString();
					data.DeliveryMethod = Convert.ToInt32(reader.GetValue(reader.GetOrdinal("DeliveryMethod")));
					recipients.Add(data);
					recipientsByID[data.ID] = data;
				}

				reader = new OleDbCommand("SELECT * FROM RecipientGroupsTbl", oleDbConnection).ExecuteReader();
				while (reader.Read())
				{
					RecipientGroupData group = new RecipientGroupData();
					group.ID = reader.GetInt32(reader.GetOrdinal("ID"));
					group.Name = reader.GetValue(reader.GetOrdinal("Name")).ToString();
					groupsByID[group.ID] = group;
					treeView1.Nodes["Node_groups"].Nodes.Add(group.Name).Tag = group;
				}

				reader = new OleDbCommand("SELECT * FROM EventUsersTbl", oleDbConnection).ExecuteReader();
				while (reader.Read())
				{
					EventUsers link = new EventUsers();
					// Hashtable returns null for an ID with no row, so such a link keeps a null
					// group or recipient.
					link.RecipientGroup = (RecipientGroupData)groupsByID[reader.GetInt32(reader.GetOrdinal("GroupID"))];
					link.RecipientData = (RecipientData)recipientsByID[reader.GetInt32(reader.GetOrdinal("RecipientID"))];
					eventUsers.Add(link);
				}

				// The Definition of a sorting node is a regular expression; ListSMSControl lists the
				// received SMS that match it.
				reader = new OleDbCommand("SELECT * FROM SortingTbl", oleDbConnection).ExecuteReader();
				while (reader.Read())
				{
					// The key is Node_sorting_child_ plus the row ID, e.g. ID 7 gives
					// Node_sorting_child_7; the Tag holds the pattern text.
					TreeNode node = treeView1.Nodes["Node_sorting"].Nodes.Add("Node_sorting_child_" + reader.GetInt32(reader.GetOrdinal("ID")), reader.GetValue(reader.GetOrdinal("Name")).ToString());
					node.Tag = reader.GetValue(reader.GetOrdinal("Definition")).ToString();
				}
			}
			catch (OleDbException sqlEx)
			{
				ErrorLog.Add("MainForm", "loadDatabase", sqlEx);
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
				ErrorLog.Add("MainForm", "loadDatabase", ex.Message);
			}
			finally
			{
				if (oleDbConnection != null)
				{
					oleDbConnection.Close();
				}
			}
		}
		#endregion

		#region Event handlers

		private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// ReloadControl goes last because it reads the values set just before it.
			listSMSControl1.SelectedNodeName = e.Node.Name;
			listSMSControl1.SelectedNode = e.Node;
			listSMSControl1.RecipientsArray = recipients;
			listSMSControl1.ReloadControl();
		}

		/// <summary>
		/// Opens the pick-recipients dialog for the selected group and links the picked recipients
		/// to it.
		/// </summary>
		private void butAddRecipients_Click(object sender, EventArgs e)
		{
			// Only group nodes carry a RecipientGroupData tag; top-level nodes have none and
			// sorting nodes carry a string, so both give null here.
			RecipientGroupData group = treeView1.SelectedNode == null ? null : treeView1.SelectedNode.Tag as RecipientGroupData;
			if (group == null)
			{
				MessageBox.Show(this, Properties.Resources.all_data_entered);
				return;
			}

			ListRecipientsForm form = new ListRecipientsForm();
			form.Recipients = recipients;
			// The links let the dialog leave out recipients already in this group.
			form.RecipintsGroups = eventUsers;
			form.SelectedGroup = group;
			if (form.ShowDialog(this) == DialogResult.OK)
			{
				foreach (RecipientData data in form.SelectedRecipients)
				{
					EventUsers link = new EventUsers();
					link.RecipientGroup = group;
					link.RecipientData = data;
					eventUsers.Add(link);
				}
			}
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Node names set here are the keys loadDatabase and the list control look up; texts come
		/// from the resources of the current UI culture.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.listSMSControl1 = new SMSConfigurator.ListSMSControl();
			System.Windows.Forms.TreeNode nodeEventSMS = new System.Windows.Forms.TreeNode();
			System.Windows.Forms.TreeNode nodeUserSMS = new System.Windows.Forms.TreeNode();
			System.Windows.Forms.TreeNode nodeReceivedSMS = new System.Windows.Forms.TreeNode();
			System.Windows.Forms.TreeNode nodeSorting = new System.Windows.Forms.TreeNode();
			System.Windows.Forms.TreeNode nodeGroups = new System.Windows.Forms.TreeNode();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.butAddRecipients = new System.Windows.Forms.Button();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			resources.ApplyResources(this.splitContainer1, "splitContainer1");
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Panel1.Controls.Add(this.treeView1);
			this.splitContainer1.Panel1.Controls.Add(this.butAddRecipients);
			this.splitContainer1.Panel2.Controls.Add(this.listSMSControl1);
			// 
			// treeView1
			// 
			nodeEventSMS.Name = "Node_event_SMS";
			resources.ApplyResources(nodeEventSMS, "Node_event_SMS");
			nodeUserSMS.Name = "Node_user_SMS";
			resources.ApplyResources(nodeUserSMS, "Node_user_SMS");
			nodeReceivedSMS.Name = "Node_received_SMS";
			resources.ApplyResources(nodeReceivedSMS, "Node_received_SMS");
			nodeSorting.Name = "Node_sorting";
			resources.ApplyResources(nodeSorting, "Node_sorting");
			nodeGroups.Name = "Node_groups";
			resources.ApplyResources(nodeGroups, "Node_groups");
			resources.ApplyResources(this.treeView1, "treeView1");
			this.treeView1.HideSelection = false;
			this.treeView1.Name = "treeView1";
			this.treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
			nodeEventSMS,
			nodeUserSMS,
			nodeReceivedSMS,
			nodeSorting,
			nodeGroups});
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			// 
			// butAddRecipients
			// 
			resources.ApplyResources(this.butAddRecipients, "butAddRecipients");
			this.butAddRecipients.Name = "butAddRecipients";
			this.butAddRecipients.UseVisualStyleBackColor = true;
			this.butAddRecipients.Click += new System.EventHandler(this.butAddRecipients_Click);
			// 
			// listSMSControl1
			// 
			resources.ApplyResources(this.listSMSControl1, "listSMSControl1");
			this.listSMSControl1.Name = "listSMSControl1";
			// 
			// MainForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainer1);
			this.Name = "MainForm";
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.Button butAddRecipients;
		private SMSConfigurator.ListSMSControl listSMSControl1;
	}
}
