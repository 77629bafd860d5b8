/*
 * A scene row in four columns: the id, a scene id, a scene type and a float WaitMoment.
 */
namespace Shark
{
    public class FB_SceneClass : TableRow
    {
        public int SceneID;
        public int Type;
        public float WaitMoment;

        public override void Load(string dataRow)
        {
            string[] list = TableParser.Split(dataRow, 4);
            ID = TableParser.Int(list[0]);
            SceneID = TableParser.Int(list[1]);
            Type = TableParser.Int(list[2]);
            WaitMoment = TableParser.Float(list[3]);
        }
    }
}
