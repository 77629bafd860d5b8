/*
 * Serialises each dot to JSON, keeps it in Records and forwards it to the channel SDK as an event
 * argument.
 */
using System.Collections.Generic;
using LitJson;

public static class SdkEvent
{
    public static readonly List<string> Records = new List<string>();

    public static void Dot(JsonData data)
    {
        string json = data.ToJson();
        Records.Add(json);
        ChanConnector.CustomizedEvent("SdkEvent.Dot", json);
    }
}
