using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Looks up craftings by type and recipes by ID across every crafting's recipe list. Each lookup
/// returns the first match, or logs and returns null when none matches.
/// </summary>
public class user_recipes : MonoBehaviour {
	public List<craftingClass> user_craftings = new List<craftingClass>();

	public craftingClass GetCraftingByType(recipeClass.craftingTypes type){
		foreach (craftingClass tmp_crafting in user_craftings){
			if (tmp_crafting.GetCraftingType() == type){
				return tmp_crafting;
			}
		}
		Debug.LogError("Not crafting with type " + type.ToString());
		return null;
	}
	
	public recipeClass GetRecipeByID(int recipeID){
		foreach (craftingClass tmp_crafting in user_craftings){
			foreach (recipeClass tmp_recipe in tmp_crafting.recipesList){
				if (tmp_recipe.GetRecipeID() == recipeID){
					return tmp_recipe;
				}
			}
		}
		Debug.LogError("No recipe with that ID");
		return null;
	}
}
