using UnityEngine;

public class FormationViewControl : MonoBehaviour {

	[SerializeField] private Transform list_4_4_2;	//Отображение формации заранее подготовлено - при необходимости отображения, вызвать метод.
	[SerializeField] private Transform list_4_5_1;	//Если необходимо отображение других формаций - подготовить аналогичные списки для этих формаций.

	/// <summary>
	/// Only 4-4-2 is handled; any other type leaves every list inactive.
	/// </summary>
	public void ShowFormation (Team.formationTypes type)
	{
		if (type == Team.formationTypes.f_4_4_2)
			list_4_4_2.gameObject.SetActive (true);
	}
}
