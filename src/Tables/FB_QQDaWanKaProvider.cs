/// <summary>
/// Names the DataInstance store for these level rows and adds no members.
/// </summary>
public class FB_QQDaWanKaProvider : DataInstance<FB_QQDaWanKa> { }
