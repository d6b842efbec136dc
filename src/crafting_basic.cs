/*
 * Describes recipes for a crafting building selected by currentType. Each Recipe turns up to three
 * input cargo types into a counted output over a time in seconds. SetRecipes adds the recipes that
 * match the current type to craftRecipes.
 */
using UnityEngine;
using System.Collections.Generic;

public class crafting_basic : MonoBehaviour
{
    public enum craftType { foodStand, coffieShop};
    public craftType currentType;

    private struct Recipe
    {
        storage_control.cargoTypes recipe_out;
        int recipe_out_count;
        storage_control.cargoTypes recipe_in;
        int recipe_in_count;
        storage_control.cargoTypes recipe_in2;
        int recipe_in2_count;
        storage_control.cargoTypes recipe_in3;
        int recipe_in3_count;

        int craftTimeInSec;

        /// <summary>
        /// Only a one-input constructor exists. The second and third inputs copy the first type,
        /// and a count of -1 marks them unused, as in cargo_orders_generate.Order.
        /// </summary>
        public Recipe(storage_control.cargoTypes tmp_recipe_out, int tmp_recipe_out_count, int tmp_craftTimeInSec,
                      storage_control.cargoTypes tmp_recipe_in, int tmp_recipe_in_count )
        {
            recipe_out = tmp_recipe_out;
            recipe_out_count = tmp_recipe_out_count;
            craftTimeInSec = tmp_craftTimeInSec;

            recipe_in = tmp_recipe_in;
            recipe_in_count = tmp_recipe_in_count;

            recipe_in2 = tmp_recipe_in;
            recipe_in2_count = -1;

            recipe_in3 = tmp_recipe_in;
            recipe_in3_count = -1;
        }
    };

    List<Recipe> craftRecipes = new List<Recipe>();

    /// <summary>
    /// Appends without clearing, so a second call duplicates the recipes. Only foodStand has
    /// entries: a hamburger from 15 gold in 45 seconds and a pizza from 50 gold in 600.
    /// </summary>
    void SetRecipes()
    {
        switch (currentType)
        {
            case craftType.foodStand:
                //hamburger
                Recipe tmp_recipe;
                tmp_recipe = new Recipe(storage_control.cargoTypes.hamburger, 1, 45, storage_control.cargoTypes.gold, 15);
                craftRecipes.Add(tmp_recipe);
                //recipe pizza
                tmp_recipe = new Recipe(storage_control.cargoTypes.pizza, 1, 600, storage_control.cargoTypes.gold, 50);
                craftRecipes.Add(tmp_recipe);
                break;
            default:
                break;
        }
    }
	
    public void StartCrafting(storage_control.cargoTypes whatWeCraft)
    {

    }

    public void FinishCrafting()
    {

    }
}
