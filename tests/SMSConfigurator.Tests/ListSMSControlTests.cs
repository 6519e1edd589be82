using System.Windows.Forms;
using Xunit;

namespace SMSConfigurator.Tests
{
    public class ListSMSControlTests
    {
        [Fact]
        public void ReceivedNodeListsEveryReceivedMessage()
        {
            ListSMSControl control = new ListSMSControl();
            control.DatabaseConnection = TestDatabase.Create(
                "INSERT INTO ReceivedSMSList VALUES (1, '0905111222', '2026-12-01 10:00:00', 1, 'Hello');" +
                "INSERT INTO ReceivedSMSList VALUES (2, '0905333444', '2026-12-02 11:00:00', 1, 'World');");
            control.SelectedNodeName = "Node_received_SMS";

            control.ReloadControl();

            ListView list = TestDatabase.Find<ListView>(control, "smsListView");
            Assert.Equal(2, list.Items.Count);
            Assert.Equal("0905111222", list.Items[0].SubItems[3].Text);
            Assert.Equal("0905333444", list.Items[1].SubItems[3].Text);
        }
    }
}
