namespace SMSConfigurator
{
    /// <summary>
    /// One row of the message list shown by ListSMSControl.
    /// </summary>
    public class SMSData
    {
        public int ID;
        public int SMSTextID;
        public int DeliveryMethod;
        public int ListItemIndex;
        public string Name;
        public string PhoneNumber;
        public string Email;
        public string Date;
        public string Result;
    }
}
