using System.Collections.Generic;
using UnityEngine;

namespace Shark
{
	/// <summary>
	/// Base of the game's UI scripts; the prefab's widgets are reached through the AttributeList
	/// on the same object.
	/// </summary>
	public class ComponentBase : MonoBehaviour
	{
		public virtual void Awake()
		{
		}

		public virtual void OnEnable()
		{
		}

		public AttributeList GetAttrList()
		{
			return GetComponent<AttributeList>();
		}
	}

	/// <summary>
	/// The prefab's slots, in the order that the scripts read them.
	/// </summary>
	public class AttributeList : MonoBehaviour
	{
		public List<GameObject> m_lstGameObj = new List<GameObject>();
		public List<UIButton> m_lstUIButton = new List<UIButton>();
	}
}
