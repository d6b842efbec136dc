/*
 * Runs scene setup in Awake. It first loads the starting data through save_load_control, then
 * builds the views in a fixed order: landscape, berths, ships, transport, GUI popups and humans.
 * Every build step reads the data components on dataObj that LoadData fills, so loading must come
 * first.
 */
using System.Collections.Generic;
using UnityEngine;

public class scene_control : MonoBehaviour
{
   [SerializeField]
   private GameObject dataObj;
   [SerializeField]
   private GameObject saveLoadObj;
   [SerializeField]   
   private GameObject guiMainObj;
   [SerializeField]   
   private GameObject landscape;
   [SerializeField]   
   private GameObject berths;
   [SerializeField]   
   private GameObject shipsObj;
   [SerializeField]   
   private GameObject transportObj;
   [SerializeField]   
   private GameObject humansObj;
   void Awake()
   {
      Debug.Log("Starting initialization...");

      save_load_control slC = saveLoadObj.GetComponent<save_load_control>();            
      slC.LoadData();

      CreateStartMoudels();
   }
   void CreateStartMoudels()
   {
      CreateLandscape();      
      CreateBerths();      
      CreateShips();      
      CreateTransport();
      CreateGui();

      CreateHumans();
   }
   

   /// <summary>
   /// Creates one popup per berth. A berth with no ships gets add_ship if empty, createBerth if for
   /// sale, and no popup for any other status. For a berth with ships, each inBerth or inHarbor
   /// ship overwrites the choice, so the last such ship wins. An inTrip ship is used only while
   /// nothing has been chosen yet. For example, ships [inTrip, inBerth] give start_ppl_trip, and
   /// [inBerth, inHarbor] give add_ship. If no ship matches, the popup gets -1 and unassigned.
   /// </summary>
   void CreateGui()
   {
      user_ships userShips = dataObj.GetComponent<user_ships>();                  
      user_berths userBerths = dataObj.GetComponent<user_berths>();                  
      gui_popupControl gpC = guiMainObj.GetComponent<gui_popupControl>();                  
      foreach(local_berthclass berth in userBerths.userBerths)
      {
         List<shipClass> ships =  userShips.GetShipsByBerth(berth.uniqueID);         
         //Instantiate berth to sale popup
         if(ships.Count == 0)
         {            
            if(berth.GetBerthStatus() == local_berthclass.berthStatuses.empty)
            {
               gpC.CreatePopup(berth.uniqueID,-1,gui_popupControl.popupTypes.add_ship);
            }
            else if(berth.GetBerthStatus() == local_berthclass.berthStatuses.sale)
            {
               gpC.CreatePopup(berth.uniqueID,-1,gui_popupControl.popupTypes.createBerth);
            }
            // Skips the ship-based popup below, so a berth with no ships gets at most one popup.
            continue;
         }

         //Instantiate berth popups assosiated with ship

         int curShipID = -1;
         gui_popupControl.popupTypes curPopType = gui_popupControl.popupTypes.unassigned;
         foreach(shipClass ship in ships)
         {
            if(ship.currentState == shipClass.shipStates.inBerth)
            {
               curShipID = ship.id;   
               curPopType = gui_popupControl.popupTypes.start_ppl_trip;               
            }
            else if(ship.currentState == shipClass.shipStates.inTrip && curPopType == gui_popupControl.popupTypes.unassigned)
            {
               curShipID = ship.id;   
               curPopType = gui_popupControl.popupTypes.speedupTrip;               
            }
            else if(ship.currentState == shipClass.shipStates.inHarbor)
            {
               curShipID = ship.id;   
               curPopType = gui_popupControl.popupTypes.add_ship;               
            }
         }      
         gpC.CreatePopup(berth.uniqueID,curShipID,curPopType);
      }      
   }
   
   void CreateLandscape()
   {
      landscape.GetComponent<landscapeControl>().GenerateLandscape();
   }

   void CreateBerths()
   {
      user_berths userBerths = dataObj.GetComponent<user_berths>();           
      berths_control bC = berths.GetComponent<berths_control>();

      for(int i = 0;i < userBerths.userBerths.Count;i++)
      {         
         // Passes the berth's ID, its type and its list position i.
         bC.CreateBerthView(userBerths.userBerths[i].GetID(),userBerths.userBerths[i].GetBerthType(),i);                   
      }
   }

   void CreateShips()
   {
      user_ships userShips = dataObj.GetComponent<user_ships>();              
      user_berths userBerths = dataObj.GetComponent<user_berths>();           
      ships_view_control ssV = shipsObj.GetComponent<ships_view_control>();

      // For each berth index i, shows the first ship whose berthID equals i and whose state is
      // inBerth; break limits this to one ship per berth. The match uses the list position i, not
      // the berth's ID.
      for(int i = 0;i < userBerths.userBerths.Count;i++)
      {
         for(int j = 0;j < userShips.userShips.Count;j++)
         {
            if(userShips.userShips[j].berthID == i && userShips.userShips[j].currentState == shipClass.shipStates.inBerth)
            {
               ssV.CreateShip(userShips.userShips[j].id);                     
               break;
            }
         }
      }
   }

   void CreateTransport()
   {
      transportslots_control tC = transportObj.GetComponent<transportslots_control>();
      tC.InitSlots();
   }

   void CreateHumans()
   {
      humans_control hmC = humansObj.GetComponent<humans_control>();
      hmC.InitHumans();
   }
}
