/// <summary>
/// 创建角色：门派、性别、模型、动作与选角/创角镜头参数（Resources/Table/CreatePlayer.txt）
/// </summary>
public class FB_CreatePlayer : IDataUnit
{
    public int ID;
    public int MenPai;
    public int Sex;
    public int BloodPossessedModelId;
    public int BGMusic;
    public int ShowAniID;
    public float CharRotateY;
    public int LoginIdleAnimID;
    public string BloodCameraBlurAnim;
    public string CameraBlurAnima;
    public string CreateBloomColor;
    public string CamXueMaiBindPoint;
    public string CamBindPoint;
    public float CreateCameraOffsetX;
    public float CreateCameraOffsetY;
    public float CreateCameraOffsetZ;
    public float SelectFarCameraOffsetX;
    public float SelectFarCameraOffsetY;
    public float SelectFarCameraOffsetZ;
    public float CreateCameraRotateX;
    public float CreateCameraRotateY;
    public float CreateCameraRotateZ;
    public float SelectFarCameraRotateX;
    public float SelectFarCameraRotateY;
    public float SelectFarCameraRotateZ;
    public float SelectCloseCameraOffsetX;
    public float SelectCloseCameraOffsetY;
    public float SelectCloseCameraOffsetZ;
    public float SelectCloseCameraRotateX;
    public float SelectCloseCameraRotateY;
    public float SelectCloseCameraRotateZ;
    public float XueMaiCameraNearPosX;
    public float XueMaiCameraNearPosY;
    public float XueMaiCameraNearPosZ;
    public float XueMaiCameraNearRotoX;
    public float XueMaiCameraNearRotoY;
    public float XueMaiCameraNearRotoZ;
    public int CharModelID;
    public int WeapenModelID;

    public void Load(string dataRow)
    {
        string[] list = TableParser.Split(dataRow, 39);
        ID = TableParser.Int(list[0]);
        MenPai = TableParser.Int(list[1]);
        Sex = TableParser.Int(list[2]);
        BloodPossessedModelId = TableParser.Int(list[3]);
        BGMusic = TableParser.Int(list[4]);
        ShowAniID = TableParser.Int(list[5]);
        CharRotateY = TableParser.Float(list[6]);
        LoginIdleAnimID = TableParser.Int(list[7]);
        BloodCameraBlurAnim = list[8];
        CameraBlurAnima = list[9];
        CreateBloomColor = list[10];
        CamXueMaiBindPoint = list[11];
        CamBindPoint = list[12];
        CreateCameraOffsetX = TableParser.Float(list[13]);
        CreateCameraOffsetY = TableParser.Float(list[14]);
        CreateCameraOffsetZ = TableParser.Float(list[15]);
        SelectFarCameraOffsetX = TableParser.Float(list[16]);
        SelectFarCameraOffsetY = TableParser.Float(list[17]);
        SelectFarCameraOffsetZ = TableParser.Float(list[18]);
        CreateCameraRotateX = TableParser.Float(list[19]);
        CreateCameraRotateY = TableParser.Float(list[20]);
        CreateCameraRotateZ = TableParser.Float(list[21]);
        SelectFarCameraRotateX = TableParser.Float(list[22]);
        SelectFarCameraRotateY = TableParser.Float(list[23]);
        SelectFarCameraRotateZ = TableParser.Float(list[24]);
        SelectCloseCameraOffsetX = TableParser.Float(list[25]);
        SelectCloseCameraOffsetY = TableParser.Float(list[26]);
        SelectCloseCameraOffsetZ = TableParser.Float(list[27]);
        SelectCloseCameraRotateX = TableParser.Float(list[28]);
        SelectCloseCameraRotateY = TableParser.Float(list[29]);
        SelectCloseCameraRotateZ = TableParser.Float(list[30]);
        XueMaiCameraNearPosX = TableParser.Float(list[31]);
        XueMaiCameraNearPosY = TableParser.Float(list[32]);
        XueMaiCameraNearPosZ = TableParser.Float(list[33]);
        XueMaiCameraNearRotoX = TableParser.Float(list[34]);
        XueMaiCameraNearRotoY = TableParser.Float(list[35]);
        XueMaiCameraNearRotoZ = TableParser.Float(list[36]);
        CharModelID = TableParser.Int(list[37]);
        WeapenModelID = TableParser.Int(list[38]);
    }

    public int GetId()
    {
        return ID;
    }
}
