using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public partial class Game : MonoBehaviour
{
	public BlockSet[] BlockSets = new BlockSet[1];
	public Dictionary<Vector3, ABlock> BlockDictionary = new Dictionary<Vector3, ABlock>();
	public Dictionary<Vector3, GameObject> TargetDictionary = new Dictionary<Vector3, GameObject>();
	public int LimUp = 3;
	public int LimDown = -3;
	public int LimLeft = -3;
	public int LimRight = 3;
	public GUITexture SlideUp;
	public GUITexture SlideDown;
	public GUITexture SlideLeft;
	public GUITexture SlideRight;
	public bool MadeChangesThisSession;
	public int SelectedType;
	public int SelectedPiece;
	public int SelectedSlot;
	public UnityScript.Lang.Array[] InventoryGUI = new UnityScript.Lang.Array[10];
	public GUITexture[] InventoryBaseGUIs = new GUITexture[10];
	public GameObject InventoryExtensions;
	public GUITexture InventoryExtension;
	public GUITexture InventoryExtensionCap;
	public GUITexture[] InventoryExtensionItems = new GUITexture[6];
	public int[] InventoryLastPieces = new int[10];

	public virtual IEnumerator MoveToBuild() { yield break; }
	public virtual IEnumerator ExitBuild() { yield break; }
	public virtual IEnumerator SwitchInventory(int Type, int Piece) { yield break; }
	public virtual void SaveGunData(string Name, int Slot) { }
	public virtual void ShowSaveGun() { }
	// Builds the creature Index (0 yours, 1 the foe's) from saved block data under CreationHolders[Index].
	public virtual void CreateCreation(int Index, string Data) { }
	public virtual void DestroyCreation(int Index) { }
}
