/*
 * Fills the data components on dataObj with a starting game state. LoadData first runs Init to
 * cache user_resources, then calls the loaders in a fixed order. Most loaders call Add on
 * collections owned by those components rather than replacing them, so each call to LoadData adds
 * its entries again. PlayerPrefs is read only for "max_slots" and written only in SaveResources.
 * When LoadData has already run, as scene_control.Awake does, Start finds service_isLoaded set and
 * skips Init.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class save_load_control : MonoBehaviour
{
   /// <summary>
   /// Set by Init. Start, SaveResources and LoadBerhs check it so that uR is cached before they use
   /// it.
   /// </summary>
   bool service_isLoaded = false;
   [SerializeField]
   private GameObject dataObj;

   user_resources uR;

   void Start()
   {
      if(!service_isLoaded)
      {
         Init();
      }
   }

   void Init()
   {
      uR = dataObj.GetComponent<user_resources>();
      service_isLoaded = true;
   }
   
   public void LoadData()
   {      
      // Called without the flag check so that uR is always set before LoadResources writes to it.
      Init();
      LoadResources();
      LoadElements();
      LoadSlots();
      LoadBerhs();
      LoadShips();
      LoadTransport();      
      LoadTrips();      
      LoadStorage();
      LoadBerhsShop();
      LoadBerthsAccess();
      LoadCraftings();
      LoadHumans();
   }

   void SaveResources()
   {
      if(!service_isLoaded)
      {
         Init();
      }

      // Only the premium value is stored, under the key "res_premium".
      PlayerPrefs.SetInt("res_premium",uR.res_premium_access);
   }

   void LoadResources()
   {
       // Fixed starting amounts; nothing is read from PlayerPrefs here.
       uR.res_premium_access = 2000;
       uR.res_gold_access = 1500;
   }

   void LoadElements()
   {
      user_resources userRes = dataObj.GetComponent<user_resources>();
      // Adds one elementClass per type in this order to the resource element list.
      userRes.list_elements.Add(new elementClass(elementClass.elementTypes.logs));
      userRes.list_elements.Add(new elementClass(elementClass.elementTypes.wood));
      userRes.list_elements.Add(new elementClass(elementClass.elementTypes.plywood));
      userRes.list_elements.Add(new elementClass(elementClass.elementTypes.cardboard));      
      userRes.list_elements.Add(new elementClass(elementClass.elementTypes.chairs));      
      userRes.list_elements.Add(new elementClass(elementClass.elementTypes.ore));      
      userRes.list_elements.Add(new elementClass(elementClass.elementTypes.iron));      
      userRes.list_elements.Add(new elementClass(elementClass.elementTypes.nails));      
      userRes.list_elements.Add(new elementClass(elementClass.elementTypes.bricks));            
      userRes.list_elements.Add(new elementClass(elementClass.elementTypes.casualPeople));      
      userRes.list_elements.Add(new elementClass(elementClass.elementTypes.wood));                       
   }
   
   void LoadSlots()
   {
      user_slots uS = dataObj.GetComponent<user_slots>();
      // PlayerPrefs.GetInt returns 0 when the key is absent; the array is then empty and the loop
      // does nothing.
      int slots_count = PlayerPrefs.GetInt("max_slots");
      global_slotsclass[] slotsList = new global_slotsclass[slots_count];
      for(int i = 0;i < slots_count;i++)
      {
         slotsList[i] = new global_slotsclass();
      }
   }

   void SaveBerths()
   {
      
   }

   void LoadBerhs()
   {
      if(!service_isLoaded)
      {
         Init();
      }

      user_berths uB = dataObj.GetComponent<user_berths>();
      // Each berth gets the list's Count before its own Add as its ID, so when the list starts
      // empty the IDs are 0, 1 and 2, matching their list positions. The third berth is created in
      // sale status. One stone berth type is also put in storage.
      uB.userBerths.Add(new local_berthclass(uB.userBerths.Count,local_berthclass.berthStatuses.empty,local_berthclass.berthTypes.wooden));            
      uB.userBerths.Add(new local_berthclass(uB.userBerths.Count,local_berthclass.berthStatuses.empty,local_berthclass.berthTypes.wooden));            
      uB.userBerths.Add(new local_berthclass(uB.userBerths.Count,local_berthclass.berthStatuses.sale,local_berthclass.berthTypes.service_brokenForSale));      
      uB.userBerthsStorage.Add(local_berthclass.berthTypes.stone);   
   }

   void LoadBerhsShop()
   {
      user_berths uB = dataObj.GetComponent<user_berths>();
      berth_shop_item woodenBerth = new berth_shop_item(local_berthclass.berthTypes.wooden);      
      berth_shop_item stoneBerth = new berth_shop_item(local_berthclass.berthTypes.stone);            
      berth_shop_item blueStoneBerth = new berth_shop_item(local_berthclass.berthTypes.blueStone);      

      uB.berthToSale.Add(woodenBerth);
      uB.berthToSale.Add(stoneBerth);
      uB.berthToSale.Add(blueStoneBerth);
   }

   void LoadBerthsAccess()
   {
      user_berths uB = dataObj.GetComponent<user_berths>();
      // Seven access entries with indices 0 to 6; entries 2 through 6 share the same two values,
      // 350 and 2000.
      user_berths.berthAccess access0 = new user_berths.berthAccess(0, 50, 500); 
      uB.berthAcessValues.Add(access0);
      user_berths.berthAccess access1 = new user_berths.berthAccess(1, 150, 1500); 
      uB.berthAcessValues.Add(access1);
      user_berths.berthAccess access2 = new user_berths.berthAccess(2, 350, 2000);       
      uB.berthAcessValues.Add(access2);
      user_berths.berthAccess access3 = new user_berths.berthAccess(3, 350, 2000);       
      uB.berthAcessValues.Add(access3);
      user_berths.berthAccess access4 = new user_berths.berthAccess(4, 350, 2000);       
      uB.berthAcessValues.Add(access4);
      user_berths.berthAccess access5 = new user_berths.berthAccess(5, 350, 2000);       
      uB.berthAcessValues.Add(access5);
      user_berths.berthAccess access6 = new user_berths.berthAccess(6, 350, 2000);       
      uB.berthAcessValues.Add(access6);
   }

   void LoadShips()
   {
      user_ships uS = dataObj.GetComponent<user_ships>();
      // Three ships with ids 0, 1 and 2, each created with -1 as its third argument.
      uS.userShips.Add(new shipClass(0,shipClass.shipTypes.casual_05_river,-1));      
      uS.userShips.Add(new shipClass(1,shipClass.shipTypes.casual_08_galera,-1));      
      uS.userShips.Add(new shipClass(2,shipClass.shipTypes.casual_04_test,-1));
   }
   
   void LoadTransport()
   {
      LoadTransportModels();
      LoadUserTransport();
   }

   void LoadTransportModels()
   {
      
   }

   void LoadUserTransport()
   {
      user_transport uT = dataObj.GetComponent<user_transport>();      
      // Nine transport slots are added, numbered 0, 1 and 3 through 9.
      transportSlot newSlot = new transportSlot(0);
      uT.allTransport.Add(newSlot);      
      uT.allTransport.Add(new transportSlot(1));      
      uT.allTransport.Add(new transportSlot(3));      
      uT.allTransport.Add(new transportSlot(4));      
      uT.allTransport.Add(new transportSlot(5));      
      uT.allTransport.Add(new transportSlot(6));      
      uT.allTransport.Add(new transportSlot(7));      
      uT.allTransport.Add(new transportSlot(8));      
      uT.allTransport.Add(new transportSlot(9));      
   }

   void LoadTrips()
   {
      user_trips uG = dataObj.GetComponent<user_trips>();
      // Eleven fixed trip codes. For each one, the loop adds a global_tripClass to list_allTrips
      // and builds an rpControl from the upgrade model at the trip's current building level, then
      // gives it the loop index as its ID. Count() here is the LINQ extension and equals the array
      // length.
      uG.usersTrips = new int[11];
      uG.usersTrips[0] = 0;
      uG.usersTrips[1] = 1;
      uG.usersTrips[2] = 2;
      uG.usersTrips[3] = 3;
      uG.usersTrips[4] = 4;
      uG.usersTrips[5] = 100;
      uG.usersTrips[6] = 101;
      uG.usersTrips[7] = 200;
      uG.usersTrips[8] = 201;
      uG.usersTrips[9] = 202;
      uG.usersTrips[10] = 300;
      for(int i = 0;i < uG.usersTrips.Count();i++)
      {
         global_tripClass newTrip = new global_tripClass(uG.usersTrips[i]);
         uG.list_allTrips.Add(newTrip);
         rpControl newRpControl = new rpControl(newTrip.upgradeModel[newTrip.GetBuildingLevel()],uG.usersTrips[i]);
         newRpControl.SetID(i);
      }
   }

   void LoadStorage()
   {
      Debug.Log("Loading storage");
      user_storage userStorage = dataObj.GetComponent<user_storage>();
      storageClass raftStorage = new storageClass();      
      // One storage holding 15 bricks, 20 casualPeople and 99 ore.
      raftStorage.AddCargoWithCount(elementClass.elementTypes.bricks,15);         
      raftStorage.AddCargoWithCount(elementClass.elementTypes.casualPeople,20);         
      raftStorage.AddCargoWithCount(elementClass.elementTypes.ore,99);         
      userStorage.user_storages.Add(raftStorage);
   }

   void LoadCraftings()
   {
      user_recipes uR = dataObj.GetComponent<user_recipes>();                  
      List<recipeClass> recipes = new List<recipeClass>();

      // Each recipe has an id, a display name and a crafting type, followed by a craft time, its
      // inputs and its outputs.
      recipeClass recipe0 = new recipeClass(0,"Wood",recipeClass.craftingTypes.base_workshop);
      recipe0.SetCraftTime(20);
      recipe0.SetInComponent(new elementSlot(elementClass.elementTypes.logs,15));
      recipe0.SetOutComponents(new elementSlot(elementClass.elementTypes.wood,1));
      recipes.Add(recipe0);

      recipeClass recipe1 = new recipeClass(1,"Iron",recipeClass.craftingTypes.base_workshop);
      recipe1.SetCraftTime(35);
      recipe1.SetInComponent(new elementSlot(elementClass.elementTypes.ore,8));
      recipe1.SetOutComponents(new elementSlot(elementClass.elementTypes.iron,1));
      recipes.Add(recipe1);

      recipeClass recipe2 = new recipeClass(2,"Plywood",recipeClass.craftingTypes.base_workshop);
      recipe2.SetCraftTime(10);
      recipe2.SetInComponent(new elementSlot(elementClass.elementTypes.logs,15));
      recipe2.SetOutComponents(new elementSlot(elementClass.elementTypes.plywood,1));
      recipes.Add(recipe2);

      recipeClass recipe3 = new recipeClass(3,"CardBoard",recipeClass.craftingTypes.base_workshop);
      recipe3.SetCraftTime(5);
      recipe3.SetInComponent(new elementSlot(elementClass.elementTypes.logs,30));
      recipe3.SetOutComponents(new elementSlot(elementClass.elementTypes.cardboard,1));
      recipes.Add(recipe3);

      recipeClass recipe4 = new recipeClass(4,"Chairs",recipeClass.craftingTypes.base_workshop);
      recipe4.SetCraftTime(12);
      recipe4.SetInComponent(new elementSlot(elementClass.elementTypes.wood,5));
      recipe4.SetInComponent(new elementSlot(elementClass.elementTypes.nails,2));
      recipe4.SetOutComponents(new elementSlot(elementClass.elementTypes.chairs,1));      
      recipes.Add(recipe4);

      recipeClass recipe5 = new recipeClass(5,"Nails",recipeClass.craftingTypes.base_workshop);
      recipe5.SetCraftTime(8);      
      recipe5.SetInComponent(new elementSlot(elementClass.elementTypes.iron,5));      
      recipe5.SetOutComponents(new elementSlot(elementClass.elementTypes.nails,3));      
      recipes.Add(recipe5);

      craftingClass baseWorkshop = new craftingClass(recipeClass.craftingTypes.base_workshop);
      // Keeps only the recipes whose crafting type matches the workshop. All six recipes here are
      // base_workshop, so all of them are added.
      foreach(recipeClass recipe in recipes)
      {
         if(recipe.GetCraftingType() == baseWorkshop.GetCraftingType())
         {            
            baseWorkshop.recipesList.Add(recipe);
         }      
      }


      uR.user_craftings.Add(baseWorkshop);
   }

   void LoadHumans()
   {      
      user_humans userHumans = dataObj.GetComponent<user_humans>();      
      // Creates 36 humans in total: 30 at the market, 5 unassigned and 1 at the zoo. Each gets its
      // ID from GetFreeID at the moment it is created.
      for(int i = 0;i < 30;i++)
      {
         userHumans.users_humans.Add(new humanClass(userHumans.GetFreeID(),0,global_tripClass.tripPlace.market));
      }      
      userHumans.users_humans.Add(new humanClass(userHumans.GetFreeID(),0,global_tripClass.tripPlace.unassigned));
      userHumans.users_humans.Add(new humanClass(userHumans.GetFreeID(),0,global_tripClass.tripPlace.unassigned));
      userHumans.users_humans.Add(new humanClass(userHumans.GetFreeID(),0,global_tripClass.tripPlace.unassigned));
      userHumans.users_humans.Add(new humanClass(userHumans.GetFreeID(),0,global_tripClass.tripPlace.unassigned));
      userHumans.users_humans.Add(new humanClass(userHumans.GetFreeID(),0,global_tripClass.tripPlace.unassigned));
      userHumans.users_humans.Add(new humanClass(userHumans.GetFreeID(),0,global_tripClass.tripPlace.zoo));
   }
}
