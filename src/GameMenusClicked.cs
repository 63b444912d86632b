/*
 * Handles a click on a named menu element by running the game action tied to it, as one coroutine
 * inside the Game class. The outer chain picks a menu group through Menu.Begins, and an inner
 * chain compares the clicked name. Most branches share state through Saver keys suffixed with a
 * slot number, through Menus fields such as PopupInstance, GameMode and IsTutorial, and through
 * Game fields such as HomePosition, CurrentStage and CurrentChapter. Confirmation dialogs are
 * two-step: a Popup2 call is given a tag, and a later PopupTwo1 or PopupTwo2 click acts on the
 * matching Menus.PopupInstance value. Longer work is handed to other coroutines, and the method
 * itself usually ends after one frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class Game : MonoBehaviour
{
	/// <summary>
	/// Only the first matching group runs, so group order matters wherever one group's test could
	/// also accept another group's clicks. Most paths reach the single yield at the end; the yield
	/// break exits skip that last frame wait.
	/// </summary>
	IEnumerator MenusClicked(string name)
	{
		// Popup confirmations act on Menus.PopupInstance, the tag given when the popup was opened,
		// rather than on the button name alone.
		if (Menu.Begins("Popup"))
		{
			if (name == "PopupTwo1")
			{
				if (Menus.PopupInstance == "DeleteSlot") //First popup is delete from chamber exit
				{
					// StartCoroutine runs ChamberExit up to its first yield right away, so that
					// part sees the slot data before the keys below are cleared.
					DestroyCreation(0);
					StartCoroutine("ChamberExit");
					// Every per-slot key is reset by appending the slot number, so with
					// HomePosition 2 the keys become SlotName2, SlotDate2 and so on; XP goes back
					// to kInitialXP rather than zero.
					Saver.Set("SlotName" + HomePosition, string.Empty);
					Saver.Set("SlotDate" + HomePosition, string.Empty);
					Saver.Set("SlotData" + HomePosition, string.Empty);
					Saver.Set("SlotSet" + HomePosition, string.Empty);
					Saver.Set("SlotXP" + HomePosition, kInitialXP);
					Saver.Set("SlotAttackUpgrade" + HomePosition, 0);
					Saver.Set("SlotDefenseUpgrade" + HomePosition, 0);
					Saver.Set("PlacedEgg" + HomePosition, false);
					Saver.Set("EggHatched" + HomePosition, false);
					// The team entry is removed only when the slot is in the team, and Save then
					// writes all of the resets at once.
					if (InTeam(HomePosition)) RemoveFromTeam(HomePosition);
					Saver.Save();
				}
				else if (Menus.PopupInstance == "Paused") //Second popup is the pause button
				{
					StartCoroutine(Menu.LoadGame(0));
				}
				else if (Menus.PopupInstance == "ChanceNotEnough")
				{
					ShowStore();
				}
				else if (Menus.PopupInstance == "VerifyQuit")
				{
					// The rematch-declined message is sent only in mode 2 and only when not
					// simulated; other modes just reload.
					if (Menus.GameMode == 2 && Menus.IsSim == false) Menus.GameCenterSend("Camera", "OpponentRematchRequested", "false", true);
					StartCoroutine(Menu.LoadGame(0));
				}
				else if (Menus.PopupInstance == "LevelUp")
				{
					StartCoroutine(Menu.LoadGame(0));
				}
				else if (Menus.PopupInstance == "NotEnoughStamina")
				{
					ShowStore();
					// Stopping before starting keeps a single FlashStaminaStore running, because
					// the string form of StartCoroutine would otherwise add a second copy; any
					// Store click stops it again.
					StopCoroutine("FlashStaminaStore");
					StartCoroutine("FlashStaminaStore");
				}
				else if (Menus.PopupInstance == "LeaveClan")
				{
					// The local Crew keys are cleared after LeaveCrew so the clan view reopened at
					// stage 1 shows no clan.
					LeaveCrew();
					Saver.Set("CrewID", 0);
					Saver.Set("CrewName", string.Empty);
					Saver.Set("CrewMembers", string.Empty);
					Saver.Set("CrewInviteCode", string.Empty);
					Saver.Save();
					StartCoroutine(ShowCrew(1));
				}
			}
			else if (name == "PopupTwo2")
			{
				// The second button of the LevelUp popup clears MonsterToLevelUp to -1 so the
				// pending level-up is dropped before the reload.
				if (Menus.PopupInstance == "LevelUp")
				{
					MonsterToLevelUp = -1;
					StartCoroutine(Menu.LoadGame(0));
				}
			}
			else if (name == "Popup1")
			{
				if (Menus.PopupInstance == "AddNewMonster") //First popup button from initial main menu
				{
					// Picks the first of slots 0, 1 and 2 that UsingSaveSlot reports as free; if
					// all three are in use, nothing happens.
					for (var free = 0; free < 3; free++)
					{
						if (UsingSaveSlot(free) == false)
						{
							StartCoroutine(MoveToHome(free));
							break;
						}
					}
				}
			}
		}
		else if (name == "TickerImage")
		{
			ShowStore();
		}
		else if (Menu.Begins("Store"))
		{
			if (name == "StoreBack")
			{
				Menu.Hid("Store");
			}
			else if (name == "StorePrize")
			{
				// Prizes can be claimed only from the main menu in arcade mode; otherwise a
				// lockout popup shows, and when PrizeReady is false nothing happens.
				if (IsMainMenu == false || Menus.GameMode != PLAY.ARCADE) Menu.Popup(Loc.L("CLAIM"), Loc.L("PrizeClaimLockout"));
				else if (PrizeReady()) StartCoroutine(Menu.ClaimPrizeHit(true));
			}
			else if (name == "StoreBonusesStamina")
			{
				// Refilling costs one gem and is refused when stamina is already full; afterward
				// the button is dimmed to alpha 0.2 and its text to 0.4 as a used marker.
				if (FullStamina() == false && EnoughGems(1))
				{
					AddGems(-1);
					FillStamina();
					var color = StoreBonusesStamina.color;
					color.a = 0.2f;
					StoreBonusesStamina.color = color;
					var textColor = StoreBonusesStaminaText.color;
					textColor.a = 0.4f;
					StoreBonusesStaminaText.color = textColor;
				}
			}
			else if (name == "StoreBonusesGoldBox")
			{
				// Non-pro builds on the Google storefront buy the product ID with a managed
				// suffix; every other case uses the plain ID, and the diamond tiers follow the
				// same rule.
				if (Settings.IsPro == false && Menus.AndroidStorefront() == AndroidStorefronts.Google) Menu.Purchase("goldboxmanaged");
				else Menu.Purchase("goldbox");
			}
			else if (name == "StoreBonusesGold0")
			{
				if (Settings.IsPro == false && Menus.AndroidStorefront() == AndroidStorefronts.Google) Menu.Purchase("gold0managed");
				else Menu.Purchase("gold0");
			}
			else if (name == "StoreBonusesDoubler")
			{
				// The one-off packs are offered only while nothing is stored under their Saver key
				// (Doubler, KingPack, HatPack, TattooPack); null and empty count alike.
				if (string.IsNullOrEmpty(Saver.Get("Doubler"))) Menu.Purchase("doubler");
			}
			else if (name == "StoreDiamonds1")
			{
				if (Settings.IsPro == false && Menus.AndroidStorefront() == AndroidStorefronts.Google) Menu.Purchase("diamonds1managed");
				else Menu.Purchase("diamonds1");
			}
			else if (name == "StoreDiamonds2")
			{
				if (Settings.IsPro == false && Menus.AndroidStorefront() == AndroidStorefronts.Google) Menu.Purchase("diamonds2managed");
				else Menu.Purchase("diamonds2");
			}
			else if (name == "StoreDiamonds3")
			{
				if (Settings.IsPro == false && Menus.AndroidStorefront() == AndroidStorefronts.Google) Menu.Purchase("diamonds3managed");
				else Menu.Purchase("diamonds3");
			}
			else if (name == "StoreDiamonds4")
			{
				if (Settings.IsPro == false && Menus.AndroidStorefront() == AndroidStorefronts.Google) Menu.Purchase("diamonds4managed");
				else Menu.Purchase("diamonds4");
			}
			else if (name == "StoreDiamonds5")
			{
				if (Settings.IsPro == false && Menus.AndroidStorefront() == AndroidStorefronts.Google) Menu.Purchase("diamonds5managed");
				else Menu.Purchase("diamonds5");
			}
			else if (name == "StoreItemsCrown")
			{
				if (string.IsNullOrEmpty(Saver.Get("KingPack"))) Menu.Purchase("crown");
			}
			else if (name == "StoreItemsHats")
			{
				if (string.IsNullOrEmpty(Saver.Get("HatPack"))) Menu.Purchase("hats");
			}
			else if (name == "StoreItemsTattoos")
			{
				if (string.IsNullOrEmpty(Saver.Get("TattooPack"))) Menu.Purchase("tattoos");
			}
			
			StopCoroutine("FlashStaminaStore");
		}
		else if (Menu.Begins("Unlock"))
		{
			if (name == "UnlockYes")
			{
				// The displayed cost is parsed and negated, and the negated value goes to the
				// enough checks while its negation is deducted; with text "-50", cost becomes 50
				// and AddCurrency receives -50.
				var cost = -int.Parse(UnlockCost.text);
				// CurrentUnlockableCurrency is 0 for gold and anything else for gems. Either is
				// deducted here before CompleteUnlock.
				if (CurrentUnlockableCurrency == 0) //Gold
				{
					if (EnoughGold(cost))
					{
						AddCurrency(-cost);
						CompleteUnlock();
					}
				}
				else //Gems
				{
					if (EnoughGems(cost))
					{
						AddGems(-cost);
						CompleteUnlock();
					}
				}
				
				// The ticker goes back to its state from before the unlock: 0 hides
				// TickerCurrency, 1 shows ticker 0, and any other value leaves it as it is.
				if (UnlockTickerPreviousState == 0) TickerCurrency.SetActive(false);
				else if (UnlockTickerPreviousState == 1) ShowTicker(0);
			}
			else if (name == "UnlockNo")
			{
				if (UnlockTickerPreviousState == 0) TickerCurrency.SetActive(false);
				else if (UnlockTickerPreviousState == 1) ShowTicker(0);
			}
			// The unlock panel closes on every click in this group, including when the player
			// lacked the funds and nothing was bought.
			Unlock.SetActive(false);
		}
		else if (Menu.Begins("Logo"))
		{
			if (name == "LogoControl")
			{
				LogoControl.SetActive(false);
				StopCoroutine("ShowLogo");
				StartCoroutine("ShowLogoFast");
			}
			else if (name == "LogoImage" || name == "LogoImagePro")
			{
				Menu.Hid("LogoImage");
				Menu.Hid("LogoImagePro");
				// The very first logo press only records FirstLogoPress; FirstAd is called on
				// later presses only.
				if (Saver.GetBoolean("FirstLogoPress") == false)
				{
					Saver.Set("FirstLogoPress", true);
					Saver.Save();
				}
				else
				{
					Menu.FirstAd();
				}
				ReturnToMain();
				// The badge flashes only outside the tutorial and while SeenApps plus the current
				// SeenAppsVersion is unset; opening More sets that key, so a new version number
				// makes the badge flash again.
				if (Menus.IsTutorial == false && Saver.GetBoolean("SeenApps" + SeenAppsVersion) == false) StartCoroutine("FlashMoreAppsBadge");
				else MainMoreBadge.enabled = false;
			}
		}
		else if (Menu.Begins("Main"))
		{
			if (name == "MainBattle")
			{
				// Battle does nothing with an empty team.
				if (NumberInTeam() > 0)
				{
					MainMenu.SetActive(false);
					ShowPlay();
				}
			}
			else if (name == "MainMonsters")
			{
				IsMainMenu = false;
				StartCoroutine(MoveToHome(0));
			}
			else if (name == "MainShop")
			{
				ShowStore();
			}
			else if (name == "MainFriend")
			{
				MainMenu.SetActive(false);
				Menu.Sho("Friend");
				// The friend screen shows the player's own code, read from the Saver key "code".
				Menu.Get("FriendMyBoxCode").guiText.text = Saver.Get("code");
			}
			else if (name == "MainMore")
			{
				Saver.Set("SeenApps" + SeenAppsVersion, true);
				StopCoroutine("FlashMoreAppsBadge");
				MainMoreBadge.enabled = false;
				Saver.Save();
				
				MainMenu.SetActive(false);
				Ticker.SetActive(false);
				Menu.Sho("More");
			}
			else if (name == "MainLeaderboards")
			{
				Menu.ShowLeaderboards();
			}
			else if (name == "MainFeature")
			{
				StartCoroutine(MoveToFeature());
			}
			else if (name == "MainSettings")
			{
				MainMenu.SetActive(false);
				ShowSettings();
			}
		}
		else if (Menu.Begins("Feature"))
		{
			if (name == "FeatureBack")
			{
				StartCoroutine(Menu.LoadGame(0));
			}
			else
			{
				// Any Feature click other than back shows the same fixed popup.
				Menu.Popup("Want to get featured?", "Share a picture of your monster on facebook or twitter and you could win 5,000 gold! Include its name and hashtag #monstercrafter");
			}
		}
		else if (Menu.Begins("Play"))
		{
			if (name == "PlayCampaign")
			{
				Menu.Hid("Play");
				ShowDungeon(CurrentChapter);
			}
			else if (name == "PlayOnline")
			{
				// Online play needs level 4 or a debug build; clan play needs level 3. The rank
				// popup shows only when the language is English, so other languages get no
				// feedback.
				if (Menu.Level() >= 4 || Debug.isDebugBuild)
				{
					// Without realtime multiplayer, FakeFindMatch is restarted rather than the
					// Match menu being opened.
					if (Menus.RealtimeMultiplayer())
					{
						Menu.Hid("Play");
						Menu.Sho("Match");
					}
					else
					{
						StopCoroutine("FakeFindMatch");
						StartCoroutine("FakeFindMatch");
					}
				}
				else
				{
					if (Settings.Language == "English") Menu.Popup(Loc.L("Insufficient Rank"), Loc.L("InsufficientRankExplanation"));
				}
			}
			else if (name == "PlayCrew")
			{
				if (Menu.Level() >= 3 || Debug.isDebugBuild)
				{
					Menu.Hid("Play");
					StartCoroutine(ShowCrew(CurrentStage));
				}
				else
				{
					if (Settings.Language == "English") Menu.Popup(Loc.L("Insufficient Rank"), Loc.L("InsufficientRankExplanation"));
				}
			}
			else if (name == "PlayBack")
			{
				Menu.Hid("Play");
				ReturnToMain();
			}
		}
		else if (Menu.Begins("Crew"))
		{
			if (name == "CrewBack")
			{
				CrewMenu.SetActive(false);
				Menu.Sho("Play");
			}
			else if (name == "CrewPlay")
			{
				// The player counts as one member, so a stage needing 4 passes with 3 others;
				// playing also costs 3 stamina.
				if (OtherCrewMembers() + 1 >= MembersRequiredForStage(CurrentStage))
				{
					if (EnoughStamina(3))
					{
						AddStamina(-3);
						StartCoroutine(Menu.FadeAudio(MenuMusic, 0, 0.5f));
						StartCoroutine(Descend());
					}
				}
				else
				{
					Menu.Popup("Not Enough Members", "You must have at least " + MembersRequiredForStage(CurrentStage) + " members in your clan to play this stage. Invite more to continue!");
				}
			}
			else if (name == "CrewCreate")
			{
				CreateCrewMenu.SetActive(true);
				CreateCrewError.text = string.Empty;
				CreateCrewName.text = string.Empty;
			}
			else if (name == "CrewJoin")
			{
				JoinCrewMenu.SetActive(true);
				JoinCrewError.text = string.Empty;
				JoinCrewName.text = string.Empty;
			}
			else if (name == "CrewInvite")
			{
				var subject = Loc.L("ClanSubject");
				// The invite mail carries the clan invite code and store links. The non-Amazon
				// links are left out only on Android with the Amazon storefront, while the Amazon
				// link is always appended.
				var body = Loc.L("ClanBody_1") + " " + App.Name + ": " + Saver.Get("CrewInviteCode") + "\n\n" + Loc.L("FriendLast") + "\n";
				if (Application.platform != RuntimePlatform.Android || Menus.AndroidStorefront() != AndroidStorefronts.Amazon)
				{
					body += "iPhone, iPad, and iPodTouch: https://itunes.apple.com/app/id" + App.AppleID;
					body += "\nGoogle Play: http://play.google.com/store/apps/details?id=" + App.BundleID;
					body += "\nWindows Store: http://apps.microsoft.com/windows/app/" + App.WindowsStoreBundleID;
				}
				body += "\nAmazon: amzn://apps/android?p=" + App.BundleID + "&tag=AFFILIATE_TAG";
				
				subject = WWW.EscapeURL(subject); subject = subject.Replace("+", "%20");
				body = WWW.EscapeURL(body); body = body.Replace("+", "%20");
				
				Application.OpenURL("mailto:?subject=" + subject + "&body=" + body);
				
			}
			else if (name == "CrewLeave")
			{
				// The LeaveClan tag matches the PopupInstance case handled under PopupTwo1, where
				// the clan is actually left.
				Menu.Popup2("Leave Clan", "Are you sure you want to leave this clan? Your individual progress will carry over to any future clans", "LeaveClan");
			}
			else if (name == "CrewArrowLeft")
			{
				// Arrows act only when their alpha is exactly 0.5, so the alpha set on them
				// elsewhere serves as their enabled flag; the same test gates the dungeon, slide
				// and dungeon-arrow buttons.
				if (CrewArrowLeft.color.a == 0.5f)
				{
					StartCoroutine(ShowCrew(CurrentStage - 1));
				}
			}
			else if (name == "CrewArrowRight")
			{
				if (CrewArrowRight.color.a == 0.5f)
				{
					if (OtherCrewMembers() + 1 >= MembersRequiredForStage(CurrentStage))
					{
						// Advancing needs enough members and a stage no later than the lowest
						// member's progress; with CurrentStage 2 and lowest progress 1, the wait
						// popup shows instead.
						if (CurrentStage <= LowestCrewProgress())
						{
							StartCoroutine(ShowCrew(CurrentStage + 1));
						}
						else
						{
							Menu.Popup("Leave no one behind", "Every member of your clan must complete this stage in order to advance and claim your prize. Tell them to hurry up!");
						}
					}
					else
					{
						Menu.Popup("Not Enough Members", "You must have at least " + MembersRequiredForStage(CurrentStage) + " members in your clan to complete this stage. Invite more to continue!");
					}
				}
			}
			else if (name == "CrewKick")
			{
				ShowKickCrew();
			}
		}
		else if (Menu.Begins("CreateCrew"))
		{
			if (name == "CreateCrewNameBox")
			{
				// Clan names allow up to 20 characters and join codes up to 10, and both need at
				// least 4 before anything is sent.
				Menu.KeyboardEntry(CreateCrewName, 20, Menu.KeyboardLetNumSpace);
			}
			else if (name == "CreateCrewSubmit")
			{
				if (CreateCrewName.text.Length < 4)
				{
					CreateCrewError.text = Loc.L("LengthWarning_1") + " 4 " + Loc.L("LengthWarning_2");
				}
				else
				{
					StartCoroutine(CreateCrew());
				}
			}
			else if (name == "CreateCrewBack")
			{
				CreateCrewMenu.SetActive(false);
			}
		}
		else if (Menu.Begins("JoinCrew"))
		{
			if (name == "JoinCrewNameBox")
			{
				Menu.KeyboardEntry(JoinCrewName, 10, Menu.KeyboardLetNumSpace);
			}
			else if (name == "JoinCrewSubmit")
			{
				if (JoinCrewName.text.Length < 4)
				{
					JoinCrewError.text = Loc.L("LengthWarning_1") + " 4 " + Loc.L("LengthWarning_2");
				}
				else
				{
					StartCoroutine(JoinCrew());
				}
			}
			else if (name == "JoinCrewBack")
			{
				JoinCrewMenu.SetActive(false);
			}
		}
		else if (Menu.Begins("KickCrew"))
		{
			if (name == "KickCrewBack")
			{
				KickCrewMenu.SetActive(false);
			}
			else
			{
				// Empty kick buttons are ignored; otherwise the button's text is the member handed
				// to KickCrew.
				var trim = Menu.Trim();
				if (KickCrewButtonTexts[trim].text != string.Empty)
				{
					KickCrewMenu.SetActive(false);
					StartCoroutine(KickCrew(KickCrewButtonTexts[trim].text));
				}
			}
		}
		else if (Menu.Begins("Dungeon"))
		{
			if (name == "DungeonBack")
			{
				Dungeon.SetActive(false);
				ShowPlay();
			}
			else if (Menu.Begins("DungeonButton"))
			{
				var trim = Menu.Trim();
				// A dungeon is enterable when its button alpha is 0.5 or during the tutorial, and
				// its stamina cost is parsed from the matching DungeonStaminas text, so "5"
				// deducts 5.
				if (DungeonButtons[trim].color.a == 0.5f || Menus.IsTutorial)
				{
					if (EnoughStamina(int.Parse(DungeonStaminas[trim].text)))
					{
						AddStamina(-int.Parse(DungeonStaminas[trim].text));
						// CurrentDungeon is set before Descend starts, so the descent uses the
						// dungeon that was clicked.
						CurrentDungeon = trim;
						StartCoroutine(Menu.FadeAudio(MenuMusic, 0, 0.5f));
						StartCoroutine(Descend());
					}
				}
			}
			else if (name == "DungeonArrowLeft")
			{
				if (DungeonArrowLeft.color.a == 0.5f) ShowDungeon(CurrentChapter - 1);
			}
			else if (name == "DungeonArrowRight")
			{
				if (DungeonArrowRight.color.a == 0.5f) ShowDungeon(CurrentChapter + 1);
			}
		}
		else if (name == "CompleteChapterExit")
		{
			CompleteChapterMenu.SetActive(false);
			// Only non-clan runs move on to the next chapter's dungeon list after the
			// chapter-complete screen.
			if (IsCrew == false) ShowDungeon(CurrentChapter + 1);
		}
		else if (Menu.Begins("Farm"))
		{
			if (name == "FarmSeed")
			{
				// A seed can be equipped only while the stored Seeds count is non-zero.
				if (Saver.GetInt("Seeds") != 0) StartCoroutine(FarmEquip(0));
			}
			if (name == "FarmGun")
			{
				StartCoroutine(FarmEquip(1));
			}
			else if (name == "FarmBack")
			{
				StopCoroutine("FarmTouch");
				StopCoroutine("FarmGrowPlants");
				StartCoroutine(Menu.LoadGame(0));
			}
		}
		else if (Menu.Begins("Sets"))
		{
		}
		else if (Menu.Begins("Home"))
		{
			if (name == "HomeBack")
			{
				CameraMoveFactor = 0.5f;
				// The camera target is pulled back 3 units and the move factor is set before the
				// reload begins.
				CameraTargetDestination.z -= 3.0f;
				StartCoroutine(Menu.LoadGame(0));
			}
			if (name == "HomeTeamBox")
			{
				if (InTeam(HomePosition))
				{
					// A slot can leave the team only if at least one other member stays, and the
					// check mark follows the team state.
					if (NumberInTeam() > 1)
					{
						RemoveFromTeam(HomePosition);
						TeamCheck.gameObject.SetActive(false);
					}
				}
				else
				{
					AddToTeam(HomePosition);
					TeamCheck.gameObject.SetActive(true);
				}
			}
		}
		else if (name == "StatsLevelUp")
		{
			// Level-up needs HomeAllowDoorOpen as well as gold equal to the displayed cost.
			if (HomeAllowDoorOpen && EnoughGold(int.Parse(StatsLevelUpCost.text)))
			{
				AddCurrency(-int.Parse(StatsLevelUpCost.text));
				StartCoroutine(LevelUpMonster());
			}
		}
		else if (Menu.Begins("Chamber"))
		{
			if (name == "ChamberBuild")
			{
				// Training items are collected before the chamber closes and the build view opens.
				TrainingItemCollectAll();
				Menu.Hid("Chamber");
				StopCoroutine("ShowChamberExecute");
				StartCoroutine(MoveToBuild());
			}
			else if (name == "ChamberTrain")
			{
				LastTrainingItem = -1;
				TrainHelpIcon.gameObject.SetActive(false);
				ShowTrain();
				Menu.Hid("Chamber");
			}
			else if (name == "ChamberShare")
			{
				Menu.RestartMenus();
				Ticker.SetActive(false);
				Menu.Sho("Share");
				StartCoroutine("ShareRoom");
			}
			else if (name == "ChamberDestroy")
			{
				// All training items are destroyed before the confirmation shows, whether or not
				// the delete is then confirmed; the DeleteSlot tag drives the reset under
				// PopupTwo1.
				TrainingItemDestroyAll();
				Menu.Popup2(Loc.L("Destroy"), Loc.L("UnlockSure"), "DeleteSlot");
			}
			
			if (name == "ChamberBack")
			{
				TrainingItemCollectAll();
				StartCoroutine("ChamberExit");
			}
		}
		else if (Menu.Begins("Train"))
		{
			if (name == "TrainBack")
			{
				// The LastTrainingItem values 2, 6 and 5 pick the item-specific cleanup to run
				// before the item is put away and the chamber view comes back.
				if (LastTrainingItem == 2) DestroyBall();
				else if (LastTrainingItem == 6) DestroyPillow();
				else if (LastTrainingItem == 5) StartCoroutine(DestroySlotMachine());
				
				StartCoroutine(PutAwayTrainingItem());
				CameraTargetDestination = ChamberLocation();
				CameraLookAt(Creations[0]);
				Menu.RestartMenus();
				Menu.Sho("Chamber");
				// The share button is hidden on the Amazon storefront, matching the same step
				// after sharing.
				if (Menus.AndroidStorefront() == AndroidStorefronts.Amazon) Menu.Hid("ChamberShare");
				Menu.Sho("ChamberHatched");
				TrainMenu.SetActive(false);
				CameraTargetZoom = 60;
				HappinessMenu.SetActive(false);
			}
			else if (name == "TrainHelpIcon")
			{
				TrainingTooltip();
			}
			else if (Menu.Begins("TrainItem"))
			{
				var trim = Menu.Trim();
				// Items can be used in the tutorial or when the monster is not sick, and item 7 is
				// always allowed; otherwise the click ends here without the final frame wait.
				if (Menus.IsTutorial || GetSickness(HomePosition) == false || trim == 7)
				{
					// Clicking the already-selected item while its extension list is showing does
					// nothing.
					if (trim != TrainSelectedItem || TrainExtensions.activeInHierarchy == false)
					{
						if (TrainTypes[trim].Pieces.Length > 1)
						{
							TrainExtensions.SetActive(true);
							StartCoroutine(SwitchTrain(Menu.Trim(), TrainLastPieces[Menu.Trim()]));
							// The list shows every piece except the selected one: slots before the
							// selected index show piece i and later slots show i + 1, so with 4
							// pieces and piece 1 selected the slots show pieces 0, 2 and 3.
							var pastSelected = false;
							for (var i = 0; i < TrainExtensionItems.Length; i++)
							{
								if (i < TrainTypes[trim].Pieces.Length - 1)
								{
									if (i == TrainSelectedPiece) pastSelected = true;
									TrainExtensionItems[i].gameObject.SetActive(true);
									var itemInset = TrainExtensionItems[i].pixelInset;
									itemInset.x = TrainItems[trim].pixelInset.x;
									TrainExtensionItems[i].pixelInset = itemInset;
									
									if (pastSelected == false)
									{
										TrainExtensionItems[i].texture = TrainTypes[trim].Pieces[i].InventoryGUI;
									}
									else
									{
										TrainExtensionItems[i].texture = TrainTypes[trim].Pieces[i + 1].InventoryGUI;
									}
								}
								else
								{
									TrainExtensionItems[i].gameObject.SetActive(false);
								}
							}
							
							var heightInset = TrainExtension.pixelInset;
							// The panel grows 38 scaled pixels per listed piece plus 5 of padding;
							// with 4 pieces and scale 1 that is 38 × 3 + 5 = 119. It sits 12
							// scaled pixels left of the item button.
							heightInset.height = 38 * Settings.Scale * (TrainTypes[trim].Pieces.Length - 1) + 5 * Settings.Scale;
							TrainExtension.pixelInset = heightInset;
							var xInset = TrainExtension.pixelInset;
							xInset.x = TrainItems[trim].pixelInset.x - 12 * Settings.Scale;
							TrainExtension.pixelInset = xInset;
							
							var capXInset = TrainExtensionCap.pixelInset;
							capXInset.x = TrainExtension.pixelInset.x;
							TrainExtensionCap.pixelInset = capXInset;
							var capYInset = TrainExtensionCap.pixelInset;
							// The cap is placed on the panel's top edge, at its y plus its height.
							capYInset.y = TrainExtension.pixelInset.y + TrainExtension.pixelInset.height;
							TrainExtensionCap.pixelInset = capYInset;
						}
						else
						{
							TrainExtensions.SetActive(false);
							StartCoroutine(SwitchTrain(Menu.Trim(), TrainLastPieces[Menu.Trim()]));
						}
					}
				}
				else
				{
					yield break;
				}
			}
			else if (Menu.Begins("TrainExtension"))
			{
				TrainExtensions.SetActive(false);
				if (name == "TrainExtensionExit")
				{
					StartCoroutine(SwitchTrain(TrainSelectedItem, TrainSelectedPiece));
				}
				else
				{
					// List slots map back to piece numbers by skipping the omitted piece, so with
					// last piece 1, slot 1 selects piece 2 and slot 0 selects piece 0.
					if (Menu.Trim() >= TrainLastPieces[TrainSelectedItem])
					{
						StartCoroutine(SwitchTrain(TrainSelectedItem, Menu.Trim() + 1));
					}
					else
					{
						StartCoroutine(SwitchTrain(TrainSelectedItem, Menu.Trim()));
					}
				}
			}
		}
		else if (Menu.Begins("Scissors"))
		{
			if (name == "ScissorsRock")
			{
				// FinishScissors receives 0, 1 or 2 for rock, paper or scissors, and is started by
				// name so it can be stopped by name.
				StartCoroutine("FinishScissors", 0);
			}
			else if (name == "ScissorsPaper")
			{
				StartCoroutine("FinishScissors", 1);
			}
			else if (name == "ScissorsScissors")
			{
				StartCoroutine("FinishScissors", 2);
			}
		}
		else if (Menu.Begins("Eggs"))
		{
			if (name == "EggsBack")
			{
				StartCoroutine("ChamberExit");
			}
			else if (name == "EggsPlace")
			{
				// EnoughGold gets the negated cost text while AddCurrency gets it unchanged; with
				// text "-100" the check asks for 100 and AddCurrency receives -100.
				if (EggsBox.activeInHierarchy && EnoughGold(-int.Parse(EggsCost.text)))
				{
					AddCurrency(int.Parse(EggsCost.text));
					// The egg texture is chosen by the slot's set index, then the egg is shown and
					// PlacedEgg is saved before the move to the build view.
					Egg.renderer.sharedMaterial.mainTexture = EggTextures[GetSet(HomePosition)];
					Egg.gameObject.SetActive(true);
					
					StopCoroutine("ShowChamberExecute");
					
					Saver.Set("PlacedEgg" + HomePosition, true);
					Saver.Save();
					Menu.Hid("Eggs");
					StartCoroutine(MoveToBuild());
				}
			}
			else
			{
				// Any other Eggs click previews the egg at the index from Menu.Trim.
				ShowEggs(Menu.Trim());
			}
		}
		else if (Menu.Begins("TutorialEggs"))
		{
			var pos = 0;
			// Slot 0 is used unless TutorialState is 101, in which case the current home slot is
			// used; state 101 also ends the tutorial.
			if (Menus.TutorialState == 101) pos = HomePosition;
			if (name == "TutorialEggs0") Saver.Set("SlotSet" + pos, 0);
			if (name == "TutorialEggs1") Saver.Set("SlotSet" + pos, 1);
			if (name == "TutorialEggs2") Saver.Set("SlotSet" + pos, 2);
			
			CashRegisterSource.PlayOneShot(Angels, 0.85f);
			
			Saver.Set("PlacedEgg" + pos, true);
			Egg.renderer.sharedMaterial.mainTexture = EggTextures[GetSet(HomePosition)];
			Egg.gameObject.SetActive(true);
			if (Menus.TutorialState == 101) Menus.IsTutorial = false;
			Menu.Hid("TutorialEggs");
		}
		else if (Menu.Begins("Match"))
		{
			if (name == "MatchBack")
			{
				ShowPlay();
				Menu.Hid("Match");
			}
			if (name == "MatchQuick")
			{
				StopCoroutine("FakeFindMatch");
				StartCoroutine("FakeFindMatch");
			}
			else if (name == "MatchInvite")
			{
				// Invites need OnlineStaminaCost stamina, and a sent invite exits without the
				// final frame wait.
				if (EnoughStamina(OnlineStaminaCost))
				{
					Menu.GameCenterInviteFriend(2);
					yield break;
				}
			}
		}
		else if (Menu.Begins("Inventory"))
		{
			if (Menu.Begins("InventoryItem"))
			{
				var trim = Menu.Trim();
				// Clicking the already-selected type toggles its extension list when that type has
				// more than one piece; type 9 never opens a list. Any other click switches to that
				// type's last-used piece.
				if (SelectedType == trim && trim != 9 && InventoryGUI[trim].length > 1)
				{
					if (InventoryExtensions.activeInHierarchy)
					{
						InventoryExtensions.SetActive(false);
					}
					else
					{
						InventoryExtensions.SetActive(true);
						var pastSelected = false;
						for (var i = 0; i < InventoryExtensionItems.Length; i++)
						{
							if (i < InventoryGUI[trim].length - 1)
							{
								// The inventory list skips the selected piece the same way as the
								// training list, and its height and cap follow the same 38, 5 and
								// 12 pixel formulas.
								if (i == SelectedPiece) pastSelected = true;
								InventoryExtensionItems[i].gameObject.SetActive(true);
								var itemInset = InventoryExtensionItems[i].pixelInset;
								itemInset.x = InventoryBaseGUIs[trim].pixelInset.x;
								InventoryExtensionItems[i].pixelInset = itemInset;
								
								if (pastSelected == false)
								{
									InventoryExtensionItems[i].texture = (Texture)InventoryGUI[trim][i];
								}
								else
								{
									InventoryExtensionItems[i].texture = (Texture)InventoryGUI[trim][i + 1];
								}
							}
							else
							{
								InventoryExtensionItems[i].gameObject.SetActive(false);
							}
						}
						
						var heightInset = InventoryExtension.pixelInset;
						heightInset.height = 38 * Settings.Scale * (InventoryGUI[trim].length - 1) + 5 * Settings.Scale;
						InventoryExtension.pixelInset = heightInset;
						var xInset = InventoryExtension.pixelInset;
						xInset.x = InventoryBaseGUIs[trim].pixelInset.x - 12 * Settings.Scale;
						InventoryExtension.pixelInset = xInset;
						
						var capXInset = InventoryExtensionCap.pixelInset;
						capXInset.x = InventoryExtension.pixelInset.x;
						InventoryExtensionCap.pixelInset = capXInset;
						var capYInset = InventoryExtensionCap.pixelInset;
						capYInset.y = InventoryExtension.pixelInset.y + InventoryExtension.pixelInset.height;
						InventoryExtensionCap.pixelInset = capYInset;
					}
				}
				else
				{
					StartCoroutine(SwitchInventory(Menu.Trim(), InventoryLastPieces[Menu.Trim()]));
				}
			}
			else if (Menu.Begins("InventoryExtension"))
			{
				if (name == "InventoryExtensionExit")
				{
					InventoryExtensions.SetActive(false);
				}
				else
				{
					// As with training, indexes at or after the last piece shift up by one to step
					// over the piece that is left out.
					if (Menu.Trim() >= InventoryLastPieces[SelectedType])
					{
						StartCoroutine(SwitchInventory(SelectedType, Menu.Trim() + 1));
					}
					else
					{
						StartCoroutine(SwitchInventory(SelectedType, Menu.Trim()));
					}
				}
			}
			else if (name == "InventoryX")
			{
				StartCoroutine(SwitchInventory(9, 0));
			}
			else if (name == "InventorySlide")
			{
				Menu.Hid("Inventory");
				Menu.Sho("Slide");
				ShowSlide();
			}
			else if (name == "InventoryBack")
			{
				CameraTargetZoom = 60;
				// For a saved slot with changes, SaveOrTrash opens, and its changes option is
				// shown only if SelectedSlot is also saved. An unchanged saved slot or an empty
				// build exits directly.
				if (UsingSaveSlot(HomePosition))
				{
					if (MadeChangesThisSession)
					{
						Menu.Sho("SaveOrTrash");
						if (UsingSaveSlot(SelectedSlot))
						{
							Menu.Sho("SaveOrTrashChanges");
						}
						else
						{
							Menu.Hid("SaveOrTrashChanges");
						}
					}
					else
					{
						StartCoroutine(ExitBuild());
					}
				}
				else if (BlockDictionary.Count > 0)
				{
					// A new build with blocks asks for a name before it can be saved.
					if (UsingSaveSlot(HomePosition) == false)
					{
						ShowSaveGun();
					}
					else
					{
						SaveGunData(Saver.Get("SlotName" + HomePosition), HomePosition);
						StartCoroutine(ExitBuild());
					}
				}
				else
				{
					StartCoroutine(ExitBuild());
				}
			}
		}
		else if (Menu.Begins("Slide"))
		{
			if (name == "SlideLeft")
			{
				// Slides move one unit on the ground plane: x for left and right, z for up and
				// down.
				if (SlideLeft.color.a == 0.5f) SlideMonster(new Vector3(-1, 0, 0));
			}
			else if (name == "SlideRight")
			{
				if (SlideRight.color.a == 0.5f) SlideMonster(new Vector3(1, 0, 0));
			}
			else if (name == "SlideUp")
			{
				if (SlideUp.color.a == 0.5f) SlideMonster(new Vector3(0, 0, 1));
			}
			else if (name == "SlideDown")
			{
				if (SlideDown.color.a == 0.5f) SlideMonster(new Vector3(0, 0, -1));
			}
			else if (name == "SlideBack")
			{
				Menu.Sho("Inventory");
				Menu.Hid("Slide");
			}
		}
		else if (Menu.Begins("Battle"))
		{
			if (Menu.Begins("BattleElementalAttack"))
			{
				var trim = Menu.Trim();
				// A ready attack runs; a locked one opens help; one that is unlocked but not ready
				// does nothing.
				if (ElementalAttackReady(true, trim))
				{
					StartCoroutine(ExecuteAttack(true, trim));
				}
				else if (ElementalAttackUnlocked(true, trim) == false)
				{
					ShowBattleHelp();
				}
			}
			else if (name == "BattleSwap")
			{
				if (AllowAttack)
				{
					ShowSwap();
				}
			}
			else if (name == "BattleBoosts")
			{
				if (AllowAttack)
				{
					ShowBoosts();
					// The camera centres on half the monster's width, and its height is the floor
					// plus half the vertical offset, kept at least 0.7 above the monster; with
					// offset 2 and bounds height 1, clamp(1, 1.7, 999) gives 1.7.
					CameraTargetDestination = new Vector3(GetMonsterBounds(0).x / 2, FloorPosition + Mathf.Clamp(CameraVerticalOffset * 0.5f, GetMonsterBounds(0).y + 0.7f, 999), transform.position.z - 0.3f);
				}
			}
			else if (name == "BattleHelpIcon")
			{
				ShowBattleHelp();
			}
			else if (name == "BattleHelpExit")
			{
				BattleHelpIcon.gameObject.SetActive(true);
				BattleHelp.SetActive(false);
			}
		}
		else if (Menu.Begins("Boosts"))
		{
			if (name == "BoostsBack")
			{
				HideBoosts();
			}
			else if (name == "BoostsHelpIcon")
			{
				BoostsHelp(BoostsLastItem);
			}
			else
			{
				// BoostsItem is restarted by name so only one copy runs for the newly picked
				// index.
				StopCoroutine("BoostsItem");
				StartCoroutine("BoostsItem", Menu.Trim());
			}
		}
		else if (Menu.Begins("Swap"))
		{
			if (Menu.Begins("SwapBox"))
			{
				var trim = Menu.Trim();
				// Only team slots whose monster still has health can be picked; picking the active
				// monster just returns to the battle menu.
				if (trim < NumberInTeam() && MonstersYou[trim].Health > 0)
				{
					if (trim != CurrentYou)
					{
						StartCoroutine(DeployMonster(true, trim));
						Menu.Hid("Swap");
					}
					else
					{
						Menu.Hid("Swap");
						BattleMenu.SetActive(true);
					}
				}
			}
			else if (name == "SwapBack")
			{
				Menu.Hid("Swap");
				BattleMenu.SetActive(true);
			}
		}
		else if (name == "PostGameExit")
		{
			Menu.Hid("PostGame");
			
			//For Campaigns
			if (Menus.GameMode == -1)
			{
				if (IsCrew == false)
				{
					// Enemies are indexed from 0, so with 3 monsters in the dungeon, enemies 0 and
					// 1 advance and enemy 2 ends the run.
					if (CurrentEnemy == MonstersInDungeon(CurrentChapter, CurrentDungeon) - 1)
					{
						StartCoroutine(GameOver());
					}
					else
					{
						CurrentEnemy++;
						DungeonAdvance();
					}
				}
				else
				{
					if (CurrentEnemy == MonstersInCrewDungeon - 1)
					{
						StartCoroutine(GameOver());
					}
					else
					{
						CurrentEnemy++;
						DungeonAdvance();
					}
				}
			}
			else
			{
				StartCoroutine(GameOver());
			}
		}
		else if (name == "PrizeBack")
		{
			StartCoroutine(Menu.LoadGame(0));
		}
		else if (Menu.Begins("GameOver"))
		{
			if (name == "GameOverReturn")
			{
				// A pending level-up shows a LevelUp confirmation before leaving; otherwise the
				// menu scene loads.
				if (MonsterToLevelUp != -1) Menu.Popup2(Loc.L("Level Up"), Loc.L("LevelUpExplanation_1") + " " + MonstersYou[MonsterToLevelUp].Name + " " + Loc.L("LevelUpExplanation_2"), "LevelUp");
				else StartCoroutine(Menu.LoadGame(0));
			}
			else if (name == "GameOverContinue")
			{
				if (Menus.GameMode == -1) //Campaign continue
				{
					if (EnoughGems(1))
					{
						AddGems(-1);
						// Continuing costs one gem and heals every monster. CurrentYou becomes -1,
						// which matches no team index, so any pick in the swap menu deploys.
						for (var i = 0; i < MonstersYou.Length; i++) MonstersYou[i].Health = MonstersYou[i].MaxHealth; //Replenish health of your monsters
						CurrentYou = -1;
						// The fade is awaited before the game-over screen hides and the swap menu
						// opens.
						yield return StartCoroutine(Menu.Fade(0));
						Menu.Hid("GameOver");
						HideTicker();
						Menus.GameEnded = false;
						ShowSwap();
					}
				}
				else //Online rematch
				{
					// A rematch needs a state other than -1, no earlier request, and either spare
					// monsters or a gem. State 0 sends a request; any other state accepts and
					// charges the gem only when no spare monsters remain.
					if (GameOverRematchState != -1 && YouRequestedRematch == false)
					{
						if (MoreMonstersAvailable(MonstersYou) || EnoughGems(1))
						{
							if (GameOverRematchState == 0)
							{
								StartCoroutine(RematchRequested());
							}
							else
							{
								if (MoreMonstersAvailable(MonstersYou) == false) AddGems(-1);
								
								if (Menus.IsSim == false)
								{
									Menus.GameCenterSend("Camera", "OpponentRematchRequested", "true", true);
									StartCoroutine(Menu.GameCenterMatchmakerFoundMatch(string.Empty));
								}
								else StartCoroutine(Menu.LoadGame(2));
							}
						}
					}
				}
			}
			else if (name == "GameOverGiveUp")
			{
				if (Menus.GameMode == -1)
				{
					Menu.Popup2(Loc.L("UnlockSure"), Loc.L("QuitExplanationCampaign"), "VerifyQuit");
				}
				else
				{
					// With monsters left, giving up leaves at once after telling the opponent;
					// without them, a confirm shows only when a rematch is still possible.
					if (MoreMonstersAvailable(MonstersYou))
					{
						if (Menus.IsSim == false) Menus.GameCenterSend("Camera", "OpponentRematchRequested", "false", true); //Send if quitting game
						StartCoroutine(Menu.LoadGame(0));
					}
					else
					{
						if (GameOverRematchState != -1)
						{
							Menu.Popup2(Loc.L("UnlockSure"), Loc.L("QuitExplanationOnline"), "VerifyQuit");
						}
						else
						{
							if (Menus.GameMode == 2 && Menus.IsSim == false) Menus.GameCenterSend("Camera", "OpponentRematchRequested", "false", true);
							StartCoroutine(Menu.LoadGame(0));
						}
					}
				}
			}
			else if (name == "GameOverTryAgain")
			{
				Menu.Hid("GameOver");
				// Trying again reloads the current GameMode rather than the main menu.
				StartCoroutine(Menu.LoadGame(Menus.GameMode));
			}
		}
		else if (Menu.Begins("User"))
		{
			if (name == "UserFriends")
			{
				Menu.Hid("User");
				Menu.Sho("Friend");
				Menu.Get("FriendMyBoxCode").guiText.text = Saver.Get("code");
			}
			else if (name == "UserLeaderboards")
			{
				Menu.ShowLeaderboards();
			}
			else if (name == "UserBack")
			{
				ReturnToMain();
			}
		}
		else if (name == "FriendBack")
		{
			Menu.Hid("Friend");
			ReturnToMain();
		}
		else if (name == "LeaderboardsExit")
		{
		}
		else if (Menu.Begins("SaveGun"))
		{
			if (name == "SaveGunNameBox")
			{
				// Saved names allow up to 16 characters and need at least 4.
				Menu.KeyboardEntry(Menu.Get("SaveGunName").guiText, 16, Menu.KeyboardLetNumSpace);
			}
			else if (name == "SaveGunSubmit")
			{
				var text = Menu.Get("SaveGunName").guiText;
				if (text.text.Length < 4)
				{
					Menu.Get("SaveGunError").guiText.text = Loc.L("LengthWarning_1") + " 4 " + Loc.L("LengthWarning_2");
				}
				else
				{
					SaveGunData(text.text, HomePosition);
					StartCoroutine(ExitBuild());
				}
			}
			else if (name == "SaveGunBack")
			{
				Menu.Hid("SaveGun");
			}
		}
		else if (Menu.Begins("SaveOrTrash"))
		{
			if (name == "SaveOrTrashSave")
			{
				if (UsingSaveSlot(HomePosition) == false)
				{
					ShowSaveGun();
				}
				else
				{
					SaveGunData(Saver.Get("SlotName" + HomePosition), HomePosition);
					StartCoroutine(ExitBuild());
				}
				// The prompt hides after saving, whether the name dialog opened or the save went
				// straight through.
				Menu.Hid("SaveOrTrash");
			}
			else if (name == "SaveOrTrashTrash")
			{
				// Discarding changes is blocked during the tutorial.
				if (Menus.IsTutorial == false) StartCoroutine(ExitBuild());
			}
			else if (name == "SaveOrTrashBack")
			{
				Menu.Hid("SaveOrTrash");
			}
		}
		else if (Menu.Begins("Share"))
		{
			if (name == "ShareBack")
			{
				StopCoroutine("ShareRoom");
				// Only x and y return to the home location, while zoom goes back to 60 over one
				// second.
				CameraTargetDestination.x = HomeLocation().x;
				CameraTargetDestination.y = HomeLocation().y;
				ZoomCamera(60.0f, 1.0f);
				Menu.RestartMenus();
				Menu.Sho("Chamber");
				if (Menus.AndroidStorefront() == AndroidStorefronts.Amazon) Menu.Hid("ChamberShare");
				Menu.Sho("ChamberHatched");
				TrainMenu.SetActive(false);
			}
			else if (name == "ShareTake")
			{
				StartCoroutine(TakeScreen());
			}
		}
		else if (Menu.Begins("SaveShare"))
		{
			if (name == "SaveShareEmail")
			{
				var subject = "My " + App.Name + " Photo";
				var body = Loc.L("FriendLast") + "\n";
				body += "iPhone, iPad, and iPodTouch: https://itunes.apple.com/app/id" + App.AppleID;
				
				// The share request is stored as one string: subject, body and the screenshot
				// path, separated by "::".
				PlayerPrefs.SetString("ShareEmail", subject + "::" + body + "::" + Application.persistentDataPath + "/Screen.png");
				
				Menu.HidRec("SaveShare");
				Menu.Sho("Share");
			}
			else if (name == "SaveSharePhotos")
			{
				// Only the screenshot path under persistentDataPath is stored for saving the
				// picture.
				PlayerPrefs.SetString("SavePic", Application.persistentDataPath + "/Screen.png");
			}
			else if (name == "SaveShareCancel")
			{
				Menu.HidRec("SaveShare");
				Menu.Sho("Share");
			}
		}
		else if (Menu.Begins("Settings"))
		{
			if (name == "SettingsBack")
			{
				ReturnToMain();
			}
			else if (name == "SettingsRestore")
			{
				Menu.Restore();
			}
			else if (name == "SettingsPrivacy")
			{
				Application.OpenURL("http://developer.example/AppPrivacyPolicy.pdf");
			}
			else if (name == "SettingsChangeName")
			{
				Menu.Login();
			}
		}
		else if (name == "MoreBack")
		{
			Menu.Hid("More");
			ReturnToMain();
		}
		else if (name == "PauseButton")
		{
			// The Paused tag matches the PopupTwo1 case that loads the main menu; the two labels
			// name the popup's buttons.
			Menu.Popup2(Loc.L("Paused"), Loc.L("PausedWaiting"), "Paused", Loc.L("Quit"), Loc.L("Resume"));
		}
		// One frame is waited before the coroutine ends.
		yield return null;
	}
}
