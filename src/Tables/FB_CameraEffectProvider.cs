/// <summary>
/// Names the DataInstance store for camera effect rows and adds no members.
/// </summary>
public class FB_CameraEffectProvider : DataInstance<FB_CameraEffect> { }
