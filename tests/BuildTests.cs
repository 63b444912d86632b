using System.Linq;
using UnityEngine;
using Xunit;

public class BuildTests
{
	const string Rex = "0,0,0,0,0,0,0,0,1,1,1,0,0,0,0,0,4,0,0,1,0,0,0,0";

	// Slot 0 holds Data under the name Rex (none when null); the build opens as ChamberBuild would.
	static Game Build(string Data, int Slot = 0)
	{
		Play.Start();
		if (Data != null) { Saver.Set("SlotName0", "Rex"); Saver.Set("SlotData0", Data); Saver.Save(); }
		var G = Play.Start(false);
		Play.Run("wait 1");
		G.HomePosition = Slot;
		G.StartCoroutine(G.MoveToBuild());
		return G;
	}

	[Fact]
	public void SlidingMovesEveryBlockAndSaveKeepsItTrashDoesNot()
	{
		var G = Build(Rex);
		Play.Run("tap InventorySlide", "tap SlideLeft");
		Assert.Equal("-1 0 -1", string.Join(" ", G.BlockDictionary.Keys.Select(K => K.x)));
		Play.Run("tap SlideLeft", "tap SlideLeft");
		Assert.Contains("alpha=0.2", Play.Run("show SlideLeft"));
		Play.Run("tap SlideLeft", "tap SlideBack", "tap InventoryBack", "tap SaveOrTrashSave");
		Assert.Equal("SlotData0=0,0,-3,0,0,0,0,0,1,1,-2,0,0,0,0,0,4,0,-3,1,0,0,0,0\n", Play.Run("saved SlotData0"));
		Build(Rex);
		Play.Run("tap InventorySlide", "tap SlideRight", "tap SlideBack", "tap InventoryBack", "tap SaveOrTrashTrash");
		Assert.Equal("SlotData0=" + Rex + "\n", Play.Run("saved SlotData0"));
		Assert.Contains("active=false", Play.Run("show InventoryItem0"));
	}

	[Fact]
	public void NewEggPlacesErasesAndIsNamed()
	{
		var G = Build(null);
		Play.Run("tap Target1,0,0", "tap Target2,0,0", "tap InventoryX", "tap Block2,0,0");
		Assert.True(G.MadeChangesThisSession);
		Play.Run("tap InventoryBack", "tap SaveGunNameBox", "type ab", "tap SaveGunSubmit");
		Assert.Contains("Use at least 4 characters.", Play.Run("show SaveGunError"));
		Play.Run("tap SaveGunNameBox", "type Blob-by!", "tap SaveGunSubmit");
		Assert.Equal("SlotName0=Blobby\nSlotData0=0,1,0,0,0,0,0,0,0,0,1,0,0,0,0,0\nTeamMembers=\nPlacedEgg0=True\n",
			Play.Run("saved SlotName0", "saved SlotData0", "saved TeamMembers", "saved PlacedEgg0"));
	}

	[Fact]
	public void PlacementSlideLimitsPieceListAndFormatRules()
	{
		// Each block against its own limits: a part may sit one beyond LimLeft, a body block not.
		var G = Build(null, 1);
		foreach (var (D, A) in new[] { ("4,0,-3,0,0,0,0,0,0,0,-3,1,0,0,0,0", 0.2f), ("0,0,-3,1,0,0,0,0,4,0,-3,0,0,0,0,0", 0.2f), ("4,0,-4,0,0,0,0,0", 0.2f),
			("4,0,-3,0,0,0,0,0,0,0,-2,1,0,0,0,0", 0.5f), ("0,0,-2,1,0,0,0,0,4,0,-3,0,0,0,0,0", 0.5f) })
		{
			G.CreateCreation(0, D);
			G.ShowSlide();
			Assert.Equal(A, G.SlideLeft.color.a);
		}
		// A part needs a block to touch; a body block may start from nothing.
		G.CreateCreation(0, "");
		Play.Run("tap InventoryItem4");
		Assert.Empty(G.TargetDictionary);
		Play.Run("tap InventoryItem0");
		Assert.Equal(Vector3.zero, G.TargetDictionary.Keys.Single());
		// Each entry of the piece list selects the piece it shows.
		Play.Run("tap InventoryItem7");
		for (var i = 0; i < 3; i++)
		{
			Play.Run("tap InventoryItem7");
			var Shown = G.InventoryExtensionItems[i].texture.name;
			Play.Run("tap InventoryExtensionItem" + i);
			Assert.Equal(Shown, ((Texture)G.InventoryGUI[7][G.SelectedPiece]).name);
		}
		// The saved blocks read back as they were written.
		const string Data = "3,0,1,2,-3,0,90,0,7,3,-1,0,0,0,0,270";
		G.CreateCreation(0, Data);
		G.SaveGunData("Rex", 2);
		Assert.Equal(Data, Saver.Get("SlotData2"));
		Play.Run("tap InventoryBack", "tap SaveGunNameBox", "type Blobby the Great Monster", "tap SaveGunSubmit");
		Assert.Equal("SlotName1=Blobby the Great\n", Play.Run("saved SlotName1"));
	}
}
