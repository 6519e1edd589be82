/*
 * Delivery channels of a recipient; SMS_EMAIL is SMS plus EMAIL, 1 + 2.
 */
namespace SMSConfigurator
{
    public enum EnumSMSDeliveryMethod
    {
        NONE = 0,
        SMS = 1,
        EMAIL = 2,
        SMS_EMAIL = 3
    }
}
