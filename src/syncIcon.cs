/*
 * Sets a tk2dSprite by numeric type. Values 0 to 4, 100 and 101 pick place icons, and 200 to 202
 * and 300 pick the same icons storage_control's catalogue uses for bricks, water, plywood and
 * ppl_casual. Any other value gets the case 0 sprite.
 */
using UnityEngine;

public class syncIcon : MonoBehaviour {
	[SerializeField] private GameObject icon;

	public void SetIcon(int type){
		tk2dSprite tmp_icon = icon.GetComponent<tk2dSprite>();
		Debug.Log("Setting trip icon " + type);
		string tmp_name;
		switch (type) {
			case 0 :
				tmp_name = "00market_icon";
				break;
			case 1 :
				tmp_name = "01zoo_icon";
				break;
			case 2 :
				tmp_name = "02airport_icon";
				break;
			case 3 :
				tmp_name = "03beach_icon";
				break;
			case 4 :
				tmp_name = "04casino_icon";
				break;
			case 100 : // FARM
				tmp_name = "100farm_icon";
				break;
			case 101 : // corporation
				tmp_name = "101corporation _icon";
				break;
			case 200 : // bricks
				tmp_name = "box_108_1";
				break;
			case 201 : // water
				tmp_name = "box_108_5";
				break;
			case 202 : // fanera
				tmp_name = "box_108_2";
				break;
			case 300 : // human
				tmp_name = "bus_driver";
				break;
			default :
				tmp_name = "00market_icon";
				break;
		}
		tmp_icon.SetSprite(tmp_name);
	}
}
