/// <summary>
/// One row of a rank list from the server. A ...Specified flag tells whether its field was sent.
/// </summary>
public class SMDRankUnit
{
	/// <summary>
	/// Nullable backing fields let the Specified properties tell an unsent value from a sent 0. The
	/// getters still return 0 for an unsent value.
	/// </summary>
	private int? m_IntParam1, m_IntParam2, m_IntParam3;

	public long Guid;
	public int RankId;
	public int VipLvl;
	public int IntParam4;
	public long LongParam1;
	public string StrParam1, StrParam2, StrParam3;
	/// <summary>
	/// This may be null; SetDaWanKaIcon then hides the icon.
	/// </summary>
	public SMDQQData QQData;

	public int IntParam1 { get { return m_IntParam1 ?? 0; } set { m_IntParam1 = value; } }
	public bool IntParam1Specified { get { return m_IntParam1 != null; } }
	public int IntParam2 { get { return m_IntParam2 ?? 0; } set { m_IntParam2 = value; } }
	public bool IntParam2Specified { get { return m_IntParam2 != null; } }
	public int IntParam3 { get { return m_IntParam3 ?? 0; } set { m_IntParam3 = value; } }
	public bool IntParam3Specified { get { return m_IntParam3 != null; } }
	/// <summary>
	/// A string counts as specified whenever it is non-null, even if it is empty.
	/// </summary>
	public bool StrParam1Specified { get { return StrParam1 != null; } }
	public bool StrParam2Specified { get { return StrParam2 != null; } }
	public bool StrParam3Specified { get { return StrParam3 != null; } }
}

public class SMDQQData
{
	public bool IsDaWanKa;
}

public class CG_CheckOtherPlayerInfo
{
	public long Guid;
}

public class CG_RankViewPlayerInfo
{
	public long guid;
	public int rankId;
}
