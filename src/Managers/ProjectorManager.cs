using UnityEngine;

/// <summary>
/// The shadow projector under the shown model. HotFixStart gets it from the view
/// Prefab/Logic/Projector; the role screen hides the shadow while a model moves and puts it
/// back after.
/// </summary>
public class ProjectorManager : MonoBehaviour
{
    private static ProjectorManager m_Instance = null;

    public static ProjectorManager Instance
    {
        get { return m_Instance; }
    }

    /// <summary>
    /// The shadow object (bound in the view).
    /// </summary>
    public GameObject Shadow;

    /// <summary>
    /// Where the shadow rests, taken from the view on Awake.
    /// </summary>
    private Vector3 m_DefaultPos;

    void Awake()
    {
        m_Instance = this;
        if (Shadow != null)
        {
            m_DefaultPos = Shadow.transform.localPosition;
        }
    }

    void OnDestroy()
    {
        if (m_Instance == this)
        {
            m_Instance = null;
        }
    }

    public void HideShadowByMove()
    {
        if (Shadow != null)
        {
            Shadow.SetActive(false);
        }
    }

    public void ResetShadowPos()
    {
        if (Shadow != null)
        {
            Shadow.transform.localPosition = m_DefaultPos;
            Shadow.SetActive(GameManager.gameManager == null || GameManager.gameManager.ShowShadowProjector);
        }
    }
}
