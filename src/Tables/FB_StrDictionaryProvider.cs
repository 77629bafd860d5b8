/// <summary>
/// Names the DataInstance store for string table rows and adds no members.
/// </summary>
public class FB_StrDictionaryProvider : DataInstance<FB_StrDictionary> { }
