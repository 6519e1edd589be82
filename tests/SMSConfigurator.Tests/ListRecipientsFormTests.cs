/*
 * Drives the recipient-picking dialog the way MainForm's add button does: give it all recipients,
 * the existing links and a group, show it, then read its list, buttons and SelectedRecipients. One
 * test writes the Language setting to the shared config file and restores it afterwards.
 */
using System.Collections;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SMSConfigurator.Tests
{
    public class ListRecipientsFormTests
    {
        /// <summary>
        /// Sets only ID, a name built from it and the delivery method; other fields stay null.
        /// </summary>
        static RecipientData Recipient(int id, int deliveryMethod)
        {
            RecipientData data = new RecipientData();
            data.ID = id;
            data.Name = "Name" + id;
            data.DeliveryMethod = deliveryMethod;
            return data;
        }

        static EventUsers Link(RecipientGroupData group, RecipientData data)
        {
            EventUsers link = new EventUsers();
            link.RecipientGroup = group;
            link.RecipientData = data;
            return link;
        }

        /// <summary>
        /// Opens the dialog as MainForm's add-recipients button does, for group 1.
        /// </summary>
        static ListRecipientsForm Show(ArrayList recipients, ArrayList links)
        {
            RecipientGroupData group = new RecipientGroupData();
            group.ID = 1;
            ListRecipientsForm form = new ListRecipientsForm();
            form.Recipients = recipients;
            form.RecipintsGroups = links;
            form.SelectedGroup = group;
            form.Show();
            // Processes pending window messages so the shown form is fully set up before the test
            // reads it.
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void ListsRecipientsNotInTheGroupAndAddsTheCheckedOnes()
        {
            // The dialog gets a separate group object with ID 1, so the first recipient is left
            // out by matching group ID, while the third, linked only to group 2, is still listed.
            RecipientGroupData group1 = new RecipientGroupData(), group2 = new RecipientGroupData();
            group1.ID = 1;
            group2.ID = 2;
            RecipientData inGroup = Recipient(1, 1), both = Recipient(2, 3), none = Recipient(3, 0);
            ListRecipientsForm form = Show(new ArrayList { inGroup, both, none }, new ArrayList { Link(group1, inGroup), Link(group2, none) });
            ListView list = TestDatabase.Find<ListView>(form, "listView1");

            // Cells 1, 3 and 6 are name, delivery text and ID: method 3 shows SMS;E-mail, method 0
            // shows ----.
            Assert.Equal(new[] { "Name2|SMS;E-mail|2", "Name3|----|3" },
                list.Items.Cast<ListViewItem>().Select(item => item.SubItems[1].Text + "|" + item.SubItems[3].Text + "|" + item.SubItems[6].Text));
            TestDatabase.Find<Button>(form, "butSelectAll").PerformClick();
            Assert.All(list.Items.Cast<ListViewItem>(), item => Assert.True(item.Checked));
            TestDatabase.Find<Button>(form, "butDeselectAll").PerformClick();
            Assert.All(list.Items.Cast<ListViewItem>(), item => Assert.False(item.Checked));

            // Checks only the third recipient, so adding returns just that one.
            list.Items[1].Checked = true;
            TestDatabase.Find<Button>(form, "butAddToGroup").PerformClick();

            Assert.Equal(new[] { none }, form.SelectedRecipients.Cast<RecipientData>());
            form.Close();
        }

        [Fact]
        public void WithNobodyToListOnlyCancelIsEnabled()
        {
            RecipientGroupData group = new RecipientGroupData();
            group.ID = 1;
            RecipientData data = Recipient(1, 1);
            // The sole recipient is already in group 1, leaving the list empty.
            ListRecipientsForm form = Show(new ArrayList { data }, new ArrayList { Link(group, data) });

            Assert.False(TestDatabase.Find<Button>(form, "butAddToGroup").Enabled);
            Assert.False(TestDatabase.Find<Button>(form, "butSelectAll").Enabled);
            Assert.False(TestDatabase.Find<Button>(form, "butDeselectAll").Enabled);
            Assert.True(TestDatabase.Find<Button>(form, "butCancel").Enabled);
            form.Close();
        }

        [Theory]
        [InlineData("English", "Name", "Select recipients", "Select all")]
        [InlineData("Slovak", "Meno", "Výber príjemcov", "Označiť všetko")]
        public void LanguageSettingChoosesTheTexts(string language, string column, string title, string selectAll)
        {
            // Edits the config of the assembly holding ListSMSControl, whose constructor reads
            // Language; the dialog's texts are checked too.
            Configuration config = ConfigurationManager.OpenExeConfiguration(typeof(ListSMSControl).Assembly.Location);
            config.AppSettings.Settings["Language"].Value = language;
            config.Save();
            try
            {
                ListRecipientsForm form = new ListRecipientsForm();
                // A new ListSMSControl is built after the setting is saved so its column header
                // follows the chosen language.
                Assert.Equal(column, TestDatabase.Find<ListView>(new ListSMSControl(), "smsListView").Columns[1].Text);
                Assert.Equal(title, form.Text);
                Assert.Equal(selectAll, TestDatabase.Find<Button>(form, "butSelectAll").Text);
            }
            finally
            {
                // Restores Slovak even when an assertion fails, since other tests expect the
                // Slovak texts.
                config.AppSettings.Settings["Language"].Value = "Slovak";
                config.Save();
            }
        }
    }
}
