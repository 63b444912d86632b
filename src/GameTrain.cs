using UnityEngine;
using System;
using System.Collections;

public partial class Game : MonoBehaviour
{
	public TrainType[] TrainTypes = new TrainType[9];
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
	public int LastTrainingItem = -1;
	public GameObject HappinessMenu;
	public GameObject HappinessMiniMenu;
	public GameObject SlotMachine;

	public virtual float GetHappiness(int Slot) { return 1; }
	public virtual int GetHappinessIndex(int Slot) { return 0; }
	public virtual bool GetSickness(int Slot) { return false; }
	public virtual IEnumerator SwitchTrain(int Item, int Piece) { yield break; }
	public virtual IEnumerator PutAwayTrainingItem() { yield break; }
	public virtual void TrainingItemCollectAll() { }
	public virtual void TrainingItemDestroyAll() { }
	public virtual void DestroyTrainingItemShadows() { }
	public virtual void DestroyPickups() { }
	public virtual void DestroyBall() { }
	public virtual void DestroyPillow() { }
	public virtual IEnumerator DestroySlotMachine() { yield break; }
	public virtual IEnumerator FinishScissors(int Choice) { yield break; }
	public virtual IEnumerator UpdateHappiness(bool Show) { yield break; }
	public virtual IEnumerator ShareRoom() { yield break; }
	public virtual IEnumerator TakeScreen() { yield break; }
}
