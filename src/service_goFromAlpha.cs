using UnityEngine;

// make alpha channel from 0 to 1
public class service_goFromAlpha : MonoBehaviour {

    public float speed = .5f;
    private float timer = 0f;

    tk2dSprite tmpSpr;

    void Start()
    {
        tmpSpr = GetComponent<tk2dSprite>();
    }

    void Update()
    {
        // With speed 0.5 the alpha goes from 0 to 1 in about two seconds; then the fade stops.
        timer += Time.deltaTime * speed;

        if (timer < 1f)
        {
            tmpSpr.color = new Color(tmpSpr.color.r, tmpSpr.color.g, tmpSpr.color.b, timer);
        }
        else
        {
            tmpSpr.color = new Color(tmpSpr.color.r, tmpSpr.color.g, tmpSpr.color.b, 1f);
            this.enabled = false;
        }
    }
}
