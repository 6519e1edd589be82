namespace SMSConfigurator
{
    /// <summary>
    /// One recipient of the recipient book (RecipientsTbl).
    /// </summary>
    public class RecipientData
    {
        public int ID;
        public int DeliveryMethod;
        public string Name;
        public string Surname;
        public string PhoneNumber;
        public string Email;
    }
}
