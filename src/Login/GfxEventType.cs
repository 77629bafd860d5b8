/// <summary>
/// Keys for GfxEventManager; GameLauncher toggles IsLoginShown on GsEnter and GsExit and reads
/// progress from HotfixDataDownload.
/// </summary>
public enum GfxEventType
{
    GsExit,
    GsEnter,
    HotfixDataDownload,
}
