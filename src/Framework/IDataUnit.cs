/// <summary>
/// A table row that parses itself from one text line and gives its id.
/// </summary>
public interface IDataUnit
{
    void Load(string dataRow);

    int GetId();
}
