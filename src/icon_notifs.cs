/*
 * Keeps a queue of notifications and shows at most four of them as icons stacked in rows beside
 * the camera. Each notification gets a unique id from id_count and a row in slot, where -1 means
 * it is waiting off screen. iconsContainer holds the drawn icons in row order, so an icon's index
 * equals its notification's slot. Removing a notification destroys its icon, slides the icons
 * below it up one row and renumbers their slots, then reserves the freed bottom row for the oldest
 * waiting notification, which Update draws once no icon is still sliding. Each icon's button
 * carries its notification id, the kind of id HandleNotif takes to remove single-use notifications
 * and focus the camera.
 */
using UnityEngine;
using System.Collections.Generic;

public class icon_notifs : MonoBehaviour
{
    public enum notifType { busReady, collectReward, readyToSail, warning, openBerth }
    /// <summary>
    /// Value type, so a copy read from list_notifs must be written back by index, as RestructNotifs
    /// and PromoteWaitingNotif do, for a slot change to stick.
    /// </summary>
    public struct Notif
    {
        public notifType type;
        public int berthNum;
        /// <summary>
        /// When true, a click handled in HandleNotif removes the notification; otherwise it stays
        /// queued.
        /// </summary>
        public bool singleUse;
        /// <summary>
        /// Row 0 to 3 of a drawn icon, equal to its index in iconsContainer, or -1 while waiting
        /// for a free row.
        /// </summary>
        public int slot;
        /// <summary>
        /// Unique per notification and used to find it after its slot has shifted.
        /// </summary>
        public int id;

        /// <summary>
        /// Always starts with slot -1; CreateNotification or PromoteWaitingNotif assign the row.
        /// </summary>
        public Notif(notifType a, int b, bool c, int d)
        {
            type = a;
            berthNum = b;
            singleUse = c;
            slot = -1;
            id = d;
        }
    }

    /// <summary>
    /// Rows are 1.1 units apart in ShowIcon, so the four rows sit at y offsets +2, +0.9, -0.2 and
    /// -1.3 from the camera.
    /// </summary>
    private const short maxNotifs = 4;

    private controlScript cS;

    /// <summary>
    /// Grown only by ShowIcon and cut only by RestructNotifs, so its Count is also the next free
    /// row.
    /// </summary>
    private List<GameObject> iconsContainer = new List<GameObject>();
    /// <summary>
    /// Every notification, drawn or waiting, in creation order; PromoteWaitingNotif relies on this
    /// order to pick the oldest waiting one.
    /// </summary>
    public List<Notif> list_notifs = new List<Notif>();

    private bool notifDalay;

    public GameObject cam;
    public GameObject bus_icon;
    public GameObject readytotrip_icon;
    public GameObject reward_icon;
    public GameObject openBerth;
    private int id_count = 0;

    private float defaultXPos = 5.9f;

    /// <summary>
    /// Holds the button of the last icon drawn, whatever its type.
    /// </summary>
    private tk2dButtonParam bus_button;
    [SerializeField]
    private bool showDebug;

    /// <summary>
    /// A waiting notification that already has a row reserved but no icon yet; isLateNotif tells
    /// whether one is pending.
    /// </summary>
    Notif lateNotif = new Notif(notifType.busReady, -1, false, -1);
    bool isLateNotif = false;

	void Start ()
    {
        cS = gameObject.GetComponent<controlScript>();
        // With an empty queue this bus notification takes row 0, the row that FocusOnNotif and
        // ActivateStatic address.
        CreateNotification(notifType.busReady, -1); //First notification
    }


    void Update ()
    {
        if(Input.GetKeyDown(KeyCode.Space))
            Debug.LogWarning("Go " + list_notifs.Count + " " + list_notifs[0].type);

        // A promoted notification is drawn only once no icon is sliding, so it does not appear on
        // top of an icon still moving out of the bottom row.
        if (isLateNotif)
        {
            int tmp_count = 0;
            foreach(GameObject tmp in iconsContainer)
            {
                if (tmp.GetComponent<notif_move_up>().moveIn)
                    tmp_count++;
            }

            if (tmp_count == 0)
            {
                isLateNotif = false;
                // The current icon count equals the slot PromoteWaitingNotif reserved; calling
                // PromoteWaitingNotif again queues the next waiting notification, so several are
                // drawn one per settle.
                ShowIcon(lateNotif.type, lateNotif.id, iconsContainer.Count);
                PromoteWaitingNotif();
            }
        }
    }
    
    public void CreateNotification(notifType type, int berthID)
    {
        bool single = false;

        // busReady, collectReward and warning stay after a click; readyToSail and openBerth are
        // single-use.
        switch (type)
        {
            case notifType.busReady:
                single = false;
                break;
            case notifType.readyToSail:
                single = true;
                break;
            case notifType.openBerth:
                Debug.LogWarning("created is " + berthID);
                single = true;
                break;
        }

        // Each call consumes one id, whether the icon is drawn now or later.
        Notif tmp_notif = new Notif(type, berthID, single, id_count);
        // If all four rows are full or a promoted icon is still waiting to be drawn, the
        // notification is stored with slot -1 and waits to be promoted.
        if (iconsContainer.Count < maxNotifs && !isLateNotif)
        {
            // The row is the current icon count, e.g. with two icons drawn the new one gets slot
            // 2.
            tmp_notif.slot = iconsContainer.Count;
            ShowIcon(type, id_count, iconsContainer.Count);
        }

        list_notifs.Add(tmp_notif);
        Debug.LogWarning("Notif created: slot " + tmp_notif.slot + " id " + id_count);
        id_count++;
    }

    //Аэропорт чекнул, что номер 0 сел в автобус, скрипт напрямую удаляет его
    public void RemoveBusNotif()
    {
        // Takes the first busReady notification in list order, drawn or waiting, and hands its id
        // to RestructNotifs; with none queued nothing changes.
        int tmp_realID = -1;

        for (int i = 0; i < list_notifs.Count; i++)
        {
            if(list_notifs[i].type == notifType.busReady)
            {
                tmp_realID = list_notifs[i].id;
                break;
            }
        }

        if(tmp_realID != -1)
            RestructNotifs(tmp_realID);
    }

    /// <summary>
    /// Removes the first entry equal in every field, by struct value equality, without touching
    /// icons or other slots.
    /// </summary>
    void RemoveNotification(Notif notifToDel)
    {
        list_notifs.Remove(notifToDel);
    }

    void ShowIcon(notifType type, int id_count, int slot)
    {
        switch (type)
        {
            case notifType.busReady:
                if (showDebug)
                    Debug.Log("Bus notif rendered");
                // The icon goes at the camera position plus (5.9, 2 - 1.1 * slot, 4), e.g. slot 3
                // at y offset -1.3; every caller passes the current icon count as slot, so the
                // appended icon's index matches it.
                GameObject tmp_bus_icon = Instantiate(bus_icon, cam.transform.position + new Vector3(defaultXPos, 2f - 1.1f*slot, 4f), Quaternion.identity);
                iconsContainer.Add(tmp_bus_icon);
                bus_button = tmp_bus_icon.GetComponent<tk2dButtonParam>();
                bus_button.targetObject = gameObject;
                // The button targets this object with the notification id as its parameter.
                bus_button.param = id_count;
                tmp_bus_icon.transform.parent = GameObject.Find("_GUIObject").transform;
                break;
            case notifType.readyToSail:
                if (showDebug)
                    Debug.Log("readyToSail notif rendered");
                GameObject tmp_rts_icon = Instantiate(readytotrip_icon, cam.transform.position + new Vector3(defaultXPos, 2f - 1.1f * slot, 4f), Quaternion.identity);
                iconsContainer.Add(tmp_rts_icon);
                bus_button = tmp_rts_icon.GetComponent<tk2dButtonParam>();
                bus_button.targetObject = gameObject;
                bus_button.param = id_count;
                tmp_rts_icon.transform.parent = GameObject.Find("_GUIObject").transform;
                break;
            case notifType.collectReward:
                if (showDebug)
                    Debug.Log("collect reward notif rendered");
                // Reward icons use z offset 12 instead of 4.
                GameObject tmp_rwrd_icon = Instantiate(reward_icon, cam.transform.position + new Vector3(defaultXPos, 2f - 1.1f * slot, 12f), Quaternion.identity);
                iconsContainer.Add(tmp_rwrd_icon);
                bus_button = tmp_rwrd_icon.GetComponent<tk2dButtonParam>();
                bus_button.targetObject = gameObject;
                bus_button.param = id_count;
                tmp_rwrd_icon.transform.parent = GameObject.Find("_GUIObject").transform;
                break;
            case notifType.openBerth:
                GameObject tmp_obr_icon = Instantiate(openBerth, cam.transform.position + new Vector3(defaultXPos, 2f - 1.1f * slot, 4f), Quaternion.identity);
                iconsContainer.Add(tmp_obr_icon);
                bus_button = tmp_obr_icon.GetComponent<tk2dButtonParam>();
                bus_button.targetObject = gameObject;
                bus_button.param = id_count;
                tmp_obr_icon.transform.parent = GameObject.Find("_GUIObject").transform;
                break;
        }
    }
    
    //Сделали нажатие на иконку
    public void HandleNotif(int id)
    {
        // id -1 marks "not found"; ids start at 0, so an unknown id does nothing.
        Notif tmp_real_notif = new Notif(notifType.busReady, -1, false, -1);
        foreach(Notif n in list_notifs)
        {
            if (n.id == id)
                tmp_real_notif = n;
        }

        if (tmp_real_notif.id != -1)
        {
            if (tmp_real_notif.singleUse)
                RestructNotifs(id);

            // Uses the copy read before removal, so type and berth are still available.
            FocusOnNotif(tmp_real_notif.type, tmp_real_notif.berthNum);
        }
    }
    
    /// <summary>
    /// readyToSail, collectReward and openBerth scroll the camera to the notification's berth;
    /// busReady instead selects target berth 1 on the people spawner, puts the scroll area in bus
    /// mode and dims the row 0 icon.
    /// </summary>
    private void FocusOnNotif(notifType type, int berth)
    {
        switch(type)
        {
            case notifType.busReady:
                if (showDebug)
                    Debug.Log("Creating focus");

                ppl_spawner ps = GameObject.Find("People_Spawner").GetComponent<ppl_spawner>();
                ps.SelectTargetBerth(1);

                GameObject go_move_scroll = GameObject.Find("main_scroll_area");
                camera_move_scroll cms = go_move_scroll.GetComponentInChildren<camera_move_scroll>();
                cms.BusActive(true);
                // Sets half alpha and disables the collider of whatever icon is in row 0; with no
                // icons drawn this index throws.
                iconsContainer[0].GetComponent<notif_move_up>().DeactivateNotif();
                break;
            case notifType.readyToSail:
                if (showDebug)
                    Debug.Log("Creating focus on berth " + berth);

                GameObject tmp_go_move_scroll = GameObject.Find("main_scroll_area");
                camera_move_scroll tmp_cms = tmp_go_move_scroll.GetComponentInChildren<camera_move_scroll>();
                tmp_cms.FocusOnBerth(berth);
                break;
            case notifType.collectReward:
                if (showDebug)
                    Debug.Log("Creating focus on reward");

                GameObject tmp_go_move_scroll1 = GameObject.Find("main_scroll_area");
                camera_move_scroll tmp_cms1 = tmp_go_move_scroll1.GetComponentInChildren<camera_move_scroll>();
                tmp_cms1.FocusOnBerth(berth);
                break;
            case notifType.openBerth:
                Debug.LogWarning("Creating focus on new berth " + cS.list_berths.Count);
                GameObject tmp_go_move_scroll2 = GameObject.Find("main_scroll_area");
                camera_move_scroll tmp_cms2 = tmp_go_move_scroll2.GetComponentInChildren<camera_move_scroll>();
                tmp_cms2.FocusOnBerth(berth);
                break;
        }
    }

    //Тут мы только знаем айди удаляемого. поэтому нам надо сделать перестройку замович уведомлений! 
    //Но мы не учитываем уведомления в очереди, потому что не знаем, какие они будут в данный момент. 
    private void RestructNotifs(int id)
    {
        // Only a drawn notification is removed; for a waiting or unknown id both lists stay as
        // they are and only promotion runs. Example: with rows 0 to 3 drawn and row 1 removed,
        // icon 1 is destroyed, icons 2 and 3 slide up, their slots become 1 and 2, and the oldest
        // waiting notification gets row 3.
        Debug.Log("deleting id " + id);
        int tmp_PrevSlot = -1;
        foreach (Notif n in list_notifs)
        {
            if (n.id == id) //Ищем старый слот, чтобы от него искать остальные
            {
                tmp_PrevSlot = n.slot;
                Debug.LogWarning("Changing structure " + tmp_PrevSlot);
            }
        }

        if (tmp_PrevSlot != -1)
        {
            for (int i = 0; i < iconsContainer.Count; i++) //А здесь мы чекапим уведомления на экране, сдвигаем то, что надо, и удаляем то, что не надо
            {
                if (i < tmp_PrevSlot) { continue; }
                else if (i == tmp_PrevSlot)
                {
                    //Удаление
                    iconsContainer[i].GetComponent<notif_move_up>().Remove();
                }
                else if(i > tmp_PrevSlot)
                {//Сдвиг
                    // Move slides the icon by 1.1 units, one row, matching the slot decrement
                    // below.
                    iconsContainer[i].GetComponent<notif_move_up>().Move();
                }
            }

            // The icon is cut at its slot index and the notification is found by its id.
            iconsContainer.RemoveAt(tmp_PrevSlot);
            // FindIndex finds this id here, since the loop above read its slot from the same list.
            list_notifs.RemoveAt(list_notifs.FindIndex(x => x.id == id));

            for (int i = 0; i < list_notifs.Count; i++) //Тут мы перестраиваем NotifStruct
            {
                // Slots 0 and -1 can never exceed tmp_PrevSlot, which is at least 0 here, so only
                // rows below the removed one shift.
                if (list_notifs[i].slot != 0 && list_notifs[i].slot != -1)
                {
                    if (list_notifs[i].slot > tmp_PrevSlot)
                    {
                        Notif tmp_notif = list_notifs[i];
                        tmp_notif.slot--;
                        Debug.LogWarning("Changing slots " + i);
                        list_notifs[i] = tmp_notif;
                    }
                }
            }
        }

        // After a removal, the first waiting notification gets the freed bottom row.
        PromoteWaitingNotif();
    }

    /// <summary>
    /// The first waiting notification gets the next free row, but it is only drawn later by
    /// Update, once the icons on screen stop moving.
    /// </summary>
    private void PromoteWaitingNotif()
    {
        Notif tmp_new_add = new Notif(notifType.busReady, -1, false, -1);
        // Nothing is promoted while all four rows are taken.
        if (iconsContainer.Count < maxNotifs)
        {
            foreach (Notif n in list_notifs)
            {
                // The first slot -1 entry in list order is the oldest waiting notification.
                if (n.slot == -1)
                {
                    tmp_new_add = n;
                    break;
                }
            }

            if (tmp_new_add.id != -1)
            {
                // The row is reserved now; while isLateNotif is set, CreateNotification keeps new
                // arrivals waiting.
                tmp_new_add.slot = iconsContainer.Count;
                list_notifs[list_notifs.FindIndex(x => x.id == tmp_new_add.id)] = tmp_new_add;
                lateNotif = tmp_new_add;
                isLateNotif = true;
            }
        }
    }

    //Удаляем иконки открытия/закрытия причалов отрно (доступно нажатие, все еще надо сдвигать, ведь это будет видно)
    public void RemoveNotif(int berthID, int type)
    {
        // type 0 looks for readyToSail and 1 for openBerth on the given berth; if several match,
        // the last in list order is used, and other type values find nothing.
        int tmp_RealID = -1;
        foreach(Notif tmp in list_notifs)
        {
            if(type == 0 && tmp.type == notifType.readyToSail)
            {
                if (tmp.berthNum == berthID)
                    tmp_RealID = tmp.id;
            }
            else if(type == 1 && tmp.type == notifType.openBerth)
            {
                if(tmp.berthNum == berthID)
                    tmp_RealID = tmp.id;
                Debug.LogWarning("Be " + berthID + " " + tmp_RealID);
            }
            
        }

        if(tmp_RealID != -1)
            RestructNotifs(tmp_RealID);
    }

    public void ActivateStatic()
    {
        // Restores full alpha and the collider of the row 0 icon, undoing FocusOnNotif's dimming;
        // needs at least one icon drawn.
        iconsContainer[0].GetComponent<notif_move_up>().ActivateNotif();
    }

    public void DeactivateStatic()
    {
        iconsContainer[0].GetComponent<notif_move_up>().DeactivateNotif();
    }
}
