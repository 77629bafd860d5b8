namespace u3dEngine
{
    // Scene helpers GameManager creates once in Awake; no caller uses them yet.
    public class PhysicHelper { }

    public class NavHelper { }

    public class SceneHelper { }

    /// <summary>
    /// Mesh helper kept in GameManager.m_MeshCtrHelpers.
    /// </summary>
    public class MeshControlHelper { }
}
