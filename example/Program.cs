/*
 * Builds a UI root and fills one category tab, one sub-category tab and four rank rows of category
 * 0, printing what each widget holds. It then taps two rows and prints them again. Before any
 * widget is made it sets the main player's GUID and sex, which the rows compare against. PrintRows
 * shows every message sent so far. The network list is never cleared here, so the last print
 * repeats the first tap's messages before the second tap's.
 */
using System;
using UnityEngine;

/// <summary>
/// Does the engine's and the rank window's part: builds the widgets, hands them their data, taps
/// two rows and prints what the widgets hold after each step.
/// </summary>
public static class Program
{
	public static void Main()
	{
		GameObject root = new GameObject("UIRoot");
		root.AddComponent<UIRoot>();
		// 1001 equals the third unit's Guid, so that row is the player's own row. The tests expect
		// tapping one's own row to send only a CG_RankViewPlayerInfo and to log a tip.
		Singleton<ObjManager>.Instance.MainPlayer.GUID = 1001;
		// In the MedalAndPrize test data, sex 2 at place 2 of category 0 gives the prize sprite
		// ending in "_f".
		GameManager.gameManager.PlayerDataPool.AttrData.Sex = 2;

		Console.WriteLine("== Category and sub-category tabs");
		RankTypeItem type = RankPrefabs.CreateRankTypeItem(root.transform);
		type.IninItem(new FB_RankType { Name = "战力榜", RankIDList = { 0, 20 } }, 0);
		// TestCategoryTab expects SetSelectTrue(true) to turn the arrow to z = 0, show the
		// background and use the dark colour, so this prints angles (0, 0, 0).
		type.SetSelectTrue(true);
		Print("category", type.m_TypeName);
		Console.WriteLine("  arrow active " + type.m_Select.activeSelf + ", angles " + type.m_Select.transform.localEulerAngles + ", background " + type.bg.activeSelf);
		RankTypeSubItem sub = RankPrefabs.CreateRankTypeSubItem(root.transform);
		sub.InitItem(new FB_RankBase { Name = "全服" });
		sub.SetSelectTrue();
		Print("sub-category", sub.m_BaseName);
		Console.WriteLine("  background " + sub.bg.activeSelf);

		Console.WriteLine("== Rank rows, category 0");
		// This is set before the rows are filled, as the tests' Row helper does. The tests expect
		// the value and profession columns to follow this category.
		GameManager.gameManager.RankManager.CacheRankeBaseId = 0;
		SMDRankUnit[] units =
		{
			new SMDRankUnit { Guid = 2001, RankId = 1, VipLvl = 6, IntParam4 = 5, IntParam1 = 1, LongParam1 = 9876543, IntParam2 = 21, StrParam1 = "青云", QQData = new SMDQQData { IsDaWanKa = true } },
			new SMDRankUnit { Guid = 2002, RankId = 1, VipLvl = 3, IntParam4 = 4, IntParam1 = 1, LongParam1 = 8765432, IntParam2 = 11, StrParam1 = "落雪" },
			new SMDRankUnit { Guid = 1001, RankId = 1, IntParam4 = 3, IntParam1 = 1, LongParam1 = 7654321, IntParam2 = 31, StrParam1 = "我" },
			new SMDRankUnit { Guid = 2004, RankId = 1, VipLvl = 1, IntParam1 = 1, LongParam1 = 654321, IntParam2 = 41, StrParam1 = "晨风" },
		};
		RankItem[] rows = new RankItem[units.Length];
		for (int i = 0; i < rows.Length; i++)
		{
			rows[i] = RankPrefabs.CreateRankItem(root.transform);
			// Rows are placed 60 apart downward. The tests expect a tap to store the row's
			// position relative to the UI root in ChatUrlPosition, so tapping row 2 here gives (0,
			// -60, 0).
			rows[i].transform.localPosition = new Vector3(0f, -60f * i, 0f);
			// The index is the zero-based place. The tests expect indexes 0 to 2 to show a medal
			// with empty place text, and index 3 to show "4".
			rows[i].InitItem(units[i], i);
		}
		PrintRows(rows);

		Console.WriteLine("== Tap another player's row (place 2)");
		// UIButton.OnClick runs every EventDelegate in its onClick list. GetComponent finds the
		// row's only UIButton, the one RankPrefabs put in its button slot.
		rows[1].GetComponent<UIButton>().OnClick();
		PrintRows(rows);

		Console.WriteLine("== Tap the player's own row (place 3)");
		rows[2].GetComponent<UIButton>().OnClick();
		PrintRows(rows);
	}

	static void Print(string what, UILabel label)
	{
		// Only r, g and b are printed; alpha is left out.
		Console.WriteLine("  " + what + " \"" + label.text + "\" colour " + label.color.r + "," + label.color.g + "," + label.color.b);
	}

	static void PrintRows(RankItem[] rows)
	{
		foreach (RankItem row in rows)
		{
			// A medal or gift sprite name is printed only while its object is active, otherwise
			// "-". Slot 10 is the DaWanKaIcon object, the eleventh one RankPrefabs adds.
			Console.WriteLine("  place '" + row.m_RankNum.text + "' medal " + (row.m_RankNumIcon.gameObject.activeSelf ? row.m_RankNumIcon.spriteName : "-")
				+ " gift " + (row.m_Gift.gameObject.activeSelf ? row.m_Gift.spriteName : "-") + " title '" + row.m_TitleIcon.spriteName
				+ "' vip '" + row.m_VipLvl.text + "' DaWanKa " + row.GetAttrList().m_lstGameObj[10].activeSelf + " value '" + row.m_OtherLabel.text
				+ "' job " + row.m_MenPaiIcon.spriteName + " '" + row.m_MenPai.text + "' name '" + row.m_NameLabel.text + "' highlight " + row.m_selectIcon.activeSelf);
		}
		Console.WriteLine("  auto click " + RankItem.isAutoClick + ", chat position " + GameManager.gameManager.PlayerDataPool.ChatUrlPosition);
		foreach (object msg in NetworkSystem.Instance.SentMessages)
		{
			CG_CheckOtherPlayerInfo check = msg as CG_CheckOtherPlayerInfo;
			CG_RankViewPlayerInfo view = msg as CG_RankViewPlayerInfo;
			// Any message that is not a CG_CheckOtherPlayerInfo is printed as a
			// CG_RankViewPlayerInfo.
			Console.WriteLine("  sent " + (check != null ? "CG_CheckOtherPlayerInfo guid " + check.Guid : "CG_RankViewPlayerInfo guid " + view.guid + " rank " + view.rankId));
		}
	}
}
