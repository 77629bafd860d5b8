/// <summary>
/// Names the DataInstance store for copy scene limit rows and adds no members.
/// </summary>
public class FB_CopySceneLimitProvider : DataInstance<Shark.FB_CopySceneLimit> { }
