/*
 * Component that exposes its latest awakened instance and toggles a shadow object. ResetShadowPos
 * shows the shadow when GameManager is absent or ShowShadowProjector is set.
 */
using UnityEngine;

public class ProjectorManager : MonoBehaviour
{
    private static ProjectorManager m_Instance = null;

    public static ProjectorManager Instance
    {
        get { return m_Instance; }
    }

    // Bound in the view.
    public GameObject Shadow;

    void Awake()
    {
        m_Instance = this;
    }

    void OnDestroy()
    {
        // Only the registered instance clears the static slot, so destroying an older instance
        // leaves a newer one registered.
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
            Shadow.SetActive(GameManager.gameManager == null || GameManager.gameManager.ShowShadowProjector);
        }
    }
}
