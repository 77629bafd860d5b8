namespace Shark
{
    /// <summary>
    /// 副本限制：冷却用的任务数据 id（-1 = 无冷却）与冷却秒数（Resources/Table/CopySceneLimit.txt）
    /// </summary>
    public class FB_CopySceneLimit : IDataUnit
    {
        public int ID;
        public int CoolDownTimeMDID;
        public int CoolDownTime;

        public void Load(string dataRow)
        {
            string[] list = TableParser.Split(dataRow, 3);
            ID = TableParser.Int(list[0]);
            CoolDownTimeMDID = TableParser.Int(list[1]);
            CoolDownTime = TableParser.Int(list[2]);
        }

        public int GetId()
        {
            return ID;
        }
    }
}
