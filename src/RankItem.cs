/*
 * Renders one leaderboard row and handles clicks on it. Awake binds child widgets by name and by
 * position in the attribute list. InitItem then fills the row from an SMDRankUnit, choosing how to
 * show its numeric and string parameters from the board id cached in RankManager.CacheRankeBaseId.
 * The static selectItem and lastSelectGuid are shared by every row, so selection survives rows
 * being rebound: InitItem re-marks the row whose Guid matches, and ClickRankBtn moves the mark and
 * sends the player-info requests.
 */
using UnityEngine;
using System;
using Shark;

public class RankItem : ComponentBase
{
	#region AttributeAutoBuild
	public UILabel m_RankNum = null;
	public UISprite m_RankNumIcon = null;
	public UILabel m_NameLabel = null;
	public UISprite m_MenPaiIcon = null;
	public UILabel m_MenPai = null;
	public UILabel m_OtherLabel = null;
	public UISprite m_Gift = null;
	public UISprite m_TitleIcon = null;
	public GameObject m_Num1Icon = null;
	public GameObject m_Num2Icon = null;
	public GameObject m_Num3Icon = null;
	public GameObject m_selectIcon = null;
	public UIWidget m_RankItem = null;
	public GameObject m_DianFengLvl = null;
	public UILabel m_VipLvl = null;
	UISprite m_DaWanKaIcon = null;
	#endregion

	/// <summary>
	/// Indexed by job id / 10 - 1, so job ids 10 to 19 map to "role_01" and 40 to 49 to "role_04".
	/// </summary>
	private string[] m_professionIcons = new string[]
	{
		"role_01",
		"role_02",
		"role_03",
		"role_04",
	};

	/// <summary>
	/// Medal sprites for the first three ranks, indexed directly by the zero-based nIndex.
	/// </summary>
	private string[] m_NumIcons = new string[]
	{
		"paiming_01",
		"paiming_02",
		"paiming_03",
	};

	/// <summary>
	/// The row's current data; ClickRankBtn does nothing while it is null.
	/// </summary>
	public SMDRankUnit m_Data = null;

	public delegate void VoidIntIntDelegate(int jobID, int wingID);
	private VoidIntIntDelegate showFakeObjDel;
	private VoidIntIntDelegate updateCombatPowerDel;

	/// <summary>
	/// Shared by all rows: the row showing the selection mark, and the Guid of the last selected
	/// player, which InitItem compares to restore the mark after rows are reused.
	/// </summary>
	public static RankItem selectItem = null;
	public static long lastSelectGuid = 0;

	private int m_ItemId;

	public override void Awake()
	{
		m_Num1Icon = transform.Find("Num1").gameObject;
		m_Num2Icon = transform.Find("Num2").gameObject;
		m_Num3Icon = transform.Find("Num3").gameObject;
		m_selectIcon = transform.Find("Select").gameObject;
		m_DianFengLvl = transform.Find("Other/Sprite").gameObject;
		// The attribute list indices must match the prefab's order; the first button of the list
		// is wired to RankBtnOnClick.
		AttributeList m_AttrList = GetAttrList();
		m_RankNum = m_AttrList.m_lstGameObj[0].GetComponent<UILabel>();
		m_RankNumIcon = m_AttrList.m_lstGameObj[1].GetComponent<UISprite>();
		m_NameLabel = m_AttrList.m_lstGameObj[2].GetComponent<UILabel>();
		m_MenPaiIcon = m_AttrList.m_lstGameObj[3].GetComponent<UISprite>();
		m_MenPai = m_AttrList.m_lstGameObj[4].GetComponent<UILabel>();
		m_OtherLabel = m_AttrList.m_lstGameObj[5].GetComponent<UILabel>();
		m_Gift = m_AttrList.m_lstGameObj[6].GetComponent<UISprite>();
		m_TitleIcon = m_AttrList.m_lstGameObj[7].GetComponent<UISprite>();
		m_RankItem = m_AttrList.m_lstGameObj[8].GetComponent<UIWidget>();
		m_VipLvl = m_AttrList.m_lstGameObj[9].GetComponent<UILabel>();
		m_DaWanKaIcon = m_AttrList.m_lstGameObj[10].GetComponent<UISprite>();

		m_AttrList.m_lstUIButton[0].onClick.Add(
			new EventDelegate(RankBtnOnClick));

        OnEnable();
    }

	//nIndex 排名数，从0开始
	public void InitItem(SMDRankUnit vData, int nIndex, VoidIntIntDelegate _showFakeObjDel = null, VoidIntIntDelegate _updateCombatPowerDel = null)
	{
		// Ranks 0 to 2 get a medal sprite and possibly a prize icon; from nIndex 3 on, the rank
		// shows as one-based text, so nIndex 3 displays "4". The callbacks and selection state are
		// set at the end whatever the board.
		m_Data = vData;
		//排名
		switch (nIndex)
		{
			case 0:
            case 1:
			case 2:
				m_RankNum.text = string.Empty;
				m_ItemId = -1;
				// Bonus rows are keyed by one-based rank, so nIndex 0 reads row 1.
				FB_RankBonus _rankBonus = FB_RankBonusProvider.Instance.GetDataById(nIndex + 1);
				if(_rankBonus != null)
				{
                    // The prize list is indexed by board id and must hold an entry at that index:
                    // with RankListLength 5, board 4 uses GetRankList(4), while board 5 leaves
                    // m_ItemId at -1 and hides the gift.
                    if(_rankBonus.RankListLength - 1 >= GameManager.gameManager.RankManager.CacheRankeBaseId)
                    {
                        m_ItemId = _rankBonus.GetRankList(GameManager.gameManager.RankManager.CacheRankeBaseId);
                        FB_CommonItem tempCommon = FB_CommonItemProvider.Instance.GetDataById(m_ItemId);
                        FB_CommonItemDataAboutSex tempCommonSex = FB_CommonItemDataAboutSexProvider.Instance.GetDataById(m_ItemId);
                        // A sex-specific item row takes precedence over the common item row; Sex 1
                        // picks MenIcon, any other value picks WomenIcon.
                        if (tempCommonSex != null)
                        {
                            if (GameManager.Instance.PlayerDataPool.AttrData.Sex == 1)
                            {
                                UIManager.SetSprite(m_Gift, tempCommonSex.MenIcon);
                            }
                            else
                            {
                                UIManager.SetSprite(m_Gift, tempCommonSex.WomenIcon);
                            }
                            UIEventListener.Get(m_Gift.gameObject).onClick = ItemBtnOnClick;
                        }
                        else
                        {
                            if (tempCommon != null)
                            {
                                UIManager.SetSprite(m_Gift, tempCommon.Icon);
                                UIEventListener.Get(m_Gift.gameObject).onClick = ItemBtnOnClick;
                            }
                            else
                                m_ItemId = -1;
                        }
                    }
                    else
					    m_ItemId = -1;
				}
				m_RankNumIcon.spriteName = m_NumIcons[nIndex];
				m_RankNumIcon.gameObject.SetActive(true);
				// No bonus row, or a prize item in neither item table, leaves m_ItemId at -1.
				if (m_ItemId == -1)
					m_Gift.gameObject.SetActive(false);
				else
					m_Gift.gameObject.SetActive(true);
				break;
			default:
				m_RankNum.text = (nIndex + 1).ToString();
				m_RankNumIcon.gameObject.SetActive(false);
				m_Gift.gameObject.SetActive(false);
				break;
		}

		//角色称号
		m_TitleIcon.spriteName = UITool.GetJingJieSprite(m_Data.IntParam4);

		//VIP等级
		if (m_Data.VipLvl > 0)
		{
            // A VipLvl of 5 displays as "V5", and zero or less clears the label; the pooled
            // builder is returned before its text is assigned.
            System.Text.StringBuilder sb = MyStrBuilder.Get();
			sb.Append("V");
			sb.Append(m_Data.VipLvl);
			string _viplvl = sb.ToString();
            MyStrBuilder.Recycle(sb);
			m_VipLvl.text = _viplvl;
		}
		else
		{
			m_VipLvl.text = string.Empty;
		}

		GameManager.gameManager.PlayerDataPool.QQGameData.SetDaWanKaIcon(m_DaWanKaIcon, m_Data.QQData);

		// For nIndex 0, 1 or 2 exactly one of the three medal objects ends up active, and the
		// check after this switch turns all three off for later ranks. The activeSelf tests only
		// skip redundant SetActive calls.
		switch (nIndex)
		{
			case 0:
				if (!m_Num1Icon.activeSelf)
				{
					m_Num1Icon.SetActive(true);
				}
				if (m_Num2Icon.activeSelf)
				{
					m_Num2Icon.SetActive(false);
				}
				if (m_Num3Icon.activeSelf)
				{
					m_Num3Icon.SetActive(false);
				}
				break;
			case 1:
				if (m_Num1Icon.activeSelf)
				{
					m_Num1Icon.SetActive(false);
				}
				if (!m_Num2Icon.activeSelf)
				{
					m_Num2Icon.SetActive(true);
				}
				if (m_Num3Icon.activeSelf)
				{
					m_Num3Icon.SetActive(false);
				}
				break;
			case 2:
				if (m_Num1Icon.activeSelf)
				{
					m_Num1Icon.SetActive(false);
				}
				if (m_Num2Icon.activeSelf)
				{
					m_Num2Icon.SetActive(false);
				}
				if (!m_Num3Icon.activeSelf)
				{
					m_Num3Icon.SetActive(true);
				}
				break;
		}

		if(nIndex > 2)
		{
			if(m_Num1Icon.activeSelf)
			{
				m_Num1Icon.SetActive(false);
			}
			if(m_Num2Icon.activeSelf)
			{
				m_Num2Icon.SetActive(false);
			}
			if(m_Num3Icon.activeSelf)
			{
				m_Num3Icon.SetActive(false);
			}
		}

		//参数1
		if (m_Data.IntParam1Specified)
		{
                // The peak-level sprite and the label position are reset first. Only board 2 with
                // a value above 350 shows the sprite, and the boards below override the position
                // where needed.
                m_DianFengLvl.SetActive(false);
                m_OtherLabel.transform.localPosition = new Vector3(163f,0f,0f);
                if (GameManager.gameManager.RankManager.CacheRankeBaseId == 1)
                {
                    FB_AdvancedBase fb = FB_AdvancedBaseProvider.Instance.GetDataById(m_Data.IntParam1);
                    if (fb != null)
                    {
                        m_OtherLabel.text = fb.Name;
                    }
                }
                else if (GameManager.gameManager.RankManager.CacheRankeBaseId == 2)
                {
                    // Values above 350 show the excess together with the peak sprite, so 362 shows
                    // "12"; 350 or below shows the raw value.
                    int topNum = 350;
                        if (m_Data.IntParam1 > topNum)
                        {
                            m_OtherLabel.text = (m_Data.IntParam1 - topNum) +"";
                            m_DianFengLvl.SetActive(true);
                        }
                        else
                            m_OtherLabel.text = m_Data.IntParam1.ToString();
                    m_OtherLabel.transform.localPosition = new Vector3(208f,0f,0f);
                }
            
                else if(GameManager.gameManager.RankManager.CacheRankeBaseId == 8)
			    {
					// Id 1508 gets a fixed dictionary string instead of a tower lookup; a missing
					// tower row falls back to a different dictionary string.
					if (m_Data.IntParam1 == 1508)
					{
						m_OtherLabel.text = StrDictionary.GetClientDictionaryString(1662367);
					}
                    else
					{
						FB_CopySceneTower fb = FB_CopySceneTowerProvider.Instance.GetDataById(m_Data.IntParam1);
						if (fb != null)
						{
							m_OtherLabel.text = fb.RankTowerName + fb.Name;
						}
                        else
                        {
							m_OtherLabel.text = StrDictionary.GetClientDictionaryString(1662368);
						}
                    }
                }
                else if (GameManager.gameManager.RankManager.CacheRankeBaseId == 22)
                {
                	FB_PetBase _chart = FB_PetBaseProvider.Instance.GetDataById(m_Data.IntParam1);
					// Id 157 is displayed from pet row 156. Other ids use their own row, or a
					// dictionary string when that row is missing.
					if(m_Data.IntParam1 == 157)
					{
						_chart = FB_PetBaseProvider.Instance.GetDataById(156);
						m_OtherLabel.text = RankManager.GetZuoJiName(_chart);
					}
                    else if (_chart == null)
				    {
						m_OtherLabel.text = StrDictionary.GetClientDictionaryString(1662369);
                    }
                    else
                    {
                        m_OtherLabel.text = RankManager.GetZuoJiName(_chart);
                    }
                }
			else if (GameManager.gameManager.RankManager.CacheRankeBaseId == 20)
                {
                    // Boards 20 and 0 read the 64-bit LongParam1 rather than IntParam1.
                    m_OtherLabel.text = Utils.GetBigValueStringByRank(m_Data.LongParam1);
				m_OtherLabel.transform.localPosition = new Vector3(183f,0f,0f);
                }
                else if(GameManager.gameManager.RankManager.CacheRankeBaseId == 0)
                {
                    m_OtherLabel.text = Utils.GetCombatString(m_Data.LongParam1);
                }
                else if(GameManager.gameManager.RankManager.CacheRankeBaseId == 25 || GameManager.gameManager.RankManager.CacheRankeBaseId == 26)
                {
                    // If no row matches, the label keeps whatever text it had before.
                    FB_JuLingCSbase tempCell = FB_JuLingCSbaseProvider.Instance.GetDataById(m_Data.IntParam1);
                    if (tempCell != null)
                    {
                        m_OtherLabel.text = tempCell.RankDesc;
                    }
                }
			else if (GameManager.gameManager.RankManager.CacheRankeBaseId == 29)
			{
			    m_OtherLabel.text = m_Data.IntParam1.ToString();
			    m_OtherLabel.transform.localPosition = new Vector3(208f,0f,0f);
			}
                else
                {
				// Any other board shows IntParam1 as plain text; boards 3, 21 and 28 only shift
				// the label.
				m_OtherLabel.text = m_Data.IntParam1.ToString();
				if (GameManager.gameManager.RankManager.CacheRankeBaseId == 3)
				{
					m_OtherLabel.transform.localPosition = new Vector3(193f,0f,0f);
					}
					if (GameManager.gameManager.RankManager.CacheRankeBaseId == 21)
					{
						m_OtherLabel.transform.localPosition = new Vector3(183f,0f,0f);
					}
					if (GameManager.gameManager.RankManager.CacheRankeBaseId == 28)
					{
						m_OtherLabel.transform.localPosition = new Vector3(195f,0f,0f);
					}
				}
			}
		//参数2
		if (m_Data.IntParam2Specified)
		{
			// Board 19 hides the profession icon and joins IntParam2 and IntParam3 with a dash, so
			// 5 and 12 give "5-12".
			if(GameManager.gameManager.RankManager.CacheRankeBaseId == 19)
			{
				if(m_MenPaiIcon.gameObject.activeSelf)
				{
					m_MenPaiIcon.gameObject.SetActive(false);
				}

                System.Text.StringBuilder sb = MyStrBuilder.Get();
				sb.Append(m_Data.IntParam2);
				sb.Append("-");
				sb.Append(m_Data.IntParam3);

				string _str = sb.ToString();
                MyStrBuilder.Recycle(sb);
				m_MenPai.text = _str;
			}
			else if (GameManager.gameManager.RankManager.CacheRankeBaseId == 23 ||
			         m_Data.RankId == 23)
			{
				// Board 23, or data whose own RankId is 23, takes the job from IntParam3 instead
				// of IntParam2; a value of 23 gives index 23/10 - 1 = 1, which is "role_02".
				if(!m_MenPaiIcon.gameObject.activeSelf)
				{
					m_MenPaiIcon.gameObject.SetActive(true);
				}

				// A job id with no profession icon skips only the profession column; the name,
				// callbacks and select state below are still set.
				if(m_Data.IntParam3 >= 10 &&
				   m_Data.IntParam3/10 <= m_professionIcons.Length)
				{
					m_MenPaiIcon.spriteName = m_professionIcons[m_Data.IntParam3/10 - 1];
					FB_ChangeJobBase _chart = FB_ChangeJobBaseProvider.Instance.GetDataById(m_Data.IntParam3);
					if (_chart != null)
					{
						m_MenPai.text = _chart.MenPaiName;
					}

					m_OtherLabel.transform.localPosition = new Vector3(203f,0f,0f);
				}
			}
			else
			{
				if(!m_MenPaiIcon.gameObject.activeSelf)
				{
					m_MenPaiIcon.gameObject.SetActive(true);
				}

                // Other boards take the job from IntParam2, mapping it to an icon by the same job
                // id / 10 - 1 rule.
                this.m_MenPaiIcon.spriteName = m_professionIcons[m_Data.IntParam2/10 - 1];
				FB_ChangeJobBase _chart = FB_ChangeJobBaseProvider.Instance.GetDataById(m_Data.IntParam2);
				if (_chart != null)
				{
					m_MenPai.text = _chart.MenPaiName;
				}
            }
		}

		//参数3
		if (m_Data.IntParam3Specified)
		{
		}

		//字符串1
		if (m_Data.StrParam1Specified)
		{
			// When StrParam1 is not specified, the name label keeps its previous text.
			m_NameLabel.text = m_Data.StrParam1;
		}

		//字符串2
		if (m_Data.StrParam2Specified)
		{
		}

		//字符串3
		if (m_Data.StrParam3Specified)
		{
		}

		showFakeObjDel = _showFakeObjDel;

		updateCombatPowerDel = _updateCombatPowerDel;

		// Marks the row whose Guid was last clicked and clears the mark on every other row, so
		// reused rows do not carry a stale mark.
		if(lastSelectGuid == m_Data.Guid)
		{
			m_selectIcon.SetActive(true);
			selectItem = this;
		}
		else
		{
			m_selectIcon.SetActive(false);
		}
    }

    void ItemBtnOnClick(GameObject go)
    {
    }

    public void RankBtnOnClick()
    {
        // Clicking your own row plays the sound and shows a tip here, then passes true to
        // ClickRankBtn. That skips the second sound, the CG_CheckOtherPlayerInfo request and the
        // chat position; rows of other players get all three.
        bool _self = Singleton<ObjManager>.Instance.MainPlayer.GUID == m_Data.Guid;
        if (_self)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
            MessageTipManager.ShowTips(2030201);
        }
        ClickRankBtn(_self);
    }

    public static long playerId = -1;
    public static long rankId = -1;
    public static bool isAutoClick = false;
	
    public void ClickRankBtn(bool auto)
    {
        // Rows without data, and every row of board 19, are never selected and send no request.
        if(m_Data == null)
            return;
		
        if(GameManager.gameManager.RankManager.CacheRankeBaseId == 19)
            return;
		
        // The previous row's mark is cleared before this row takes over selectItem and
        // lastSelectGuid, so at most one row stays marked.
        if (RankItem.selectItem != null && RankItem.selectItem.m_selectIcon != null)
            RankItem.selectItem.m_selectIcon.SetActive(false);
        m_selectIcon.SetActive(true);
        RankItem.selectItem = this;
        lastSelectGuid = m_Data.Guid;
		
        isAutoClick = auto;
        if (!isAutoClick)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
            CG_CheckOtherPlayerInfo _msg = new CG_CheckOtherPlayerInfo();
            _msg.Guid = m_Data.Guid;

            NetworkSystem.Instance.SendMessage(_msg);
            // Converts the row widget's origin into the local space of the first UIRoot and stores
            // it as ChatUrlPosition.
            Vector3 v3 = UIRoot.list[0].transform.InverseTransformPoint(m_RankItem.cachedTransform.TransformPoint(Vector3.zero));
            GameManager.gameManager.PlayerDataPool.ChatUrlPosition = v3;
        }

        // Sent for every click that gets past the early returns, including one on your own row,
        // carrying the player's Guid and the data's RankId.
        CG_RankViewPlayerInfo _msg1 = new CG_RankViewPlayerInfo();
        _msg1.guid = m_Data.Guid;
        _msg1.rankId = m_Data.RankId;

        NetworkSystem.Instance.SendMessage(_msg1);
    }
	
	public static void resetCacheID()
	{
		rankId = -1;
		playerId = -1;
	}
}
