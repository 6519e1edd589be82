namespace SMSConfigurator
{
    /// <summary>
    /// Links one recipient to one recipient group.
    /// </summary>
    public class EventUsers
    {
        public RecipientGroupData RecipientGroup;
        public RecipientData RecipientData;
    }
}
