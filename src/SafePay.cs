using UnityEngine;

//the first call of TryPurchase must be always false because there needed to show "pay twice for purchase"

public class SafePay : MonoBehaviour
{
	[SerializeField] private GameObject flyText;
	private GameObject tmpFlyText;
	[SerializeField] private bool isReady;
	
	/// <summary>
	/// The armed state expires after this many seconds.
	/// </summary>
	private float timer = 0f;
	private float seconds = 1f;
	
	private void OnDestroy()
	{
		Destroy(tmpFlyText);
	}
	/// <summary>
	/// A first call arms the purchase, shows the fly text and returns false. A second call within
	/// the window returns true and disarms it.
	/// </summary>
	public bool TryPurchase()
	{
		if(!isReady)
		{
			if (tmpFlyText != null)
			{
				Destroy(tmpFlyText);
			}
			tmpFlyText = Instantiate(flyText, transform.position, Quaternion.identity);
			isReady = true;
			return false;
		}
		if (tmpFlyText != null)
		{
			Destroy(tmpFlyText);
		}
		isReady = false;
		return true;
	}
	
	private void Update()
	{
		if(isReady)
		{
			// Moves the fly text up while armed, then disarms once the window passes.
			timer += Time.deltaTime;
			tmpFlyText.transform.Translate(Vector3.up/100);
			if(timer > seconds)
			{
				isReady = false;
				timer = 0f;
				Destroy(tmpFlyText);
			}
		}
	}
}
