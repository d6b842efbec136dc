/*
 * Plain data object for a crafting recipe: id, name, workshop type, input and output element
 * slots, and a craft time that defaults to 20 seconds. Inputs and outputs are appended one slot at
 * a time through the setters. The output getters read only the first output slot.
 */
using UnityEngine;
using System.Collections.Generic;

public class recipeClass {

	public enum craftingTypes
	{
		base_workshop,
		wood_workshop
	}

	private craftingTypes craftingType;
	private string name;
	private int recipeID;

	private List<elementSlot> inElements = new List<elementSlot>();
	private List<elementSlot> outElements = new List<elementSlot>();
	private int craftTimeSec = 20;

	public recipeClass(int id, string name, craftingTypes type)
	{
		this.name = name;
		craftingType = type;
		this.recipeID = id;
	}
	public void SetCraftTime(int time)
	{
		this.craftTimeSec = time;
	}
	public void SetInComponent(elementSlot inItem)
	{
		inElements.Add(inItem);
	}
	public void SetOutComponents(elementSlot outItem)
	{
		outElements.Add(outItem);
	}

	public craftingTypes GetCraftingType()
	{
		return craftingType;
	}
	/// <summary>
	/// Returns the list itself, so changes a caller makes also change this recipe.
	/// </summary>
	public List<elementSlot> GetInComponents()
	{
		return inElements;
	}
	public string GetName()
	{
		return name;
	}
	public elementClass.elementTypes GetOutType()
	{
		// An empty output list is logged, but the index on the next line then throws
		// ArgumentOutOfRangeException. A recipe needs at least one output before these getters are
		// called.
		if(outElements.Count == 0)
			Debug.LogError("Can't find out element " + name);
		return outElements[0].type;
	}
	public int GetOutCount()
	{
		if(outElements.Count == 0)
			Debug.LogError("Can't find out element " + name);
		return outElements[0].count;
	}
	public elementClass.elementTypes GetInType(int num)
	{
		if(inElements.Count <= num)
			Debug.LogError("Can't find in element " + num);
		return inElements[num].type;
	}
	/// <summary>
	/// Has no bounds check, so num must be below GetInCompCount.
	/// </summary>
	public int GetInCount(int num)
	{
		return inElements[num].count;
	}
	public int GetInCompCount()
	{
		return inElements.Count;
	}
	public int GetRecipeID()
	{
		return this.recipeID;
	}
}
