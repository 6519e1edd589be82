/*
 * Loads sent and received message records from an OLE DB database into a details list view and
 * shows the full text and addresses of the row the user selects. The host sets the connection, the
 * selected node name, the selected node and the recipient list through write-only properties, then
 * calls ReloadControl. ReloadControl clears everything and dispatches on the node name to one
 * loader, which fills smsDataArray with SMSData entries and calls fillSMSListView. Selecting a row
 * maps the row index back into smsDataArray and calls getSMSText, which runs a second query for
 * the message body. Each database method opens and closes the shared connection itself, so the
 * connection must be closed whenever one of them starts.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Collections;
using System.Configuration;
using System.Reflection;
using System.Threading;
using System.Globalization;
using System.Text.RegularExpressions;


namespace SMSConfigurator
{
    public partial class ListSMSControl : UserControl
    {
        /// <summary>
        /// The UI culture is switched before InitializeComponent so that the ApplyResources calls
        /// pick up the localized resources. The Language setting is read only when the config has
        /// at least one app setting, and its value is used as a key into a two-entry table of
        /// "Slovak" and "English".
        /// </summary>
        public ListSMSControl()
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(Assembly.GetExecutingAssembly().Location);
            if (config.AppSettings.Settings.Count > 0)
            {
                Hashtable cultureTable = new Hashtable();
                cultureTable.Add("Slovak", new CultureInfo("sk"));
                cultureTable.Add("English", new CultureInfo("en"));

                string language = config.AppSettings.Settings["Language"].Value;
                Thread.CurrentThread.CurrentUICulture = (CultureInfo)cultureTable[language];
            }

            InitializeComponent();
        }



        #region Public methods
        /// <summary>
        /// These setters are write-only and feed the fields the loaders read, so they have to be
        /// set before ReloadControl is called. The connection is opened and closed per query, never
        /// kept open.
        /// </summary>
        public OleDbConnection DatabaseConnection
        {
            set { oleDbConnection = value; }
        }

        public string SelectedNodeName
        {
            set { selectedNodeName = value; }
        }

        /// <summary>
        /// Replaces the list that getRecipientName scans; each element is cast to RecipientData
        /// during the scan.
        /// </summary>
        public ArrayList RecipientsArray
        {
            set { recipientsArray = value; }
        }

        public TreeNode SelectedNode
        {
            set { _selectedNode = value; }
        }
        #endregion

        #region Get List of SMS

        /// <summary>
        /// Reads one row per recipient state of group messages, joined to the group list for the
        /// message record. ID is a 1-based running counter in read order, not a database key;
        /// SMSTextID keeps recordID so getSMSText can fetch the body later. Rows whose delivery
        /// method is neither SMS nor EMAIL keep a null Name, Date and Result.
        /// </summary>
        private void getListOfSendEventSMS()
        {
            try
            {
                string query = "SELECT GroupSMSList.recGroupID, GroupSMSStates.usPhoneNumber, GroupSMSStates.smsDeliveryTimestamp, GroupSMSList.egSMSText, GroupSMSStates.recordID, GroupSMSStates.smsDeliveryStatus, GroupSMSStates.smsMsgRef, GroupSMSStates.smsDeliveryMethod, GroupSMSStates.smsState, GroupSMSStates.smsTimestamp FROM GroupSMSStates INNER JOIN GroupSMSList ON GroupSMSStates.recordID = GroupSMSList.ID";
                OleDbCommand cmd = new OleDbCommand(query, oleDbConnection);
                oleDbConnection.Open();
                OleDbDataReader reader = cmd.ExecuteReader();
                int i = 1;

                while (reader.Read())
                {
                    int groupID = reader.GetInt32(reader.GetOrdinal("recGroupID"));

                    SMSData dataSMS = new SMSData();
                    dataSMS.ID = i;
                    dataSMS.DeliveryMethod = Convert.ToInt32(reader.GetValue(reader.GetOrdinal("smsDeliveryMethod")));
                    dataSMS.PhoneNumber = reader.GetValue(reader.GetOrdinal("usPhoneNumber")).ToString();
                    dataSMS.SMSTextID = reader.GetInt32(reader.GetOrdinal("recordID"));
                    // For SMS rows the display name comes from the recipient list, and the date is
                    // the delivery timestamp.
                    if (dataSMS.DeliveryMethod == (int)EnumSMSDeliveryMethod.SMS)
                    {
                        dataSMS.Name = getRecipientName(dataSMS.PhoneNumber);
                        dataSMS.Date = reader.GetValue(reader.GetOrdinal("smsDeliveryTimestamp")).ToString();
                        // An smsMsgRef of -1 or below is shown as the localized send-error text;
                        // otherwise the stored delivery status is shown as is.
                        if (reader.GetInt32(reader.GetOrdinal("smsMsgRef")) > -1)
                        {
                            dataSMS.Result = reader.GetValue(reader.GetOrdinal("smsDeliveryStatus")).ToString();
                        }
                        else
                        {
                            dataSMS.Result = Properties.Resources.text_error_sending_sms;
                        }
                    }
                    else if (dataSMS.DeliveryMethod == (int)EnumSMSDeliveryMethod.EMAIL)
                    {
                        // For e-mail rows the phone-number column holds the address, so it doubles
                        // as the display name, and the date is the state timestamp.
                        dataSMS.Name = dataSMS.PhoneNumber;
                        dataSMS.Date = reader.GetValue(reader.GetOrdinal("smsTimestamp")).ToString();
                        // An smsState of 0 is shown as "Success"; any other value is shown as
                        // "Error".
                        if (Convert.ToInt32(reader.GetValue(reader.GetOrdinal("smsState"))) == 0)
                        {
                            dataSMS.Result = "Success";
                        }
                        else
                        {
                            dataSMS.Result = "Error";
                        }
                    }

                    smsDataArray.Add(dataSMS);
                    i++;
                }
            }
            catch (OleDbException sqlEx)
            {
                ErrorLog.Add("ListSMSControl", "getListOfSendEventSMS", sqlEx);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                ErrorLog.Add("ListSMSControl", "getListOfSendEventSMS", ex.Message);
            }
            finally
            {
                // Closing here runs on success and after any caught exception, so the connection
                // is closed again before the next query opens it.
                if (oleDbConnection != null)
                {
                    oleDbConnection.Close();
                }
            }
            
            // Called after the finally block, so the list view is filled even when reading failed
            // part way, showing the rows read up to that point.
            fillSMSListView();
        }

        /// <summary>
        /// Reads user-sent messages through a double join: states to their message record, and the
        /// record's userID to the user account. Unlike the event loader, fillSMSListView runs
        /// inside the try, so an exception leaves the list view empty. The e-mail result strings
        /// here are "Successfull" and "Error!", which differ from the event loader's.
        /// </summary>
        private void getListOfSendUserSMS()
        {
            try
            {
                string query = "SELECT SimpleSMSStates.usComputerName, SimpleSMSList.usSenderPhone, SimpleSMSList.usRecipientEmail, SimpleSMSStates.recordID, SimpleSMSStates.smsMsgRef, SimpleSMSStates.smsDeliveryStatus, SimpleSMSStates.smsDeliveryTimestamp, SimpleSMSStates.smsDeliveryMethod, SimpleSMSStates.smsState, SimpleSMSStates.smsTimestamp, UserAccountsTbl.usEmail FROM (SimpleSMSList INNER JOIN SimpleSMSStates ON SimpleSMSList.ID = SimpleSMSStates.recordID) INNER JOIN UserAccountsTbl ON SimpleSMSList.userID = UserAccountsTbl.ID";
                OleDbCommand cmd = new OleDbCommand(query, oleDbConnection);
                oleDbConnection.Open();
                OleDbDataReader reader = cmd.ExecuteReader();
                int i = 1;

                while (reader.Read())
                {
                    SMSData dataSMS = new SMSData();
                    dataSMS.ID = i;
                    dataSMS.DeliveryMethod = Convert.ToInt32(reader.GetValue(reader.GetOrdinal("smsDeliveryMethod")));
                    dataSMS.SMSTextID = reader.GetInt32(reader.GetOrdinal("recordID"));
                    if (dataSMS.DeliveryMethod == (int)EnumSMSDeliveryMethod.SMS)
                    {
                        // For SMS rows the number shown is the sender phone stored on the message
                        // record, looked up in the recipient list for a name.
                        dataSMS.PhoneNumber = reader.GetValue(reader.GetOrdinal("usSenderPhone")).ToString();
                        dataSMS.Date = reader.GetValue(reader.GetOrdinal("smsDeliveryTimestamp")).ToString();
                        dataSMS.Name = getRecipientName(dataSMS.PhoneNumber);
                        if (reader.GetInt32(reader.GetOrdinal("smsMsgRef")) > -1)
                        {
                            dataSMS.Result = reader.GetValue(reader.GetOrdinal("smsDeliveryStatus")).ToString();
                        }
                        else
                        {
                            dataSMS.Result = Properties.Resources.text_error_sending_sms;
                        }
                    }
                    else if (dataSMS.DeliveryMethod == (int)EnumSMSDeliveryMethod.EMAIL)
                    {
                        // For e-mail rows the recipient address is copied into PhoneNumber so
                        // fillSMSListView shows it in the number column. Name takes the account
                        // e-mail, which the selection handler shows as the sender.
                        dataSMS.Email = reader.GetValue(reader.GetOrdinal("usRecipientEmail")).ToString();
                        dataSMS.Date = reader.GetValue(reader.GetOrdinal("smsTimestamp")).ToString();
                        dataSMS.PhoneNumber = dataSMS.Email;
                        dataSMS.Name = reader.GetValue(reader.GetOrdinal("usEmail")).ToString();
                        if (Convert.ToInt32(reader.GetValue(reader.GetOrdinal("smsState"))) == 0)
                        {
                            dataSMS.Result = "Successfull";
                        }
                        else
                        {
                            dataSMS.Result = "Error!";
                        }
                    }
                    smsDataArray.Add(dataSMS);
                    i++;
                }
                fillSMSListView();
            }
            catch (OleDbException sqlEx)
            {
                ErrorLog.Add("ListSMSControl", "getListOfSendUserSMS", sqlEx);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                ErrorLog.Add("ListSMSControl", "getListOfSendUserSMS", ex.Message);
            }
            finally
            {
                if (oleDbConnection != null)
                {
                    oleDbConnection.Close();
                }
            }
        }

        /// <summary>
        /// Lists every received message ordered by ID. The name is a fixed literal and Result is
        /// never set, so the result column stays empty.
        /// </summary>
        private void getListOfReceivedSMS()
        {
            try
            {
                string query = "SELECT * FROM ReceivedSMSList ORDER BY ID";
                OleDbCommand cmd = new OleDbCommand(query, oleDbConnection);
                oleDbConnection.Open();
                OleDbDataReader reader = cmd.ExecuteReader();
                int i = 1;

                while (reader.Read())
                {
                    SMSData dataSMS = new SMSData();
                    dataSMS.ID = i;
                    dataSMS.Name = "local phone number";
                    dataSMS.PhoneNumber = reader.GetValue(reader.GetOrdinal("recSenderPhoneNumber")).ToString();
                    dataSMS.Date = reader.GetValue(reader.GetOrdinal("recSendTimeStamp")).ToString();
                    dataSMS.SMSTextID = reader.GetInt32(reader.GetOrdinal("ID"));
                    dataSMS.DeliveryMethod = Convert.ToInt32(reader.GetValue(reader.GetOrdinal("smsDeliveryMethod")));
                    smsDataArray.Add(dataSMS);
                    i++;
                }
                fillSMSListView();
            }
            catch (OleDbException sqlEx)
            {
                ErrorLog.Add("ListSMSControl", "getListOfReceivedSMS", sqlEx);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                ErrorLog.Add("ListSMSControl", "getListOfReceivedSMS", ex.Message);
            }
            finally
            {
                if (oleDbConnection != null)
                {
                    oleDbConnection.Close();
                }
            }
        }

        /// <summary>
        /// definition is used as a regular expression pattern and matched against each received
        /// text; an invalid pattern throws inside the loop and is only logged, leaving the list
        /// empty. The counter advances only on a match, so shown IDs stay consecutive. For example,
        /// texts "A1", "B2", "A3" with the pattern "^A" give list IDs 1 and 2, pointing at the
        /// first and third database rows.
        /// </summary>
        protected void GetListOfSortingSMS(string definition)
        {
            try
            {
                string query = "SELECT * FROM ReceivedSMSList ORDER BY ID";
                OleDbCommand cmd = new OleDbCommand(query, oleDbConnection);
                oleDbConnection.Open();
                OleDbDataReader reader = cmd.ExecuteReader();
                int i = 1;

                while (reader.Read())
                {
                    string SMStext = reader.GetValue(reader.GetOrdinal("recSMSText")).ToString();
                    Regex MyRegex = new Regex(definition);
                    if (MyRegex.IsMatch(SMStext))
                    {
                        SMSData dataSMS = new SMSData();
                        dataSMS.ID = i;
                        dataSMS.Name = "local phone number";
                        dataSMS.PhoneNumber = reader.GetValue(reader.GetOrdinal("recSenderPhoneNumber")).ToString();
                        dataSMS.Date = reader.GetValue(reader.GetOrdinal("recSendTimeStamp")).ToString();
                        dataSMS.SMSTextID = reader.GetInt32(reader.GetOrdinal("ID"));
                        dataSMS.DeliveryMethod = Convert.ToInt32(reader.GetValue(reader.GetOrdinal("smsDeliveryMethod")));
                        smsDataArray.Add(dataSMS);
                        i++;
                    }
                }
                fillSMSListView();
            }
            catch (OleDbException sqlEx)
            {
                ErrorLog.Add("ListSMSControl", "GetListOfSortingSMS", sqlEx);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                ErrorLog.Add("ListSMSControl", "GetListOfSortingSMS", ex.Message);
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

        #region ListView

        /// <summary>
        /// Appends one row per SMSData in the column order index, name, method, number, date,
        /// result, matching the designer's column order. It does not clear the list view;
        /// ReloadControl does that first.
        /// </summary>
        protected void fillSMSListView()
        {
            try
            {
                ListViewItem item;
                foreach (SMSData data in smsDataArray)
                {
                    item = new ListViewItem();
                    item.Text = data.ID.ToString();
                    item.SubItems.Add(data.Name);
                    // A delivery method outside these four cases adds no method or number cells,
                    // so date and result land one and two columns to the left.
                    switch (data.DeliveryMethod)
                    {
                        case (int)EnumSMSDeliveryMethod.NONE:
                            item.SubItems.Add("----");
                            item.SubItems.Add("----");
                            break;
                        case (int)EnumSMSDeliveryMethod.SMS:
                            item.SubItems.Add("SMS");
                            item.SubItems.Add(data.PhoneNumber);
                            break;
                        case (int)EnumSMSDeliveryMethod.EMAIL:
                            item.SubItems.Add("E-mail");
                            item.SubItems.Add(data.PhoneNumber);
                            break;
                        case (int)EnumSMSDeliveryMethod.SMS_EMAIL:
                            item.SubItems.Add("SMS;E-mail");
                            item.SubItems.Add("----");
                            break;
                    }
                    item.SubItems.Add(data.Date);
                    item.SubItems.Add(data.Result);
                    // Items are added in the same order as smsDataArray, which is what lets the
                    // selection handler use the row index as an array index.
                    data.ListItemIndex = smsListView.Items.Add(item).Index;
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Add("ListSMSControl", "fillSMSListView", ex.Message);
            }
        }
        #endregion

        #region Show SMSText

        /// <summary>
        /// Returns "Name Surname" for the first recipient whose stored number, after normalizing,
        /// equals phoneNumber exactly; otherwise "". Only the stored number is normalized: spaces
        /// are always removed, and parentheses only when both are present. For example, "(0905) 123
        /// 456" becomes "0905123456" and matches only that exact string. An exception during the
        /// scan is logged and still returns "".
        /// </summary>
        private string getRecipientName(string phoneNumber)
        {
            String recipientName = "";
            try
            {
                String dbPhoneNumber;
                foreach (RecipientData dataRecipient in recipientsArray)
                {
                    dbPhoneNumber = dataRecipient.PhoneNumber;
                    dbPhoneNumber = dbPhoneNumber.Replace(" ", "");
                    if (dbPhoneNumber.Contains("(") && dbPhoneNumber.Contains(")"))
                    {
                        dbPhoneNumber = dbPhoneNumber.Replace("(", "");
                        dbPhoneNumber = dbPhoneNumber.Replace(")", "");
                    }
                    if (dbPhoneNumber == phoneNumber)
                    {
                        recipientName = String.Format("{0} {1}", dataRecipient.Name, dataRecipient.Surname);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Add("ListSMSControl", "getRecipientName", ex.Message);
            }
            return recipientName;
        }

        /// <summary>
        /// smsIndex is the record ID saved in SMSTextID, not the list position. It is formatted
        /// from an int, so the query text can only contain digits. The node name picks the table
        /// and the text column to read.
        /// </summary>
        protected void getSMSText(int smsIndex)
        {
            string fieldName = string.Empty;
            try
            {
                OleDbCommand cmd = oleDbConnection.CreateCommand();
                switch (selectedNodeName)
                {
                    case "Node_event_SMS":
                        cmd.CommandText = String.Format("SELECT * FROM GroupSMSList WHERE ID={0}", smsIndex.ToString());
                        fieldName = "egSMSText";
                        break;
                    case "Node_user_SMS":
                        cmd.CommandText = String.Format("SELECT * FROM SimpleSMSList WHERE ID={0}", smsIndex.ToString());
                        fieldName = "usSMSText";
                        break;
                    case "Node_received_SMS":
                        cmd.CommandText = String.Format("SELECT * FROM ReceivedSMSList WHERE ID={0}", smsIndex.ToString());
                        fieldName = "recSMSText";
                        break;
                }

                //if selected node is child node of Node_sorting...
                if(fieldName == string.Empty)
                {
                    if (selectedNodeName.IndexOf("Node_sorting_child_") > -1)
                    {
                        cmd.CommandText = String.Format("SELECT * FROM ReceivedSMSList WHERE ID={0}", smsIndex.ToString());
                        fieldName = "recSMSText";
                    }
                    else 
                    {
                        return;
                    }
                }

                oleDbConnection.Open();
                OleDbDataReader reader = cmd.ExecuteReader();
                // When several rows come back, the text of the last one stays in the view. When
                // none do, the previous text remains, unless ReloadControl has cleared it.
                while (reader.Read())
                {
                    smsTextView.Text = reader.GetValue(reader.GetOrdinal(fieldName)).ToString();
                }
            }
            catch (OleDbException sqlEx)
            {
                ErrorLog.Add("ListSMSControl", "getSMSText", sqlEx);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                ErrorLog.Add("ListSMSControl", "getSMSText", ex.Message);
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

        /// <summary>
        /// ItemSelectionChanged is raised for both selecting and deselecting, so a change of
        /// selection runs this twice and the last call decides what is shown. The index goes
        /// straight into smsDataArray because fillSMSListView adds rows in array order.
        /// </summary>
        private void smsListView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            try
            {
                if (smsDataArray.Count == 0)
                {
                    return;
                }
                int index = e.ItemIndex;
                // An index at or past the end is pulled back by one. For example, with 3 entries,
                // index 3 becomes 2.
                if (index >= smsDataArray.Count)
                {
                    index--;
                }
                SMSData dataSMS = (SMSData)smsDataArray[index];
                if (dataSMS == null)
                {
                    return;
                }

                // These defaults treat the row as received (from the row's number to the local
                // phone). Sorting child nodes fall through the switch and keep them.
                toPhoneNumber.Text = Properties.Resources.text_local_phone_number;
                fromPhoneNumber.Text = dataSMS.PhoneNumber;

                switch (selectedNodeName)
                {
                    case "Node_event_SMS":
                        fromPhoneNumber.Text = Properties.Resources.text_local_phone_number;
                        toPhoneNumber.Text = dataSMS.PhoneNumber;
                        // The recipient name is appended only when the lookup found one. For
                        // example, "0905123456" with a name shows as "0905123456 (Name Surname)".
                        if(dataSMS.Name!=null && dataSMS.Name.Length>0)
                            toPhoneNumber.Text+=" ("+dataSMS.Name+")";
                        break;
                    case "Node_user_SMS":
                        // For user messages, Name holds the account e-mail, shown as the sender.
                        fromPhoneNumber.Text = dataSMS.Name;
                        toPhoneNumber.Text = dataSMS.PhoneNumber;
                        break;
                    case "Node_received_SMS":
                        toPhoneNumber.Text = Properties.Resources.text_local_phone_number;
                        fromPhoneNumber.Text = dataSMS.PhoneNumber;
                        break;
                }

                dateSMS.Text = dataSMS.Date;
                getSMSText(dataSMS.SMSTextID);
            }
            catch (Exception ex)
            {
                ErrorLog.Add("ListSMSControl", "smsListView_ItemSelectionChanged", ex.Message);
            }
        }
        #endregion

        #region Reload ListView

        /// <summary>
        /// Clears the data array, the list view and the detail fields before loading, so the
        /// loaders append to empty collections and no stale text stays visible.
        /// </summary>
        public void ReloadControl()
        {
            try
            {
                smsDataArray.Clear();
                smsListView.Items.Clear();

                toPhoneNumber.Text = string.Empty;
                fromPhoneNumber.Text = string.Empty;
                dateSMS.Text = string.Empty;
                smsTextView.Text = string.Empty;


                switch (selectedNodeName)
                {
                    case "Node_event_SMS":
                        getListOfSendEventSMS();
                        break;

                    case "Node_user_SMS":
                        getListOfSendUserSMS();
                        break;

                    case "Node_received_SMS":
                        getListOfReceivedSMS();
                        break;

                    default:
                        // Sorting child nodes use the selected node's Tag text as the regex
                        // pattern for GetListOfSortingSMS. A null node name makes IndexOf throw,
                        // which the catch below logs, leaving the control empty.
                        if (selectedNodeName.IndexOf("Node_sorting_child") > -1)
                        {
                            GetListOfSortingSMS(_selectedNode.Tag.ToString());
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Add("ListSMSControl", "ReloadControl", ex.Message);
            }
        }
        #endregion
    }
}
