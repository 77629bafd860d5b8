using System;

public class Tab_gonggao : IDataUnit
{
    /// <summary>
    /// ID 
    /// </summary>
    public int ID;

    /// <summary>
    /// 标题 
    /// </summary>
    public string Name;

    /// <summary>
    /// 右边标题
    /// </summary>
    public string RightTitle;

    /// <summary>
    /// 内容 
    /// </summary>
    public string Content;

    /// <summary>
    /// 签名名称
    /// </summary>
    public string SignatureName;

    /// <summary>
    /// 签名日期 
    /// </summary>
    public string SignatureDate;

    /// <summary>
    /// 是否显示签名 
    /// </summary>
    public bool SignatureVisible;


    /// <summary>
    /// Expects at least seven tab-separated columns in a fixed order; fewer throws IndexOutOfRange
    /// and a non-numeric first column throws FormatException.
    /// </summary>
    public void Load(string dataRow)
    {
        string[] list = dataRow.Split('\t');
        ID = Int32.Parse(list[0]);
        Name = list[1];
        RightTitle = list[2];
        Content = list[3];
        SignatureName = list[4];
        SignatureDate = list[5];
        // Any casing of "true" counts as true; every other value, including empty, is false.
        SignatureVisible = list[6].ToUpper().Equals("TRUE");
    }

    public int GetId()
    {
        return ID;
    }
}
