/*
 * Checks what ListSMSControl lists for each kind of tree node, built on one database with rows of
 * every kind: group messages, user messages, received messages and a sorting pattern. Each test
 * sets the control up as MainForm does, then compares every row's cells joined with bars, the
 * detail pane after selecting a row, or the outcome of a failing database. Failures must leave the
 * list empty and add exactly one ErrorLog line.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SMSConfigurator.Tests
{
    public class ListSMSControlTests
    {
        /// <summary>
        /// One recipient whose bracketed, spaced phone number matches the digits-only numbers in
        /// the states; group states cover an SMS with a status, one with -1 and 1 in the fourth and
        /// seventh columns, e-mails with 0 and 1 in the seventh column and an SMS with NULL status
        /// and date; user states repeat that mix without the -1 case; received rows are inserted
        /// out of ID order and two start with Stav.
        /// </summary>
        const string Messages =
            "INSERT INTO RecipientsTbl VALUES (1, 'Ján', 'Novák', '(0905) 12 34', 'jan@example.com', 1);" +
            "INSERT INTO GroupSMSList VALUES (1, 1, 'Cvičenie');" +
            "INSERT INTO GroupSMSStates VALUES (1, '09051234', 1, 5, 'Doručená', '2026-12-01 10:05:00', 0, '2026-12-01 10:00:00');" +
            "INSERT INTO GroupSMSStates VALUES (1, '0911', 1, -1, '', '2026-12-01 10:05:00', 1, '2026-12-01 10:00:00');" +
            "INSERT INTO GroupSMSStates VALUES (1, 'jan@example.com', 2, 0, '', '2026-12-01 10:05:00', 0, '2026-12-01 10:00:00');" +
            "INSERT INTO GroupSMSStates VALUES (1, 'eva@example.com', 2, 0, '', '2026-12-01 10:05:00', 1, '2026-12-01 10:00:00');" +
            "INSERT INTO GroupSMSStates VALUES (1, '0912', 1, 6, NULL, NULL, 0, '2026-12-01 10:00:00');" +
            "INSERT INTO UserAccountsTbl VALUES (1, 'admin@example.com');" +
            "INSERT INTO SimpleSMSList VALUES (1, 1, '09051234', '', 'Ahoj');" +
            "INSERT INTO SimpleSMSList VALUES (2, 1, '', 'eva@example.com', 'Mail');" +
            "INSERT INTO SimpleSMSStates VALUES (1, 'PC', 1, 7, 'Doručená', '2026-12-02 09:00:00', 0, '2026-12-02 08:00:00');" +
            "INSERT INTO SimpleSMSStates VALUES (2, 'PC', 2, 0, '', '2026-12-02 09:00:00', 0, '2026-12-02 08:00:00');" +
            "INSERT INTO SimpleSMSStates VALUES (2, 'PC', 2, 0, '', '2026-12-02 09:00:00', 1, '2026-12-02 08:00:00');" +
            "INSERT INTO SimpleSMSStates VALUES (1, 'PC', 1, 8, NULL, NULL, 0, '2026-12-02 08:00:00');" +
            "INSERT INTO ReceivedSMSList VALUES (3, '0907', '2026-12-03 08:00:00', 1, 'Stav: OK');" +
            "INSERT INTO ReceivedSMSList VALUES (1, '0908', '2026-12-03 08:00:00', 1, 'Ďakujem');" +
            "INSERT INTO ReceivedSMSList VALUES (2, '0909', '2026-12-03 08:00:00', 1, 'Stav: zlý');";

        /// <summary>
        /// Formats with the current culture, as the control's date cells are expected to read.
        /// </summary>
        static string Date(string value)
        {
            return DateTime.Parse(value, CultureInfo.InvariantCulture).ToString();
        }

        /// <summary>
        /// Sets the control up as MainForm does when a tree node is selected.
        /// </summary>
        static ListSMSControl Load(OleDbConnection connection, string nodeName, string tag = null)
        {
            ListSMSControl control = new ListSMSControl();
            RecipientData recipient = new RecipientData();
            recipient.Name = "Ján";
            recipient.Surname = "Novák";
            recipient.PhoneNumber = "(0905) 12 34";
            control.DatabaseConnection = connection;
            control.SelectedNodeName = nodeName;
            TreeNode node = new TreeNode();
            node.Tag = tag;
            control.SelectedNode = node;
            control.RecipientsArray = new ArrayList { recipient };
            control.ReloadControl();
            return control;
        }

        /// <summary>
        /// Joins every cell of a row with a bar, so an empty cell shows as two bars side by side.
        /// </summary>
        static string[] Rows(ListSMSControl control)
        {
            return TestDatabase.Find<ListView>(control, "smsListView").Items.Cast<ListViewItem>()
                .Select(item => string.Join("|", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(sub => sub.Text))).ToArray();
        }

        [Fact]
        public void SentGroupSMSShowStatusErrorTextRecipientNameAndEmailResult()
        {
            string sms = Date("2026-12-01 10:05:00"), email = Date("2026-12-01 10:00:00");
            // SMS rows take the sixth column as date and the status text as result, with an error
            // text in place of the empty status for the -1 row; e-mail rows show the address as
            // name, the eighth column as date, and Success or Error from the seventh column;
            // unmatched numbers leave the name empty.
            Assert.Equal(new[] {
                "1|Ján Novák|SMS|09051234|" + sms + "|Doručená",
                "2||SMS|0911|" + sms + "|Vyskytla sa chyba počas odosielania SMS",
                "3|jan@example.com|E-mail|jan@example.com|" + email + "|Success",
                "4|eva@example.com|E-mail|eva@example.com|" + email + "|Error",
                "5||SMS|0912||" },
                Rows(Load(TestDatabase.Create(Messages), "Node_event_SMS")));
        }

        [Fact]
        public void SentUserSMSShowSenderPhoneAndEmailRowsShowAccount()
        {
            string sms = Date("2026-12-02 09:00:00"), email = Date("2026-12-02 08:00:00");
            // E-mail rows show the account address as sender and use Successfull and Error! as
            // results; SMS rows resolve the recipient's name from the list's number.
            Assert.Equal(new[] {
                "1|Ján Novák|SMS|09051234|" + sms + "|Doručená",
                "2|admin@example.com|E-mail|eva@example.com|" + email + "|Successfull",
                "3|admin@example.com|E-mail|eva@example.com|" + email + "|Error!",
                "4|Ján Novák|SMS|09051234||" },
                Rows(Load(TestDatabase.Create(Messages), "Node_user_SMS")));
        }

        [Fact]
        public void ReceivedSMSAreListedInIDOrder()
        {
            string date = Date("2026-12-03 08:00:00");
            // IDs 1, 2, 3 come out in that order although inserted as 3, 1, 2.
            Assert.Equal(new[] {
                "1|local phone number|SMS|0908|" + date + "|",
                "2|local phone number|SMS|0909|" + date + "|",
                "3|local phone number|SMS|0907|" + date + "|" },
                Rows(Load(TestDatabase.Create(Messages), "Node_received_SMS")));
        }

        [Fact]
        public void SortingListsOnlyMatchingSMSNumberedWithoutGaps()
        {
            string date = Date("2026-12-03 08:00:00");
            // Only texts starting with Stav match, IDs 2 and 3, and they are numbered 1 and 2.
            Assert.Equal(new[] {
                "1|local phone number|SMS|0909|" + date + "|",
                "2|local phone number|SMS|0907|" + date + "|" },
                Rows(Load(TestDatabase.Create(Messages), "Node_sorting_child_1", "^Stav")));
        }

        [Theory]
        [InlineData("Node_event_SMS", "Lokálne telefónne číslo", "09051234 (Ján Novák)", "Cvičenie")]
        [InlineData("Node_user_SMS", "Ján Novák", "09051234", "Ahoj")]
        [InlineData("Node_received_SMS", "0908", "Lokálne telefónne číslo", "Ďakujem")]
        [InlineData("Node_sorting_child_1", "0909", "Lokálne telefónne číslo", "Stav: zlý")]
        public void SelectingARowFillsTheDetailPane(string nodeName, string from, string to, string text)
        {
            // Every case passes the pattern; only the sorting node uses it, so the first row there
            // is the first Stav message.
            ListSMSControl control = Load(TestDatabase.Create(Messages), nodeName, "^Stav");
            Form form = new Form();
            form.Controls.Add(control);
            form.Show();
            ListView list = TestDatabase.Find<ListView>(control, "smsListView");

            list.Items[0].Selected = true;

            Assert.Equal(from, TestDatabase.Find<TextBox>(control, "fromPhoneNumber").Text);
            Assert.Equal(to, TestDatabase.Find<TextBox>(control, "toPhoneNumber").Text);
            Assert.Equal(list.Items[0].SubItems[4].Text, TestDatabase.Find<TextBox>(control, "dateSMS").Text);
            Assert.Equal(text, TestDatabase.Find<RichTextBox>(control, "smsTextView").Text);
            form.Close();
        }

        [Theory]
        [InlineData("no such file", "Node_received_SMS", null)]
        [InlineData("no tables", "Node_received_SMS", null)]
        [InlineData("schema", "Node_sorting_child_1", "[")]
        public void FailureLeavesTheListEmptyAndLogsOneLine(string database, string nodeName, string pattern)
        {
            // GetTempFileName creates an empty file: kept, it is a database with no tables;
            // deleted, opening fails; the schema case instead uses a full database with an
            // unparsable pattern.
            string path = Path.GetTempFileName();
            if (database == "no such file")
            {
                File.Delete(path);
            }
            OleDbConnection connection = database == "schema" ? TestDatabase.Create(Messages) : new OleDbConnection("Data Source=" + path);
            string log = Path.Combine(Path.GetDirectoryName(typeof(ErrorLog).Assembly.Location), "ErrorLog.txt");
            // The log is shared by all tests and runs, so only the growth by one line is checked.
            int lines = File.Exists(log) ? File.ReadAllLines(log).Length : 0;

            Assert.Empty(Rows(Load(connection, nodeName, pattern)));
            Assert.Equal(lines + 1, File.ReadAllLines(log).Length);
        }
    }
}
