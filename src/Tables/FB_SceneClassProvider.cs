/// <summary>
/// Names the DataInstance store for scene class rows and adds no members.
/// </summary>
public class FB_SceneClassProvider : DataInstance<Shark.FB_SceneClass> { }
