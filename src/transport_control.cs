/*
 * Drives the on-screen vehicles that carry people from a parking spot to the berths. Vehicle data
 * lives in user_transport.transportStack, and each entry's state decides what Update does with it
 * every frame: a scripted drive-in to parking, player-driven movement, or a drive-out. Spawned
 * GameObjects are tracked in vehicleRenders by vehicle id. Player input reaches AddSpeedPressed
 * and EjectPeople, which act on the vehicle in the moving state found by GetActiveVehicle. When a
 * trip ends, transportslots_control removes or reactivates the matching slot and the vehicle is
 * destroyed.
 */
using Com.LuisPedroFonseca.ProCamera2D;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class transport_control : MonoBehaviour {
    [SerializeField] private GameObject dataObj, guiObj, camera, taxiYellow, taxiWhiteCab, doubleBus, wagon, carRed, busCity, busMini, minibusGreen, microbusRed, busSchool, busRasta, busLondon, backCar, busModern;
    [SerializeField] private user_transport uT;

    /// <summary>
    /// Set when forward throttle is pressed at the right border. While it is set, forward input is
    /// ignored, and reverse input both applies and clears it. StartActiveMode also clears it.
    /// </summary>
    [SerializeField] private bool isGasBlocked = false;

    private bool isActiveVehicle = false;

    /// <summary>
    /// Links each vehicle id to its spawned GameObject; GetRenderByID and DestroyRenderByID search
    /// it linearly.
    /// </summary>
    private List<vehicleRender> vehicleRenders = new List<vehicleRender>();

    /// <summary>
    /// Fixed speed, in world units per second, for the scripted drive-in and drive-out done through
    /// IsFinalPoint.
    /// </summary>
    private float defaultSpeed = 1.8f;
    /// <summary>
    /// World-space width of one berth, used to turn an x position into a berth index.
    /// </summary>
    private float berthLength = 11.36f;
    private float leftBorder = -2f;
    private float ejectVisibleSpeed = 0.5f;

    /// <summary>
    /// Spawn point. Its x of -12 is also the out-of-map limit for a drive-out. targetPos x, -3.5,
    /// is the parking spot where a vehicle waits for the player.
    /// </summary>
    private Vector3 defaultPos = new Vector3(-12f, -1.8f, -4f);
    private Vector3 targetPos = new Vector3(-3.5f, -1.8f, -4f);

    public enum pointTypes { parking, outOfMap }

    private void Start() {
        uT = dataObj.GetComponent<user_transport>();
    }

    /// <summary>
    /// Runs every frame for each stacked vehicle according to its state. Vehicles that finish are
    /// collected in listToRemove and taken off the stack after the loop, because removing from a
    /// List during foreach throws.
    /// </summary>
    public void Update() {
        List<vehicleClass> listToRemove = new List<vehicleClass>();
        foreach (var vel in uT.transportStack)
        {
            if (vel.GetVehicleState() == vehicleClass.vehicleStates.goingToStart)
            {
                int direction = 1;
                // IsFinalPoint moves the vehicle as well as testing its position, so calling it
                // each frame is what drives the vehicle in. At 1.8 units per second, the trip from
                // x -12 to -3.5 takes about 4.7 seconds.
                if (IsFinalPoint(GetRenderByID(vel.GetID()), direction, transport_control.pointTypes.parking))
                {
                    UnityEngine.Debug.Log("FINAL POINT " + GetRenderByID(vel.GetID()).name);
                    vel.SetVehicleState(vehicleClass.vehicleStates.waiting);
                    guiObj.GetComponent<gui_startfield_popups>().ReadyToRide();
                }
                else GetRenderByID(vel.GetID()).GetComponent<vehicleViewControl>().RotateWheels(defaultSpeed * vel.GetRotateCoef());
            }


            else if (vel.GetVehicleState() == vehicleClass.vehicleStates.moving)
            {
                // The berth index is (x - 1.5) / berthLength truncated, or -1 when x is at or left
                // of 1.5. For example, x = 25 gives 23.5 / 11.36 ≈ 2.07, which is berth 2.
                vel.currentBerth = -1;
                GameObject currentVehicle = GetRenderByID(vel.GetID());
                if (((currentVehicle.transform.position.x - 1.5f) / berthLength) > 0) { vel.currentBerth = (int)((currentVehicle.transform.position.x - 1.5f) / berthLength); }

                currentVehicle.GetComponent<vehicleViewControl>().UpdateCurrentBerth(vel.currentBerth);
                currentVehicle.GetComponent<vehicleViewControl>().RotateWheels(vel.currentSpeed * vel.GetRotateCoef() * 2);
                currentVehicle.GetComponent<vehicleViewControl>().MoveVehicle(vel.currentSpeed);
                // The body tilts with speed only while speed is strictly inside ±GetMaxAngle;
                // beyond that, RotateBody is not called.
                if (vel.currentSpeed > -vel.GetMaxAngle() && (vel.currentSpeed) < vel.GetMaxAngle())
                {
                    currentVehicle.GetComponent<vehicleViewControl>().RotateBody(vel.currentSpeed);
                }
                // Friction and border braking change currentSpeed after MoveVehicle has already
                // used it, so the change shows on the next frame.
                AutoStop(vel);

                bool isShipOnBerth = false;
                if (vel.currentBerth >= 0)
                {
                    List<shipClass> shipsList = dataObj.GetComponent<user_ships>().GetShipsByBerth(vel.currentBerth);
                    foreach (var item in shipsList)
                    {
                        if (item.currentState == shipClass.shipStates.loading) isShipOnBerth = true;
                    }
                }

                // The unload button is hidden while driving forward faster than 0.5, or while
                // reversing faster than 0.5 over a berth. Otherwise it is shown only when over a
                // berth. For example, speed 0.3 at berth 2 shows it and speed 0.8 hides it.
                if (vel.currentSpeed > ejectVisibleSpeed || (vel.currentSpeed < -ejectVisibleSpeed && vel.currentBerth >= 0))
                {
                    guiObj.GetComponent<gui_vehicle_control>().ActivateUnload(false);
                }
                else if (vel.currentSpeed <= ejectVisibleSpeed || vel.currentSpeed >= -ejectVisibleSpeed) { if (vel.currentBerth >= 0) { guiObj.GetComponent<gui_vehicle_control>().ActivateUnload(true); } }
            }

            //IF BACK
            else if (vel.GetVehicleState() == vehicleClass.vehicleStates.goBack)
            {
                GameObject currentVehicle = GetRenderByID(vel.GetID());

                if (IsFinalPoint(currentVehicle, -1, pointTypes.outOfMap))
                {
                    vel.SetVehicleState(vehicleClass.vehicleStates.none);
                    DestroyRenderByID(vel.GetID());
                    listToRemove.Add(vel);
                }
                else currentVehicle.GetComponent<vehicleViewControl>().RotateWheels(-defaultSpeed * vel.GetRotateCoef());
            }
            else if (vel.GetVehicleState() == vehicleClass.vehicleStates.goBackToStart)
            {
                // Drives left only as far as the parking x of -3.5. The vehicle is then destroyed,
                // its order slot goes back to ready with the people still aboard, and the orders
                // window is rebuilt if it is open.
                GameObject currentVehicle = GetRenderByID(vel.GetID());

                if (IsFinalPoint(currentVehicle, -1, transport_control.pointTypes.parking))
                {
                    vel.SetVehicleState(vehicleClass.vehicleStates.none);
                    DestroyRenderByID(vel.GetID());
                    listToRemove.Add(vel);

                    transportslots_control tC = GetComponent<transportslots_control>();
                    tC.ReActivateSlot(vel.GetPplOnVehicle(), vel.GetTransportType());

                    Gui_transport_control tar = transform.parent.GetComponentInChildren<Gui_transport_control>();
                    if (tar.IsTransportOrdersOpened()) { tar.RecreateTransportOrders(); }
                }
                else currentVehicle.GetComponent<vehicleViewControl>().RotateWheels(-defaultSpeed * vel.GetRotateCoef());
            }
        }

        foreach (var item in listToRemove)
        {
            uT.transportStack.Remove(item);
        }
        listToRemove.Clear();
    }

    /// <summary>
    /// Appends a new vehicle and spawns its view. SpawnVihecle renders the last stack entry, so the
    /// add must come first.
    /// </summary>
    public void AddViehecleToStack(vehicleClass.transportTypes type, int pplCount) {
        user_transport uT = dataObj.GetComponent<user_transport>();
        uT.transportStack.Add(new vehicleClass(type, pplCount));

        SpawnVihecle();
    }

    public void SpawnVihecle() {
        if (uT.transportStack.Count > 0) {
            vehicleClass lastVehicle = uT.transportStack[uT.transportStack.Count - 1];
            CreateVihicleView(lastVehicle.GetTransportType(), lastVehicle.GetID());
            Debug.Log("Created " + lastVehicle.GetTransportType() + lastVehicle.GetVehicleState());
        }
    }

    /// <summary>
    /// Instantiates the prefab for the given type at defaultPos; a type with no case logs an error
    /// and falls back to the busRasta prefab. The object is registered under id so that Update can
    /// find it.
    /// </summary>
    public void CreateVihicleView(vehicleClass.transportTypes vehicleType, int id) {
        GameObject currentVehicle;
        switch (vehicleType) {
            case vehicleClass.transportTypes.taxiYellow:
                currentVehicle = (GameObject) Instantiate(taxiYellow, defaultPos, Quaternion.identity);
                break;
            case vehicleClass.transportTypes.taxiWhite:
                currentVehicle = (GameObject) Instantiate(taxiWhiteCab, defaultPos, Quaternion.identity);
                break;
            case vehicleClass.transportTypes.doubleBus:
                currentVehicle = (GameObject) Instantiate(doubleBus, defaultPos, Quaternion.identity);
                break;
            case vehicleClass.transportTypes.rastabus:
                currentVehicle = (GameObject) Instantiate(busRasta, defaultPos, Quaternion.identity);
                break;
            case vehicleClass.transportTypes.wagon:
                currentVehicle = (GameObject) Instantiate(wagon, defaultPos, Quaternion.identity);
                break;
            case vehicleClass.transportTypes.carRed:
                currentVehicle = (GameObject) Instantiate(carRed, defaultPos, Quaternion.identity);
                break;
            case vehicleClass.transportTypes.busCity:
                currentVehicle = (GameObject) Instantiate(busCity, defaultPos, Quaternion.identity);
                break;
            case vehicleClass.transportTypes.microbus_green:
                currentVehicle = (GameObject) Instantiate(minibusGreen, defaultPos, Quaternion.identity);
                break;
            case vehicleClass.transportTypes.minibus:
                currentVehicle = (GameObject) Instantiate(busMini, defaultPos, Quaternion.identity);
                break;
            case vehicleClass.transportTypes.microbus_red:
                currentVehicle = (GameObject) Instantiate(microbusRed, defaultPos, Quaternion.identity);
                break;
            default:
                Debug.LogError("no bus");
                currentVehicle = (GameObject) Instantiate(busRasta, defaultPos, Quaternion.identity);
                break;
        }
        vehicleViewControl currentVC = currentVehicle.GetComponent<vehicleViewControl>();

        currentVehicle.GetComponent<vehicleViewControl>().SetSortingOrder();
        vehicleRenders.Add(new vehicleRender(id, currentVehicle));
    }

    /// <summary>
    /// Moves targetObj along its local x by defaultSpeed * deltaTime in the given direction, then
    /// tests the new x. Going forward, only parking matches (x &gt;= -3.5). Going backward,
    /// outOfMap matches at x &lt;= -12 and parking at x &lt;= -3.5. Forward with outOfMap never
    /// returns true.
    /// </summary>
    public bool IsFinalPoint(GameObject targetObj, int direction, pointTypes type) {
        targetObj.transform.Translate(Time.deltaTime * defaultSpeed * direction, 0, 0);
        if (direction == 1) { if ((targetObj.transform.position.x >= targetPos.x) && type == transport_control.pointTypes.parking) { return true; } }
        if (direction == -1) { if ((targetObj.transform.position.x <= defaultPos.x) && type == pointTypes.outOfMap) { return true; } }
        if (direction == -1) { if (targetObj.transform.position.x <= targetPos.x && type == transport_control.pointTypes.parking) { return true; } }
        return false;
    }

    /// <summary>
    /// Hands the first waiting vehicle to the player: it becomes moving, the gas block is cleared,
    /// its berth indicator is shown with its passenger count, and it is added as a camera target.
    /// The break limits this to one vehicle per call.
    /// </summary>
    public void StartActiveMode() {
        user_transport tU = dataObj.GetComponent<user_transport>();
        foreach (var tmpVehicle in tU.transportStack)
        {
            if (tmpVehicle.GetVehicleState() == vehicleClass.vehicleStates.waiting)
            {
                tmpVehicle.SetVehicleState(vehicleClass.vehicleStates.moving);
                isGasBlocked = false;

                GameObject currentVehicle = GetRenderByID(tmpVehicle.GetID());
                currentVehicle.GetComponent<vehicleViewControl>().ShowCurrentBerth(tmpVehicle.GetPplOnVehicle());

                ProCamera2D mainCam = camera.GetComponent<ProCamera2D>();
                mainCam.AddCameraTarget(currentVehicle.transform, 100f, 1f, 0, new Vector2());
                break;
            }
        }
    }

    public void StopActiveMode() {
        DeactivateTransport();
        transform.parent.GetComponentInChildren<gui_vehicle_control>().HideButtons();
        transform.parent.GetComponentInChildren<gui_startfield_popups>().StopActiveMode();
    }

    /// <summary>
    /// Reads the vehicle through GetActiveVehicle, so it must run while that vehicle is still in
    /// the moving state. EjectPeople calls StopActiveMode before switching the state to goBack.
    /// </summary>
    private void DeactivateTransport() {

        GameObject currentVehicle = GetRenderByID(GetActiveVehicle().GetID());
        currentVehicle.GetComponent<vehicleViewControl>().HideCurrentBerth();
        currentVehicle.GetComponent<vehicleViewControl>().FlipVehicle();
        currentVehicle.GetComponent<vehicleViewControl>().SetSortingOrderBack();
        currentVehicle.transform.parent = null;

        ProCamera2D mainCam = camera.GetComponent<ProCamera2D>();

        // The pan target is moved to the vehicle's x before the vehicle is removed as a camera
        // target.
        GameObject target = GameObject.Find("PC2DPanTarget");
        target.transform.position = new Vector3(currentVehicle.transform.position.x, target.transform.position.y, target.transform.position.z);
        mainCam.RemoveCameraTarget(currentVehicle.transform, 0f);

    }

    /// <summary>
    /// Changes the moving vehicle's state. GetActiveVehicle returns null when no vehicle is moving,
    /// so this needs one to exist.
    /// </summary>
    public void SetStatus(vehicleClass.vehicleStates state) {
        GetActiveVehicle().SetVehicleState(state);
    }



    /// <summary>
    /// True when (x + 3.5) / berthLength passes the last berth index. With 4 berths this means (x +
    /// 3.5) / 11.36 &gt; 3, that is, x &gt; 30.58.
    /// </summary>
    private bool IsRightBorder(GameObject tmpObj) { if (((tmpObj.transform.position.x + 3.5f) / berthLength) > dataObj.GetComponent<user_berths>().GetBerthsCount() - 1) { return true; } else return false; }

    private bool IsLeftBorder(GameObject tmpObj) { if (tmpObj.transform.position.x < leftBorder) { return true; } else return false; }

    /// <summary>
    /// Applies the change only if the result stays strictly within ±GetMaxSpeed; otherwise speed is
    /// left unchanged rather than clamped. For example, with max 5 and speed 4.9, a change of 0.2
    /// gives 5.1, so speed stays 4.9.
    /// </summary>
    private void ChangeSpeed(float accelerate, vehicleClass vC) { if (vC.currentSpeed + accelerate > -vC.GetMaxSpeed() && vC.currentSpeed + accelerate < vC.GetMaxSpeed()) { vC.currentSpeed += accelerate; } }

    public void AddSpeedPressed(bool isForward)
    {
        vehicleClass vC = GetActiveVehicle();

        float accelerateVar = vC.GetAccelerate();
        int direction;
        if (isForward) direction = 1; else direction = -1;

        float accelerateFinal;
        float multipConst = 1;

        // Input opposite to the current motion counts as braking and is tripled. For example, with
        // accelerate 2 and a 0.02 s frame, pressing reverse while moving forward gives 2 * 0.02 *
        // -1 * 3 = -0.12.
        if (vC.currentSpeed > 0 && !isForward) multipConst = 3;
        else if (vC.currentSpeed < 0 && isForward) multipConst = 3;

        accelerateFinal = accelerateVar * Time.deltaTime * direction * multipConst;

        // While blocked, only a negative change applies, and applying it clears the block.
        // Unblocked forward input at the right border sets the block instead of accelerating.
        if (isGasBlocked && accelerateFinal < 0) {
            isGasBlocked = false;
            ChangeSpeed(accelerateFinal, vC);
        }
        else if (!isGasBlocked && IsRightBorder(GetRenderByID(vC.GetID())) && accelerateFinal > 0) { isGasBlocked = true; } else if (!isGasBlocked) {
            ChangeSpeed(accelerateFinal, vC);
        }
    }

    /// <summary>
    /// Friction pulls speed toward zero by 0.15 per second and sets it to zero rather than letting
    /// it cross. Border braking runs next, and the GUI speed display is refreshed last so that it
    /// shows the result.
    /// </summary>
    private void AutoStop(vehicleClass tmpVehicle) {
        float deltaTransform = Time.deltaTime;

        if (tmpVehicle.currentSpeed > 0 && tmpVehicle.currentSpeed - 0.15f * deltaTransform > 0) { tmpVehicle.currentSpeed -= 0.15f * deltaTransform; } else if (tmpVehicle.currentSpeed > 0 && (tmpVehicle.currentSpeed - 0.15f * deltaTransform) < 0) { tmpVehicle.currentSpeed = 0; } else if (tmpVehicle.currentSpeed < 0 && (tmpVehicle.currentSpeed + 0.15f * deltaTransform) < 0) { tmpVehicle.currentSpeed += 0.15f * deltaTransform; } else if (tmpVehicle.currentSpeed < 0 && (tmpVehicle.currentSpeed + 0.15f * deltaTransform) > 0) { tmpVehicle.currentSpeed = 0; }
        if (IsRightBorder(GetRenderByID(tmpVehicle.GetID()))) { ForceStop(deltaTransform, true); }
        if (IsLeftBorder(GetRenderByID(tmpVehicle.GetID()))) { ForceStop(deltaTransform, false); }
        guiObj.GetComponent<gui_vehicle_control>().ActualizeSpeed();
    }

    /// <summary>
    /// Brakes at three times max speed per second, only against motion into the border: forward at
    /// the right border, backward at the left. For example, max speed 4 and a 0.02 s frame take
    /// 0.24 off per call, stopping at zero.
    /// </summary>
    public void ForceStop(float delta, bool isForward) 
    {
        vehicleClass vC = GetActiveVehicle();
        float deccelerate = vC.GetMaxSpeed() * 3;

        if (isForward)
        {
            if (vC.currentSpeed > 0)
            {
                
                if (vC.currentSpeed - deccelerate * delta >= 0) 
                { 
                    vC.currentSpeed -= deccelerate * delta; 
                }
                else if (vC.currentSpeed - deccelerate * delta < 0) 
                { 
                    vC.currentSpeed = 0; 
                }
            }
        }
        else if (!isForward)
        {
            if (vC.currentSpeed < 0)
            {
                if (vC.currentSpeed + deccelerate * delta <= 0) { vC.currentSpeed += deccelerate * delta; }
                else if (vC.currentSpeed + deccelerate * delta > 0) { vC.currentSpeed = 0; }
            }
        }
    }



    public float GetSpeed() {
        vehicleClass vC = GetActiveVehicle();
        return vC.currentSpeed;
    }

    public void DestroyVehicle() { Debug.LogError("NO CODE FOR DESTROY"); }

    /// <summary>
    /// Works only over a berth. The passenger count is read once before the loop because the loop
    /// decrements it, and each pass adds one human to the current berth. Once the vehicle is empty,
    /// active mode is stopped while it is still moving; it is then sent back, shows its reward, and
    /// its in-use slot is removed.
    /// </summary>
    public void EjectPeople() {
        vehicleClass vC = GetActiveVehicle();
        if (vC.currentBerth >= 0) {
            int pplInVehicle = vC.pplOnVehicle;
            for (int i = 0; i < pplInVehicle; i++) {
                humans_control hC = transform.parent.GetComponentInChildren<humans_control>();
                hC.AddHumanToBerth(vC.currentBerth);
                vC.pplOnVehicle--;
            }

            if (vC.pplOnVehicle == 0) {
                StopActiveMode();
                SetStatus(vehicleClass.vehicleStates.goBack);
                GetRenderByID(vC.GetID()).GetComponent<vehicleViewControl>().ShowReward();
                GetComponent<transportslots_control>().RemoveActiveSlot();
            }
            else { Debug.LogError("Some humans left on the bus " + vC.pplOnVehicle); }
        }
        else { Debug.LogError("Unload is active on the wrong berth"); }
    }

    /// <summary>
    /// Linear search that logs an error and returns null when no render has the id; callers then
    /// call GetComponent on that null.
    /// </summary>
    private GameObject GetRenderByID(int id) {
        foreach (vehicleRender i in vehicleRenders) { if (i.id == id) { return i.renderedObj; } }
        Debug.LogError("No render for id " + id);
        return null;
    }

    /// <summary>
    /// Destroys the GameObject of the matching entry and removes that entry; with no match the list
    /// is unchanged.
    /// </summary>
    private void DestroyRenderByID(int id) {
        Debug.Log("VC " + vehicleRenders.Count);
        vehicleRender vR = null;
        foreach (vehicleRender i in vehicleRenders) {
            if (i.id == id) {
                vR = i;
                Destroy(vR.renderedObj);
            }
        }
        vehicleRenders.Remove(vR);
        Debug.Log("VC " + vehicleRenders.Count);
    }

    /// <summary>
    /// Returns the first vehicle in the moving state, or null if none is moving.
    /// </summary>
    private vehicleClass GetActiveVehicle() {
        user_transport tU = dataObj.GetComponent<user_transport>();
        foreach (var tmpVehicle in tU.transportStack) { if (tmpVehicle.GetVehicleState() == vehicleClass.vehicleStates.moving) { return tmpVehicle; } }
        Debug.LogError("No moving vehicle. Stack " + tU.transportStack[0].GetVehicleState());

        return null;
    }
}
