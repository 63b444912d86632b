using UnityEngine;
using System;
using System.Collections;

public partial class Game : MonoBehaviour
{
	// Egg, build and name the first monster in slot 0, hatch it, then the first dungeon.
	public virtual IEnumerator Tutorial()
	{
		Menus.IsTutorial = true;
		HomePosition = 0;
		CameraTargetDestination = ChamberLocation();
		for (var i = 0; i < 3; i++) Menu.Get("TutorialEggs" + i);
		Menu.Sho("TutorialEggs");
		Menu.Popup(Loc.L("Welcome"), Loc.L("TutorialEggs"));
		while (!Saver.GetBoolean("PlacedEgg0")) yield return null;
		StartCoroutine(MoveToBuild());
		Menu.Popup(Loc.L("Build"), Loc.L("TutorialBuild"));
		while (!UsingSaveSlot(0)) yield return null;
		ChamberEggAdvance = EggHatchTime;
		while (!Saver.GetBoolean("EggHatched0")) yield return null;
		yield return new WaitForSeconds(2);
		MidTutorial = 3;
		ShowDungeon(1);
		CurrentDungeon = 0;
		StartCoroutine(Descend());
	}

	// The first fight, after the dungeon has loaded; its end fills stamina for the next and leads to the main menu.
	public virtual IEnumerator ContinueTutorial3()
	{
		MidTutorial = 0;
		Menus.GameEnded = false;
		BattleBoosts.gameObject.SetActive(false);
		Menu.Popup(Loc.L("Fight"), Loc.L("TutorialFight"));
		while (!Menus.GameEnded) yield return null;
		Menus.IsTutorial = false;
		FillStamina();
		Menu.Popup(Loc.L("Well done"), Loc.L("TutorialDone"));
		yield return new WaitForSeconds(2);
		StartCoroutine(Menu.LoadGame(0));
	}
}
