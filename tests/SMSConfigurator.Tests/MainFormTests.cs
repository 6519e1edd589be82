/*
 * Runs MainForm against a database file written into a new temporary folder that becomes the
 * working directory, then checks the sorting and group nodes and the first row shown for the
 * group-messages node.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace SMSConfigurator.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void BuildsTreeAndListsGroupSMSWithRecipientName()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            TestDatabase.Create(
                "INSERT INTO RecipientsTbl VALUES (1, 'Ján', 'Novák', '(0905) 12 34 56', 'jan@example.com', 1);" +
                "INSERT INTO RecipientGroupsTbl VALUES (1, 'Hasiči');" +
                "INSERT INTO SortingTbl VALUES (7, 'Stav', '^Stav');" +
                "INSERT INTO GroupSMSList VALUES (1, 1, 'Cvičenie');" +
                "INSERT INTO GroupSMSStates VALUES (1, '0905123456', 1, 5, 'Doručená', '2026-12-01 10:05:00', 0, '2026-12-01 10:00:00');",
                Path.Combine(folder, "SMSDatabase.db"));
            Environment.CurrentDirectory = folder;

            MainForm form = new MainForm();
            form.Show();
            TreeView tree = TestDatabase.Find<TreeView>(form, "treeView1");
            // Sorting ID 7 gives the node key Node_sorting_child_7, and the pattern is its Tag.
            Assert.Equal("Stav", tree.Nodes["Node_sorting"].Nodes["Node_sorting_child_7"].Text);
            Assert.Equal("^Stav", tree.Nodes["Node_sorting"].Nodes["Node_sorting_child_7"].Tag);
            Assert.Equal(1, ((RecipientGroupData)tree.Nodes["Node_groups"].Nodes[0].Tag).ID);

            // Setting SelectedNode raises AfterSelect, which reloads the message list.
            tree.SelectedNode = tree.Nodes["Node_event_SMS"];

            ListViewItem row = TestDatabase.Find<ListView>(form, "smsListView").Items[0];
            // The name appears although the stored phone number has brackets and spaces while the
            // state's number has digits only.
            Assert.Equal("Ján Novák", row.SubItems[1].Text);
            Assert.Equal("0905123456", row.SubItems[3].Text);
            Assert.Equal("Doručená", row.SubItems[5].Text);
            form.Close();
        }
    }
}
