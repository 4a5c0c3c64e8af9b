/*
 * xUnit tests that build rank widgets from RankPrefabs and check what they show and send. The
 * constructor runs before each test and resets the shared static state. It captures console
 * output, so Debug.Log lines for sounds and tips can be asserted. Row sets the rank category
 * before filling a new row, which the theories use to walk the value, profession and prize columns
 * across categories, places and sexes.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The widgets share static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RankTests
{
	/// <summary>
	/// Built with the same byte/255f arithmetic as GetColorByString for "B8D7FF" and "2D303C", so
	/// Assert.Equal can compare the floats exactly.
	/// </summary>
	static readonly Color Light = new Color(0xB8 / 255f, 0xD7 / 255f, 1f, 1f);
	static readonly Color Dark = new Color(0x2D / 255f, 0x30 / 255f, 0x3C / 255f, 1f);

	readonly StringWriter m_log = new StringWriter();
	readonly GameObject m_root = new GameObject("UIRoot");

	/// <summary>
	/// Clearing UIRoot.list before adding the root leaves only this test's root in the list.
	/// Resetting the GUID to 1 makes Unit(1) the player's own row.
	/// </summary>
	public RankTests()
	{
		Console.SetOut(m_log);
		UIRoot.list.Clear();
		m_root.AddComponent<UIRoot>();
		NetworkSystem.Instance.SentMessages.Clear();
		RankItem.selectItem = null;
		RankItem.lastSelectGuid = 0;
		Singleton<ObjManager>.Instance.MainPlayer.GUID = 1;
		GameManager.gameManager.PlayerDataPool.AttrData.Sex = 1;
	}

	static SMDRankUnit Unit(long guid)
	{
		// Every unit has rank id 7, IntParam1 2, IntParam2 21 and value 1234567, and its name is
		// "P" followed by its guid.
		return new SMDRankUnit { Guid = guid, RankId = 7, IntParam1 = 2, IntParam2 = 21, LongParam1 = 1234567, StrParam1 = "P" + guid };
	}

	RankItem Row(int category, SMDRankUnit unit, int index = 3)
	{
		GameManager.gameManager.RankManager.CacheRankeBaseId = category;
		RankItem item = RankPrefabs.CreateRankItem(m_root.transform);
		item.InitItem(unit, index);
		return item;
	}

	[Fact]
	public void InitItemFillsTheRowAndARefillClearsIt()
	{
		SMDRankUnit unit = Unit(5);
		unit.VipLvl = 3;
		unit.IntParam4 = 2;
		unit.QQData = new SMDQQData { IsDaWanKa = true };
		// The row whose guid equals lastSelectGuid is expected to be highlighted as soon as it is
		// filled, and to become selectItem.
		RankItem.lastSelectGuid = 5;
		RankItem item = Row(0, unit, 0);
		GameObject daWanKa = item.GetAttrList().m_lstGameObj[10];

		Assert.Equal("", item.m_RankNum.text);
		Assert.Equal("paiming_01", item.m_RankNumIcon.spriteName);
		Assert.True(item.m_Num1Icon.activeSelf);
		Assert.False(item.m_Num2Icon.activeSelf || item.m_Num3Icon.activeSelf);
		Assert.True(item.m_Gift.gameObject.activeSelf);
		Assert.Equal("item_fashion_gold_m", item.m_Gift.spriteName);
		Assert.Equal("jingjie_02", item.m_TitleIcon.spriteName);
		Assert.Equal("V3", item.m_VipLvl.text);
		Assert.True(daWanKa.activeSelf);
		Assert.Equal("1,234,567", item.m_OtherLabel.text);
		Assert.Equal("role_02", item.m_MenPaiIcon.spriteName);
		Assert.Equal("道士", item.m_MenPai.text);
		Assert.Equal("P5", item.m_NameLabel.text);
		Assert.True(item.m_selectIcon.activeSelf);
		Assert.Same(item, RankItem.selectItem);

		// Refilling the same row at place 4 must clear everything the first fill showed: medal,
		// gift, title, VIP, DaWanKa and highlight.
		item.InitItem(Unit(6), 3);
		Assert.Equal("4", item.m_RankNum.text);
		Assert.False(item.m_RankNumIcon.gameObject.activeSelf || item.m_Gift.gameObject.activeSelf);
		Assert.False(item.m_Num1Icon.activeSelf);
		Assert.Equal("", item.m_TitleIcon.spriteName);
		Assert.Equal("", item.m_VipLvl.text);
		Assert.False(daWanKa.activeSelf);
		Assert.False(item.m_selectIcon.activeSelf);
	}

	[Fact]
	public void TappingRowsMovesTheHighlightAndAsksTheServer()
	{
		// The root is offset so that a world position differs from a root-relative one. The row's
		// world point is (110, -30), and relative to the root it is (10, -80), the value
		// ChatUrlPosition is expected to hold.
		m_root.transform.localPosition = new Vector3(100f, 50f, 0f);
		RankItem other = Row(0, Unit(5));
		other.transform.localPosition = new Vector3(10f, -80f, 0f);
		RankItem self = Row(0, Unit(1));

		other.GetComponent<UIButton>().OnClick();
		Assert.True(other.m_selectIcon.activeSelf);
		Assert.False(RankItem.isAutoClick);
		// For another player, the check message must come first and the view message second.
		Assert.Equal(5, Assert.IsType<CG_CheckOtherPlayerInfo>(NetworkSystem.Instance.SentMessages[0]).Guid);
		CG_RankViewPlayerInfo view = Assert.IsType<CG_RankViewPlayerInfo>(NetworkSystem.Instance.SentMessages[1]);
		Assert.Equal(5, view.guid);
		Assert.Equal(7, view.rankId);
		Assert.Equal(new Vector3(10f, -80f, 0f), GameManager.gameManager.PlayerDataPool.ChatUrlPosition);
		Assert.Contains("PlaySoundEffect 22021", m_log.ToString());

		// The messages and log are cleared so the next asserts see only the second tap.
		NetworkSystem.Instance.SentMessages.Clear();
		m_log.GetStringBuilder().Clear();
		self.GetComponent<UIButton>().OnClick();
		Assert.False(other.m_selectIcon.activeSelf);
		Assert.True(self.m_selectIcon.activeSelf);
		Assert.True(RankItem.isAutoClick);
		// Tapping one's own row sends only the view message, moves the highlight and turns on
		// isAutoClick.
		Assert.Equal(1, Assert.IsType<CG_RankViewPlayerInfo>(Assert.Single(NetworkSystem.Instance.SentMessages)).guid);
		Assert.Contains("PlaySoundEffect 22021", m_log.ToString());
		Assert.Contains("Tip: 这是你自己", m_log.ToString());

		// resetCacheID is expected to set both ids to -1.
		RankItem.rankId = 3;
		RankItem.playerId = 4;
		RankItem.resetCacheID();
		Assert.Equal(-1, RankItem.rankId);
		Assert.Equal(-1, RankItem.playerId);
	}

	[Fact]
	public void RowsOfCategory19IgnoreTaps()
	{
		// In category 19 a tap is expected to send nothing and leave the row unhighlighted.
		RankItem item = Row(19, Unit(5));
		item.GetComponent<UIButton>().OnClick();
		Assert.Empty(NetworkSystem.Instance.SentMessages);
		Assert.False(item.m_selectIcon.activeSelf);
	}

	[Fact]
	public void CategoryTabShowsNameArrowAndSelection()
	{
		RankTypeItem tab = RankPrefabs.CreateRankTypeItem(m_root.transform);
		tab.IninItem(new FB_RankType { Name = "战力", RankIDList = { 0, 3 } }, 2);
		Assert.Equal("战力", tab.m_TypeName.text);
		Assert.True(tab.m_Select.activeSelf);

		// SetSelectFalse is expected to turn the arrow to 180, hide the background and use the
		// light colour. SetSelectTrue() without an argument also leaves the arrow at 180.
		tab.SetSelectFalse();
		Assert.Equal(180f, tab.m_Select.transform.localEulerAngles.z);
		Assert.False(tab.bg.activeSelf);
		Assert.Equal(Light, tab.m_TypeName.color);
		tab.SetSelectTrue(true);
		Assert.Equal(0f, tab.m_Select.transform.localEulerAngles.z);
		Assert.True(tab.bg.activeSelf);
		Assert.Equal(Dark, tab.m_TypeName.color);
		tab.SetSelectTrue();
		Assert.Equal(180f, tab.m_Select.transform.localEulerAngles.z);

		tab.IninItem(new FB_RankType { Name = "等级", RankIDList = { 5, 0 } }, 0);
		Assert.False(tab.m_Select.activeSelf);
	}

	[Fact]
	public void SubCategoryTabShowsNameAndBackground()
	{
		RankTypeSubItem tab = RankPrefabs.CreateRankTypeSubItem(m_root.transform);
		tab.InitItem(new FB_RankBase { Name = "坐骑" });
		foreach (GameObject label in tab.GetAttrList().m_lstGameObj)
		{
			Assert.Equal("坐骑", label.GetComponent<UILabel>().text);
			Assert.Equal(Light, label.GetComponent<UILabel>().color);
		}
		tab.SetSelectFalse();
		Assert.False(tab.bg.activeSelf);
		tab.SetSelectTrue();
		Assert.True(tab.bg.activeSelf);
	}

	/// <summary>
	/// The columns are category, IntParam1, expected value text, expected x of the value label, and
	/// whether the peak mark shows. For example, category 20 turns 1234567 into "123万" through
	/// GetBigValueStringByRank.
	/// </summary>
	[Theory]
	[InlineData(0, 2, "1,234,567", 163f, false)]
	[InlineData(1, 2, "二阶", 163f, false)]
	[InlineData(2, 362, "12", 208f, true)]
	[InlineData(2, 350, "350", 208f, false)]
	[InlineData(3, 9, "9", 193f, false)]
	[InlineData(8, 1502, "第二层试炼", 163f, false)]
	[InlineData(8, 1508, "已通关全部层数", 163f, false)]
	[InlineData(8, 1599, "暂无记录", 163f, false)]
	[InlineData(20, 2, "123万", 183f, false)]
	[InlineData(21, 9, "9", 183f, false)]
	[InlineData(22, 150, "白马", 163f, false)]
	[InlineData(22, 157, "赤焰麒麟", 163f, false)]
	[InlineData(22, 158, "暂无坐骑", 163f, false)]
	[InlineData(26, 2, "聚灵二重", 163f, false)]
	[InlineData(28, 9, "9", 195f, false)]
	[InlineData(29, 9, "9", 208f, false)]
	[InlineData(5, 9, "9", 163f, false)]
	public void ValueColumnFollowsTheCategory(int category, int param1, string text, float x, bool peak)
	{
		SMDRankUnit unit = Unit(5);
		unit.IntParam1 = param1;
		RankItem item = Row(category, unit);
		Assert.Equal(text, item.m_OtherLabel.text);
		Assert.Equal(x, item.m_OtherLabel.transform.localPosition.x);
		Assert.Equal(peak, item.m_DianFengLvl.activeSelf);
	}

	/// <summary>
	/// The columns are category, rank id, IntParam2, IntParam3, profession text, icon name, icon
	/// shown and value label x. Rank id 23 in category 5 is expected to match category 23, and
	/// category 19 is expected to show IntParam2-IntParam3, such as "5-12".
	/// </summary>
	[Theory]
	[InlineData(19, 7, 5, 12, "5-12", "", false, 163f)]
	[InlineData(23, 7, 0, 31, "弓手", "role_03", true, 203f)]
	[InlineData(5, 23, 0, 41, "医者", "role_04", true, 203f)]
	[InlineData(23, 7, 11, 5, "", "", true, 163f)]
	[InlineData(5, 7, 11, 0, "剑客", "role_01", true, 163f)]
	public void ProfessionColumnFollowsTheCategory(int category, int rankId, int param2, int param3, string menPai, string icon, bool iconShown, float x)
	{
		SMDRankUnit unit = Unit(5);
		unit.RankId = rankId;
		unit.IntParam2 = param2;
		unit.IntParam3 = param3;
		RankItem item = Row(category, unit);
		Assert.Equal(menPai, item.m_MenPai.text);
		Assert.Equal(icon, item.m_MenPaiIcon.spriteName);
		Assert.Equal(iconShown, item.m_MenPaiIcon.gameObject.activeSelf);
		Assert.Equal(x, item.m_OtherLabel.transform.localPosition.x);
		// The name column is expected to show the unit's name in every case.
		Assert.Equal("P5", item.m_NameLabel.text);
	}

	/// <summary>
	/// The columns are zero-based place, player sex, category and prize sprite. A null prize means
	/// category 4 shows no prize and leaves its name empty.
	/// </summary>
	[Theory]
	[InlineData(0, 1, 0, "item_fashion_gold_m")]
	[InlineData(1, 2, 0, "item_fashion_silver_f")]
	[InlineData(2, 1, 2, "item_gem_green")]
	[InlineData(1, 1, 4, null)]
	public void MedalAndPrizeFollowPlaceCategoryAndSex(int index, int sex, int category, string gift)
	{
		GameManager.gameManager.PlayerDataPool.AttrData.Sex = sex;
		RankItem item = Row(category, Unit(5), index);
		Assert.Equal("paiming_0" + (index + 1), item.m_RankNumIcon.spriteName);
		// Exactly one of the three number marks is expected to be active, matching the place.
		Assert.Equal(new[] { index == 0, index == 1, index == 2 }, new[] { item.m_Num1Icon.activeSelf, item.m_Num2Icon.activeSelf, item.m_Num3Icon.activeSelf });
		Assert.Equal(gift != null, item.m_Gift.gameObject.activeSelf);
		Assert.Equal(gift ?? "", item.m_Gift.spriteName);
	}
}
