/*
 * Holds a flag and a list of character units. The setter stores its own copy of the given list,
 * and a null value becomes an empty list, so the getter never returns null and later changes to
 * the passed list don't show here.
 */
using System.Collections.Generic;

public class KneadFaceData
{
    public bool m_IsKneadFace = false;

    private List<CharListUnit> m_KneadFaceMeshList = new List<CharListUnit>();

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

    public void ChangeRoleFaceMesh(int index)
    {
    }
}
