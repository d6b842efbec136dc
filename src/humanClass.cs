/*
 * Holds one person's identity data: the ID, berth ID, trip place and human type, which the
 * constructor sets, plus a visual ID and a visual code. The constructor always sets the type to
 * male, and SetVisualKey stores only the visual code.
 */
using UnityEngine;

public class humanClass : MonoBehaviour
{
	public enum humanTypes{
		male, female, character
	}

	private int 				id;
	private int 				visualID;
	private int 				berthID;
	private string 				charName;
	private string 				visualCode;
	private humanTypes 			humanType;
	private global_tripClass.tripPlace tripPlace;

	public humanClass(int id, int berthID, global_tripClass.tripPlace place){
		this.id = id;
		this.berthID = berthID;
		charName = "Edward";
		this.tripPlace = place;
		humanType = humanTypes.male;
	}

	public int GetBerthID(){
		return berthID;
	}

	public int GetID(){
		return id;
	}

	public humanTypes GetHumanType(){
		return humanType;
	}

	public int GetVisualID(){
		return visualID;
	}

	public global_tripClass.tripPlace GetPlace(){
		return tripPlace;
	}

	public void SetVisualKey(string visualCode){
		this.visualCode = visualCode;
	}

}
