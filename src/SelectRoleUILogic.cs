/*
 * Drives the role select screen: it fills four role slots from the server's character list, shows
 * a 3D model and camera setup for the chosen slot, and switches between select mode and the
 * create-role and knead-face panels. Awake wires the UI from the attribute list, builds the scene
 * and starts a one-second countdown that enters the game on its own when it reaches zero.
 * InitByCharList fills the slots and picks one; clicking a slot goes through OnSelectRoleBtnClick
 * to SelectRole and SetRoleBackground, which loads or reuses a cached model per slot and sets the
 * camera in a load callback. The static ButtonLocked flag, once set by LockButton, blocks every
 * button handler until UpdateLock releases it.
 */
using System;
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class SelectRoleUILogic : ComponentBase
{
	/// <summary>
	/// Degrees of spin per unit of horizontal drag per second, used by RotateModelMove.
	/// </summary>
	public float Speed = 25f;
	[HideInInspector]
	public RotateSelectRoleCamera RotateLogic;

	/// <summary>
	/// True while the create-role panel is shown; it picks the create camera offsets over the
	/// select ones and stops the idle animation cycle.
	/// </summary>
	public bool IsRotateCamera = true;
	/// <summary>
	/// Whether the model now shown is the blood-awaken variant; SetRoleBackground and ResetGuaDian
	/// read it to choose animations, effects and camera poses.
	/// </summary>
	public bool IsBloodAwaken;

	/// <summary>
	/// Slot index of the selected role, or -1 when none; OnSelectRoleBtnClick uses it to ignore a
	/// click on the slot already selected.
	/// </summary>
	private int SelectIndex = -1;
	/// <summary>
	/// Prefix of the sprect names built by GetMenPaiSprite.
	/// </summary>
	private string MenPaiSprite = "Roleicon_";
	/// <summary>
	/// The four role slot widgets; a slot index is always a position in this array.
	/// </summary>
	private GameObject[] RoleList;
	private CreateRoleUILogic CreateRoleUI;
	private GameObject SelectRoleUI;
	private GameObject SelectScenePrefab;
	private GameObject DianFengLevelPrefab;

	private GameObject m_KneadFaceUIRoot;
	private KneadFaceUILogic m_KneadFaceUILogic;

	/// <summary>
	/// Cached models keyed by slot index: selectModel for existing characters, createModel for new
	/// ones, bloodModel for blood-awaken variants. ObjManager fills them and OnDestroy destroys
	/// them.
	/// </summary>
	private Dictionary<int, GameObject> selectModel = new Dictionary<int, GameObject>();
	private Dictionary<int, GameObject> createModel = new Dictionary<int, GameObject>();
	private Dictionary<int, GameObject> bloodModel = new Dictionary<int, GameObject>();

	private Vector3 StarSoulPos = new Vector3();
	private Vector3 ShouHuPos = new Vector3();

	public GameObject ShowModelRoot;
	public GameObject Model
	{
		get
		{
			return vModel;
		}
	}

	private List<CharListUnit> CharList;
	private int RoleCount;
	private FB_CreatePlayer vCreatePlayer;
	private GameObject vModel;
	private GameObject _fakeLoading;
	/// <summary>
	/// Countdown length in seconds; Start replaces both values with a client config entry when it
	/// exists.
	/// </summary>
	private int m_DefalutTime = 60;
	private int m_CurTime = 60;
	private UITexture _fakeBg;
	private CombatShow m_Combat;
	public bool bPlayingAnim;
	/// <summary>
	/// Seconds after LockBtn runs before UpdateLock clears ButtonLocked.
	/// </summary>
	private float LockedDuration = 10f;

	/// <summary>
	/// Seconds between random idle animations in select mode; StartXiuXianTime is the Time.time
	/// when the next one plays, or -1 before the first schedule.
	/// </summary>
	private float XiuXianTime = 20f;
	private float StartXiuXianTime = -1;


	/// <summary>
	/// Runs InitAttr first because every later step uses the widgets and RotateLogic it assigns.
	/// The model root is found by name or created at the origin, and the select scene prefab is
	/// instantiated and kept for OnDestroy.
	/// </summary>
	public override void Awake()
	{
		LogModule.DebugLog("### SelectRoleUILogic");
		Shader.EnableKeyword("OnSelectRoleUI");
		Shader.DisableKeyword("OnCreateRoleUI");
		InitAttr();
		m_KneadFaceUIRoot.SetActive(false);
		IsRotateCamera = false;
		RotateLogic.IsRotateCamera = false;
		ShowModelRoot = GameObject.Find("ShowRoot");
		if (ShowModelRoot == null)
		{
			ShowModelRoot = new GameObject("ShowRoot");
			ShowModelRoot.transform.localPosition = Vector3.zero;
			ShowModelRoot.transform.localRotation = Quaternion.Euler(0, 0, 0);
			ShowModelRoot.transform.localScale = Vector3.one;
		}

		m_SelectScene = Instantiate(SelectScenePrefab);
		m_SelectScene.SetActive(true);
		m_SelectScene.name = "SelectScene";

		GameObject messageTips = transform.Find("MessageTips").gameObject;

		if (messageTips)
		{
			CheckAndAddComp<MessageTips>(messageTips, true);
		}

		// OnEnable and Start are run here directly, so events are registered and the countdown
		// timer exists once Awake returns.
		OnEnable();

		Start();


		// Draws one fake loading background: values up to 3 pick loading20, 7 and up pick
		// loading22, the rest pick loading26; the texture is loaded into _fakeBg, which
		// OnEnterGameBtnClick shows.
		int fakeLoadingIndex = RandomHelper.Instance.Range(1, 9);
		if (fakeLoadingIndex <= 3)
		{
			FakeLoadingPath = "Texture/LoadingMap/loading20";
		}
		else if (fakeLoadingIndex >= 7)
		{
			FakeLoadingPath = "Texture/LoadingMap/loading22";
		}
		else
		{
			FakeLoadingPath = "Texture/LoadingMap/loading26";
		}
		GameManager.gameManager.ABManager.AddLoadTask(new TexutrueLoadTask(FakeLoadingPath, _fakeBg));


		LoadingWindow.IsFirst = true;
		CreateUpdateTimer(UpdateTimerType.FRAME);
		QKDot.Instance.RecordDot("SelectRoleUI");
	}

	private GameObject m_SelectScene;


	/// <summary>
	/// Reads widgets by position from the attribute list, so the order in the prefab must match
	/// these indexes: 0 create UI, 1 select UI, 2 scene prefab, 3 to 6 the role slots, 7 level
	/// prefab, 8 knead-face root, 11 fake loading, 12 combat display, 13 countdown label.
	/// </summary>
	private void InitAttr()
	{
		RoleList = new GameObject[4];
		AttributeList attr = GetAttrList();

		CreateRoleUI = CheckAndAddComp<CreateRoleUILogic>(attr.m_lstGameObj[0]);
		SelectRoleUI = attr.m_lstGameObj[1];
		SelectScenePrefab = attr.m_lstGameObj[2];
		RoleList[0] = attr.m_lstGameObj[3];
		RoleList[1] = attr.m_lstGameObj[4];
		RoleList[2] = attr.m_lstGameObj[5];
		RoleList[3] = attr.m_lstGameObj[6];
		DianFengLevelPrefab = attr.m_lstGameObj[7];
		m_KneadFaceUIRoot = attr.m_lstGameObj[8].gameObject;
		m_KneadFaceUILogic = CheckAndAddComp<KneadFaceUILogic>(m_KneadFaceUIRoot);

		RotateLogic = CheckAndAddComp<RotateSelectRoleCamera>(gameObject, true);
		RotateLogic.SelectLogic = this;

		// Buttons 0 to 2 are back to login, enter game and back from create role.
		attr.m_lstUIButton[0].onClick.Add(new EventDelegate(OnGoBackBtnClick));
		attr.m_lstUIButton[1].onClick.Add(new EventDelegate(OnEnterGameBtnClick));
		attr.m_lstUIButton[2].onClick.Add(new EventDelegate(OnCreateRoleGoBackBtnClick));

		_fakeLoading = attr.m_lstGameObj[11];
		m_Combat = CheckAndAddComp<CombatShow>(attr.m_lstGameObj[12], true);

		m_CDTimeLab = attr.m_lstGameObj[13].GetComponent<UILabel>();

		_fakeBg = attr.m_lstTexture[0];

		// Under EnvUtils.IsLyWan360 the back-to-login button is hidden.
		if (EnvUtils.IsLyWan360())
		{
			if (null != attr.m_lstUIButton[0])
			{
				UIChecker.SetActive(attr.m_lstUIButton[0].gameObject, false);
			}
		}
	}


	/// <summary>
	/// Clears any lock left in the static flag and creates the repeating CountDown timer; its id is
	/// kept so OnDisable can remove it.
	/// </summary>
	private void Start()
	{
		ButtonLocked = false;
		FB_ClientConfig data = FB_ClientConfigProvider.Instance.GetDataById(40102);
		if (null != data)
		{
			m_CurTime = m_DefalutTime = data.Param;
		}

		m_TimerId = CreateAndAddTimer(0.0f, 1.0f, -1, false, CountDown, null);
	}

	/// <summary>
	/// Raises quality, registers the lock, back-to-create and camera reset events, and sets the
	/// global shader colours and keywords for this scene; OnDisable undoes the registrations and
	/// quality.
	/// </summary>
	public override void OnEnable()
	{
		GameManager.gameManager.GameSettingManager.UpdateQuality((int)EGameQualitySetting.VeryHigh);
		CEventManager.Instance.RegisterEvent(EEventType.Event_LockSelectButton, LockBtn);
		CEventManager.Instance.RegisterEvent<int>(EEventType.Event_BackCreateRoleUI, OnCreateRoleBtnClickOfIndex);
		CEventManager.Instance.RegisterEvent(EEventType.Event_ResetGuaDianForRotateCamera, ResetGuaDian);

		Shader.SetGlobalColor("_AmbientPBRDay", FittingTool.ConvetIntToColor(0xAEAFB2));
		Shader.SetGlobalColor("_LightColDay", FittingTool.ConvetIntToColor(0x777F84));
		Shader.SetGlobalColor("_LightCol2Day", FittingTool.ConvetIntToColor(0x798CD4));
		Shader.SetGlobalFloat("_Factor", 0f);
		Shader.EnableKeyword("WEATHER_ON");
		Shader.DisableKeyword("WEATHER_OFF");
		Shader.EnableKeyword("FAKEOBJ_ON");
		Shader.DisableKeyword("NPCDIALOG_ON");
	}

	/// <summary>
	/// Restores the player's own quality setting and unregisters the three events; it also clears
	/// the lock and the knead-face flag and removes the countdown timer, setting its id to -1.
	/// </summary>
	public override void OnDisable()
	{
		GameManager.gameManager.GameSettingManager.UpdateQuality(PlayerPreferenceData.GameFrameQuality);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_LockSelectButton, LockBtn);
		CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_BackCreateRoleUI, OnCreateRoleBtnClickOfIndex);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_ResetGuaDianForRotateCamera, ResetGuaDian);

		ButtonLocked = false;
		GameManager.gameManager.PlayerDataPool.KneadFaceData.m_IsKneadFace = false;
		Shader.DisableKeyword("NPCDIALOG_ON");
		Shader.DisableKeyword("FAKEOBJ_ON");

		RemoveTimer(m_TimerId);
		m_TimerId = -1;
	}

	/// <summary>
	/// Each frame cycles idle animations, checks whether the button lock has expired, and lets
	/// RotateLogic correct the camera against the current model.
	/// </summary>
	public override void Update()
	{
		UpdateAnima();
		UpdateLock();
		RotateLogic.TryRepairCameraState(vModel);
	}


	/// <summary>
	/// Runs OnDisable first so the events and timer are released even when the object is destroyed
	/// directly, then destroys the scene and every cached model, removing each model's
	/// Obj_SelectRole component through ObjFactory before the object goes.
	/// </summary>
	public override void OnDestroy()
	{
		OnDisable();

		Destroy(m_SelectScene);
		foreach (var pair in selectModel)
		{
			var selectRoleComp = ObjFactory.Inst.GetComponent<Obj_SelectRole>(pair.Value);
			if (selectRoleComp != null)
			{
				ObjFactory.Inst.RemoveComponent(selectRoleComp);
			}
			ComponentFactory.Inst.DestroyChildren<CombineSmrMgr>(pair.Value);
			Destroy(pair.Value);
		}

		foreach (var pair in createModel)
		{
			var selectRoleComp = ObjFactory.Inst.GetComponent<Obj_SelectRole>(pair.Value);
			if (selectRoleComp != null)
			{
				ObjFactory.Inst.RemoveComponent(selectRoleComp);
			}
			ComponentFactory.Inst.DestroyChildren<CombineSmrMgr>(pair.Value);
			Destroy(pair.Value);
		}

		foreach (var pair in bloodModel)
		{
			var selectRoleComp = ObjFactory.Inst.GetComponent<Obj_SelectRole>(pair.Value);
			if (selectRoleComp != null)
			{
				ObjFactory.Inst.RemoveComponent(selectRoleComp);
			}
			Destroy(pair.Value);
		}

		selectModel.Clear();
		createModel.Clear();
		bloodModel.Clear();
	}

	/// <summary>
	/// Sorts the list by CharGuid in ascending order so each character keeps a steady slot, stores
	/// it, and fills the slots: occupied slots get SetRole, the rest get SetRoleEmpty. With no
	/// characters it opens the create panel on slot 0 instead.
	/// </summary>
	public void InitByCharList(List<CharListUnit> nCharList)
	{
		nCharList.Sort((left, right) => left.CharGuid >= right.CharGuid ? 1 : -1);
		if (nCharList.Count > RoleList.Length)
		{
			LogModule.ErrorLog("Char List Count is more than Role List Length !");
		}

		CharList = nCharList;
		RoleCount = nCharList.Count;

		if (RoleCount == 0)
		{
			SetCreatePanel(RoleList[0]);
			// With no characters the back-from-create button is hidden under EnvUtils.IsLyWan360,
			// as there is no select screen to return to.
			if (EnvUtils.IsLyWan360())
			{
				AttributeList attr = GetAttrList();
				if (null != attr.m_lstUIButton[2])
				{
					UIChecker.SetActive(attr.m_lstUIButton[2].gameObject, false);
				}
			}
			return;
		}

		GameManager.gameManager.PlayerDataPool.KneadFaceData.SetKneadFaceMeshList = nCharList;

		// Preselects the slot whose name matches the stored role name, but only when a stored
		// guid, name and last level all exist; otherwise slot 0 is selected.
		int index = 0;
		if (PlayerPreferenceData.CurGuid != -1 && !string.IsNullOrEmpty(PlayerPreferenceData.RoleName))
		{
			if (PlayerPreferenceData.LastLevel != -1)
			{
				for (int i = 0; i < CharList.Count && i < RoleList.Length; i++)
				{
					if (CharList[i].CharName.Equals(PlayerPreferenceData.RoleName))
					{
						index = i;
						break;
					}
				}
			}
		}

		for (int i = 0; i < RoleCount && i < RoleList.Length; i++)
		{
			SetRole(RoleList[i], CharList[i]);
		}

		for (int i = RoleCount; i < RoleList.Length; i++)
		{
			SetRoleEmpty(RoleList[i]);
		}

		// Selecting goes through the normal click path, which loads the model and restarts the
		// countdown.
		SetButtonClick(RoleList[index]);
	}

	/// <summary>
	/// A click may come from the slot's "Button" child, so it is mapped to the slot root that
	/// RoleList holds. Locked buttons and a click on the slot already selected are ignored;
	/// otherwise m_BtnKeyDown makes the next CountDown tick restart the countdown, the old slot
	/// effects are removed, and all slots are reset before the new one is marked.
	/// </summary>
	public void OnSelectRoleBtnClick(GameObject go)
	{
		if (go.name == "Button")
		{
			go = go.transform.parent.gameObject;
		}
		if (ButtonLocked)
		{
			return;
		}
		if (SelectIndex >= 0 && SelectIndex < RoleList.Length && RoleList[SelectIndex] == go)
		{
			return;
		}
		m_BtnKeyDown = true;

		EffectManager.Instance.RemoveByGroupName("SelectRoleEffect");
		ClearSelect();
		SelectRole(go);
	}

	/// <summary>
	/// Switches to the create panel for the given slot, running CreateRoleUI.ProcessInit the first
	/// time. SelectRoleNum keeps the slot while SelectIndex goes back to -1, so that when select
	/// mode returns, the reselect of slot 0 is not taken for a repeat click.
	/// </summary>
	public void SetCreatePanel(GameObject go)
	{
		if (ButtonLocked)
		{
			return;
		}

		IsRotateCamera = true;
		RotateLogic.IsRotateCamera = true;
		SelectIndex = GetIndex(go);

		GameManager.gameManager.SelectRoleNum = SelectIndex;

		CreateRoleUI.gameObject.SetActive(true);
		if (!CreateRoleUI.IsInit)
		{
			CreateRoleUI.ProcessInit();
		}
		SelectRoleUI.SetActive(false);
		m_KneadFaceUIRoot.SetActive(false);
		RotateLogic.SetCaneraFOV(30.0f);

		SelectIndex = -1;

		if (!ChanConnector.bGameServerLoggedin)
			ChanConnector.GameServerLoggedin("RoleCreatePageEvent");
	}

	/// <summary>
	/// Handler for an empty slot's button: the clicked object is the button, so its parent is the
	/// slot. It sets the knead-face flag, clears equipped hair and cloth to -1, and reuses an
	/// initialised create panel through SetCreatePlayer.
	/// </summary>
	public void OnCreateRoleBtnClick(GameObject go)
	{
		GameObject parent = go.transform.parent.gameObject;
		if (parent == null)
		{
			return;
		}
		if (ButtonLocked)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.KneadFaceData.m_IsKneadFace = true;
	
		IsRotateCamera = true;
		RotateLogic.IsRotateCamera = true;

		GameManager.gameManager.PlayerDataPool.AvatarData.EquipHairId = -1;
		GameManager.gameManager.PlayerDataPool.AvatarData.EquipClothId = -1;

		SelectIndex = GetIndex(parent);
		GameManager.gameManager.SelectRoleNum = SelectIndex;


		if (CreateRoleUI.IsInit)
		{
			CreateRoleUI.SetCreatePlayer();
		}
		else
		{
			CreateRoleUI.gameObject.SetActive(true);
			CreateRoleUI.ProcessInit();
		}
		SelectRoleUI.SetActive(false);
		m_KneadFaceUIRoot.SetActive(false);
		RotateLogic.SetCaneraFOV(30.0f);

		SelectIndex = -1;

		if (!ChanConnector.bGameServerLoggedin)
			ChanConnector.GameServerLoggedin("RoleCreatePageEvent");
	}

	/// <summary>
	/// Handler for Event_BackCreateRoleUI with a slot index. Unlike the other entry points it also
	/// restarts the create panel's timer and hides the knead-face logic's root.
	/// </summary>
	public void OnCreateRoleBtnClickOfIndex(int i)
	{
		if (ButtonLocked)
		{
			return;
		}
		IsRotateCamera = true;
		RotateLogic.IsRotateCamera = true;
		SelectIndex = i;
		GameManager.gameManager.SelectRoleNum = SelectIndex;

		if (CreateRoleUI.IsInit)
		{
			CreateRoleUI.SetRootObjActive(true);
			CreateRoleUI.SetCreatePlayer();			
			CreateRoleUI.RestTimer();
		}
		else
		{
			CreateRoleUI.gameObject.SetActive(true);
			CreateRoleUI.ProcessInit();
		}
		SelectRoleUI.SetActive(false);
		m_KneadFaceUIRoot.SetActive(false);
		m_KneadFaceUILogic = CheckAndAddComp<KneadFaceUILogic>(m_KneadFaceUIRoot, true);
		m_KneadFaceUILogic.SetRootObjActive(false);		
		RotateLogic.SetCaneraFOV(30.0f);

		SelectIndex = -1;
	}

	/// <summary>
	/// Checks run in order: a ban time not yet passed shows the remaining minutes, the lock blocks,
	/// and two level thresholds tied to resource package state show a download box. Only then are
	/// the chosen character's school, level and sex stored, the buttons locked and the fake loading
	/// shown.
	/// </summary>
	public void OnEnterGameBtnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

		if (SelectIndex >= CharList.Count)
		{
			LogModule.ErrorLog("Select Role Index is more than CharList Count !");
		}

		if (CharList[SelectIndex].BanTime >= ServerTimeHelper.CurServerTime)
		{
			// The difference is divided by 60000, so it is read as milliseconds, and shown as at
			// least one minute; 90000 gives 1, and 30000 gives 0 and is raised to 1.
			int min = Mathf.Max((int)((CharList[SelectIndex].BanTime - ServerTimeHelper.CurServerTime) / (60 * 1000)), 1);

			MessageTipManager.ShowTips(11314, min);
			return;
		}
		if (ButtonLocked)
		{
			return;
		}

		if (CharList[SelectIndex].CharLvl >= 50 && GameManager.Instance.IsDownLoadFirstZip)
		{
			GameManager.Instance.OpenResLoadMsgBox(StrDictionary.GetClientDictionaryString(60018), false);
			return;
		}
		if (CharList[SelectIndex].CharLvl >= 200)
		{
			string ziyuanBaoVersion = GameManager.Instance.BatchSubVersion;
			if (!ziyuanBaoVersion.Equals("2") && !ziyuanBaoVersion.Equals("-99"))
			{
				GameManager.Instance.OpenResLoadMsgBox(StrDictionary.GetClientDictionaryString(60018), false);
				return;
			}
		}
		PlayerPreferenceData.LastLevel = CharList[SelectIndex].CharLvl;
		GameManager.Instance.PlayerDataPool.AttrData.MenPai = CharList[SelectIndex].CharMenPai;
		GameManager.Instance.PlayerDataPool.AttrData.Level = CharList[SelectIndex].CharLvl;
		GameManager.Instance.PlayerDataPool.AttrData.Sex = CharList[SelectIndex].CharSex;
		LockButton();
		_fakeLoading.SetActive(true);
		// The select request goes out only once the background window is up, and the callback
		// reads CharList[SelectIndex] again at that time.
		UIManager.ShowUI(UIType.WindowBackground, (success, param) =>
		{
			PlayerPreferenceData.LastLevel = CharList[SelectIndex].CharLvl;
			NetworkSystem.Instance.SelectRole(CharList[SelectIndex].CharName, CharList[SelectIndex].CharGuid, CharList[SelectIndex].CharLvl);
			GameManager.Instance.PlayerDataPool.AttrData.MenPai = CharList[SelectIndex].CharMenPai;
			GameManager.Instance.PlayerDataPool.AttrData.Level = CharList[SelectIndex].CharLvl;
			GameManager.Instance.PlayerDataPool.AttrData.Sex = CharList[SelectIndex].CharSex;
		});
	}

	/// <summary>
	/// Returns to login by resetting the network state and clearing the face mesh list and equipped
	/// hair and cloth ids.
	/// </summary>
	public void OnGoBackBtnClick()
	{
		if (ButtonLocked)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.KneadFaceData.GetKneadFaceMeshList.Clear();
		NetworkSystem.Instance.Reset(true);
		UIManager.ShowUI(UIType.LoginInterface);

		GameManager.gameManager.PlayerDataPool.AvatarData.EquipHairId = -1;
		GameManager.gameManager.PlayerDataPool.AvatarData.EquipClothId = -1;
	}

	/// <summary>
	/// Stops any voice from the current animation and from the create panel. With no characters
	/// there is no select screen, so it goes back to login; otherwise it restores select mode and
	/// shader keywords and reselects slot 0.
	/// </summary>
	public void OnCreateRoleGoBackBtnClick()
	{
		if (ButtonLocked)
		{
			return;
		}

		if (ObjAnima != null && ObjAnima.AnimLogic.m_curAnimData != null && ObjAnima.AnimLogic.m_curAnimData.SoundID > 0)
		{
			ObjAnima.StopPreSound(ObjAnima.AnimLogic.m_curAnimData.SoundID);
		}
		CreateRoleUILogic.StopPreSound();
		if (RoleCount == 0)
		{
			OnGoBackBtnClick();
			return;
		}
		IsRotateCamera = false;
		RotateLogic.SetCaneraFOV(30f);
		RotateLogic.IsRotateCamera = false;
		IsBloodAwaken = false;
		Shader.EnableKeyword("OnSelectRoleUI");
		Shader.DisableKeyword("OnCreateRoleUI");


		CreateRoleUI.gameObject.SetActive(false);
		m_KneadFaceUIRoot.SetActive(false);
		SelectRoleUI.SetActive(true);
		SetButtonClick(RoleList[0]);
	}

	/// <summary>
	/// Marks the slot as chosen, turns off its button so it can't be clicked again, and swaps in
	/// that slot's face mesh. For an occupied slot it loads the model; once loading finishes, the
	/// callback adds the school-specific border effects under the "SelectRoleEffect" group, which
	/// the next click removes, and tints the frame sprite.
	/// </summary>
	private void SelectRole(GameObject go)
	{
		SelectIndex = GetIndex(go);
		Transform UITran = null;
		UITran = go.transform.Find("SelectBg");
		if (UITran != null)
		{
			UITran.gameObject.SetActive(true);
		}

		UITran = go.transform.Find("UnSelectBg");
		if (UITran != null)
		{
			UITran.gameObject.SetActive(false);
		}

		GameManager.gameManager.SelectRoleNum = SelectIndex;
		SetButton(go.transform, false);

		GameManager.gameManager.PlayerDataPool.KneadFaceData.ChangeRoleFaceMesh(SelectIndex);

		if (SelectIndex < CharList.Count)
		{
			GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
			SetRoleBackground(SelectIndex, GetCreatePlayerId(CharList[SelectIndex].CharMenPai, CharList[SelectIndex].CharSex), CharList[SelectIndex], true,false, delegate
			{
				// The school is read again from the create-player row, keyed by the character's
				// school and sex.
				switch (FB_CreatePlayerProvider.Instance.GetDataById(GetCreatePlayerId(CharList[SelectIndex].CharMenPai, CharList[SelectIndex].CharSex)).MenPai)
				{
					//金刚
					case 10:
						UITran = go.transform.Find("SelectBg/Glisten/effect_6");
						if (UITran != null)
						{
							EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_xrjm_SelectRole_01_KZ", UITran.gameObject, 0, "SelectRoleEffect");
						}
						UITran = go.transform.Find("SelectBg/Glisten/Sprite/effect_bg");
						if (UITran != null)
						{
							EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_xrjm_SelectRole_01_KZ_kuang", UITran.gameObject, 0, "SelectRoleEffect");
						}
						UITran = go.transform.Find("SelectBg/Glisten/Sprite");
						if (UITran != null)
						{
							UITran.GetComponent<UISprite>().color = new Color(255f / 255f, 94f / 255f, 0);
						}
						break;
					//花间
					case 20:
						UITran = go.transform.Find("SelectBg/Glisten/effect_6");
						if (UITran != null)
						{
							EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_xrjm_SelectRole_02_HL", UITran.gameObject, 0, "SelectRoleEffect");
						}
						UITran = go.transform.Find("SelectBg/Glisten/Sprite/effect_bg");
						if (UITran != null)
						{
							EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_xrjm_SelectRole_02_HL_kuang", UITran.gameObject, 0, "SelectRoleEffect");
						}
						UITran = go.transform.Find("SelectBg/Glisten/Sprite");
						if (UITran != null)
						{
							UITran.GetComponent<UISprite>().color = new Color(101f / 255f, 0f / 255f, 1f);
						}
						break;
					//长白
					case 30:
						UITran = go.transform.Find("SelectBg/Glisten/effect_6");
						if (UITran != null)
						{
							EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_xrjm_SelectRole_03_CK", UITran.gameObject, 0, "SelectRoleEffect");
						}
						UITran = go.transform.Find("SelectBg/Glisten/Sprite/effect_bg");
						if (UITran != null)
						{
							EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_xrjm_SelectRole_03_CK_kuang", UITran.gameObject, 0, "SelectRoleEffect");
						}
						UITran = go.transform.Find("SelectBg/Glisten/Sprite");
						if (UITran != null)
						{
							UITran.GetComponent<UISprite>().color = new Color(5f / 255f, 0f / 255f, 1f);
						}
						break;
					//江口
					case 40:
						UITran = go.transform.Find("SelectBg/Glisten/effect_6");
						if (UITran != null)
						{
							EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_xrjm_SelectRole_04_JK", UITran.gameObject, 0, "SelectRoleEffect");
						}
						UITran = go.transform.Find("SelectBg/Glisten/Sprite/effect_bg");
						if (UITran != null)
						{
							EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_xrjm_SelectRole_04_JK_kuang", UITran.gameObject, 0, "SelectRoleEffect");
						}
						UITran = go.transform.Find("SelectBg/Glisten/Sprite");
						if (UITran != null)
						{
							UITran.GetComponent<UISprite>().color = new Color(192f / 255f, 0.5f, 0f / 255f);
						}
						break;
				}
			});
		}
	}

	/// <summary>
	/// Returns the ID of the first create-player row matching both school and sex, or -1 when none
	/// does.
	/// </summary>
	private int GetCreatePlayerId(int nMenPai, int nSex)
	{
		List<FB_CreatePlayer> Datas = FB_CreatePlayerProvider.Instance.ListData;

		for (int i = 0; i < Datas.Count; i++)
		{
			if (Datas[i].MenPai == nMenPai && Datas[i].Sex == nSex)
			{
				return Datas[i].ID;
			}
		}

		return -1;
	}

	/// <summary>
	/// Resets only the occupied slots, since the loop stops at CharList.Count: background back to
	/// unselected and button enabled again.
	/// </summary>
	private void ClearSelect()
	{
		Transform roleTran = null;
		Transform UITran = null;
		for (int i = 0; i < RoleList.Length; i++)
		{
			if (i >= CharList.Count)
			{
				break;
			}
			roleTran = RoleList[i].transform;

			UITran = roleTran.Find("SelectBg");
			if (UITran != null)
			{
				UITran.gameObject.SetActive(false);
			}

			UITran = roleTran.Find("UnSelectBg");
			if (UITran != null)
			{
				UITran.gameObject.SetActive(true);
			}

			SetButton(roleTran, true);
		}
	}

	/// <summary>
	/// Snaps every slot's TweenPosition back to its start value and stops it.
	/// </summary>
	private void ClearAllTweenPosition()
	{
		for (int i = 0; i < RoleList.Length; i++)
		{
			TweenPosition tp = RoleList[i].GetComponent<TweenPosition>();
			if (tp != null)
			{
				tp.value = tp.from;
				tp.enabled = false;
			}
		}
	}

	/// <summary>
	/// Snaps the slot's TweenPosition to its end value and stops it.
	/// </summary>
	private void SetTweenPositionEnd(GameObject go)
	{
		TweenPosition tp = go.GetComponent<TweenPosition>();
		if (tp != null)
		{
			tp.value = tp.to;
			tp.enabled = false;
		}
	}

	private void SetButtonClick(GameObject go)
	{
		OnSelectRoleBtnClick(go);
	}

	/// <summary>
	/// Fills an occupied slot with school icons, name and level, and routes its button to
	/// OnSelectRoleBtnClick. A YuanShenLevel above zero shows the HuaShenLevel row and moves the
	/// labels: name at y 24 instead of 12, Level at 0 instead of -14, HuaShenLevel at -24;
	/// otherwise HuaShenLevel is hidden.
	/// </summary>
	private void SetRole(GameObject go, CharListUnit nUnit)
	{
		Transform UITran = null;
		Transform ChildTran = null;

		UITran = go.transform.Find("SelectBg");
		if (UITran != null)
		{
			ChildTran = UITran.Find("MenPai");
			if (ChildTran != null)
			{
				UIManager.SetSprite(ChildTran.GetComponent<UISprite>(), GetMenPaiSprite(true, nUnit.CharMenPai));
			}
		}

		UISprite unSelectMenPai = go.transform.Find("MenPaiIcon").GetComponent<UISprite>();
		UIManager.SetSprite(unSelectMenPai, GetMenPaiSprite(false, nUnit.CharMenPai));
		unSelectMenPai.gameObject.SetActive(true);
		bool isDianfengOrHuashen = nUnit.YuanShenLevel > 0;
		UITran = go.transform.Find("NameLabel");
		if (UITran != null)
		{
			UIManager.SetLabel(UITran.GetComponent<UILabel>(), nUnit.CharName);
			if (isDianfengOrHuashen)
			{
				UITran.localPosition = new Vector3(56f, 24f, 0);
			}
			else
			{
				UITran.localPosition = new Vector3(56f, 12f, 0);
			}
		}

		UITran = go.transform.Find("CreateRole");
		if (UITran != null)
		{
			UITran.gameObject.SetActive(false);
		}

		UITran = go.transform.Find("Level");
		if (UITran != null)
		{
			GameObject cObj = null;
			// The level widget is instantiated only when the container has at most one child;
			// after that, child 1 is reused, so calling SetRole again does not stack copies.
			if (UITran.childCount <= 1)
			{
				cObj = Instantiate(DianFengLevelPrefab, UITran);
			}
			else
			{
				cObj = UITran.GetChild(1).gameObject;
			}

			DianFengLevelLogic dLevel = CheckAndAddComp<DianFengLevelLogic>(cObj, true);
			if (dLevel != null)
			{
				dLevel.SetLevel(nUnit.CharLvl, true, 18);
			}

			if (isDianfengOrHuashen)
			{
				UITran.localPosition = new Vector3(118f, 0f, 0);
			}
			else
			{
				UITran.localPosition = new Vector3(118f, -14f, 0);
			}
		}

		UITran = go.transform.Find("HuaShenLevel");
		if (UITran != null)
		{
			GameObject cObj = null;
			if (UITran.childCount <= 1)
			{
				cObj = Instantiate(DianFengLevelPrefab, UITran);
			}
			else
			{
				cObj = UITran.GetChild(1).gameObject;
			}

			DianFengLevelLogic dLevel = CheckAndAddComp<DianFengLevelLogic>(cObj, true);
			if (dLevel != null)
			{
				dLevel.SetLevel(nUnit.CharLvl, true, 18, huashenLevel: nUnit.YuanShenLevel);
			}
			if (isDianfengOrHuashen)
			{
				UITran.localPosition = new Vector3(118f, -24f, 0);
			}
			else
			{
				UITran.localPosition = new Vector3(118f, -14f, 0);
				UITran.gameObject.SetActive(false);
			}
		}

		SetButtonEvent(go, OnSelectRoleBtnClick);
	}

	/// <summary>
	/// Turns a slot into a create-role entry by hiding its role fields and showing the create
	/// widgets, then routes its button to OnCreateRoleBtnClick.
	/// </summary>
	private void SetRoleEmpty(GameObject go)
	{
		Transform UITran = null;
		UITran = go.transform.Find("SelectBg");
		if (UITran != null)
		{
			UITran.gameObject.SetActive(false);
		}

		UITran = go.transform.Find("UnSelectBg");
		if (UITran != null)
		{
			UITran.gameObject.SetActive(false);
		}

		UITran = go.transform.Find("CreateRole");
		if (UITran != null)
		{
			UITran.gameObject.SetActive(true);
		}

		UITran = go.transform.Find("MenPaiIcon");
		if (UITran != null)
		{
			UITran.gameObject.SetActive(false);
		}

		UITran = go.transform.Find("NameLabel");
		if (UITran != null)
		{
			UITran.gameObject.SetActive(false);
		}

		UITran = go.transform.Find("CreateRoleLabel");
		if (UITran != null)
		{
			UITran.gameObject.SetActive(true);
		}

		UITran = go.transform.Find("Level");
		if (UITran != null)
		{
			UITran.gameObject.SetActive(false);
		}

		UITran = go.transform.Find("HuaShenLevel");
		if (UITran != null)
		{
			UITran.gameObject.SetActive(false);
		}

		SetButtonEvent(go, OnCreateRoleBtnClick);
	}

	/// <summary>
	/// Builds the icon sprite name from the school; school 20 gives "Roleicon_02_1" when selected
	/// and "Roleicon_02" when not.
	/// </summary>
	private string GetMenPaiSprite(bool bSelect, int nMenPai)
	{
		return MenPaiSprite + GetMenPaiIndex(nMenPai) + (bSelect ? "_1" : "");
	}

	private string GetMenPaiIndex(int nMenPai)
	{
		return "0" + (nMenPai / 10).ToString();
	}

	/// <summary>
	/// Falls back to slot 0 when go is not one of the slots.
	/// </summary>
	private int GetIndex(GameObject go)
	{
		for (int i = 0; i < RoleList.Length; i++)
		{
			if (RoleList[i].Equals(go))
			{
				return i;
			}
		}
		return 0;
	}

	private void SetButton(Transform trans, bool bActive)
	{
		Transform UITran = trans.Find("Button");
		if (UITran != null)
		{
			UIButton Btn = UITran.GetComponent<UIButton>();
			if (Btn != null)
			{
				Btn.isEnabled = bActive;
			}
		}
	}

	/// <summary>
	/// Clears the UIButton's own onClick list and sets, rather than adds, the listener's onClick,
	/// so a slot that changes between create and select keeps only one handler.
	/// </summary>
	private void SetButtonEvent(GameObject go, UIEventListener.VoidDelegate del)
	{
		Transform UITran = go.transform.Find("Button");
		if (UITran != null)
		{
			UIButton Btn = UITran.GetComponent<UIButton>();
			if (Btn != null)
			{
				Btn.onClick.Clear();
				UIEventListener.Get(Btn.gameObject).onClick = del;
			}
		}
	}

	/// <summary>
	/// Shared by all instances, since LockButton is static; OnSelectRoleBtnClick, the create
	/// handlers and the back and enter buttons all return early while it is set.
	/// </summary>
	public static bool ButtonLocked = false;

	private bool IsBloodAwakenGameObject(GameObject go)
	{
		foreach (var pair in bloodModel)
		{
			if (go == pair.Value)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Looks up the create-player row, hides every model under ShowModelRoot, resets the camera and
	/// shows combat power for an existing character. It picks the cache: selectModel when a
	/// character is given, createModel otherwise, and bloodModel when bBloodAwaken.
	/// ObjManager.InitCreateRoleModel then builds or reuses the model and runs the callback, which
	/// sets rotation, animation, effects and camera. A missing row still runs OnloadModelFinish, so
	/// callers' follow-up steps are not left waiting.
	/// </summary>
	public void SetRoleBackground(int nIndex, int nCreateRoleId, CharListUnit vCharUnit = null, bool bSelect = true, bool bBloodAwaken = false, Action OnloadModelFinish = null)
	{
		vCreatePlayer = FB_CreatePlayerProvider.Instance.GetDataById(nCreateRoleId);

		if (vCreatePlayer == null)
		{
			LogModule.ErrorLog("Table CreatePlayer is not find nIndex:" + nCreateRoleId + " !");
			OnloadModelFinish?.Invoke();
			return;
		}
		FB_BloodPossessedModel vBloodPosModel = FB_BloodPossessedModelProvider.Instance.GetDataById(vCreatePlayer.BloodPossessedModelId);

		IsLogin = false;
		if (vCharUnit != null)
		{
			IsLogin = true;
		}
		RotateLogic.SetCameraState(null);
		for (int i = 0; i < ShowModelRoot.transform.childCount; i++)
		{
			ShowModelRoot.transform.GetChild(i).gameObject.SetActive(false);
		}
		RotateLogic.ResetCameraBlurAnimation();

		if (vCharUnit != null)
		{
			
			m_Combat.gameObject.SetActive(true);
			m_Combat.SetSelectRootCombat(vCharUnit.CharCombatPower);
		}
		else
		{
			m_Combat.gameObject.SetActive(false);
		}

		int nModelId = GetShowModel(vCharUnit, nCreateRoleId, bBloodAwaken);
		int nWeaponId = GetShowWeapon(vCharUnit, nCreateRoleId, bBloodAwaken);
		if(vCharUnit!=null && vCharUnit.AvatarHair!=-1)
		{
			GameManager.gameManager.PlayerDataPool.AvatarData.EquipHairId = vCharUnit.AvatarHair;
		}
		if (vCharUnit != null && vCharUnit.AvatarCloth != -1)
		{
			GameManager.gameManager.PlayerDataPool.AvatarData.EquipClothId = vCharUnit.AvatarCloth;
		}
		// Cleared so no caller uses the previous model, and RotateTrans is cleared so
		// RotateModelMove caches the new model's "Model" child.
		vModel = null;
		ObjAnima = null;
		RotateTrans = null;

		Dictionary<int, GameObject> dic = IsLogin ? selectModel : createModel;
		if (bBloodAwaken)
		{
			dic = bloodModel;
		}
		if (dic.ContainsKey(nIndex))
		{
			vModel = dic[nIndex];
		}

		if (bSelect)
		{
			Utils.PlaySceneMusic(vCreatePlayer.BGMusic);
		}
		// Preloads the effects of the create animation with the value 30 before the model is
		// shown.
		GameManager.gameManager.PreLoadMgr.PreloadEffectForAnim(vCreatePlayer.ShowAniID, 30);



		// Reads dic[nIndex] when it runs, so it relies on InitCreateRoleModel having stored the
		// model under nIndex by then.
		Action action = () =>
		 {
			 vModel = dic[nIndex];
			 if (vModel != null)
			 {
				 vModel.SetActive(true);
				 if (vCharUnit != null)
				 {
					 vModel.transform.localRotation = Quaternion.Euler(0, vCreatePlayer.CharRotateY, 0);
				 }
				 else if (vCreatePlayer.ID > 4)
				 {
					 vModel.transform.localRotation = Quaternion.Euler(0, vCreatePlayer.CharRotateY, 0);

				 }
				 else
				 {
					 vModel.transform.localRotation = Quaternion.Euler(0, 180, 0);
				 }


				 Transform RootTran = vModel.transform.Find("Model");
				 if (RootTran != null)
				 {
					 RootTran.localRotation = Quaternion.identity;
				 }
				 ObjAnima = ComponentFactory.Inst.GetComponent<ObjAnimModel>(vModel);
				 if (ObjAnima != null)
				 {
					 EffectLogic effectLogic = ComponentFactory.Inst.GetComponent<EffectLogic>(ObjAnima.gameObject);
					 if (effectLogic != null && vBloodPosModel != null)
					 {
						 effectLogic.StopEffect(vBloodPosModel.EffectID, true, false);
						 effectLogic.StopEffect(vBloodPosModel.EndEffectID, true, false);
						 if (vCharUnit != null)
						 {
							 FB_ActivityShowBase tFB_ActivityShowBase = FB_ActivityShowBaseProvider.Instance.GetDataById(vCharUnit.ActivityAvatarId);
							 if (tFB_ActivityShowBase != null)
							 {
								 // Maps school and sex to an effect list position; school 20 and
								 // sex 2 give (2 - 1) * 2 + 2 - 1 = 3.
								 int idx = (vCharUnit.CharMenPai / 10 - 1) * 2 + vCharUnit.CharSex - 1;

								 effectLogic.StopEffect(tFB_ActivityShowBase.GetEffectIDList(idx), true, false);
								 effectLogic.PlayEffect(tFB_ActivityShowBase.GetEffectIDList(idx));
							 }
						 }
					 }
					 if (bBloodAwaken)
					 {

						 if (vBloodPosModel != null)
						 {
							 ObjAnima.AnimLogic.Play(vBloodPosModel.AnimID);
							 if (effectLogic != null)
							 {
								 effectLogic.PlayEffect(vBloodPosModel.EffectID);
							 }
						 }
					 }
					 else
					 {
						 // Existing characters play a random idle, or the login idle when
						 // IsBloodAwaken is set; new characters play the create-player row's show
						 // animation.
						 int nAnimId = -1;
						 if (IsLogin)
						 {
							 if (IsBloodAwaken)
							 {
								 nAnimId = vCreatePlayer.LoginIdleAnimID;
							 }
							 else
							 {
								 nAnimId = GetRandomLeisureId();
							 }
						 }
						 else
						 {
							 nAnimId = vCreatePlayer.ShowAniID;
						 }

						 ObjAnima.AnimLogic.Play(nAnimId);
						 if (IsBloodAwaken)
						 {
							 if (vBloodPosModel != null)
							 {
								 if (effectLogic != null)
								 {
									 effectLogic.PlayEffect(vBloodPosModel.EndEffectID);
								 }
							 }
						 }
					 }
				 }

				 // Only new characters play the camera blur animation; bPlayingAnim records that
				 // it started, and ResetGuaDian clears it.
				 if (vCharUnit == null)
				 {
					 if (bBloodAwaken)
					 {
						 RotateLogic.PlayCameraBlurAnimation(vCreatePlayer.BloodCameraBlurAnim);
					 }
					 else
					 {
						 RotateLogic.PlayCameraBlurAnimation(vCreatePlayer.CameraBlurAnima);
					 }
					 bPlayingAnim = true;
				 }
				 RotateLogic.SetBloomColor(vCreatePlayer.CreateBloomColor);

				 // Camera rule: a bind point named "Nil" means none, so the camera is only bound
				 // to a model node for a new character with a real bind point and a "Model" child;
				 // otherwise the target is cleared.
				 Vector3 farPos;
				 Quaternion farRot;
				 Vector3 nearPos;
				 Quaternion nearRot;
				 // 血脉觉醒
				 if (bBloodAwaken)
				 {
					 if (vCharUnit == null && !vCreatePlayer.CamXueMaiBindPoint.Equals("Nil") && RootTran != null)
					 {
						 Transform LookPoint = RootTran.Find(vCreatePlayer.CamXueMaiBindPoint);
						 RotateLogic.SetCameraState(LookPoint, true);
						 RotateLogic.IsCreateScene = true;
					 }
					 else
					 {
						 RotateLogic.SetCameraState(null);
					 }
				 }
				 else
				 {
					 if (IsBloodAwaken)
					 {
						 if (vCharUnit == null && !vCreatePlayer.CamBindPoint.Equals("Nil") && RootTran != null)
						 {
							 Transform LookPoint = RootTran.Find(vCreatePlayer.CamBindPoint);
							 RotateLogic.SetCameraState(LookPoint, true);
							 RotateLogic.IsCreateScene = true;
						 }
						 else
						 {
							 RotateLogic.IsCreateScene = false;
							 RotateLogic.SetCameraState(null);
						 }
					 }
					 else
					 {

						 RotateLogic.StopAutoMove();

						 // The far pose takes the create offsets while IsRotateCamera is set and
						 // the select far offsets otherwise; the near pose always uses the select
						 // close offsets, and SetPinchPos gets both poses.
						 farPos = new Vector3(IsRotateCamera ? vCreatePlayer.CreateCameraOffsetX : vCreatePlayer.SelectFarCameraOffsetX, IsRotateCamera ? vCreatePlayer.CreateCameraOffsetY : vCreatePlayer.SelectFarCameraOffsetY, IsRotateCamera ? vCreatePlayer.CreateCameraOffsetZ : vCreatePlayer.SelectFarCameraOffsetZ);
						 farRot = Quaternion.Euler(IsRotateCamera ? vCreatePlayer.CreateCameraRotateX : vCreatePlayer.SelectFarCameraRotateX, IsRotateCamera ? vCreatePlayer.CreateCameraRotateY : vCreatePlayer.SelectFarCameraRotateY, IsRotateCamera ? vCreatePlayer.CreateCameraRotateZ : vCreatePlayer.SelectFarCameraRotateZ);
						 RotateLogic.SetCameraPostion(farPos, farRot);
						 RotateLogic.SetCameraRotation(vCreatePlayer.CreateCameraRotateX, vCreatePlayer.CreateCameraRotateY);
						
						 if (vCharUnit == null && !vCreatePlayer.CamBindPoint.Equals("Nil") && RootTran != null)
						 {
							 ProjectorManager.Instance.HideShadowByMove();
							 Transform LookPoint = RootTran.Find(vCreatePlayer.CamBindPoint);
							 RotateLogic.SetCameraState(LookPoint, true);
							 RotateLogic.IsCreateScene = true;
						 }
						 else
						 {
							 RotateLogic.IsCreateScene = false;
							 RotateLogic.SetCameraState(null);
							 ProjectorManager.Instance.ResetShadowPos();
						 }


						 nearPos = new Vector3(vCreatePlayer.SelectCloseCameraOffsetX, vCreatePlayer.SelectCloseCameraOffsetY, vCreatePlayer.SelectCloseCameraOffsetZ);
						 nearRot = Quaternion.Euler(vCreatePlayer.SelectCloseCameraRotateX, vCreatePlayer.SelectCloseCameraRotateY, vCreatePlayer.SelectCloseCameraRotateZ);
						 RotateLogic.SetPinchPos(farPos, nearPos, farRot, nearRot);

					 }
				 }
				 IsBloodAwaken = bBloodAwaken;
			 }
			OnloadModelFinish?.Invoke();
		};
		Singleton<ObjManager>.Instance.InitCreateRoleModel(ShowModelRoot, dic, nIndex, vCreatePlayer, nModelId, nWeaponId, bSelect, vCharUnit, bBloodAwaken, this, action);
		// Set right after the model request, and again in the callback.
		IsBloodAwaken = bBloodAwaken;
	}

	/// <summary>
	/// Handler for Event_ResetGuaDianForRotateCamera. It stops auto movement and camera binding,
	/// then hands SetPinchPos the camera's current pose as one end and the create pose, or the
	/// blood-awaken near pose, as the other. vCreatePlayer must already be set by
	/// SetRoleBackground.
	/// </summary>
	private void ResetGuaDian()
	{
		RotateLogic.StopAutoMove();
		RotateLogic.IsCreateScene = false;
		RotateLogic.IsRotateCamera = false;
		RotateLogic.SetCameraState(null);
		bPlayingAnim = false;

		Vector3 pos1 = Camera.main.transform.localPosition;
		Quaternion rot1 = Camera.main.transform.localRotation;

		Vector3 pos2 = Vector3.one;
		Quaternion rot2 = Quaternion.identity;
		if (!IsBloodAwaken)
		{
			pos2 = new Vector3(vCreatePlayer.CreateCameraOffsetX, vCreatePlayer.CreateCameraOffsetY, vCreatePlayer.CreateCameraOffsetZ);
			rot2 = Quaternion.Euler(vCreatePlayer.CreateCameraRotateX, vCreatePlayer.CreateCameraRotateY, vCreatePlayer.CreateCameraRotateZ);
		}
		else
		{
			pos2 = new Vector3(vCreatePlayer.XueMaiCameraNearPosX, vCreatePlayer.XueMaiCameraNearPosY, vCreatePlayer.XueMaiCameraNearPosZ);
			rot2 = Quaternion.Euler(vCreatePlayer.XueMaiCameraNearRotoX, vCreatePlayer.XueMaiCameraNearRotoY, vCreatePlayer.XueMaiCameraNearRotoZ);
		}

		RotateLogic.SetPinchPos(pos1, pos2, rot1, rot2);
	}

	/// <summary>
	/// Model id, in order of preference: the blood-possessed model when bBloodAwaken and its row
	/// exists; the create row's model for a new character; the skin for AvatarCloth; then the
	/// occupation model by the create row's sex, female for 2 and default otherwise. Without an
	/// occupation row it returns school * 100 + 11, so school 30 gives 3011.
	/// </summary>
	private int GetShowModel(CharListUnit vCharUnit, int nCreateRoleId, bool bBloodAwaken)
	{
		FB_CreatePlayer vCreatePlayer = FB_CreatePlayerProvider.Instance.GetDataById(nCreateRoleId);

		if (vCreatePlayer == null)
		{
			LogModule.ErrorLog("Table CreatePlayer is not find index:" + nCreateRoleId + " !");
			return -1;
		}

		if (bBloodAwaken)
		{
			FB_BloodPossessedModel vBloodPosModel = FB_BloodPossessedModelProvider.Instance.GetDataById(vCreatePlayer.BloodPossessedModelId);
			if (vBloodPosModel != null)
			{
				return vBloodPosModel.CharModelID;
			}
		}
		if (vCharUnit == null)
		{
			return vCreatePlayer.CharModelID;
		}

		int nModelId = vCharUnit.CharMenPai*100+11;
		if (vCharUnit.AvatarCloth!=-1)
		{
			FB_PlayerSkinBase vPlayerSkinBase = FB_PlayerSkinBaseProvider.Instance.GetDataById(vCharUnit.AvatarCloth);
			if (vPlayerSkinBase != null)
			{
				return vPlayerSkinBase.ModelID;
			}
		}

		FB_OccupationBase vOccupationBase = FB_OccupationBaseProvider.Instance.GetDataById(vCharUnit.CharMenPai);
		if (vOccupationBase == null)
		{
			return nModelId;
		}
		if (vCreatePlayer.Sex == 1)
		{
			nModelId = vOccupationBase.DefaultModel;
		}
		else if (vCreatePlayer.Sex == 2)
		{
			nModelId = vOccupationBase.FemaleModel;
		}
		else
		{
			nModelId = vOccupationBase.DefaultModel;
		}

		return nModelId;
	}

	/// <summary>
	/// Weapon id: -1 for blood awaken, the create row's weapon for a new character, the
	/// AvatarWeapon skin, then the first equipped item with component 0, then the occupation
	/// default weapon, else -1.
	/// </summary>
	private int GetShowWeapon(CharListUnit vCharUnit, int nCreateRoleId,bool bBloodAwaken)
	{
		FB_CreatePlayer vCreatePlayer = FB_CreatePlayerProvider.Instance.GetDataById(nCreateRoleId);
		if (vCreatePlayer == null)
		{
			LogModule.ErrorLog("Table CreatePlayer is not find nIndex:" + nCreateRoleId + " !");
			return -1;
		}
		if (bBloodAwaken)
		{
			return -1;
		}
		if (vCharUnit == null)
		{
			return vCreatePlayer.WeapenModelID;
		}
		if (vCharUnit.AvatarWeapon != -1)
		{
			FB_PlayerSkinBase vPlayerSkinBase = FB_PlayerSkinBaseProvider.Instance.GetDataById(vCharUnit.AvatarWeapon);
			if (vPlayerSkinBase != null)
			{
				return vPlayerSkinBase.ModelID;
			}
		}

		int nWeaponId = GetEquipModel(vCharUnit.Equip, 0);

		if (nWeaponId < 0)
		{
			FB_OccupationBase vOccupationBase = FB_OccupationBaseProvider.Instance.GetDataById(vCharUnit.CharMenPai);
			if (vOccupationBase == null)
			{
				return -1;
			}
			nWeaponId = vOccupationBase.DefaultWeapon;
		}

		return nWeaponId;
	}

	/// <summary>
	/// Returns the model of the first item whose equip row has the given component; items without a
	/// row are skipped, and a null list or no match gives -1.
	/// </summary>
	private int GetEquipModel(List<SMDEquipItem> vEquipList, int nComponentId)
	{
		int nModelId = -1;
		if (vEquipList == null)
		{
			return nModelId;
		}

		for (int i = 0; i < vEquipList.Count; i++)
		{
			FB_EquipAttr vEquipAttr = FB_EquipAttrProvider.Instance.GetDataById(vEquipList[i].ItemId);
			if (vEquipAttr == null)
			{
				continue;
			}
			if (vEquipAttr.Component != nComponentId)
			{
				continue;
			}
			nModelId = vEquipAttr.ModelId;
			break;
		}

		return nModelId;
	}

	#region 右键旋转放大缩小模型

	private Transform RotateTrans;
	/// <summary>
	/// Finds and caches the model's "Model" child on first use and moves "EffectPoint" under it so
	/// effects turn with the model. It turns only while RotateLogic reports a drag; with delta.x
	/// 10, Speed 25 and a 0.02 s frame it turns -5 degrees about local Y.
	/// </summary>
	public void RotateModelMove(Vector3 delta)
	{
		if (RotateTrans == null)
		{
			if (ObjAnima == null)
			{
				return;
			}
			RotateTrans = ObjAnima.transform.Find("Model");
			Transform effectTran = ObjAnima.transform.Find("EffectPoint");
			if (effectTran != null && effectTran.parent != RotateTrans)
			{
				effectTran.parent = RotateTrans;
			}
			if (RotateTrans == null)
			{
				return;
			}
		}
		if (RotateTrans == null)
		{
			return;
		}

		if (!RotateLogic.IsDrag)
		{
			return;
		}
		float rotDetla = delta.x * Speed * Time.deltaTime;

		RotateTrans.Rotate(new Vector3(0.0f, -rotDetla, 0.0f), Space.Self);
	}

	#endregion

	#region 动画播放
	/// <summary>
	/// Plays a random idle every XiuXianTime seconds in select mode only; the first call schedules
	/// it, so a first frame at Time.time 5 plays the idle after 25.
	/// </summary>
	private void UpdateAnima()
	{
		if (ObjAnima == null || ObjAnima.AnimLogic == null || ObjAnima.AnimLogic.Animation == null)
		{
			return;
		}
		if (vCreatePlayer == null)
		{
			return;
		}
		if (IsRotateCamera)
		{
			return;
		}
		if (StartXiuXianTime < 0)
		{
			StartXiuXianTime = Time.time + XiuXianTime;
		}

		if (StartXiuXianTime < Time.time)
		{
			int AnimId = GetRandomLeisureId();
			ObjAnima.AnimLogic.Play(AnimId);
			StartXiuXianTime = Time.time + XiuXianTime;
		}
	}

	private int GetRandomLeisureId()
	{
		int nAnimId = -1;
		// Random.Range with integer bounds excludes the upper bound, so each of the two ids is
		// picked half the time.
		if (UnityEngine.Random.Range(0, 2) == 0)
		{
			nAnimId = 32;
		}
		else
		{
			nAnimId = 4;
		}
		return nAnimId;
	}

	/// <summary>
	/// Releases the lock once LockedDuration has passed since LockBtn; a lock at Time.time 100
	/// clears once the time is past 110.
	/// </summary>
	private void UpdateLock()
	{
		if (!ButtonLocked)
		{
			return;
		}
		if (Time.time - LockedTime > LockedDuration)
		{
			ButtonLocked = false;
		}
	}
    #endregion

    /// <summary>
    /// Lets the model loader report the animated model and login state, then has RotateLogic update
    /// its position.
    /// </summary>
    public void SetSelectRole(ObjAnimModel objAnima, bool bIsLogin)
	{
		ObjAnima = objAnima;
		IsLogin = bIsLogin;
		RotateLogic.UpdatePos();
	}

	private ObjAnimModel ObjAnima;
	bool IsLogin = false;

	private float LockedTime = 0.0f;
	/// <summary>
	/// Handler for Event_LockSelectButton, which LockButton fires, so the lock timeout starts when
	/// the lock is set.
	/// </summary>
	public void LockBtn()
	{
		LockedTime = Time.time;
	}

	public static void LockButton()
	{
		ButtonLocked = true;
		CEventManager.Instance.FireEvent(EEventType.Event_LockSelectButton);
	}


#region 倒计时

	private bool m_BtnKeyDown = false;
	private UILabel m_CDTimeLab;
	/// <summary>
	/// Runs once per timer tick. A hidden select UI, a recent click or an expired count resets to
	/// the default and blanks the label. Otherwise it shows the remaining seconds and counts down;
	/// from 60 the label shows 60 to 1, and at 0 it enters the game and sets m_BtnKeyDown, so the
	/// next tick resets the count.
	/// </summary>
	private void CountDown(object o)
	{
		if (m_CurTime <= -1 || !SelectRoleUI.activeSelf || m_BtnKeyDown)
		{
			if (m_BtnKeyDown)
			{
				m_BtnKeyDown = false;
			}

			if (m_CurTime != m_DefalutTime)
			{
				m_CurTime = m_DefalutTime;
				m_CDTimeLab.text = "";
			}
			return;
		}
		if (m_CurTime <= 0)
		{
			m_CDTimeLab.text = StrDictionary.GetClientDictionaryString(30632, 0);
			OnEnterGameBtnClick();
			m_BtnKeyDown = true;
			return;
		}

		m_CDTimeLab.text = StrDictionary.GetClientDictionaryString(30632, m_CurTime);
		m_CurTime--;
	}

#endregion

	/// <summary>
	/// Id of the countdown timer, set to -1 once OnDisable removes it.
	/// </summary>
	private int m_TimerId;

	
	/// <summary>
	/// Static so the chosen fake loading texture path stays readable after this screen is gone.
	/// </summary>
	public static string FakeLoadingPath;
}
