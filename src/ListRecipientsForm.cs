/*
 * Shows, with check boxes, the recipients who are not yet in the chosen group, and collects the
 * checked ones when the OK button is clicked. The caller sets SelectedGroup, RecipintsGroups and
 * Recipients before showing the form. The Shown handler then fills the list, skipping any
 * recipient whose ID already appears in groups under the selected group's ID. Each row carries the
 * recipient ID in a seventh cell, which maps checked rows back to RecipientData objects in
 * SelectedRecipients.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SMSConfigurator
{
	public class ListRecipientsForm : System.Windows.Forms.Form
	{
		protected RecipientGroupData	selGroup;
		/// <summary>
		/// Starts empty and is only appended to by butAddToGroup_Click, so each further click adds
		/// the checked recipients again.
		/// </summary>
		protected ArrayList				selectedRecipients = new ArrayList();
		protected ArrayList				recipients;
		protected ArrayList				groups;

		public ListRecipientsForm()
		{
			// The UI culture must be set before InitializeComponent, because
			// ComponentResourceManager applies resources for the current UI culture. Only the
			// Language values Slovak and English map to a culture here.
			System.Configuration.Configuration config = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Reflection.Assembly.GetExecutingAssembly().Location);
			if (config.AppSettings.Settings.Count > 0)
			{
				Hashtable languages = new Hashtable();
				languages.Add("Slovak", new System.Globalization.CultureInfo("sk"));
				languages.Add("English", new System.Globalization.CultureInfo("en"));

				String actualLanguage = config.AppSettings.Settings["Language"].Value;

				System.Threading.Thread.CurrentThread.CurrentUICulture = (System.Globalization.CultureInfo)languages[actualLanguage];
			}

			InitializeComponent();
		}

		public RecipientGroupData SelectedGroup
		{
			set
			{
				this.selGroup = value;
			}
		}

		public ArrayList RecipintsGroups
		{
			set
			{
				this.groups = value;
			}
		}

		public ArrayList Recipients
		{
			set
			{
				this.recipients = value;
			}
		}

		public ArrayList SelectedRecipients
		{
			get
			{
				return this.selectedRecipients;
			}
		}

		private void butSelectAll_Click(object sender, System.EventArgs e)
		{
			foreach (ListViewItem item in listView1.Items)
			{
				item.Checked = true;
			}
		}

		private void butDeselectAll_Click(object sender, System.EventArgs e)
		{
			foreach (ListViewItem item in listView1.Items)
			{
				item.Checked = false;
			}
		}

		private void butAddToGroup_Click(object sender, System.EventArgs e)
		{
			try
			{
				foreach (ListViewItem item in listView1.Items)
				{
					if (item.Checked)
					{
						foreach (RecipientData data in this.recipients)
						{
							// Cell 6 holds the ID text written by the Shown handler, and it is
							// parsed again for each recipient compared. Because of the break, only
							// the first RecipientData with a matching ID is added.
							if (data.ID == Convert.ToInt32(item.SubItems[6].Text))
							{
								selectedRecipients.Add(data);
								break;
							}
						}
					}
				}
			}
			catch(Exception ex)
			{
                // An exception ends the loop, but recipients added before it stay in
                // selectedRecipients.
                ErrorLog.Add("ListRecipientsForm", "butAddToGroup_Click", ex.Message);
			}
		}

		/// <summary>
		/// Returns false only when groups holds an EventUsers entry pairing the selected group's ID
		/// with this recipient's ID. Any caught exception, such as a null groups list, falls
		/// through to true.
		/// </summary>
		protected bool CheckUniqueUser(RecipientData data)
		{
			try
			{
				foreach (EventUsers obj in this.groups)
				{
					if (obj.RecipientGroup.ID == this.selGroup.ID)
					{
						if (obj.RecipientData.ID == data.ID)
						{
							return false;
						}
					}
				}
			}
			catch(Exception ex)
			{
				Console.WriteLine(ex.Message);
			}

			return true;
		}

		private void ListRecipientsForm_Shown(object sender, System.EventArgs e)
		{
			try
			{
				// i counts only the rows actually added, so the first column numbers the shown
				// rows 0, 1, 2 and so on, without gaps.
				int i = 0;
				foreach (RecipientData obj in recipients)
				{
					//	kontrola na duplicitu
					if (CheckUniqueUser(obj) == true)
					{
						ListViewItem item = new ListViewItem();

						item.Text						= i.ToString();
						item.SubItems.Add(obj.Name);
						item.SubItems.Add(obj.Surname);

						// A DeliveryMethod outside 0 to 3 adds no cell here, so the phone, email
						// and ID cells each shift one index left.
						switch(obj.DeliveryMethod)
						{
							case 0:
								item.SubItems.Add("----");
								break;

							case 1:
                                item.SubItems.Add("SMS");
                                break;

							case 2:
                                item.SubItems.Add("E-mail");
                                break;

							case 3:
                                item.SubItems.Add("SMS;E-mail");
                                break;
						}

						item.SubItems.Add(obj.PhoneNumber);
						item.SubItems.Add(obj.Email);
						item.SubItems.Add(obj.ID.ToString());

						this.listView1.Items.Add(item);

						i++;
					}
				}
						
				// Leaving the buttons enabled on an empty list would let the user confirm a
				// selection that does nothing.
				if (this.listView1.Items.Count == 0)
				{
					butAddToGroup.Enabled	= false;
					butSelectAll.Enabled	= false;
					butDeselectAll.Enabled	= false;
				}
			}
			catch(Exception ex)
			{
                ErrorLog.Add("ListRecipientsForm", "ListrecipientsForm_Show", ex.Message);
			}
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListRecipientsForm));
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.panel1 = new System.Windows.Forms.Panel();
            this.butCancel = new System.Windows.Forms.Button();
            this.butAddToGroup = new System.Windows.Forms.Button();
            this.butSelectAll = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.butDeselectAll = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.AccessibleDescription = null;
            this.listView1.AccessibleName = null;
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.BackgroundImage = null;
            this.listView1.CheckBoxes = true;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader5,
            this.columnHeader4,
            this.columnHeader6});
            this.listView1.Font = null;
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader5
            // 
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // columnHeader6
            // 
            resources.ApplyResources(this.columnHeader6, "columnHeader6");
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = null;
            this.panel1.AccessibleName = null;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackgroundImage = null;
            this.panel1.Controls.Add(this.butCancel);
            this.panel1.Controls.Add(this.butAddToGroup);
            this.panel1.Font = null;
            this.panel1.Name = "panel1";
            // 
            // butCancel
            // 
            this.butCancel.AccessibleDescription = null;
            this.butCancel.AccessibleName = null;
            resources.ApplyResources(this.butCancel, "butCancel");
            this.butCancel.BackgroundImage = null;
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Font = null;
            this.butCancel.Name = "butCancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // butAddToGroup
            // 
            this.butAddToGroup.AccessibleDescription = null;
            this.butAddToGroup.AccessibleName = null;
            resources.ApplyResources(this.butAddToGroup, "butAddToGroup");
            this.butAddToGroup.BackgroundImage = null;
            this.butAddToGroup.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butAddToGroup.Font = null;
            this.butAddToGroup.Name = "butAddToGroup";
            this.butAddToGroup.UseVisualStyleBackColor = true;
            this.butAddToGroup.Click += new System.EventHandler(this.butAddToGroup_Click);
            // 
            // butSelectAll
            // 
            this.butSelectAll.AccessibleDescription = null;
            this.butSelectAll.AccessibleName = null;
            resources.ApplyResources(this.butSelectAll, "butSelectAll");
            this.butSelectAll.BackgroundImage = null;
            this.butSelectAll.Font = null;
            this.butSelectAll.Name = "butSelectAll";
            this.butSelectAll.UseVisualStyleBackColor = true;
            this.butSelectAll.Click += new System.EventHandler(this.butSelectAll_Click);
            // 
            // panel2
            // 
            this.panel2.AccessibleDescription = null;
            this.panel2.AccessibleName = null;
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackgroundImage = null;
            this.panel2.Controls.Add(this.butDeselectAll);
            this.panel2.Controls.Add(this.butSelectAll);
            this.panel2.Font = null;
            this.panel2.Name = "panel2";
            // 
            // butDeselectAll
            // 
            this.butDeselectAll.AccessibleDescription = null;
            this.butDeselectAll.AccessibleName = null;
            resources.ApplyResources(this.butDeselectAll, "butDeselectAll");
            this.butDeselectAll.BackgroundImage = null;
            this.butDeselectAll.Font = null;
            this.butDeselectAll.Name = "butDeselectAll";
            this.butDeselectAll.UseVisualStyleBackColor = true;
            this.butDeselectAll.Click += new System.EventHandler(this.butDeselectAll_Click);
            // 
            // panel3
            // 
            this.panel3.AccessibleDescription = null;
            this.panel3.AccessibleName = null;
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.BackgroundImage = null;
            this.panel3.Controls.Add(this.listView1);
            this.panel3.Font = null;
            this.panel3.Name = "panel3";
            // 
            // ListRecipientsForm
            // 
            this.AcceptButton = this.butAddToGroup;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.butCancel;
            this.ControlBox = false;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Font = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ListRecipientsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.ListRecipientsForm_Shown);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// There are six column headers, so the seventh cell holding the ID has no header of its
		/// own.
		/// </summary>
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button butSelectAll;
		private System.Windows.Forms.Button butCancel;
		private System.Windows.Forms.Button butAddToGroup;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button butDeselectAll;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;

	}
}
