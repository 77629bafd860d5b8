namespace Shark
{
    /// <summary>
    /// 场景：场景 id、类型（ESceneType）与省电等待秒数（Resources/Table/SceneClass.txt）
    /// </summary>
    public class FB_SceneClass : IDataUnit
    {
        public int ID;
        public int SceneID;
        public int Type;
        public float WaitMoment;

        public void Load(string dataRow)
        {
            string[] list = TableParser.Split(dataRow, 4);
            ID = TableParser.Int(list[0]);
            SceneID = TableParser.Int(list[1]);
            Type = TableParser.Int(list[2]);
            WaitMoment = TableParser.Float(list[3]);
        }

        public int GetId()
        {
            return ID;
        }
    }
}
