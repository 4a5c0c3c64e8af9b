using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

/// <summary>
/// Reads a shipped table, Tables/&lt;name&gt;.json beside the program.
/// </summary>
public static class TableFile
{
	public static T Read<T>(string name)
	{
		string path = Path.Combine(AppContext.BaseDirectory, "Tables", name + ".json");
		return JsonSerializer.Deserialize<T>(File.ReadAllText(path));
	}
}

/// <summary>
/// The rows of table T by id, read from Tables/T.json on first use; an absent id gives null.
/// </summary>
public class TableProvider<T> where T : class
{
	public static readonly TableProvider<T> Instance = new TableProvider<T>();
	private Dictionary<int, T> m_rows;

	public T GetDataById(int id)
	{
		if (m_rows == null)
			m_rows = TableFile.Read<Dictionary<int, T>>(typeof(T).Name);
		T row;
		m_rows.TryGetValue(id, out row);
		return row;
	}
}

// Prize item ids of a place, by rank category id.
public class FB_RankBonus
{
	public List<int> RankList { get; set; }
	public int RankListLength { get { return RankList.Count; } }
	public int GetRankList(int i) { return RankList[i]; }
}

public class FB_CommonItem { public string Icon { get; set; } }
public class FB_CommonItemDataAboutSex { public string MenIcon { get; set; } public string WomenIcon { get; set; } }
public class FB_AdvancedBase { public string Name { get; set; } }
public class FB_CopySceneTower { public string RankTowerName { get; set; } public string Name { get; set; } }
public class FB_PetBase { public string Name { get; set; } }
public class FB_JuLingCSbase { public string RankDesc { get; set; } }
public class FB_ChangeJobBase { public string MenPaiName { get; set; } }

public class FB_RankBonusProvider : TableProvider<FB_RankBonus> { }
public class FB_CommonItemProvider : TableProvider<FB_CommonItem> { }
public class FB_CommonItemDataAboutSexProvider : TableProvider<FB_CommonItemDataAboutSex> { }
public class FB_AdvancedBaseProvider : TableProvider<FB_AdvancedBase> { }
public class FB_CopySceneTowerProvider : TableProvider<FB_CopySceneTower> { }
public class FB_PetBaseProvider : TableProvider<FB_PetBase> { }
public class FB_JuLingCSbaseProvider : TableProvider<FB_JuLingCSbase> { }
public class FB_ChangeJobBaseProvider : TableProvider<FB_ChangeJobBase> { }

/// <summary>
/// A rank category, handed in by the rank window; its rank id list holds the sub-categories.
/// </summary>
public class FB_RankType
{
	public string Name;
	public List<int> RankIDList = new List<int>();
	public int GetRankIDList(int i) { return RankIDList[i]; }
}

public class FB_RankBase
{
	public string Name;
}
