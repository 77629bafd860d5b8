/*
 * Four engine helper classes in u3dEngine, none with any members.
 */
namespace u3dEngine
{
    public class PhysicHelper { }

    public class NavHelper { }

    public class SceneHelper { }

    public class MeshControlHelper { }
}
