using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public partial class Game : MonoBehaviour
{
	// The items in the order of their tooltips, each with its pieces.
	public TrainType[] TrainTypes = TrainTypesOf("Meal:Burger,Apple,Cake", "Drink:Milk,Juice", "Ball:Ball,Beach Ball", "Petting:Hand",
		"Rock Paper Scissors:Hand", "Slots:Slot Machine", "Pillow:Pillow", "Medicine:Syringe", "Poop Pick-up:Glove");
	public GameObject TrainMenu;
	public GUITexture[] TrainItems = new GUITexture[9];
	public int[] TrainLastPieces = new int[9];
	public int TrainSelectedItem;
	public int TrainSelectedPiece;
	public GameObject TrainExtensions;
	public GUITexture TrainExtension;
	public GUITexture TrainExtensionCap;
	public GUITexture[] TrainExtensionItems = new GUITexture[6];
	public GUITexture TrainExtensionReveal;
	public GUITexture TrainCoin;
	public GUIText TrainCost;
	public GUIText TrainCostS;
	public GUITexture TrainHelpIcon;
	public GUIText TrainResult;
	public GUITexture ScissorsRock, ScissorsPaper, ScissorsScissors;
	public int LastTrainingItem = -1;
	public GameObject HappinessMenu;
	public GameObject HappinessMiniMenu;
	public GUITexture HappinessFill;
	public GUITexture HappinessIcon;
	public GameObject SlotMachine;
	public int SlotCost = 10;
	// Happiness each item gives when used; rock-paper-scissors and slots give theirs on a win.
	public float[] TrainHappiness = { 0.2f, 0.1f, 0.1f, 0.05f, 0, 0, 0.3f, 0.3f, 0.1f };
	// A neglected monster goes from full happiness to none, and sick, in this many hours.
	public float HappinessHours = 48;
	// What the items left in the room: balls, pillows, poop, and their shadows.
	public List<GameObject> TrainingObjects = new List<GameObject>();

	static TrainType[] TrainTypesOf(params string[] Items)
	{
		return Array.ConvertAll(Items, s => new TrainType { Name = s.Split(':')[0], Pieces = Array.ConvertAll(s.Split(':')[1].Split(','),
			p => new TrainPiece { Name = p, InventoryGUI = new Texture2D(1, 1) { name = p } }) });
	}

	// Happiness is saved with the time it was set and falls from there; a monster starts happy when its egg is laid.
	public virtual float GetHappiness(int Slot)
	{
		var When = Saver.GetDate("SlotHappinessDate" + Slot);
		var Happiness = Saver.GetFloat("SlotHappiness" + Slot);
		if (When < Saver.GetDate("SlotDate" + Slot)) { When = Saver.GetDate("SlotDate" + Slot); Happiness = 1; }
		return Mathf.Clamp01(Happiness - (float)(DateTime.Now - When).TotalHours / HappinessHours);
	}
	// 0 sad, 1 ok, 2 happy.
	public virtual int GetHappinessIndex(int Slot) { return Mathf.Clamp((int)(GetHappiness(Slot) * 3), 0, 2); }
	public virtual bool GetSickness(int Slot) { return GetHappiness(Slot) <= 0; }

	public virtual void AddHappiness(float Amount)
	{
		Saver.Set("SlotHappiness" + HomePosition, Mathf.Clamp01(GetHappiness(HomePosition) + Amount));
		Saver.Set("SlotHappinessDate" + HomePosition, DateTime.Now);
		Saver.Save();
		StartCoroutine(UpdateHappiness(false));
	}

	public virtual IEnumerator UpdateHappiness(bool Show)
	{
		if (Show) HappinessMenu.SetActive(true);
		var i = GetHappinessIndex(HomePosition);
		HappinessIcon.texture = HappinessIcons[i];
		HappinessFill.color = HappinessColors[i];
		var r = HappinessFill.pixelInset;
		r.width = GetHappiness(HomePosition) * 203 * Settings.Scale;
		HappinessFill.pixelInset = r;
		yield break;
	}

	// Item -1 puts nothing out. Rock-paper-scissors shows its choices, slots their cost.
	public virtual IEnumerator SwitchTrain(int Item, int Piece)
	{
		TrainSelectedItem = Item;
		TrainSelectedPiece = Piece;
		TrainResult.text = string.Empty;
		TrainCoin.enabled = TrainCost.enabled = TrainCostS.enabled = Item == 5;
		TrainCost.text = TrainCostS.text = SlotCost.ToString();
		if (Item == 4) Menu.Sho("Scissors"); else Menu.Hid("Scissors");
		StopCoroutine("UseTrainingItems");
		StartCoroutine("UseTrainingItems");
		if (Item < 0) yield break;
		TrainLastPieces[Item] = Piece;
		TrainItems[Item].texture = TrainTypes[Item].Pieces[Piece].InventoryGUI;
		LastTrainingItem = Item;
		TrainHelpIcon.gameObject.SetActive(true);
		if (!Saver.GetBoolean("TrainingTooltip" + Item)) TrainingTooltip();
	}

	// A tap in the room (the control TrainRoom) uses the item that is out.
	public virtual IEnumerator UseTrainingItems()
	{
		while (true)
		{
			yield return null;
			if (Input.GetMouseButtonDown(0) && Menus.SelectedButton == "TrainRoom") UseTrainingItem(TrainSelectedItem);
		}
	}

	public virtual void UseTrainingItem(int Item)
	{
		if (Item < 0 || Item == 4) return;
		if (Item == 5)
		{
			if (!EnoughGold(SlotCost)) return;
			AddCurrency(-SlotCost);
			SlotMachine.SetActive(true);
			var Prize = UnityEngine.Random.Range(0, 3);
			TrainResult.text = Loc.L("Slots" + Prize);
			if (Prize == 0) AddCurrency(SlotCost * 3);
			if (Prize == 1) AddHappiness(0.2f);
			return;
		}
		if (Item == 8 && !DestroyTrainingObjects("Poop")) return;
		if (Item < 2) PutTrainingObject("Poop");
		if (Item == 2) PutTrainingObject("Ball");
		if (Item == 6) PutTrainingObject("Pillow");
		AddHappiness(TrainHappiness[Item]);
		if (Item == 7)
		{
			StopCoroutine("FlashSyringe");
			var c = TrainItems[7].color;
			c.a = 0.5f;
			TrainItems[7].color = c;
		}
	}

	// 0 rock, 1 paper, 2 scissors: each beats the one before it. 0 tie, 1 you win, 2 you lose.
	public virtual int ScissorsOutcome(int You, int Monster) { return (You - Monster + 3) % 3; }

	public virtual IEnumerator FinishScissors(int Choice)
	{
		var Pick = UnityEngine.Random.Range(0, 3);
		var Outcome = ScissorsOutcome(Choice, Pick);
		TrainResult.text = Loc.L("RPSPick" + Pick) + " " + Loc.L("RPSOutcome" + Outcome);
		if (Outcome == 1) AddHappiness(0.1f);
		yield break;
	}

	// Puts one of Name and its shadow in the room.
	public virtual void PutTrainingObject(string Name)
	{
		if (TrainingObjects.Exists(g => g.name == Name)) return;
		TrainingObjects.Add(new GameObject(Name));
		TrainingObjects.Add(new GameObject(Name + "Shadow"));
	}

	public virtual bool DestroyTrainingObjects(string Part)
	{
		var Found = TrainingObjects.FindAll(g => g.name.Contains(Part));
		foreach (var g in Found) { Destroy(g); TrainingObjects.Remove(g); }
		return Found.Count > 0;
	}

	public virtual IEnumerator PutAwayTrainingItem()
	{
		StopCoroutine("UseTrainingItems");
		StopCoroutine("FlashSyringe");
		TrainSelectedItem = -1;
		TrainHelpIcon.gameObject.SetActive(false);
		yield break;
	}
	public virtual void TrainingItemCollectAll()
	{
		DestroyBall();
		DestroyPillow();
		StartCoroutine(DestroySlotMachine());
	}
	public virtual void TrainingItemDestroyAll()
	{
		TrainingItemCollectAll();
		DestroyPickups();
	}
	public virtual void DestroyTrainingItemShadows() { DestroyTrainingObjects("Shadow"); }
	public virtual void DestroyPickups() { DestroyTrainingObjects("Poop"); }
	public virtual void DestroyBall() { DestroyTrainingObjects("Ball"); }
	public virtual void DestroyPillow() { DestroyTrainingObjects("Pillow"); }
	public virtual IEnumerator DestroySlotMachine()
	{
		SlotMachine.SetActive(false);
		yield break;
	}

	// The camera comes lower and closer for the photo; ShareBack puts it back.
	public virtual IEnumerator ShareRoom()
	{
		CameraTargetDestination.x = HomeLocation().x + 1;
		CameraTargetDestination.y = HomeLocation().y - 1;
		ZoomCamera(40, 1);
		yield break;
	}

	// The share buttons are hidden so they stay out of the picture.
	public virtual IEnumerator TakeScreen()
	{
		Menu.Hid("Share");
		yield return new WaitForEndOfFrame();
		Application.CaptureScreenshot("Screen.png");
		Menu.Sho("SaveShare");
	}
}
