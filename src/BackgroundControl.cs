/*
 * Spawns a parallax landscape under the camera and moves it every frame. CreateLandscape picks a
 * prefab by type, parents the instance to cameraObj, and caches its children named layer0, layer1
 * and layer2. Update sets each layer's world x to a fixed fraction of the landscape's x, and
 * pressing return or space replaces the landscape with the next type. The layer updates only run
 * after GenerateLandscape, which is the only code that sets isCreated.
 */
using UnityEngine;

public class BackgroundControl : MonoBehaviour {

	[SerializeField]
	private Transform cameraObj;
	[SerializeField]
	private Transform dataObj;
	[SerializeField]
	private GameObject beach;
	[SerializeField]
	private GameObject classic;
	[SerializeField]
	private GameObject rainbow;
	[SerializeField]
	private GameObject clear;
	[SerializeField]
	private GameObject sunset;
	[SerializeField]
	private GameObject morning;
	[SerializeField]
	private GameObject light_rain;

	private GameObject landscapeRender;
	private GameObject layer0;
	private GameObject layer1;
	private GameObject layer2;


	/// <summary>
	/// This is the number of types the key press cycles through; when landscapeType reaches it, the
	/// type wraps back to beach.
	/// </summary>
	public int landscapesCount;
	[SerializeField]
	private float coef0 = 0.95f;
	[SerializeField]
	private float coef1 = 0.9f;
	[SerializeField]
	private float coef2 = 0.85f;

	/// <summary>
	/// The same vector is the spawn position and, after parenting, the local offset from the
	/// camera.
	/// </summary>
	private Vector3 landPos = new Vector3(-0.6f ,2.3f ,20f);
	public user_landscape.landscapeTypes landscapeType;
	private bool isCreated;

	public void GenerateLandscape(){
		CreateLandscape (user_landscape.landscapeTypes.rainbow);
		isCreated = true;
	}

	public void CreateLandscape(user_landscape.landscapeTypes type){
		GameObject tmpLandscape;
		if (type == user_landscape.landscapeTypes.beach) {
			tmpLandscape = beach;
		} else if (type == user_landscape.landscapeTypes.rainbow) {
			tmpLandscape = rainbow;
		} else if (type == user_landscape.landscapeTypes.clear) {
			tmpLandscape = clear;
		} else if (type == user_landscape.landscapeTypes.sunset) {
			tmpLandscape = sunset;
		} else if (type == user_landscape.landscapeTypes.morning) {
			tmpLandscape = morning;
		} else if (type == user_landscape.landscapeTypes.classic) {
			tmpLandscape = classic;
		} else if (type == user_landscape.landscapeTypes.lightRain) {
			tmpLandscape = light_rain;
		} else {
			// Any type without a prefab of its own falls back to classic.
			tmpLandscape = classic;
		}
		
		landscapeRender = (GameObject)Instantiate (tmpLandscape, landPos, Quaternion.identity);
		landscapeRender.transform.parent = cameraObj;
		landscapeRender.transform.localPosition = landPos;

		// GetComponentsInChildren also returns the root transform. Only exact name matches are
		// kept, and a later match overwrites an earlier one.
		Transform[] layers = landscapeRender.GetComponentsInChildren<Transform> ();
		foreach (var a in layers) {
			if (a.name == "layer0") {
				layer0 = a.gameObject;
				continue;
			}
			if (a.name == "layer1") {
				layer1 = a.gameObject;
				continue;
			}
			if (a.name == "layer2") {
				layer2 = a.gameObject;
				continue;
			}
		}
	}

	void Update(){
				if (Input.GetKeyDown ("return") || Input.GetKeyDown ("space")) {
			Destroy (landscapeRender);
			landscapeType +=1;
			// For example, with landscapesCount 7, stepping from type 6 gives 7, which wraps to
			// beach.
			if (landscapeType == (user_landscape.landscapeTypes)landscapesCount)
				landscapeType = user_landscape.landscapeTypes.beach;
			CreateLandscape (landscapeType);
		}
		if (isCreated) {
			layer0.transform.position = new Vector3 (coef0 * landscapeRender.transform.position.x + 0f , layer0.transform.position.y, layer0.transform.position.z);
			layer1.transform.position = new Vector3 (coef1 * landscapeRender.transform.position.x + 0f, layer1.transform.position.y ,layer1.transform.position.z);
			layer2.transform.position = new Vector3 (coef2 * landscapeRender.transform.position.x + 0f, layer2.transform.position.y ,layer2.transform.position.z);
		}
	}
}
