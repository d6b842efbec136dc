/*
 * Drives one ship's movement and visuals around a berth. Per-frame step methods move the ship and
 * return whether to keep stepping, and the Show and Hide methods toggle its gold, cargo and people
 * children. Its data is looked up in controlScript through the berth:
 * list_berths[shipBerthID].shipUniqueID indexes list_ships, so shipBerthID must be set before any
 * of those lookups. Touching shipdanger triggers pauses the diagonal approach until the ship is
 * clear of all of them.
 */
using UnityEngine;
using System.Collections.Generic;

public class ship_control : MonoBehaviour {

    [SerializeField] private GameObject cargoVisual;
    [SerializeField] private GameObject dataObj;
    [SerializeField] private GameObject dangerBorder;
    [SerializeField] private GameObject bottomPoint;

    user_ships uS;
	int numOfColliders; //to make several colliders compatible

    public int shipTemplateID;
    private float diagonalMoveT;

    public GameObject selectDestination;
    public GameObject collectReward;
    GameObject SelDesCreate;
    GameObject collectRewardRender;

    [SerializeField] private GameObject cargoSlots;

    GameObject cameraPos;

    public int shipBerthID;
    public int orderID;

    controlScript cS;  

    bool playUp = false;
    bool playForward = false;
    bool wavesActive = false;
    Vector3 targetPosition1;

    float destroy_timer = 0f;
    bool returnHome = false;
    bool slowSpeed = false;
    float ssTimer = 0f;
    int superSpeed = 0;

    public Component backWave;
    public Component frontWave;
    [SerializeField] private Component goldReward;

    int humansOnShip = 0;
    int slotsInShip;

    private bool isWatingForRoad;
    [SerializeField] 
    private GameObject peopleContainer;

    bool checkForColliders = false;
    BoxCollider checker;

    // function 1: prepare for trip when the ship appears

        void Awake()
        {
            dataObj = GameObject.Find("DataControl");
            uS = dataObj.GetComponent<user_ships>();
        }

	/// <summary>
	/// Each frame moves the ship along (2, 1) scaled by 0.1 per second, which is 0.2 units right
	/// and 0.1 up per second, unless it is waiting on a shipdanger trigger. Returns true while
	/// bottomPoint is at or below y = -1.5. Once bottomPoint rises above that, the collider is
	/// turned off, the danger border is shown and false ends the step.
	/// </summary>
	public bool isPreparingTrip()
	{
            if (!isWatingForRoad) 
            {
                transform.position += new Vector3(2f, 1f, 0f) * Time.deltaTime * 0.1f;
			}
	     
            
                if (bottomPoint.transform.position.y >-1.5f)
            {
                this.GetComponent<BoxCollider>().enabled = false;
				dangerBorder.SetActive(true);
				return false;
            } else return true;
	}

    //function 2: relocate ship to own's spot to berth

			public bool isMovingForward(int maxX)
            {
				// Speed is (80 + 8 * superSpeed) * 0.1, which is 8 units per second, or 8.8 after
				// space is pressed. For maxX = 3 the method returns false, meaning arrived, once x
				// passes 3 * 11.36 + 20 = 54.08.
				transform.position += new Vector3(80f+(8*superSpeed), 0f, 0f) * Time.deltaTime * 0.1f;
				if (transform.position.x > maxX*11.36f+20f)// !!! 20, becase moveForward moves ship 20 units to reach left corner
                    return false;
                else 
                    return true;
            }

            public bool isMovingBack(float targetX)
            {
                // Moves at the same speed as isMovingForward but in the other direction. Returns
                // false once x is at or below targetX, so overshooting within one frame still ends
                // the move.
                transform.position -= new Vector3(80f+(8*superSpeed), 0f, 0f) * Time.deltaTime * 0.1f;
				if (transform.position.x <= targetX) //targetX constants
                    return false;
                else 
                    return true;
            }

			void OnTriggerEnter(Collider other) 
			{
				if(other.gameObject.name == "shipdanger") 
				{
				isWatingForRoad=true;
                // Counting overlapping shipdanger triggers means that leaving one while still
                // inside another keeps the ship waiting.
                numOfColliders ++;
						}
				
				 }
			
			void OnTriggerExit(Collider other) 
			{
				if(other.gameObject.name == "shipdanger") 
				{
							numOfColliders--;
                    if (numOfColliders == 0) isWatingForRoad = false;
                }
			}

    void Update()
    {
        if (Input.GetKeyDown("space")) 
        {
            // Once set, superSpeed stays 1 for this ship; nothing in this class resets it.
            superSpeed = 1;
        }
		
        
    }

	// Use this for initialization
	void Start () {


            cS = GameObject.Find("_Control").GetComponent<controlScript>();
            checker = GetComponent<BoxCollider>();
            
            targetPosition1 = transform.position + new Vector3(1f, 1f, transform.position.z);

   
            // GetComponentsInChildren skips inactive objects by default, so only the slots active
            // at Start are counted. AddHumanOnShip uses this total as the ship's capacity.
            Transform[] allChildren = this.GetComponentsInChildren<Transform>();
            foreach (Transform child in allChildren) 
            {
                if (child.gameObject.name == "slot") 
                    slotsInShip++;
            }

            Debug.Log("Total slots is " + slotsInShip);
    }

    void PlayAnimation()
    {
        playUp = true;
        // Re-enables the collider that isPreparingTrip switched off and shows the wave effects.
        this.GetComponent<BoxCollider>().enabled = true;
		checkForColliders = true;
				
				backWave.gameObject.SetActive(true);
				frontWave.gameObject.SetActive(true);

        Debug.Log("MUST BE ONCE");
    }

    public void DestroySelTrip()
    {
                Destroy(SelDesCreate);
                Destroy(GameObject.Find("gui_orders(Clone)"));
    }

    public void SetStatus(int stat)
    {
        cS.list_ships[cS.list_berths[shipBerthID].shipUniqueID].status = (short)stat;
    }

    public void ChangeRewardPlashka()
    {        
        Destroy(collectRewardRender);
        
        // Places a selectDestination button 2 units above the ship, parented so it moves with the
        // ship. The button targets _GUIControl with this berth's ID as its parameter, and the
        // ship's status is then reset to 0.
        SelDesCreate = Instantiate(selectDestination, transform.position + new Vector3(0f, 2f, 0f), Quaternion.identity) as GameObject;
        SelDesCreate.transform.parent = transform;
        

        tk2dButtonParam init_parameters = SelDesCreate.GetComponent<tk2dButtonParam>();
        init_parameters.targetObject = GameObject.Find("_GUIControl");
        init_parameters.param = shipBerthID;

        cS.list_ships[cS.list_berths[shipBerthID].shipUniqueID].status = 0;

    }

    // function 4: after trip, ship returns home
    public void ReturnHome()
    {
        returnHome = true;
        // Back at once: the berth docks the ship (status 4) and this returning view goes.
        GameObject.Find("_Control").GetComponent<controlScript>().list_berths[shipBerthID].returnedHome = true;
        Destroy(gameObject);
    }

    public int GetShipID()
    {
        Debug.Log("Name is " + cS.list_ships[cS.list_berths[shipBerthID].shipUniqueID].name);

        Debug.Log("Type is " + cS.list_ships[cS.list_berths[shipBerthID].shipUniqueID].shipTypeID);

        Debug.Log("Cargo is " + cS.list_ships[cS.list_berths[shipBerthID].shipUniqueID].cargo_capacity);
        
        return cS.list_ships[cS.list_berths[shipBerthID].shipUniqueID].shipTypeID;
    }

    public int GetShipType()
    {
    	return  cS.list_ships[cS.list_berths[shipBerthID].shipUniqueID].type;
    }

    public void AddHumanOnShip()
    {
        humansOnShip++;
        // Once the count reaches the slot total from Start, the parent berth is switched to status
        // 6. With 3 slots the third call triggers it, and any later call triggers it again. The
        // ship must be parented under an object with berth_control.
        if (humansOnShip >= slotsInShip) 
        {
            berth_control bC = transform.parent.gameObject.GetComponent<berth_control>();
            bC.ShipStatusSwitch(6);
        }
    }

    

    /// <summary>
    /// ////////// GOLD
    /// </summary>

    public void ShowGoldOnShip(bool tmp_status)
    {
        goldReward.gameObject.SetActive(tmp_status);
        goldReward.gameObject.GetComponent<coins_collect>().enabled = tmp_status;
    }

    public void HideGoldOnShip()
    {
        service_goToAlpha tmp_alpha = goldReward.GetComponent<service_goToAlpha>();
        // Enabling the fade lets service_goToAlpha lower the sprite's alpha and, if its gold flag
        // is set, destroy the reward object.
        tmp_alpha.enabled = true;

        coins_collect tmp_cC = goldReward.GetComponent<coins_collect>();
        tmp_cC.StartAnimation();
    }

    public void ShowAward()
    {
        goldReward.gameObject.SetActive(true);
    }

    public void HideAward()
    {
        goldReward.gameObject.SetActive(false);
    }

    /// <summary>
    /// ////////////////////CARGO
    /// </summary>

    public void ShowCargo(List<elementClass> cargoReserved)
    {
        // Every reserved element starts at priority 100. Each slot takes the entry with the
        // highest remaining priority and lowers it by one, so icons are dealt out in turn. With
        // elements A and B and three slots: A goes from 100 to 99, then B from 100 to 99, then A
        // again, because the strict comparison keeps the first of equal priorities.
        List<IconSelector> tmp_iconPriority = new List<IconSelector>();
        foreach (elementClass tmp_eC in cargoReserved)
        {
            tmp_iconPriority.Add(new IconSelector(100, tmp_eC.GetIcon()));
        }


        // Activated before the search, because inactive slots would not be returned.
        cargoVisual.SetActive(true);
        Transform[] allChildren = cargoVisual.GetComponentsInChildren<Transform>();
        foreach (Transform child in allChildren) 
        {
            if (child.gameObject.name == "slot") 
            {
                int tmp_maxPriority = 0;
                string tmp_iconName = "noIcon";
                int tmp_iconPos = 0;

                for (int i = 0; i < tmp_iconPriority.Count; i ++)
                {
                    if (tmp_iconPriority[i].priority > tmp_maxPriority)
                    {
                        tmp_iconName = tmp_iconPriority[i].icon;
                        tmp_maxPriority = tmp_iconPriority[i].priority;
                        tmp_iconPos = i;
                    }
                }

                // With an empty cargo list there is no entry to lower.
                if (tmp_iconPriority.Count > 0)
                    tmp_iconPriority[tmp_iconPos] = new IconSelector(tmp_iconPriority[tmp_iconPos].priority - 1, tmp_iconPriority[tmp_iconPos].icon);
                
                tk2dSprite tmp_tk2 = child.gameObject.GetComponent<tk2dSprite>();

                // An empty cargo list leaves noIcon here; the error is logged and SetSprite is
                // still called with that name.
                if (tmp_iconName == "noIcon")
                {
                    Debug.LogError("Can't find cargo icon");
                }

                tmp_tk2.SetSprite(tmp_iconName);
            }
        }      
    }

     /// <summary>
     /// A value type, so a priority cannot be changed through the list indexer; ShowCargo replaces
     /// the whole entry instead.
     /// </summary>
     private struct IconSelector
     {
         public int priority;
         public string icon;
         public IconSelector(int priority, string icon)
         {
             this.priority = priority;
             this.icon = icon;
         }
     }


    public void HideCargo()
    {
        cargoSlots.GetComponent<ship_hide_cargo>().enabled = true;
    }

    /// <summary>
    /// ///////////PEOPLE
    /// </summary>
    
    public void ShowPeople()
    {
        // ShowPeople can run right after Instantiate, before Start has set cS, as it does when
        // called from CreateShipWithPeople.
        if (cS == null)
        {
            cS = GameObject.Find("_Control").GetComponent<controlScript>();
        }
        // Activated first so that GetComponentsInChildren finds its slots.
        peopleContainer.SetActive(true);

        GameObject tmp_control = GameObject.Find("People_Spawner");
        ppl_spawner tmp_spawner = tmp_control.GetComponent<ppl_spawner>();

        Transform[] allChildren = peopleContainer.GetComponentsInChildren<Transform>();
        foreach (Transform child in allChildren) 
        {
            if (child.gameObject.name == "slot") 
            {
                // With buffered people, each slot takes the first char_men_basic(Clone) still
                // parented under ppl_buffer in the parent's hierarchy. Reparenting that person to
                // the slot removes them from later matches. If the buffer runs out, the remaining
                // slots stay empty; without a buffer, the spawner creates a person in every slot.
                if (cS.list_berths[shipBerthID].hasBufferPeople)
                {
                // quick method for debug builds
                Transform[] tmp_children = transform.parent.gameObject.GetComponentsInChildren<Transform>();
                foreach (Transform tmp_child in tmp_children) 
                {
                    if (tmp_child.gameObject.name == "char_men_basic(Clone)" && tmp_child.transform.parent.name=="ppl_buffer") 
                    {
                        
                        tmp_child.transform.position = child.position;
                        tmp_child.transform.parent = child.transform;
                        break;
                        }
                    }
                } else tmp_spawner.CreateHumanInSlot(child.transform);
                
             }
          }

        // Cleared after filling so that the next ship at this berth gets newly spawned people.
        cS.list_berths[shipBerthID].hasBufferPeople = false;
    }

    /// <summary>
    /// Counts the active slot objects under peopleContainer, not the people placed in them.
    /// </summary>
    public int GetPeopleCount()
    {
           int peopleCount = 0;
        Transform[] allChildren = peopleContainer.GetComponentsInChildren<Transform>();
        foreach (Transform child in allChildren) 
        {
            if (child.gameObject.name == "slot") 
            {
                peopleCount ++;
            }
        }
        return peopleCount;

    }

    public GameObject GetHumanObjFromShip()
    {
        GameObject tmpHuman = null;

        // The search covers the whole ship rather than each slot and returns the first
        // char_men_basic(Clone) it finds. The slot loop only means that nothing is returned when
        // peopleContainer has no active slot.
        Transform[] allChildren = peopleContainer.GetComponentsInChildren<Transform>();
        foreach (Transform child in allChildren)
        {
            if (child.gameObject.name == "slot")
            {
                Transform[] allChildren2 = this.gameObject.GetComponentsInChildren<Transform>();
                foreach (Transform child2 in allChildren2)
                {
                    if (child2.gameObject.name == "char_men_basic(Clone)")
                    {
                        tmpHuman = child2.gameObject;
                        break;
                    }
                    
                }
            }
        }


        if (tmpHuman == null) Debug.LogError("Human in ship is null!");

        return tmpHuman;
    }
}
