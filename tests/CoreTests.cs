/*
 * Checks the menu flow, tap handling, gold, gem and stamina checks, and camera aiming. Each test
 * starts from Play.AtMenu, which is given saves as key=value strings where needed, and then reads
 * Play.Run output for popups and shown controls.
 */
using UnityEngine;
using Xunit;

public class CoreTests
{
	[Fact]
	public void LogoLeadsToTheMainMenuAndPauseQuitsAFightToIt()
	{
		var G = Play.AtMenu("SlotName0=Bo", "TeamMembers=0", "Stamina=11");
		Assert.True(G.IsMainMenu);
		Assert.Contains("MainBattle active=true", Play.Run("show MainBattle"));
		// At the main menu the pause button prints nothing; in a fight it opens the Paused popup,
		// whose first button quits to the dungeons.
		Assert.Equal(string.Empty, Play.Run("tap PauseButton"));
		Assert.Contains("POPUP Paused: ", Play.Run("tap MainBattle", "tap PlayCampaign", "tap DungeonButton0", "wait 2", "tap PauseButton"));
		Assert.Equal("Paused", Menus.PopupInstance);
		var labels = Play.Run("show PopupTwo1Text", "show PopupTwo2Text");
		Assert.Contains("PopupTwo1Text active=true text=\"Quit\"", labels);
		Assert.Contains("PopupTwo2Text active=true text=\"Resume\"", labels);
		Assert.Contains("DungeonButton0 active=true", Play.Run("tap PopupTwo1", "wait 1", "show DungeonButton0"));
	}

	[Fact]
	public void TapsHitOnlyControlsOnShowAndNameThemByPrefixAndNumber()
	{
		var G = Play.AtMenu();
		Play.Run("tap MainBattle");
		Assert.Contains("MainBattle active=true", Play.Run("show MainBattle"));
		Assert.Equal("MainBattle", Menus.SelectedButton);
		G.MainMenu.SetActive(false);
		Play.Run("tap MainShop");
		// With the main menu hidden, its MainShop control can't be hit, so the tap selects
		// nothing.
		Assert.Equal(string.Empty, Menus.SelectedButton);
		// A name the scene never held shows as inactive.
		Assert.Contains("NeverMade active=false", Play.Run("show NeverMade"));
		Menus.SelectedButton = "DungeonButton12";
		Assert.True(G.Menu.Begins("Dungeon"));
		Assert.False(G.Menu.Begins("Button"));
		// Trim returns the number that ends the selected name, 12 for DungeonButton12, and Begins
		// tests its leading text.
		Assert.Equal(12, G.Menu.Trim());
	}

	[Fact]
	public void AShortCheckOffersTheStoreAndEachCheckItsOwnPopup()
	{
		var G = Play.AtMenu();
		G.AddGems(-1);
		Assert.Contains("POPUP Not Enough Diamonds", Play.Run("tap MainShop", "tap StoreBonusesStamina"));
		Assert.Equal("ChanceNotEnough", Menus.PopupInstance);
		Play.Run("tap PopupTwo2", "tap StoreBack", "tap PopupTwo1");
		Assert.Contains("StoreBack active=false", Play.Run("show StoreBack"));
		Play.Run("tap MainShop", "tap StoreBonusesStamina", "tap PopupTwo1");
		Assert.Contains("StoreBack active=true", Play.Run("show StoreBack"));
		// Gold passes a check of 10 but not 11, and each failed check sets its own popup.
		Assert.True(G.EnoughGold(10));
		Assert.False(G.EnoughGold(11));
		Assert.Equal("ChanceNotEnough", Menus.PopupInstance);
		Assert.True(G.EnoughGems(0));
		Assert.False(G.EnoughStamina(1));
		Assert.Equal("NotEnoughStamina", Menus.PopupInstance);
	}

	[Fact]
	public void StaminaComesBackOverTimeUpToTheMaximum()
	{
		var G = Play.AtMenu();
		G.FillStamina();
		Assert.True(G.FullStamina());
		G.AddStamina(-2);
		// From two below the maximum, one StaminaSeconds gives back one point; three more periods
		// stop at the maximum.
		Play.Run("wait " + G.StaminaSeconds);
		Assert.Equal(G.StaminaMax() - 1, Saver.GetInt("Stamina"));
		Play.Run("wait " + 3 * G.StaminaSeconds);
		Assert.Equal(G.StaminaMax(), Saver.GetInt("Stamina"));
	}

	[Fact]
	public void TheCameraLooksAtAPointAnAngleATargetOrBetweenTwo()
	{
		var G = Play.AtMenu();
		// With no sway, after four seconds the camera should face the target straight on.
		G.CameraSwayFactor = 0;
		G.CameraSwaySpeed = 0;
		var A = new GameObject("A").transform;
		var B = new GameObject("B").transform;
		A.position = new Vector3(10, 3.87f, -0.83f);
		B.position = new Vector3(3.89f, 3.87f, 10);
		void Looks(Vector3 Point)
		{
			Play.Run("wait 4");
			var Dir = Point - G.transform.position;
			var Forward = G.transform.rotation * new Vector3(0, 0, 1);
			Assert.True(Vector3.Distance(Forward, Dir * (1 / Dir.magnitude)) < 0.01f);
		}
		G.CameraLookAt(A.position);
		Looks(A.position);
		G.CameraLookAt(B);
		Looks(B.position);
		G.CameraLookAt(A, B, 0.5f);
		Looks((A.position + B.position) * 0.5f);
		G.CameraLookAngle(new Vector3(0, 90, 0));
		// A yaw of 90 degrees faces along +x.
		Looks(G.transform.position + new Vector3(1, 0, 0));
		G.CameraLookAt(B);
		Object.Destroy(B.gameObject);
		Play.Run("wait 1");
		// Once the followed target is destroyed, CameraLookState goes back to 0.
		Assert.Equal(0, G.CameraLookState);
	}
}
