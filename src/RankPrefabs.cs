/*
 * Builds each rank widget as a tree of named GameObjects, with one component per widget child. The
 * AttributeList slots are added in a fixed order, because the row script and Program read them by
 * index; for example, slot 10 is the DaWanKaIcon. The widget script is added last, since
 * AddComponent runs Awake at once and Awake needs the children and slots to exist.
 */
using UnityEngine;
using Shark;

/// <summary>
/// Builds the rank window's three prefabs in their plainest working form: the children that Awake
/// finds by name, the AttributeList slots in the order that Awake reads them, and the widget's
/// own component last, so that its Awake runs.
/// </summary>
public static class RankPrefabs
{
	public static RankItem CreateRankItem(Transform parent)
	{
		GameObject go = Node("RankItem", parent);
		// These are plain nodes with no component, reached only through their names. "Other" gets
		// a child "Sprite", so the path "Other/Sprite" resolves through Transform.Find.
		foreach (string name in new[] { "Num1", "Num2", "Num3", "Select" })
			Node(name, go.transform);
		Node("Sprite", Node("Other", go.transform).transform);
		AttributeList attr = go.AddComponent<AttributeList>();
		attr.m_lstGameObj.Add(Widget<UILabel>("RankNum", go));
		attr.m_lstGameObj.Add(Widget<UISprite>("RankNumIcon", go));
		attr.m_lstGameObj.Add(Widget<UILabel>("Name", go));
		attr.m_lstGameObj.Add(Widget<UISprite>("MenPaiIcon", go));
		attr.m_lstGameObj.Add(Widget<UILabel>("MenPai", go));
		attr.m_lstGameObj.Add(Widget<UILabel>("OtherLabel", go));
		attr.m_lstGameObj.Add(Widget<UISprite>("Gift", go));
		attr.m_lstGameObj.Add(Widget<UISprite>("TitleIcon", go));
		attr.m_lstGameObj.Add(Widget<UIWidget>("Bg", go));
		attr.m_lstGameObj.Add(Widget<UILabel>("VipLvl", go));
		attr.m_lstGameObj.Add(Widget<UISprite>("DaWanKaIcon", go));
		// This is the row's only UIButton, so GetComponent<UIButton> in Program and the tests
		// returns it.
		attr.m_lstUIButton.Add(go.AddComponent<UIButton>());
		return go.AddComponent<RankItem>();
	}

	public static RankTypeItem CreateRankTypeItem(Transform parent)
	{
		// The category tab gets one label slot, while the sub-category tab gets two. The tests
		// expect both sub-category labels to show the same name and colour.
		return Tab("RankTypeItem", parent, "TypeName").AddComponent<RankTypeItem>();
	}

	public static RankTypeSubItem CreateRankTypeSubItem(Transform parent)
	{
		return Tab("RankTypeSubItem", parent, "BaseName", "DefaultLabel").AddComponent<RankTypeSubItem>();
	}

	private static GameObject Tab(string name, Transform parent, params string[] labels)
	{
		GameObject go = Node(name, parent);
		// SelectIcon and SelectBg are children but are not added to the slots.
		Widget<UISprite>("SelectIcon", go);
		Widget<UISprite>("SelectBg", go);
		AttributeList attr = go.AddComponent<AttributeList>();
		foreach (string label in labels)
			attr.m_lstGameObj.Add(Widget<UILabel>(label, go));
		return go;
	}

	/// <summary>
	/// Returns the GameObject, not the component, because the slots hold objects.
	/// </summary>
	private static GameObject Widget<T>(string name, GameObject parent) where T : Component, new()
	{
		GameObject go = Node(name, parent.transform);
		go.AddComponent<T>();
		return go;
	}

	private static GameObject Node(string name, Transform parent)
	{
		GameObject go = new GameObject(name);
		// SetParent also records the child on the parent; without it, Find and TransformPoint
		// could not walk the tree.
		go.transform.SetParent(parent);
		return go;
	}
}
