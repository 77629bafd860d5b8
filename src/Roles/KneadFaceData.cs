using System.Collections.Generic;

/// <summary>
/// 捏脸数据：选角界面的角色列表和当前显示脸型的角色
/// </summary>
public class KneadFaceData
{
    public bool m_IsKneadFace = false;

    private List<CharListUnit> m_KneadFaceMeshList = new List<CharListUnit>();
    private CharListUnit m_CurFaceRole;
    private int m_CurFaceIndex = -1;

    public List<CharListUnit> SetKneadFaceMeshList
    {
        set
        {
            m_KneadFaceMeshList = value != null ? new List<CharListUnit>(value) : new List<CharListUnit>();
        }
    }

    public List<CharListUnit> GetKneadFaceMeshList
    {
        get { return m_KneadFaceMeshList; }
    }

    /// <summary>
    /// 当前脸型所属的角色；空位或越界时为 null
    /// </summary>
    public CharListUnit CurFaceRole
    {
        get { return m_CurFaceRole; }
    }

    public int CurFaceIndex
    {
        get { return m_CurFaceIndex; }
    }

    /// <summary>
    /// Switches the face shown to that of the role in the given slot. An empty slot shows the
    /// default face (no role).
    /// </summary>
    public void ChangeRoleFaceMesh(int index)
    {
        m_CurFaceIndex = index;
        if (index >= 0 && index < m_KneadFaceMeshList.Count)
        {
            m_CurFaceRole = m_KneadFaceMeshList[index];
        }
        else
        {
            m_CurFaceRole = null;
        }
    }
}
