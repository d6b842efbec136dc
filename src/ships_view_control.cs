/*
 * Keeps ship GameObjects in step with the ship data on dataObj. CreateShip decides from a ship's
 * state whether to spawn a prefab and where, and records the shipID-to-view pair in shipViews.
 * Every lookup searches that list in order. Update checks every ship each frame: when its
 * ship_control reports that the current movement has ended, it asks ship_status_control on this
 * GameObject to change the ship's state. Positions along x use 11.36 units per berth.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pairs a ship id with the GameObject spawned for it.
/// </summary>
public class ship_view_info : MonoBehaviour
{
   public int shipID;
   public GameObject shipView;

   public ship_view_info(int tmp_shipID, GameObject tmp_view)
   {
      Debug.Log("CREATING NEW VIEW" + tmp_shipID);
      shipID = tmp_shipID;
      shipView = tmp_view;
   }
}

public class ships_view_control : MonoBehaviour
{   
   [SerializeField]
   private GameObject dataObj;
   [SerializeField]
   private GameObject shipSelector;
   [SerializeField]
   private List<ship_view_info> shipViews = new List<ship_view_info>();   
   /// <summary>
   /// Height used for every spawned ship.
   /// </summary>
   private float y_pos = 0.6f;

   public void CreateShip(int shipID)
   {
      user_ships userShips = dataObj.GetComponent<user_ships>();                        
      shipClass ship = userShips.GetShipByID(shipID);
      // inHarbor and inTrip spawn nothing. preparingTrip spawns nothing and only changes the state
      // to inTrip. inBerth and inReward spawn at the berth facing forward. backBerth spawns at the
      // berth reversed. returningWaiting spawns reversed past the last berth. inReward and
      // returningWaiting also show the award. Any other state does nothing.
      switch(ship.currentState)
      {
         case shipClass.shipStates.inHarbor:
            break;
         case shipClass.shipStates.inTrip:
            break;
         case shipClass.shipStates.preparingTrip:
            ship.currentState = shipClass.shipStates.inTrip;
            break;
         case shipClass.shipStates.inBerth:
            Debug.Log("ZZ " + ship.GetShipType() + " " + shipID);
            ship_view_info newInfo = new ship_view_info(shipID,CreateShipView(ship.berthID,false,ship.GetShipType()));
            shipViews.Add(newInfo);
            break;
         case shipClass.shipStates.backBerth:
            // newInfo was declared in the inBerth section; all switch sections share one scope, so
            // it is only assigned here.
            newInfo = new ship_view_info(shipID,CreateShipView(ship.berthID,true,ship.GetShipType()));
            shipViews.Add(newInfo);
            break;
         case shipClass.shipStates.returningWaiting:
            newInfo = new ship_view_info(shipID,CreateShipView(-1,true,ship.GetShipType()));
            newInfo.shipView.GetComponent<ship_control>().ShowAward();            
            shipViews.Add(newInfo);
            break;         
         case shipClass.shipStates.inReward:
            newInfo = new ship_view_info(shipID,CreateShipView(ship.berthID,false,ship.GetShipType()));
            newInfo.shipView.GetComponent<ship_control>().ShowAward();            
            shipViews.Add(newInfo);
            break;
      }
   }

   public GameObject CreateShipView(int berthID, bool isReversed,shipClass.shipTypes shipType)
   {
      user_ships userShips = dataObj.GetComponent<user_ships>();                        
      ship_basic_selector shipSelectorScript = shipSelector.GetComponent<ship_basic_selector>();

      Vector3 newShipPos;
      // A berth ship goes to x = 6 + 11.36 * berthID, so berth 2 gives 28.72. For -1, it goes past
      // the last berth: with 3 berths, 11.36 * 3 + 15 = 49.08.
      if(berthID != -1)
      {
         newShipPos = new Vector3(6.00f + 11.36f*berthID,y_pos,0);         
      }
      else
      {
         user_berths userBerths = dataObj.GetComponent<user_berths>();                        
         newShipPos = new Vector3(11.36f*userBerths.GetBerthsCount() + 15,y_pos,0);         
      }
      // The prefab comes from the ship_selector on this same GameObject.
      ship_selector ssS = GetComponent<ship_selector>();

      
      GameObject newShip = Object.Instantiate(ssS.GetShipPrefabByType(shipType), newShipPos, Quaternion.identity);
      newShip.transform.parent = this.transform;
      ship_control shipC = newShip.GetComponent<ship_control>();      
      return newShip;
   }
   
   public void ShowCargoOnShip(int shipID)
   {
      user_ships userShips = dataObj.GetComponent<user_ships>();                        
      user_resources userRes = dataObj.GetComponent<user_resources>();  
      Debug.Log("Logic " + userRes.GetElementByType(userShips.GetShipByID(shipID).slotsReserved[0].type).GetName());
      List<elementClass> curElems = new List<elementClass>();
      // Builds the element list in the same order as the ship's reserved slots and passes it to
      // the view's ShowCargo.
      foreach(elementSlot elSlot in userShips.GetShipByID(shipID).slotsReserved)
      {
         curElems.Add(userRes.GetElementByType(elSlot.type));
      }
      GetViewByShipID(shipID).GetComponent<ship_control>().ShowCargo(curElems);
   }

   public void DestroyShipView(int shipID)
   {
      if(isShipViewExist(shipID))
      {
         // Destroys the GameObject and then removes its entry from shipViews, so later lookups no
         // longer find it.
         Object.Destroy(GetViewByShipID(shipID));      
         ship_view_info view = GetViewObjByShipID(shipID); 
         for(int i = 0;i < shipViews.Count;i++)
         {
            if(shipViews[i].shipID == shipID)
            {
               shipViews.RemoveAt(i);
            }
         }
      }
   }

   /// <summary>
   /// Returns the ship's index in userShips, or logs an error and returns -1 if it is not found.
   /// </summary>
   int GetPosInList(int shipID)
   {
      user_ships userShips = dataObj.GetComponent<user_ships>();                        
      int counter = 0;
      foreach(shipClass ship in userShips.userShips)
      {
         if(ship.id == shipID)
            return counter;
         counter++;
      }

      Debug.LogError("No ship with that id");

      return -1;
   }

   /// <summary>
   /// Returns the first matching view, or logs an error and returns null. A destroyed Unity object
   /// compares equal to null, which triggers the "Cant assign view" log.
   /// </summary>
   public GameObject GetViewByShipID(int shipID)
   {
      foreach(ship_view_info shipView in shipViews)
      {
         if(shipView.shipID == shipID)
         {
            if(shipView.shipView == null)
            {
               Debug.Log("Cant assign view");
            }
            return shipView.shipView;            
         }
      }

      Debug.LogError("No view with that shipID");
      return null;
   }

   ship_view_info GetViewObjByShipID(int shipID)
   {
      foreach(ship_view_info shipView in shipViews)
      {
         if(shipView.shipID == shipID)
         {
            return shipView;            
         }
      }

      Debug.LogError("No view with that shipID");
      return null;
   }

   bool isShipViewExist(int shipID)
   {
      foreach(ship_view_info shipView in shipViews)
      {
         if(shipView.shipID == shipID)
         {
            return true;            
         }
      }      
      return false;
   }

   public List<Transform> GetPeopleInShip(int shipID)
   {
      List<Transform> people = new List<Transform>();      
      // Collects every transform named "slot" anywhere under the view, in hierarchy order.
      Transform[] ships = GetViewByShipID(shipID).GetComponentsInChildren<Transform>();
      foreach (Transform ship in ships)
      {
         if(ship.name == "slot")  
         {                              
            people.Add(ship.transform);
         }                       
      }      
      return people;
   }

   /// <summary>
   /// State changes driven by the views: preparingTrip goes to movingForward, movingForward goes to
   /// inTrip, and returningWaiting goes to inReward. Each change happens once the matching
   /// ship_control check returns false.
   /// </summary>
   void Update()
   {
      user_ships userShips = dataObj.GetComponent<user_ships>();                        
      foreach(shipClass ship in userShips.userShips)
      {
         if(ship.currentState == shipClass.shipStates.inBerth)
         {
            
         }
         else if(ship.currentState == shipClass.shipStates.preparingTrip)
         {
            bool isPreparedToSail = GetViewByShipID(ship.id).GetComponent<ship_control>().isPreparingTrip();            
            if(!isPreparedToSail)
            {
               GetComponent<ship_status_control>().ChangeState(shipClass.shipStates.movingForward, ship.id);
            }
         }
         else if(ship.currentState == shipClass.shipStates.movingForward)
         {
            user_berths userBerths = dataObj.GetComponent<user_berths>();            
            bool isMovingForward = GetViewByShipID(ship.id).GetComponent<ship_control>().isMovingForward(userBerths.GetBerthsCount());            
            if(!isMovingForward)
            {               
               GetComponent<ship_status_control>().ChangeState(shipClass.shipStates.inTrip, ship.id);
            }
         }
         else if(ship.currentState == shipClass.shipStates.returningWaiting)
         {
            user_berths userBerths = dataObj.GetComponent<user_berths>();                        
            // Target x for the returning ship: a berth at position 1 gives 1 * 11.36 + 5.20 =
            // 16.56.
            float berth_pos = userBerths.GetBerthPosByID(ship.berthID)*11.36f + 5.20f;
            bool isMovingToPier = GetViewByShipID(ship.id).GetComponent<ship_control>().isMovingBack(berth_pos);
            if(!isMovingToPier)
            {
               GetComponent<ship_status_control>().ChangeState(shipClass.shipStates.inReward, ship.id);               
            }
         }
      }
   }
}
