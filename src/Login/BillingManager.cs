// Stand-in for the channel billing SDK: no payment is ever made here.
public class BillingManager
{
    public void OppoPrintPoint(EOppoPrintType type)
    {
        ChanConnector.CustomizedEvent("Billing.OppoPrintPoint", type.ToString());
    }
}
