/*
 * Holds process-wide state in static singletons. GameManager.gameManager carries the rank
 * category, the player's data and the sound player, and Singleton<ObjManager> carries the main
 * player's GUID. Nothing resets these between uses, so the tests reset them by hand before each
 * case.
 */
using UnityEngine;

/// <summary>
/// The one game manager; gameManager and Instance are the same object.
/// </summary>
public class GameManager
{
	public static readonly GameManager gameManager = new GameManager();
	/// <summary>
	/// This returns the same object as gameManager, so state written through either name is seen
	/// through both.
	/// </summary>
	public static GameManager Instance { get { return gameManager; } }

	public readonly RankManager RankManager = new RankManager();
	public readonly PlayerDataPool PlayerDataPool = new PlayerDataPool();
	public readonly SoundManager SoundManager = new SoundManager();
}

public class RankManager
{
	// The rank category shown in the rank window.
	public int CacheRankeBaseId;

	public static string GetZuoJiName(FB_PetBase pet)
	{
		// A null pet gives an empty string instead of a name.
		return pet == null ? string.Empty : pet.Name;
	}
}

public class PlayerDataPool
{
	public readonly PlayerAttrData AttrData = new PlayerAttrData();
	public readonly QQGameData QQGameData = new QQGameData();
	/// <summary>
	/// This is written when a rank row is tapped. The tests expect it to hold the row's position
	/// relative to the UI root.
	/// </summary>
	public Vector3 ChatUrlPosition;
}

public class PlayerAttrData
{
	// 1 is male.
	public int Sex;
}

public class QQGameData
{
	public void SetDaWanKaIcon(UISprite icon, SMDQQData data)
	{
		// The icon shows only when data is non-null and IsDaWanKa is set, so a row without QQ data
		// hides it.
		icon.gameObject.SetActive(data != null && data.IsDaWanKa);
	}
}

public class Singleton<T> where T : new()
{
	/// <summary>
	/// One instance per T is created when Singleton&lt;T&gt; is first used, which is why T needs a
	/// parameterless constructor.
	/// </summary>
	public static readonly T Instance = new T();
}

public class ObjManager
{
	public readonly PlayerObj MainPlayer = new PlayerObj();
}

public class PlayerObj
{
	public long GUID;
}
