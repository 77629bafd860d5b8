/*
 * Tracks the main player and the scene's characters by server id, and builds the role models for
 * the create and select screens. Characters enter through SetMainPlayer or AddObjCharacter. A
 * scene change drops all but the main player, and a return to login drops everything.
 * InitCreateRoleModel reuses or replaces the model cached at a slot, loads the character and
 * weapon through the asset bundle manager, and attaches the role, animation and effect components.
 * It ends in FinishModel, which may hand the model to the select logic before calling onFinish.
 */
using System;
using System.Collections.Generic;
using Games.LogicObj;
using myUnitTask;
using UnityEngine;

public class ObjManager
{
    public const string CharModelPath = "Prefab/Model/Char/";
    public const string WeaponModelPath = "Prefab/Model/Weapon/";

    private Obj_MainPlayer m_MainPlayer;
    /// <summary>
    /// Keyed by ServerID, so adding a second object with the same id replaces the first.
    /// </summary>
    private Dictionary<int, Obj_Character> m_ObjInScene = new Dictionary<int, Obj_Character>();

    public Obj_MainPlayer MainPlayer
    {
        get
        {
            // A destroyed main player is forgotten here, so callers get null rather than a dead
            // object.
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
        // The map can hold destroyed or null objects; these are reported as absent but are not
        // removed.
        if (m_ObjInScene.TryGetValue(objId, out obj) && obj != null && !obj.IsDestroyed)
        {
            return obj;
        }
        return null;
    }

    public void LateUpdateObj()
    {
    }

    public void OnChaneScene()
    {
        // Read through the property first, so a destroyed main player is not carried into the new
        // scene.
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

    // A cached model of the same model, weapon and role is reused; onFinish runs once cache[index] is set.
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
            // A cached model that differs has its role component removed and its object destroyed.
            // The slot is then emptied for the new model.
            if (oldRole != null)
            {
                ObjFactory.Inst.RemoveComponent(oldRole);
            }
            UnityEngine.Object.Destroy(old);
        }
        cache.Remove(index);

        GameObject model = LoadModel(CharModelPath + modelId, showRoot);
        // A missing character model leaves a null entry in the slot and skips the components and
        // FinishModel, so no select hand-off happens.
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
        // With a character unit the name is SelectRole_<index>; without one it is
        // CreateRole_<index>, e.g. CreateRole_2.
        model.name = (charUnit != null ? "SelectRole_" : "CreateRole_") + index;
        model.transform.localPosition = Vector3.zero;
        model.transform.localScale = Vector3.one;
        model.SetActive(true);

        if (weaponId > 0)
        {
            // The weapon goes under Model/WeaponPoint when that child exists, otherwise under the
            // model root. A missing weapon model leaves the character without a weapon.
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
        selectRole.Init(modelId, weaponId, charUnit);
        ObjAnimModel anim = ComponentFactory.Inst.CheckAndCreateComponent<ObjAnimModel>(model);
        // Only the create path (no character unit) sets the show animation's sound, taken from the
        // creation table row.
        if (charUnit == null && createPlayer != null)
        {
            anim.AnimLogic.SetAnimSound(createPlayer.ShowAniID, CreateRoleUILogic.PreSoundId);
        }
        ComponentFactory.Inst.CheckAndCreateComponent<EffectLogic>(model);
        FinishModel(model, charUnit, bSelect, logic, onFinish);
    }

    private void FinishModel(GameObject model, CharListUnit charUnit, bool bSelect, SelectRoleUILogic logic, Action onFinish)
    {
        // The select logic gets the model only when bSelect is set. The bool it receives says
        // whether the model belongs to an existing character.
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

    private GameObject LoadModel(string path, GameObject parent)
    {
        AssetBundleManager abManager = GameManager.gameManager != null ? GameManager.gameManager.ABManager : null;
        if (abManager == null)
        {
            return null;
        }
        GameObject loaded = null;
        // Returns whatever the callback has stored by the time AddLoadTask returns, and the
        // callback's other arguments are ignored. The result is null when there is no asset bundle
        // manager.
        CharModelLoadTask task = new CharModelLoadTask(path, (go, p1, p2, p3) => { loaded = go; }, parent);
        abManager.AddLoadTask(task);
        return loaded;
    }
}
