/*
 * Runs the match HUD. CreateTimer and CreateTeams spawn panels under ancher_middle, and
 * CreateTeams fills the enemy logo and both ratings from the data objects. UpdateTimer and the
 * score setters rewrite text by finding children by name, so those panels must exist first.
 * BlackScreen and UnblackScreen step an overlay's alpha once per call. ShowMessage keeps one
 * message at a time, and Update fades every type except helpText out over about one second.
 */
using UnityEngine;

public class MainGuiControl : MonoBehaviour {

    [SerializeField]
	private Transform cameraObj;
    [SerializeField]
    private Transform timersObj;
    [SerializeField]
    private Transform blackScrObj;
    [SerializeField]
    private Transform ancher_middle;
    [SerializeField]
    private Transform guiControl;

    [SerializeField]
    private Transform  dataObj;

    [SerializeField]
    private GameObject timerObj;

    [SerializeField]
    private GameObject teamsObj;

    [SerializeField]
    private GameObject startMatch;

    [SerializeField]
    private GameObject goal;

    [SerializeField]
    private GameObject halfTime;

	[SerializeField]
	private GameObject helpText;

	private GameObject helpTextRender;

    /// <summary>
    /// Set by CreateTimer, CreateTeams and ShowMessage; messageRender holds only the current
    /// message.
    /// </summary>
    GameObject timerRender;
    GameObject teamsRender;
    GameObject messageRender;

    private Vector3 timerPos = new Vector3(0,2.8f,0);
    private Vector3 teamsPos = new Vector3(0,0,0);

    private TimeControl tC;

    /// <summary>
    /// Overlay alpha, starting at 0.1 and held between blackScrMin and blackScrMax once a fade call
    /// finishes.
    /// </summary>
    private float blackScrValue = 0.1f;
    private float blackScrMin   = 0;
    private float blackScrMax   = 0.9f;

    /// <summary>
    /// Fade state for messageRender; opacity returns to 1 when a fade completes.
    /// </summary>
    private bool isMessageShown;
    private float opacity = 1;

    public enum messagesTypes
    {
        startMatch,
        goal,
        halfTime,
		helpText,
    }

    public MainGuiControl ()
    {

    }

    /// <summary>
    /// Parented to the anchor so the timer moves with it.
    /// </summary>
    public void CreateTimer()
    {
        timerRender = Instantiate(timerObj, ancher_middle.transform.position, Quaternion.identity) as GameObject;
        timerRender.transform.parent = ancher_middle;
    }

    public void CreateTeams()
    {
        teamsRender = Instantiate(teamsObj, ancher_middle.transform.position, Quaternion.identity) as GameObject;
        teamsRender.transform.parent = ancher_middle;

        // GetComponentsInChildren includes the panel root and every descendant; children are
        // matched by exact name, so a renamed child in the prefab is simply not filled.
        foreach (Transform item in teamsRender.GetComponentsInChildren<Transform>())
        {
            if (item.name == "enemyTeam")
            {
                UsersEnemyTeams eTeams = dataObj.GetComponentInChildren<UsersEnemyTeams>();
                EnemyTeam enemyTeam = eTeams.currentEnemyTeam;
                Debug.Log(enemyTeam.name);
                tk2dSprite tr = item.GetComponentInChildren<tk2dSprite>();
                
                tr.SetSprite(enemyTeam.GetLogo());
            }

            if (item.name == "enemyRating")
            {
                UsersEnemyTeams eTeams = dataObj.GetComponentInChildren<UsersEnemyTeams>();
                EnemyTeam enemyTeam = eTeams.currentEnemyTeam;
                tk2dTextMesh tr = item.GetComponentInChildren<tk2dTextMesh>();
                tr.text = enemyTeam.GetRating().ToString();
            }

            if (item.name == "curRating")
            {
                UsersTeam team = dataObj.GetComponentInChildren<UsersTeam>();
                Team curYourTeam = team.GetTeam();
				tk2dTextMesh tr = item.GetComponentInChildren<tk2dTextMesh>();
                tr.text = curYourTeam.GetRating().ToString();
            }
        }
    }

    /// <summary>
    /// Returns false while still fading and true once clamped. The check comes before the add, so
    /// alpha can pass the max for one call: from 0.1 with delta 0.25 it shows 0.35, 0.6, 0.85 and
    /// 1.1, then the next call clamps to 0.9 and returns true.
    /// </summary>
    public bool BlackScreen(float delta)
    {
        if (blackScrValue < blackScrMax)
        {
            blackScrValue += delta;
            blackScrObj.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, blackScrValue);
            return false;
        }
        else
        {
			blackScrValue = blackScrMax;
            blackScrObj.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, blackScrValue);
            return true;
        }
    }

    /// <summary>
    /// Mirror of BlackScreen: alpha can dip below blackScrMin for one call before it is clamped and
    /// true is returned.
    /// </summary>
    public bool UnblackScreen(float delta)
    {
        if (blackScrValue > blackScrMin)
        {
            blackScrValue -= delta;
            blackScrObj.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, blackScrValue);
            return false;
        }
        else
        {
			blackScrValue = blackScrMin;
            blackScrObj.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, blackScrValue);
            return true;
        }
    }

    void Update ()
    {
		tC = timersObj.GetComponent<TimeControl> ();
		UserTimers userTimers = dataObj.GetComponentInChildren<UserTimers> ();
		if (userTimers.isTimerExist (0))
        {
        }

        // Opacity falls by frame time, so a message fades from 1 to 0 over about one second, then
        // is destroyed and the state is reset.
        if (isMessageShown)
        {
            opacity -= Time.deltaTime;
			if (opacity <= 0)
            {
                Destroy(messageRender);
                isMessageShown = false;
                opacity = 1;
            }
            else
            {
                messageRender.GetComponent<tk2dTextMesh>().color = new Color(1, 1, 1, opacity);
            }
        }
    }

    /// <summary>
    /// Hides the previous message first. helpText and startMatch spawn at (-1, 0, 0), with helpText
    /// placed under this object. halfTime and goal spawn at the camera position from the parent's
    /// gui_manager, offset 3 on z (goal also 2.5 to the left), and are parented to that camera.
    /// </summary>
    public void ShowMessage(messagesTypes type)
    {
        HideMessage();
        Debug.Log("Showing mes " + type);
        if (type == messagesTypes.helpText)
        {
            messageRender = Instantiate(helpText, Vector3.left, Quaternion.identity) as GameObject;
            messageRender.transform.parent = gameObject.transform;
        }
		else if (type == messagesTypes.startMatch)
		{
			messageRender = Instantiate (startMatch, Vector3.left, Quaternion.identity) as GameObject;
		}
		else if (type == messagesTypes.halfTime)
		{
			gui_manager guiManager = transform.parent.GetComponent<gui_manager>();
			messageRender = Instantiate (halfTime, guiManager.GetCameraPos() + new Vector3 (0, 0, 3f), Quaternion.identity) as GameObject;
			messageRender.transform.parent = guiManager.GetCameraObj().transform;
		}
        else if (type == messagesTypes.goal)
        {
			gui_manager guiManager = transform.parent.GetComponent<gui_manager>();
			messageRender = Instantiate(goal, guiManager.GetCameraPos() + new Vector3 (-2.5f, 0, 3f), Quaternion.identity) as GameObject;
			messageRender.transform.parent = guiManager.GetCameraObj().transform;
        }
		// helpText is left unflagged, so Update never fades it; it stays until the next
		// ShowMessage or HideMessage.
		if (type != messagesTypes.helpText)
		{
        	isMessageShown = true;
		}
    }

    public void HideMessage()
    {
        Destroy(messageRender);
        isMessageShown = false;
    }

	/// <summary>
	/// Separate from messageRender: placed 2 units left of pos under this object; HideHelpText
	/// destroys only the instance from the latest call.
	/// </summary>
	public void ShowHelpText (Vector3 pos)
	{
		gui_manager guiManager = transform.parent.GetComponent<gui_manager>();
		helpTextRender = Instantiate (helpText, pos + new Vector3(-2f, 0, 0), Quaternion.identity) as GameObject;
		helpTextRender.transform.parent = gameObject.transform;
	}

	public void HideHelpText ()
	{
		Destroy (helpTextRender);
	}

    /// <summary>
    /// The first argument goes into the child named min and the second into sec, each through float
    /// ToString, so 5f shows as 5.
    /// </summary>
    public void UpdateTimer(float seconds, float miliseconds)
    {
        foreach (var item in timerRender.GetComponentsInChildren<Transform>())
        {
            if (item.name == "min")
            {
				item.GetComponent<tk2dTextMesh>().text = seconds.ToString ();
            }
            else if (item.name == "sec")
            {
				item.GetComponent<tk2dTextMesh>().text = miliseconds.ToString ();
            }
        }
    }

    /// <summary>
    /// Stops at the first child named playerScore; UpdateEnemyScore does the same for enemyScore.
    /// </summary>
    public void UpdatePlayerScore(int playerScore)
    {
        foreach (var item in teamsRender.GetComponentsInChildren<Transform>())
        {
            if (item.name == "playerScore")
            {
                item.GetComponent<tk2dTextMesh>().text = playerScore.ToString();
                break;
            }
        }
    }

    public void UpdateEnemyScore(int enemyScore)
    {
        foreach (var item in teamsRender.GetComponentsInChildren<Transform>())
        {
            if (item.name == "enemyScore")
            {
                item.GetComponent<tk2dTextMesh>().text = enemyScore.ToString();
                break;
            }
        }
    }
}
