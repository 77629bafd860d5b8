using System;
using System.Collections.Generic;
using Games.LogicObj;
using myUnitTask;
using UnityEngine;

/// <summary>
/// 场景对象管理：场景里的角色 (按服务器对象 id)、主角，以及选角/创角场景的展示模型
/// </summary>
public class ObjManager
{
    public const string CharModelPath = "Prefab/Model/Char/";
    public const string WeaponModelPath = "Prefab/Model/Weapon/";

    private Obj_MainPlayer m_MainPlayer;
    private Dictionary<int, Obj_Character> m_ObjInScene = new Dictionary<int, Obj_Character>();
    private List<int> m_RemoveIds = new List<int>();

    public Obj_MainPlayer MainPlayer
    {
        get
        {
            if (m_MainPlayer != null && m_MainPlayer.IsDestroyed)
            {
                m_MainPlayer = null;
            }
            return m_MainPlayer;
        }
    }

    public void SetMainPlayer(Obj_MainPlayer mainPlayer)
    {
        m_MainPlayer = mainPlayer;
        if (mainPlayer != null)
        {
            AddObjCharacter(mainPlayer);
        }
    }

    public void AddObjCharacter(Obj_Character obj)
    {
        if (obj == null)
        {
            return;
        }
        m_ObjInScene[obj.ServerID] = obj;
    }

    public Obj_Character FindObjCharacterInScene(int objId)
    {
        Obj_Character obj;
        if (m_ObjInScene.TryGetValue(objId, out obj) && obj != null && !obj.IsDestroyed)
        {
            return obj;
        }
        return null;
    }

    /// <summary>
    /// 每帧末：去掉已经随模型销毁的角色
    /// </summary>
    public void LateUpdateObj()
    {
        m_RemoveIds.Clear();
        foreach (KeyValuePair<int, Obj_Character> pair in m_ObjInScene)
        {
            if (pair.Value == null || pair.Value.IsDestroyed || pair.Value.gameObject == null)
            {
                m_RemoveIds.Add(pair.Key);
            }
        }
        for (int i = 0; i < m_RemoveIds.Count; i++)
        {
            m_ObjInScene.Remove(m_RemoveIds[i]);
        }
    }

    /// <summary>
    /// 切场景：只有主角留下
    /// </summary>
    public void OnChaneScene()
    {
        Obj_MainPlayer mainPlayer = MainPlayer;
        m_ObjInScene.Clear();
        if (mainPlayer != null)
        {
            m_ObjInScene[mainPlayer.ServerID] = mainPlayer;
        }
    }

    public void OnBackToLogin()
    {
        m_ObjInScene.Clear();
        m_MainPlayer = null;
    }

    /// <summary>
    /// Shows the model of a role slot. A cached model of the same model, weapon and role is reused;
    /// otherwise the model (and weapon) are loaded under showRoot, kept in cache[index] and given
    /// Obj_SelectRole, ObjAnimModel and EffectLogic. The selected one becomes the screen's animated
    /// model. onFinish runs once cache[index] is set (null when the model could not be loaded).
    /// </summary>
    public void InitCreateRoleModel(GameObject showRoot, Dictionary<int, GameObject> cache, int index, FB_CreatePlayer createPlayer,
        int modelId, int weaponId, bool bSelect, CharListUnit charUnit, bool bBloodAwaken, SelectRoleUILogic logic, Action onFinish)
    {
        GameObject old;
        if (cache.TryGetValue(index, out old) && old != null)
        {
            Obj_SelectRole oldRole = ObjFactory.Inst.GetComponent<Obj_SelectRole>(old);
            if (oldRole != null && oldRole.IsSame(modelId, weaponId, charUnit))
            {
                FinishModel(old, charUnit, bSelect, logic, onFinish);
                return;
            }
            if (oldRole != null)
            {
                ObjFactory.Inst.RemoveComponent(oldRole);
            }
            UnityEngine.Object.Destroy(old);
        }
        cache.Remove(index);

        GameObject model = LoadModel(CharModelPath + modelId, showRoot);
        if (model == null)
        {
            LogModule.ErrorLog("Char model not found: " + modelId);
            cache[index] = null;
            if (onFinish != null)
            {
                onFinish();
            }
            return;
        }
        model.name = (charUnit != null ? "SelectRole_" : "CreateRole_") + index;
        model.transform.localPosition = Vector3.zero;
        model.transform.localScale = Vector3.one;
        model.SetActive(true);

        if (weaponId > 0)
        {
            Transform weaponPoint = model.transform.Find("Model/WeaponPoint");
            GameObject weaponParent = weaponPoint != null ? weaponPoint.gameObject : model;
            GameObject weapon = LoadModel(WeaponModelPath + weaponId, weaponParent);
            if (weapon != null)
            {
                weapon.name = "Weapon";
                weapon.SetActive(true);
            }
        }

        cache[index] = model;
        Obj_SelectRole selectRole = ObjFactory.Inst.AddComponent<Obj_SelectRole>(model);
        selectRole.Init(index, createPlayer, modelId, weaponId, charUnit, bBloodAwaken);
        ObjAnimModel anim = ComponentFactory.Inst.CheckAndCreateComponent<ObjAnimModel>(model);
        if (charUnit == null && createPlayer != null)
        {
            // 创角展示动作带创角音效
            anim.AnimLogic.SetAnimSound(createPlayer.ShowAniID, CreateRoleUILogic.PreSoundId);
        }
        ComponentFactory.Inst.CheckAndCreateComponent<EffectLogic>(model);
        FinishModel(model, charUnit, bSelect, logic, onFinish);
    }

    private void FinishModel(GameObject model, CharListUnit charUnit, bool bSelect, SelectRoleUILogic logic, Action onFinish)
    {
        if (bSelect && logic != null)
        {
            ObjAnimModel anim = ComponentFactory.Inst.CheckAndCreateComponent<ObjAnimModel>(model);
            logic.SetSelectRole(anim, charUnit != null);
        }
        if (onFinish != null)
        {
            onFinish();
        }
    }

    /// <summary>
    /// 通过模型加载任务把 path 的模型放到 parent 下；没有该模型时为 null
    /// </summary>
    private GameObject LoadModel(string path, GameObject parent)
    {
        AssetBundleManager abManager = GameManager.gameManager != null ? GameManager.gameManager.ABManager : null;
        if (abManager == null)
        {
            return null;
        }
        GameObject loaded = null;
        CharModelLoadTask task = new CharModelLoadTask(path, (go, p1, p2, p3) => { loaded = go; }, parent);
        abManager.AddLoadTask(task);
        return loaded;
    }
}
