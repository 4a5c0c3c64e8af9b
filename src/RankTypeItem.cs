/*
 * Shows one rank category header in the board list. IninItem binds an FB_RankType, sets its name
 * and Index, and shows the arrow icon only when the type's rank id list holds a positive value at
 * index 1. Each select method pairs an arrow rotation with a highlight: both parameterless forms
 * point the arrow up, while SetSelectTrue(bool) points it down and ignores its argument.
 */
using UnityEngine;
using System;
using Shark;

public class RankTypeItem : ComponentBase {

	#region AttributeAutoBuild
	public UILabel m_TypeName = null;
	public GameObject m_Select = null;
	public GameObject bg = null;
	#endregion

	/// <summary>
	/// Arrow rotations about the z axis: 0 degrees for down, 180 for up.
	/// </summary>
	private Vector3 downArrow = new Vector3(0f,0f,0f);
	private Vector3 upArrow = new Vector3(0f,0f,180f);

	private FB_RankType m_Data;
	public FB_RankType ChartTypeData
	{
		get{return m_Data;}
	}
	
	public int Index
	{
		get;
		set;
	}
	
	public bool Selected
	{
		get;
		set;
	}
	
	public override void Awake ()
	{
		m_Select = transform.Find("SelectIcon").gameObject;
		bg = transform.Find("SelectBg").gameObject;
        AttributeList m_AttrList = GetAttrList();
        m_TypeName = m_AttrList.m_lstGameObj[0].GetComponent<UILabel>();
    }
	
	public void IninItem(FB_RankType vData,int nIndex)
	{
		m_Data = vData;
		m_TypeName.text = vData.Name;
		this.Index = nIndex;
		UpdateArrowState();
    }

	public void SetSelectFalse()
	{
	    UpArrow();
		SetSPUnSelected();
	}

	public void SetSelectTrue()
	{
	    UpArrow();
		SetSPSelected();
	}

	public void SetSelectTrue(bool b)
	{
	    DownArrow();
		SetSPSelected();
	}
	
	private void UpdateArrowState()
	{
		m_Select.SetActive((m_Data.GetRankIDList(1)>0));
	}

	public void DownArrow()
	{
		m_Select.transform.localEulerAngles = downArrow;
	}
	
	public void UpArrow()
	{
		m_Select.transform.localEulerAngles = upArrow;
	}

	public void SetSPSelected()
	{
		// The highlight is the background object plus a label colour markup; both highlight
		// methods do nothing when bg is null.
		if(bg == null)return;

		bg.SetActive(true);
		UIManager.SetLabelColor(m_TypeName, "[2D303Cff]");
	}

	public void SetSPUnSelected()
	{
		if(bg == null)return;
		
		bg.SetActive(false);
		UIManager.SetLabelColor(m_TypeName, "[B8D7FFff]");
	}


}
