/*
 * Groups a list of recipeClass recipes under one crafting type. The type is set at construction
 * and read through GetCraftingType.
 */
using UnityEngine;
using System.Collections.Generic;

public class craftingClass
{
    recipeClass.craftingTypes type;

    public List<recipeClass> recipesList = new List<recipeClass>();

	// Use this for initialization
	public craftingClass (recipeClass.craftingTypes type) 
    {
        this.type = type;
	}

    public recipeClass.craftingTypes GetCraftingType()
    {
        return type;
    }
}
