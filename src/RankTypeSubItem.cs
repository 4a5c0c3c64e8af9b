/*
 * Shows one rank board entry under a category. InitItem writes the FB_RankBase name into both
 * labels with the same colour. Both select methods set that same colour too, so only the
 * background object tells selected from unselected.
 */
using UnityEngine;
using Shark;

public class RankTypeSubItem : ComponentBase {

	#region AttributeAutoBuild
	public UILabel m_BaseName = null;
	private UILabel m_DefaultLabel = null;
	public GameObject m_Select = null;
	public GameObject bg = null;
	#endregion

	private FB_RankBase m_Data;
	public FB_RankBase ChartBaseData
	{
		get{return m_Data;}
	}

	public bool Selected
	{
		get;
		set;
	}
	
	public override void Awake ()
	{
		// Children are found by name and the labels by attribute list position, so Awake must run
		// before InitItem.
		m_Select = transform.Find("SelectIcon").gameObject;
		bg = transform.Find("SelectBg").gameObject;
        AttributeList m_AttrList = GetAttrList();
        m_BaseName = m_AttrList.m_lstGameObj[0].GetComponent<UILabel>();
		m_DefaultLabel = m_AttrList.m_lstGameObj[1].GetComponent<UILabel>();
    }

	public void InitItem(FB_RankBase vData)
	{
        m_Data = vData;
		m_BaseName.text = vData.Name;
        m_BaseName.color = Utils.GetColorByString("B8D7FF");

        m_DefaultLabel.text = vData.Name;
        m_DefaultLabel.color = Utils.GetColorByString("B8D7FF");
    }

	public void SetSelectFalse()
	{
		m_BaseName.color = Utils.GetColorByString("B8D7FF");
        m_DefaultLabel.color = Utils.GetColorByString("B8D7FF");
        bg.SetActive(false);
	}
	
	public void SetSelectTrue()
	{
		m_BaseName.color = Utils.GetColorByString("B8D7FF");
        m_DefaultLabel.color = Utils.GetColorByString("B8D7FF");
        bg.SetActive(true);
	}

}
