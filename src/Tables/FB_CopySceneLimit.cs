namespace Shark
{
    // CoolDownTimeMDID is an EMissionDataId (-1 = no cooldown); CoolDownTime is in seconds.
    public class FB_CopySceneLimit : TableRow
    {
        public int CoolDownTimeMDID;
        public int CoolDownTime;

        public override void Load(string dataRow)
        {
            string[] list = TableParser.Split(dataRow, 3);
            ID = TableParser.Int(list[0]);
            CoolDownTimeMDID = TableParser.Int(list[1]);
            CoolDownTime = TableParser.Int(list[2]);
        }
    }
}
