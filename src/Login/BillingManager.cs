// Stand-in for the channel billing SDK: no payment is ever made here; it records the print points
// the game reports.
using System.Collections.Generic;

public class BillingManager
{
    public readonly List<EOppoPrintType> PrintPoints = new List<EOppoPrintType>();

    public void OppoPrintPoint(EOppoPrintType type)
    {
        PrintPoints.Add(type);
        ChanConnector.CustomizedEvent("Billing.OppoPrintPoint", type.ToString());
    }
}
