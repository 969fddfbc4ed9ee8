/*
 * A base trait type with a text label. Equality compares labels, so traits with the same text
 * count as equal even when their classes differ.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerAttribute
{
	public static PlayerAttribute REGULAR = new PlayerAttribute("Regular");
	private string _attr;
	
	public PlayerAttribute(string attr)
	{
		_attr = attr;
	}
	
	public string attr
	{
		get
		{
			return _attr;
		}
	}
	
	public override bool Equals(System.Object obj) 
	{
		var pAttr = obj as PlayerAttribute;
		if(pAttr == null)
		{
			return false;
		}
		return pAttr.attr == this.attr;
	}
	
	public override string ToString()
	{
		return attr;
	}
}
