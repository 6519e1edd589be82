namespace SMSConfigurator
{
    /// <summary>
    /// One recipient group (RecipientGroupsTbl).
    /// </summary>
    public class RecipientGroupData
    {
        public int ID;
        public string Name;
    }
}
