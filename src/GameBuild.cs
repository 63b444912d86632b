/*
 * Lets the player edit their creature (creature 0) block by block and save it to a slot.
 * BlockDictionary maps grid positions to creature 0's blocks, and TargetDictionary maps positions
 * to tappable targets. MoveToBuild reads taps against both by object name, and RefreshTargets
 * renames blocks and rebuilds targets after every change or piece choice. SaveGunData writes each
 * block as 8 comma-separated numbers, which CreateCreation reads back; Key gives the shared
 * position text used in object names and in the saved data.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public partial class Game : MonoBehaviour
{
	// Types 0-3 are body blocks that may start a monster and stay within the limits; the parts
	// 4-8 must touch it and may reach one step beyond (as ShowSlide allows). 9 is the eraser.
	static string[] BlockNames = { "Body", "Round", "Wedge", "Plate", "Eye", "Horn", "Wing", "Leg", "Tail", "Eraser" };
	/// <summary>
	/// Piece (texture) counts per type, in BlockNames order; for example Leg has 4.
	/// </summary>
	static int[] BlockPieces = { 2, 3, 2, 1, 3, 2, 2, 4, 2, 1 };
	/// <summary>
	/// The six grid neighbours that RefreshTargets tries around each block.
	/// </summary>
	static Vector3[] Sides = { new Vector3(1, 0, 0), new Vector3(-1, 0, 0), new Vector3(0, 1, 0), new Vector3(0, -1, 0), new Vector3(0, 0, 1), new Vector3(0, 0, -1) };
	/// <summary>
	/// A single set, in which only the first four names allow free placement.
	/// </summary>
	public BlockSet[] BlockSets = { new BlockSet { Types = Array.ConvertAll(BlockNames, N => new BlockType { Name = N, AllowFreePlacement = Array.IndexOf(BlockNames, N) < 4 }) } };
	public Dictionary<Vector3, ABlock> BlockDictionary = new Dictionary<Vector3, ABlock>();
	public Dictionary<Vector3, GameObject> TargetDictionary = new Dictionary<Vector3, GameObject>();
	/// <summary>
	/// The limits bound x (left and right) and z (up and down); height is not limited.
	/// </summary>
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
	/// <summary>
	/// Per type, placeholder textures named by type and piece, such as Eye0 to Eye2; SaveGunData
	/// finds a block's piece by which texture object it holds.
	/// </summary>
	public UnityScript.Lang.Array[] InventoryGUI = Array.ConvertAll(BlockNames, N =>
	{
		var A = new UnityScript.Lang.Array();
		for (var p = 0; p < BlockPieces[Array.IndexOf(BlockNames, N)]; p++) A.Add(new Texture { name = N + p });
		return A;
	});
	public GUITexture[] InventoryBaseGUIs = new GUITexture[10];
	public GameObject InventoryExtensions;
	public GUITexture InventoryExtension;
	public GUITexture InventoryExtensionCap;
	public GUITexture[] InventoryExtensionItems = new GUITexture[3];
	/// <summary>
	/// The piece last chosen for each type, restored on the inventory buttons.
	/// </summary>
	public int[] InventoryLastPieces = new int[10];

	// The build loop: tapping "Target"+x,y,z places the picked piece there, tapping "Block"+x,y,z with the eraser removes it.
	public virtual IEnumerator MoveToBuild()
	{
		// Without a save slot the build starts from a single block: type 0, piece 1, at the
		// origin, unrotated.
		CreateCreation(0, UsingSaveSlot(HomePosition) ? Saver.Get("SlotData" + HomePosition) : "0,1,0,0,0,0,0,0");
		SelectedSlot = HomePosition;
		MadeChangesThisSession = false;
		CameraTargetZoom = 40;
		// Only 9 inventory buttons exist; the eraser has none.
		for (var i = 0; i < 9; i++) Menu.Get("InventoryItem" + i).GetComponent<GUITexture>().texture = (Texture)InventoryGUI[i][InventoryLastPieces[i]];
		foreach (var N in new[] { "InventoryX", "InventorySlide", "InventoryBack" }) Menu.Get(N);
		Menu.Sho("Inventory");
		// The first selection also builds the targets, which creates TargetSet; the loop below
		// depends on it.
		StartCoroutine(SwitchInventory(0, 0));
		while (true)
		{
			// ExitBuild destroys TargetSet, and that ends this loop.
			if (!TargetSet) yield break;
			var S = Menus.SelectedButton;
			if (Input.GetMouseButtonDown(0))
			{
				// A tapped target places the chosen piece at its position.
				foreach (var T in TargetDictionary) if (T.Value.name == S) { AddBlock(0, SelectedType, SelectedPiece, T.Key); MadeChangesThisSession = true; }
				// The keys are copied because erasing removes entries during the loop.
				foreach (var B in new List<Vector3>(BlockDictionary.Keys))
					if (SelectedType == 9 && BlockDictionary[B].Block.name == S)
					{
						Destroy(BlockDictionary[B].Block);
						BlockDictionary.Remove(B);
						MadeChangesThisSession = true;
					}
				// Targets are rebuilt after every tap so that they match the blocks.
				RefreshTargets();
			}
			yield return null;
		}
	}

	// Names the blocks by position and puts a target on each empty spot beside them where the picked type may go.
	public virtual void RefreshTargets()
	{
		if (!TargetSet)
		{
			TargetSet = new GameObject("TargetSet");
			// TargetSet copies creature 0's position and rotation, so targets placed at grid
			// positions line up with blocks.
			TargetSet.transform.position = Creations[0].position;
			TargetSet.transform.rotation = Creations[0].rotation;
		}
		// All old targets are destroyed before new ones are placed.
		foreach (var T in TargetDictionary.Values) Destroy(T);
		TargetDictionary.Clear();
		// W widens the limits: -9 for the eraser places no targets, 0 keeps free types within the
		// limits, and 1 lets parts reach one step past them, such as x = -4 when LimLeft is -3.
		var W = SelectedType == 9 ? -9 : BlockSets[0].Types[SelectedType].AllowFreePlacement ? 0 : 1;
		var Spots = new List<Vector3>();
		// An empty creature can only be started at the origin, and only by a free type.
		if (W == 0 && BlockDictionary.Count == 0) Spots.Add(Vector3.zero);
		foreach (var B in BlockDictionary)
		{
			// Renaming blocks by position keeps the eraser's name match in step after moves.
			B.Value.Block.name = "Block" + Key(B.Key);
			foreach (var D in Sides) Spots.Add(B.Key + D);
		}
		foreach (var P in Spots)
			if (W >= 0 && !BlockDictionary.ContainsKey(P) && !TargetDictionary.ContainsKey(P) && P.x >= LimLeft - W && P.x <= LimRight + W && P.z >= LimDown - W && P.z <= LimUp + W)
			{
				var T = new GameObject("Target" + Key(P));
				T.transform.parent = TargetSet.transform;
				T.transform.localPosition = P;
				TargetDictionary[P] = T;
			}
	}

	public virtual IEnumerator ExitBuild()
	{
		Destroy(TargetSet);
		TargetDictionary.Clear();
		CreateCreation(0, Saver.Get("SlotData" + HomePosition));
		foreach (var N in new[] { "Inventory", "Slide", "SaveGun", "SaveOrTrash" }) Menu.Hid(N);
		// An empty build of a paid egg leaves the chamber for the home.
		if (!UsingSaveSlot(HomePosition))
		{
			StopCoroutine("HomeCounter");
			StartCoroutine("HomeCounter");
			StartCoroutine("ChamberExit");
		}
		else ShowChamber();
		yield break;
	}

	public virtual IEnumerator SwitchInventory(int Type, int Piece)
	{
		SelectedType = Type;
		// The piece is recorded per type so that the inventory button shows it later.
		SelectedPiece = InventoryLastPieces[Type] = Piece;
		InventoryExtensions.SetActive(false);
		// The eraser (type 9) has no button to update.
		if (Type < 9) Menu.Get("InventoryItem" + Type).GetComponent<GUITexture>().texture = (Texture)InventoryGUI[Type][Piece];
		// The chosen type is shown at alpha 0.5 and the others at 0.2.
		for (var i = 0; i < InventoryBaseGUIs.Length; i++) InventoryBaseGUIs[i].color = new Color(0.5f, 0.5f, 0.5f, i == Type ? 0.5f : 0.2f);
		RefreshTargets();
		yield break;
	}

	public virtual void SaveGunData(string Name, int Slot)
	{
		// A slot's first save also sets its starting XP, its date and its placed-egg flag.
		if (!UsingSaveSlot(Slot))
		{
			Saver.Set("SlotXP" + Slot, kInitialXP);
			Saver.Set("SlotDate" + Slot, DateTime.Now);
			Saver.Set("PlacedEgg" + Slot, true);
		}
		var L = new List<string>();
		foreach (var B in BlockDictionary)
		{
			// The piece index is found by comparing the block's texture object with the type's
			// textures in order.
			var p = 0;
			while (InventoryGUI[B.Value.Type][p] != (object)B.Value.Block.renderer.material.mainTexture) p++;
			// Eight numbers per block: type, piece, position, then rotation, such as
			// "4,2,1,0,-1,0,90,0".
			L.Add(B.Value.Type + "," + p + "," + Key(B.Key) + "," + Key(B.Value.Block.transform.localEulerAngles));
		}
		Saver.Set("SlotName" + Slot, Name);
		Saver.Set("SlotData" + Slot, string.Join(",", L));
		Saver.Save();
	}

	public virtual void ShowSaveGun()
	{
		Menu.Get("SaveGunName").guiText.text = Menu.Get("SaveGunError").guiText.text = string.Empty;
		Menu.Sho("SaveGun");
	}

	// Builds the creature Index (0 yours, 1 the foe's) from saved block data under CreationHolders[Index]; creature 0's blocks are keyed in BlockDictionary.
	public virtual void CreateCreation(int Index, string Data)
	{
		DestroyCreation(Index);
		Creations[Index] = CreationHolders[Index].transform;
		// Empty entries are dropped; values left over after the last full group of 8 are ignored.
		var N = Array.ConvertAll(Data.Split(',', StringSplitOptions.RemoveEmptyEntries), int.Parse);
		for (var i = 0; i + 7 < N.Length; i += 8) AddBlock(Index, N[i], N[i + 1], new Vector3(N[i + 2], N[i + 3], N[i + 4])).Block.transform.localEulerAngles = new Vector3(N[i + 5], N[i + 6], N[i + 7]);
	}

	ABlock AddBlock(int Index, int Type, int Piece, Vector3 P)
	{
		// Blocks are named by position, which is how taps find them.
		var B = new ABlock { Type = Type, Block = new GameObject("Block" + Key(P)) };
		B.Block.transform.parent = CreationHolders[Index].transform;
		B.Block.transform.localPosition = P;
		B.Block.renderer.material.mainTexture = (Texture)InventoryGUI[Type][Piece];
		// Only creature 0's blocks are tracked for editing and saving.
		if (Index == 0) BlockDictionary[P] = B;
		return B;
	}

	public virtual void DestroyCreation(int Index)
	{
		foreach (Transform T in CreationHolders[Index].transform) Destroy(T.gameObject);
		// Creature 0's block map is emptied together with its objects.
		if (Index == 0) BlockDictionary.Clear();
	}

	/// <summary>
	/// Each part is rounded and taken modulo 360 to fold rotations, and the sign is kept: (1, 0,
	/// 270.2) gives "1,0,270" and -90 stays "-90".
	/// </summary>
	static string Key(Vector3 V) { return (int)Math.Round(V.x) % 360 + "," + (int)Math.Round(V.y) % 360 + "," + (int)Math.Round(V.z) % 360; }
}
