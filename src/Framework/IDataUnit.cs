/// <summary>
/// One row of a tab-separated table: fills itself from the row text and names its key.
/// </summary>
public interface IDataUnit
{
    void Load(string dataRow);

    int GetId();
}
