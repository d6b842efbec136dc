/*
 * Fades the tk2dSprite on this object to transparent, then acts by flag once alpha reaches zero.
 * Gold objects are destroyed, loading objects are reset to opaque and deactivated, and cargo
 * objects have their renderer and this component switched off. ship_control.HideGoldOnShip enables
 * this component on the gold reward.
 */
using UnityEngine;

// make alpha channel from 1 to 0
public class service_goToAlpha : MonoBehaviour {

    [SerializeField] private bool isGold;
    [SerializeField] private bool isLoading;
    [SerializeField] private bool isCargo;

    public float speed = .5f;
    private float timer = 0f;
    private float tmp_color = 1f;
          
    tk2dSprite tmpSpr;

	// Use this for initialization
    void Start()
    {
        tmpSpr = GetComponent<tk2dSprite>();
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime * speed;
    
        if (tmpSpr.color.a > 0f)
        {
            // Alpha falls linearly with time, so at the default speed of 0.5 it reaches 0 after 2
            // seconds. On the last frame it can drop below 0, and the check above then treats the
            // sprite as hidden.
            tmp_color = 1f - timer;
            tmpSpr.color = new Color(tmpSpr.color.r, tmpSpr.color.g, tmpSpr.color.b, tmp_color);
        }
        else  // sprite is hidden
        {
            if (isGold)
            {
                Destroy(this.gameObject);
            }
            if (isLoading)
            {
                // Resetting timer and alpha before deactivating means the fade starts again from
                // opaque when the object is next activated.
                timer = 0f;

                tmp_color = 1f;
                tmpSpr.color = new Color(tmpSpr.color.r, tmpSpr.color.g, tmpSpr.color.b, tmp_color);

                this.gameObject.SetActive(false);
            }
            if (isCargo)
            {
                timer = 0f;
                
                this.gameObject.GetComponent<MeshRenderer>().enabled = false;
                this.enabled = false;
            }
        }
    }
}
