/*
 * Drives the role-creation panel: one clickable entry per FB_CreatePlayer row, a blood-awaken
 * toggle and a face-editing button. Awake finds the Jobs grid and the JobTemplate and wires the
 * buttons. ProcessInit must run afterwards to build the entries and choose the first row. Every
 * change of choice goes through SetCreatePlayer. It updates the Selected marks, asks the ancestor
 * SelectRoleUILogic to show the role and restarts the idle timer that Update uses for replays.
 */
using System.Collections.Generic;
using UnityEngine;

public class CreateRoleUILogic : ComponentBase
{
    public const int PreSoundId = 22040;
    public const float IdleReplayTime = 15f;

    private bool m_IsInit = false;
    public bool IsInit
    {
        get { return m_IsInit; }
    }

    private SelectRoleUILogic m_SelectLogic;
    private Transform m_JobGrid;
    private GameObject m_JobTemplate;
    private List<GameObject> m_JobItems = new List<GameObject>();
    /// <summary>
    /// -1 means no role is chosen, and both SetCreatePlayer and Update then skip the role display.
    /// </summary>
    private int m_CurCreateId = -1;
    private bool m_IsBloodAwaken = false;
    private float m_IdleStart = 0f;

    public override void Awake()
    {
        m_JobGrid = transform.Find("Jobs");
        Transform template = transform.Find("JobTemplate");
        m_JobTemplate = template != null ? template.gameObject : null;
        SetButton("XueMaiBtn", OnBloodAwakenClick);
        SetButton("KneadFaceBtn", OnKneadFaceClick);
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    private void SetButton(string path, UIEventListener.VoidDelegate del)
    {
        Transform t = transform.Find(path);
        if (t != null)
        {
            UIEventListener.Get(t.gameObject).onClick = del;
        }
    }

    /// <summary>
    /// Walks up from the parent and returns the first ancestor that carries SelectRoleUILogic.
    /// Without one, no role is displayed.
    /// </summary>
    private SelectRoleUILogic FindSelectLogic()
    {
        Transform t = transform.parent;
        while (t != null)
        {
            SelectRoleUILogic logic = ComponentFactory.Inst.FindComponent<SelectRoleUILogic>(t.gameObject);
            if (logic != null)
            {
                return logic;
            }
            t = t.parent;
        }
        return null;
    }

    public void ProcessInit()
    {
        List<FB_CreatePlayer> rows = FB_CreatePlayerProvider.Instance.ListData;
        if (m_JobGrid != null && m_JobTemplate != null)
        {
            // Each row becomes one entry named "Job" plus its ID. OnJobClick parses that name back
            // into the id.
            for (int i = 0; i < rows.Count; i++)
            {
                GameObject item = Instantiate(m_JobTemplate, m_JobGrid);
                item.name = "Job" + rows[i].ID;
                item.SetActive(true);
                Transform icon = item.transform.Find("Icon");
                if (icon != null)
                {
                    // Example: MenPai 30 with Sex 2 gives "Roleicon_03_f". Any Sex other than 2
                    // gives the "_m" suffix.
                    UIManager.SetSprite(icon.GetComponent<UISprite>(), "Roleicon_0" + (rows[i].MenPai / 10) + (rows[i].Sex == 2 ? "_f" : "_m"));
                }
                UIEventListener.Get(item).onClick = OnJobClick;
                m_JobItems.Add(item);
            }
        }
        // The first row is chosen only when nothing is chosen yet, so an existing choice is kept.
        if (m_CurCreateId < 0 && rows.Count > 0)
        {
            m_CurCreateId = rows[0].ID;
        }
        // IsInit is set before SetCreatePlayer runs, so Update can start timing the replay.
        m_IsInit = true;
        SetCreatePlayer();
    }

    public void SetCreatePlayer()
    {
        // The lookup is cached after it succeeds and is retried on each call while it is still
        // null.
        if (m_SelectLogic == null)
        {
            m_SelectLogic = FindSelectLogic();
        }
        // Shader keywords are global, so every material switches to its creation-screen variant.
        Shader.EnableKeyword("OnCreateRoleUI");
        Shader.DisableKeyword("OnSelectRoleUI");
        for (int i = 0; i < m_JobItems.Count; i++)
        {
            Transform mark = m_JobItems[i].transform.Find("Selected");
            if (mark != null)
            {
                // Only the entry whose name matches the chosen id shows its Selected mark.
                mark.gameObject.SetActive(m_JobItems[i].name == "Job" + m_CurCreateId);
            }
        }
        if (m_SelectLogic != null && m_CurCreateId >= 0)
        {
            m_SelectLogic.SetRoleBackground(GameManager.gameManager.SelectRoleNum, m_CurCreateId, null, true, m_IsBloodAwaken);
        }
        // Every display restarts the idle clock, including the replay that Update triggers.
        RestTimer();
    }

    public void RestTimer()
    {
        m_IdleStart = Time.time;
    }

    public static void StopPreSound()
    {
    }

    private void OnJobClick(GameObject go)
    {
        if (SelectRoleUILogic.ButtonLocked)
        {
            return;
        }
        int id;
        // Substring(3) strips "Job", so "Job12" yields 12. Names that don't parse are ignored.
        // Clicking the current job does nothing unless blood awaken is on, in which case the role
        // returns to its normal form.
        if (!int.TryParse(go.name.Substring(3), out id) || (id == m_CurCreateId && !m_IsBloodAwaken))
        {
            return;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        m_CurCreateId = id;
        m_IsBloodAwaken = false;
        SetCreatePlayer();
    }

    private void OnBloodAwakenClick(GameObject go)
    {
        if (SelectRoleUILogic.ButtonLocked)
        {
            return;
        }
        // The toggle keeps the chosen job and only redraws it.
        m_IsBloodAwaken = !m_IsBloodAwaken;
        SetCreatePlayer();
    }

    private void OnKneadFaceClick(GameObject go)
    {
        if (SelectRoleUILogic.ButtonLocked || transform.parent == null)
        {
            return;
        }
        // The face editor is the sibling KneadFaceUI. This panel calls SetRootObjActive(false)
        // before opening the editor.
        Transform kneadFace = transform.parent.Find("KneadFaceUI");
        if (kneadFace == null)
        {
            return;
        }
        SetRootObjActive(false);
        KneadFaceUILogic logic = CheckAndAddComp<KneadFaceUILogic>(kneadFace.gameObject);
        logic.Open();
    }

    // Left idle IdleReplayTime seconds, the show action replays.
    public override void Update()
    {
        if (!m_IsInit || m_CurCreateId < 0)
        {
            return;
        }
        // Because SetCreatePlayer resets m_IdleStart, the show repeats every 15 idle seconds: a
        // last click at t=100 replays at 115, then 130.
        if (Time.time - m_IdleStart >= IdleReplayTime)
        {
            SetCreatePlayer();
        }
    }
}
