using UnityEngine;

/// <summary>
/// Game-side entry point for training centres: charges the cost, starts a timer, marks the player
/// as training and fills a gym slot; at the end the player waits in upgradedPlayers for his XP.
/// </summary>
public class TrainCenterControl : MonoBehaviour {

	[SerializeField] private GameObject dataObj;
	[SerializeField] private Transform trainCenterGui;

	/// <summary>
	/// Premium prices of a new place and of a centre level.
	/// </summary>
	[SerializeField] private int addSlotCost = 10;
	[SerializeField] private int upgradeCost = 20;

	/// <summary>
	/// training25 (fast) costs the player's crates and takes GetTrainingTime; training50 (long)
	/// costs 800 crates, as the window shows, and takes twice as long.
	/// </summary>
	public enum trainingTypes {
		training25,
		training50
	}

	// ======================================================================================= START AND FINISH A TRAINING

	public bool StartTraining(int playerID, int trainCenterID, trainingTypes type) {

		UserPlayers usersPlayers = dataObj.GetComponentInChildren<UserPlayers>();
		Player curPlayer = usersPlayers.GetPlayerByID(playerID);

		int time;
		Resource trainingCost;
		switch (type) {
			case trainingTypes.training50:
				time = 2 * GetTrainingTime(curPlayer.GetLevel());
				trainingCost = new Resource(Resource.resourcesTypes.crates, 800);
				break;
			default:
				time = GetTrainingTime(curPlayer.GetLevel());
				trainingCost = new Resource(Resource.resourcesTypes.crates, curPlayer.GetRequredCrates());
				break;
		}

		ResourcesControl resourcesControl = transform.parent.GetComponentInChildren<ResourcesControl>();
		if (resourcesControl.TryAddResources(trainingCost.GetResourceType(), -trainingCost.GetValue())) {

			TimeControl timeControl = transform.parent.GetComponentInChildren<TimeControl>();
			// The module ID is the timer's parameter; FinishTraining finds the slot by the timer ID.
			int curTimerID = timeControl.CreateGlobalTimer(Timer.timerTypes.trainCenter, time, trainCenterID);

			UserModules usersModules = dataObj.GetComponentInChildren<UserModules>();
			TrainCenter trainCenter = usersModules.GetTraningCenterByID(trainCenterID);
			trainCenter.StartTraining(curPlayer, curTimerID);
			trainCenter.UseSlot(playerID, curTimerID, trainCenter.GetXpValue());

			return true;
		}

		return false;
	}

	/// <summary>
	/// Seconds of a fast training: one hour per player level.
	/// </summary>
	public int GetTrainingTime(int playerLevel) {
		return playerLevel * 3600;
	}

	/// <summary>
	/// Ends a training (by TimeControl): the player is idle again and queued for his XP, the slot is
	/// free, and an open window is refreshed.
	/// </summary>
	public void FinishTraining(int trainCenterID, int timerID) {

		UserModules usersModules = dataObj.GetComponentInChildren<UserModules>();
		TrainCenter trainCenter = usersModules.GetTraningCenterByID(trainCenterID);
		GymSlot slot = trainCenter.GetSlotByTimer(timerID);

		// A training restored from a save has its slot but no training entry.
		if (trainCenter.IsPlayerInUpgrade(slot.playerID)) {
			trainCenter.RemoveTrainCenterInfo(timerID);
		}
		trainCenter.upgradedPlayers.Add(slot.playerID);

		UserPlayers usersPlayers = dataObj.GetComponentInChildren<UserPlayers>();
		usersPlayers.GetPlayerByID(slot.playerID).SetStatus(Player.playerStatuses.idle);

		slot.SetState(GymSlot.slotStates.opened);
		slot.playerID = -1;
		slot.timerID = -1;
		slot.increaseValue = 0;

		TrainCenterGuiControl trainCenterGuiControl = trainCenterGui.GetComponent<TrainCenterGuiControl>();
		if (trainCenterGuiControl.IsWindowOpened()) {
			trainCenterGuiControl.UpdateSlots();
			trainCenterGuiControl.UpdatePlayers();
		}
	}

	// ======================================================================================== UPGRADES

	/// <summary>
	/// Pays the centre's upgrade price for the player and gives him the centre's XP.
	/// </summary>
	public void ProduceUpgrade(int playerID, int trainCenterID) {

		UserModules usersModules = dataObj.GetComponentInChildren<UserModules>();
		TrainCenter trainCenter = usersModules.GetTraningCenterByID(trainCenterID);
		Player curPlayer = dataObj.GetComponentInChildren<UserPlayers>().GetPlayerByID(playerID);

		Resource cost = trainCenter.CheckUpgradeValue(curPlayer);
		ResourcesControl resourcesControl = transform.parent.GetComponentInChildren<ResourcesControl>();
		if (resourcesControl.TryAddResources(cost.GetResourceType(), -cost.GetValue())) {
			curPlayer.IncreaseXP(trainCenter.GetXpValue());
		}
	}

	public void TryAddSlot(int trainCenterID) {

		TrainCenter trainCenter = dataObj.GetComponentInChildren<UserModules>().GetTraningCenterByID(trainCenterID);
		ResourcesControl resourcesControl = transform.parent.GetComponentInChildren<ResourcesControl>();
		if (resourcesControl.TryAddResources(Resource.resourcesTypes.premium, -addSlotCost)) {
			trainCenter.AddSlot();
		}
	}

	public void TryUpgradeTC(int trainCenterID) {

		TrainCenter trainCenter = dataObj.GetComponentInChildren<UserModules>().GetTraningCenterByID(trainCenterID);
		ResourcesControl resourcesControl = transform.parent.GetComponentInChildren<ResourcesControl>();
		if (resourcesControl.TryAddResources(Resource.resourcesTypes.premium, -upgradeCost)) {
			trainCenter.Upgrade();
		}
	}

	// ======================================================================================== UPGRADE SLOT

	public void UnlockSlot(int trainCenterID, int slotID) {

		TrainCenter trainCenter = dataObj.GetComponentInChildren<UserModules>().GetTraningCenterByID(trainCenterID);
		GymSlot curSlot = trainCenter.GetSlotByID(slotID);

		ResourcesControl resourcesControl = transform.parent.GetComponentInChildren<ResourcesControl>();
		if (resourcesControl.TryAddResources(curSlot.upgradeCost.GetResourceType(), -curSlot.upgradeCost.GetValue())) {
			curSlot.SetState(GymSlot.slotStates.opened);
		}
	}

	// ========================================================================================== SPEED UP

	public void SpeedupSlot(int trainCenterID, int slotID) {

		TrainCenter trainCenter = dataObj.GetComponentInChildren<UserModules>().GetTraningCenterByID(trainCenterID);
		GymSlot curSlot = trainCenter.GetSlotByID(slotID);

		transform.parent.GetComponentInChildren<SpeedupControl>().TryToSkip(curSlot.timerID);
	}

	/// <summary>
	/// Speeds up the training of the player in whichever centre he trains.
	/// </summary>
	public void SpeedupPlayer(int playerID) {

		foreach (TrainCenter trainCenter in dataObj.GetComponentInChildren<UserModules>().allCenters) {
			foreach (GymSlot slot in trainCenter.allSlots) {
				if (slot.GetState() == GymSlot.slotStates.inUse && slot.playerID == playerID) {
					transform.parent.GetComponentInChildren<SpeedupControl>().TryToSkip(slot.timerID);
					return;
				}
			}
		}
		Debug.LogError("No training player " + playerID);
	}
}
