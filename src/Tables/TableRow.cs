/// <summary>
/// Base for table rows: Load is left to each subclass, and GetId returns ID as the row's key.
/// </summary>
public abstract class TableRow : IDataUnit
{
    public int ID;

    public abstract void Load(string dataRow);

    public int GetId()
    {
        return ID;
    }
}
