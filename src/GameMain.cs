/*
 * Runs the per-frame camera, sets up each session when the game moves between menu and battle,
 * slides a block creature inside its editing limits, and builds both battle rosters. Update eases
 * the camera's position, zoom and rotation toward targets stored by CameraLookAngle and the
 * CameraLookAt overloads, and CameraLookState picks which kind of target applies. SetupGame
 * removes the previous scene objects, crossfades music when crossing between menu and battle, then
 * either restores menu state or starts the move to a dungeon or online battle. MatchPrefixGenerate
 * flattens the team into eight ",,,"-separated fields per monster, and MatchPrefixOpponent reads
 * them back by the same positions. SlideMonster shifts every block and re-keys BlockDictionary,
 * then ShowSlide dims the arrow for each side a block already touches.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public partial class Game : MonoBehaviour {
	/// <summary>
	/// Sets each slide arrow to alpha 0.2 when any block already sits at or past that edge, and to
	/// 0.5 otherwise, keeping the arrow's RGB. Example: LimUp 5 and a block type without
	/// AllowFreePlacement gives W 1, so NUp is 6 and only z &gt;= 6 sets SideU; a free-placement
	/// block sets it at z &gt;= 5.
	/// </summary>
	public virtual void ShowSlide() {
		bool SideL;
		bool SideR;
		bool SideU;
		bool SideD;
		int NUp = this.LimUp;
		int NDown = this.LimDown;
		int NLeft = this.LimLeft;
		int NRight = this.LimRight;
		// With an empty BlockDictionary no flag is ever set, so all four arrows end at 0.5.
		SideL = false;
		SideR = false;
		SideU = false;
		SideD = false;
		// A block not flagged AllowFreePlacement in BlockSets[0] is checked against limits one
		// wider than the others, each block against its own, whatever the dictionary order.
		foreach (KeyValuePair<Vector3, ABlock> b in this.BlockDictionary) {
			int W = this.BlockSets[0].Types[b.Value.Type].AllowFreePlacement ? 0 : 1;
			NUp = this.LimUp + W;
			NDown = this.LimDown - W;
			NLeft = this.LimLeft - W;
			NRight = this.LimRight + W;
			// Tests the block's transform position, not its dictionary key; once a side is
			// flagged, later blocks skip that test.
			if (!SideU && b.Value.Block.transform.localPosition.z >= NUp) { SideU = true; }
			if (!SideD && b.Value.Block.transform.localPosition.z <= NDown) { SideD = true; }
			if (!SideL && b.Value.Block.transform.localPosition.x <= NLeft) { SideL = true; }
			if (!SideR && b.Value.Block.transform.localPosition.x >= NRight) { SideR = true; }
		}
		if (SideL) { this.SlideLeft.color = new Color(this.SlideLeft.color.r, this.SlideLeft.color.g, this.SlideLeft.color.b, 0.2f); } else { this.SlideLeft.color = new Color(this.SlideLeft.color.r, this.SlideLeft.color.g, this.SlideLeft.color.b, 0.5f); }
		if (SideR) { this.SlideRight.color = new Color(this.SlideRight.color.r, this.SlideRight.color.g, this.SlideRight.color.b, 0.2f); } else { this.SlideRight.color = new Color(this.SlideRight.color.r, this.SlideRight.color.g, this.SlideRight.color.b, 0.5f); }
		if (SideU) { this.SlideUp.color = new Color(this.SlideUp.color.r, this.SlideUp.color.g, this.SlideUp.color.b, 0.2f); } else { this.SlideUp.color = new Color(this.SlideUp.color.r, this.SlideUp.color.g, this.SlideUp.color.b, 0.5f); }
		if (SideD) { this.SlideDown.color = new Color(this.SlideDown.color.r, this.SlideDown.color.g, this.SlideDown.color.b, 0.2f); } else { this.SlideDown.color = new Color(this.SlideDown.color.r, this.SlideDown.color.g, this.SlideDown.color.b, 0.5f); }
	}

	/// <summary>
	/// Adds Movement to each block's transform and to its key. A new dictionary is built because
	/// changing BlockDictionary while enumerating it throws, and re-keying in place could collide:
	/// moving blocks at (0,0,0) and (1,0,0) by (1,0,0) would overwrite the second before it moved.
	/// </summary>
	public virtual void SlideMonster(Vector3 Movement) {
		MadeChangesThisSession = true;
		Dictionary<Vector3, ABlock> TempDictionary = new Dictionary<Vector3, ABlock>();
		foreach (KeyValuePair<Vector3, ABlock> B in this.BlockDictionary) {
			B.Value.Block.transform.localPosition = B.Value.Block.transform.localPosition + Movement;
			TempDictionary[B.Key + Movement] = B.Value;
		}
		this.BlockDictionary = TempDictionary;
		// Refreshes the arrows so they match the new positions.
		ShowSlide();
	}

	/// <summary>
	/// Button handling runs before any camera easing each frame.
	/// </summary>
	public virtual void Update() {
		this.Menu.CheckButtons();
		if (UnityEngine.Debug.isDebugBuild) {
			// && binds tighter than ||, so the backquote key grants 200 currency and 20 gems on
			// its own; the touch route needs a fourth finger that has just begun.
			if (Input.touchCount > 3 && Input.GetTouch(3).phase == TouchPhase.Began || Input.GetKeyDown("`")) {
				FillStamina();
				AddCurrency(200);
				AddGems(20);
			}
		}
		// The two sway phases advance at different rates (1.2 against 0.8), so the x and y sines
		// drift apart; each swings up to 3 degrees times CameraSwayFactor.
		this.CameraSway.x = CameraSway.x + 1.2f * Time.deltaTime * CameraSwaySpeed;
		this.CameraSway.y = CameraSway.y + 0.8f * Time.deltaTime * CameraSwaySpeed;
		this.CameraSwayUsable = new Vector2(Mathf.Sin(CameraSway.x) * 3, Mathf.Sin(CameraSway.y) * 3) * CameraSwayFactor;
		// Lerp clamps t to 1, so a frame where deltaTime * CameraMoveFactor reaches 1 snaps
		// straight to the destination; smaller values close a share of the remaining gap each
		// frame.
		this.transform.position = Vector3.Lerp(this.transform.position, CameraTargetDestination, Time.deltaTime * 1 * CameraMoveFactor);
		this.camera.fieldOfView = Mathf.Lerp(this.camera.fieldOfView, CameraTargetZoom, Time.deltaTime * 4);
		CameraTrainingItemHeld.fieldOfView = this.camera.fieldOfView;
		// In every state the sway rotation is multiplied in after the look rotation.
		if (CameraLookState == 0) {
			this.transform.rotation = Quaternion.Lerp(this.transform.rotation, Quaternion.LookRotation(CameraTargetLook - this.transform.position) * Quaternion.Euler(new Vector3(CameraSwayUsable.x, CameraSwayUsable.y, 0)), Time.deltaTime * CameraLookFactor);
		} else if (CameraLookState == 1) {
			this.transform.rotation = Quaternion.Lerp(this.transform.rotation, Quaternion.Euler(CameraTargetRotation) * Quaternion.Euler(new Vector3(CameraSwayUsable.x, CameraSwayUsable.y, 0)), Time.deltaTime * CameraLookFactor);
		} else if (CameraLookState == 2) {
			// The last followed position is remembered; once the target is destroyed,
			// CameraLookAt(point) switches to state 0 and keeps looking there.
			if (CameraTarget != null) {
				this.transform.rotation = Quaternion.Lerp(this.transform.rotation, Quaternion.LookRotation(CameraTarget.position - this.transform.position) * Quaternion.Euler(new Vector3(CameraSwayUsable.x, CameraSwayUsable.y, 0)), Time.deltaTime * CameraLookFactor);
				CameraTargetLast = CameraTarget.position;
			} else {
				this.CameraLookAt(CameraTargetLast);
			}
		} else if (CameraLookState == 3) {
			if (CameraTarget != null && CameraTarget2 != null) {
				// Blends the two targets by CameraTargetRatio: 0 looks at CameraTarget, 1 at
				// CameraTarget2, 0.25 at a point three quarters toward the first.
				Vector3 P = CameraTarget.position * (1 - CameraTargetRatio) + CameraTarget2.position * (CameraTargetRatio);
				this.transform.rotation = Quaternion.Lerp(this.transform.rotation, Quaternion.LookRotation(P - this.transform.position) * Quaternion.Euler(new Vector3(CameraSwayUsable.x, CameraSwayUsable.y, 0)), Time.deltaTime * CameraLookFactor);
				CameraTargetLast = P;
			} else {
				this.CameraLookAt(CameraTargetLast);
			}
		}
	}

	/// <summary>
	/// Registers each named tuning value with its default through Menus.TuneAdd.
	/// </summary>
	public virtual void InitializeTune() {
		Menus.TuneAdd("TuneGold", 1.0f);
		Menus.TuneAdd("TuneXP", 1.0f);
		Menus.TuneAdd("TuneCPUDamage", 1.0f);
		Menus.TuneAdd("TuneChapterDifficulty", 1.25f);
		Menus.TuneAdd("TuneAdvantageScale", 1.0f);
		Menus.TuneAdd("TuneElementalDamage", 0.8f);
	}

	public virtual void SetupGame(int Mode) { // -1 = campaign, 0 back to menu
		if (TargetSet != null) { Destroy(TargetSet); }
		if (Cave != null) { Destroy(Cave); }
		// Cave generation follows Menus.GameMode, not the Mode argument.
		if (Menus.GameMode == -1) {
			# region Simplexify
			float Simplexify = 0;
			// Crew stage 1 and chapters 1 to 3 use fixed values; others come from TriangleWave,
			// e.g. chapter 4 passes 8.6 and crew stage 2 passes 17.3.
			if (IsCrew) {
				if (CurrentStage == 1) { Simplexify = 0.9f; } else { Simplexify = Game.TriangleWave(CurrentStage * 2.15f + 13); }
			} else {
				if (CurrentChapter == 1) {
					Simplexify = 0.2f;
				} else if (CurrentChapter == 2) {
					Simplexify = 0.9f;
				} else if (CurrentChapter == 3) {
					Simplexify = 0.3f;
				} else {
					Simplexify = Game.TriangleWave(CurrentChapter * 2.15f);
				}
			}
			# endregion
			# region Color
			Color Col = new Color();
			// Chapters up to 5 get white walls; crew caves always use DungeonColor.
			if (CurrentChapter <= 5) {
				Col = Color.white;
			} else {
				Col = DungeonColor;
			}
			# endregion
			if (IsCrew) {
				// The second argument is a sine of the stage, or of chapter and dungeon, so it
				// stays within -1..1 and repeats for the same stage or dungeon.
				Cave = GetComponent<Test>().GenerateCave(Simplexify, Mathf.Sin(CurrentStage * 22.6f), DungeonTextures[DungeonTextureIndex], DungeonColor);
			} else {
				Cave = GetComponent<Test>().GenerateCave(Simplexify, Mathf.Sin(CurrentChapter * 13.4f + CurrentDungeon * 22.6f), DungeonTextures[DungeonTextureIndex], Col);
			}
		}
		this.Menu.RestartMenus();
		// Music only crossfades when crossing between menu (0) and any other mode; going from one
		// battle mode to another keeps the current track.
		if (Mode == 0 && Menus.LastMode != 0) {
			MenuMusic.Stop();
			MenuMusic.Play();
			StartCoroutine(this.Menu.FadeAudio(this.MenuMusic, 0.5f, 1.0f));
			StartCoroutine(this.Menu.FadeAudio(this.BattleMusic, 0.0f, 1.0f));
		} else if (Mode != 0 && Menus.LastMode == 0) {
			// Campaign songs are indexed by the count of earlier dungeons, so a dungeon gets the
			// same song each visit; other modes pick 0..199, as the integer Range excludes its
			// max.
			if (Mode == -1) { this.BattleMusic.clip = this.GetSong(this.BattleSongs, this.TotalPreviousDungeons(this.CurrentChapter, this.CurrentDungeon)); } else { this.BattleMusic.clip = this.GetSong(this.BattleSongs, UnityEngine.Random.Range(0, 200)); }
			this.BattleMusic.Stop();
			this.BattleMusic.Play();
			StartCoroutine(this.Menu.FadeAudio(this.MenuMusic, 0.0f, 1.0f));
			StartCoroutine(this.Menu.FadeAudio(this.BattleMusic, 0.85f, 1.0f));
		}
		this.VersusName.gameObject.SetActive(false);
		this.CoinHUD.enabled = false;
		this.PrizesThisRound = 0;
		this.ScoreYou = 0;
		this.ScoreOpp = 0;
		this.ScoreFontYou.text = "0";
		this.ScoreFontOpp.text = "0";
		this.FragmentsYou0.SetActive(false);
		this.FragmentsYou1.SetActive(false);
		this.FragmentsOpp0.SetActive(false);
		this.FragmentsOpp1.SetActive(false);
		this.DirectionalLight.transform.eulerAngles = this.DirectionalLightStartingRotation;
		this.DestroyPickups();
		this.DestroyTrainingItemShadows();
		this.DestroyCreation(0);
		this.DestroyCreation(1);
		this.IncrementerSource.Stop();
		for (int i = 0; i < this.CreationShadows.Length; i++) { if (this.CreationShadows[i] != null) { Destroy(this.CreationShadows[i]); } }
		StartCoroutine(this.Eyes());
		this.CameraTargetZoom = 60;
		this.CameraSwayFactor = 1;
		this.CameraMoveFactor = 1;
		this.CameraSwaySpeed = 1f;
		this.SlotMachine.SetActive(false);
		this.YouRequestedRematch = false;
		// On first launch the grants are saved and the tutorial starts, and the return skips all
		// the mode-specific setup below.
		if (!Saver.GetBoolean("LaunchedBefore")) {
			AddGems(1);
			AddCurrency(10);
			if (Settings.IsPro == true) {
				Saver.Set("DeterminedAdSetting", true);
				Saver.Set("AdsEnabled", false);
			}
			Saver.Set("LaunchedBefore", true);
			Saver.Save();
			StartCoroutine("Tutorial");
			return;
		} else {
			// Runs once, since DeterminedAdSetting is set alongside.
			if (Settings.IsPro == true && Saver.GetBoolean("DeterminedAdSetting") == false) {
				Saver.Set("AdsEnabled", true);
				Saver.Set("DeterminedAdSetting", true);
			}
		}
		RenderSettings.fog = false; // decided as a time saver to nix the fog
		this.AllowServerContact = true;
		this.AllowCrewCheck = true;
		this.CurrentlyContactingServer = false;
		if (Mode == 0) {
			StartCoroutine("PrizeCounter");
			StartCoroutine("StaminaCounter");
			ResetCollectedValues();
			Menus.IsSim = false;
			this.Stadium.SetActive(false);
			this.MenuObjects.SetActive(true);
			this.IsRematch = false;
			// The main battle button is drawn dimmer when the team is empty.
			if (NumberInTeam() > 0) {
				this.MainBattle.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
				this.MainBattleText.material.color = Menu.Colors[8].Col;
			} else {
				this.MainBattle.color = new Color(0.2f, 0.2f, 0.2f, 0.5f);
				this.MainBattleText.material.color = new Color(0.2f, 0.2f, 0.2f, 0.5f);
			}
			this.BlockDictionary.Clear();
			this.TargetDictionary.Clear();
			this.TickerText.text = Saver.GetInt("Currency").ToString();
			this.TickerTextGems.text = Saver.GetInt("Gems").ToString();
			this.TickerCurrencyCoins.text = this.TickerText.text;
			this.TickerCurrencyGems.text = this.TickerTextGems.text;
			for (int i = 0; i < this.CreationHolders.Length; i++) { this.DestroyCreation(i); }
			// Position and destination are set together so Update's easing has nothing to move
			// toward.
			this.transform.position = new Vector3(3.89f, 3.87f, -0.83f);
			this.CameraTargetDestination = new Vector3(3.89f, 3.87f, -0.83f);
			this.transform.eulerAngles = new Vector3(18, 0, 0);
			this.CameraLookAngle(new Vector3(18, 0, 0));
			this.AttacksExecutedTotal = 0;
			this.DoorGun.eulerAngles = Vector3.zero;
			if (Menus.FirstOpen) {
				StartCoroutine(this.Menu.FadeAudio(MenuMusic, 0.5f, 1.0f));
				StartCoroutine("ShowLogo");
				Menus.FirstOpen = false;
				MenuMusic.Play();
			} else {
				this.ReturnToMain();
				// Only after returning from a battle: a pending level-up move wins and is reset to
				// -1 so it runs once; otherwise the dungeon, crew or play screen the player left
				// is reopened.
				if (Menus.LastMode != 0) {
					if (MonsterToLevelUp != -1) {
						StartCoroutine(MoveToHome(TeamIDToSlot(MonsterToLevelUp)));
						MonsterToLevelUp = -1;
					} else {
						if (Menus.LastMode == -1) {
							this.MainMenu.SetActive(false);
							if (!IsCrew) {
								this.ShowDungeon(this.CurrentChapter);
							} else {
								StartCoroutine(ShowCrew(CurrentStage));
							}
						} else if (Menus.LastMode == 2) {
							this.MainMenu.SetActive(false);
							this.ShowPlay();
						}
						// HasShared is set before the rating prompt, so it appears at most once;
						// every other return shows the return ad instead.
						if (!Saver.GetBoolean("HasShared") && WonLastGame && (Saver.GetInt("totalOnlineWins") >= 3 || Saver.GetInt("totalCampaignWins") >= 3)) {
							Saver.Set("HasShared", true);
							Menu.RateApp();
						} else {
							this.Menu.MenuReturnAd();
						}
					}
				}
			}
		} else {
			this.MenuObjects.SetActive(false);
			// Negative modes call Menus.GenerateRandom first; the sign is then ignored by the
			// Mathf.Abs checks below.
			if (Mode < 0) { Menus.GenerateRandom(); }
			if (Menus.LastMode == 2) { this.IsRematch = true; }
			// Mode 1 or -1 goes to the dungeon, 2 or -2 to the stadium; other values only hide the
			// menu objects.
			if (Mathf.Abs(Mode) == 1) { this.Menu.Achievement("playAMatch", 100); if (this.MidTutorial == 3) { StartCoroutine(this.ContinueTutorial3()); } if (!Menus.IsTutorial) { this.BattleBoosts.gameObject.SetActive(true); } StartCoroutine(this.MoveToDungeon()); } else if (Mathf.Abs(Mode) == 2) {
				this.Stadium.SetActive(true);
				// A new opponent name is picked only when entering from the menu in a simulated
				// match, so a rematch keeps the previous name.
				if (Menus.LastMode == 0) {
					if (Menus.IsSim) {
						Menus.OpponentName = this.ChooseString(this.Initial.PlayerNames, "PlayerNames", ",", 40, true);
					}
				}
				this.BattleBoosts.gameObject.SetActive(false);
				StartCoroutine(this.MoveToOnline());
			}
		}
	}

	/// <summary>
	/// These setters only store the target and state; Update does the rotating each frame.
	/// </summary>
	public virtual void CameraLookAngle(Vector3 Rot) {
		this.CameraLookState = 1; // angle
		this.CameraTargetRotation = Rot;
	}
	public virtual void CameraLookAt(Vector3 PointInSpace) {
		this.CameraLookState = 0;
		this.CameraTargetLook = PointInSpace;
	}
	public virtual void CameraLookAt(Transform Target) {
		this.CameraLookState = 2;
		this.CameraTarget = Target;
	}
	public virtual void CameraLookAt(Transform Target, Transform Target2, float Ratio) {
		this.CameraLookState = 3;
		this.CameraTarget = Target;
		this.CameraTarget2 = Target2;
		this.CameraTargetRatio = Ratio;
	}

	#region Attack System

	/// <summary>
	/// Needs enough stamina, then waits on a web request used as a connectivity check. On success
	/// it loops each frame until 2 to 4 matches are counted (int Range excludes 5), showing
	/// "found/games" while the games figure climbs at a random 0 to 100 per second, re-rolled
	/// within every half second.
	/// </summary>
	public virtual IEnumerator FakeFindMatch() {
		if (this.EnoughStamina(this.OnlineStaminaCost)) {
			Menu.LoadingExit(Loc.L("Finding match"));
			float Counter = 0;
			float Wait = UnityEngine.Random.Range(4.0f, 10.0f);
			bool Bailed = false;
			float PauseTime = 0.0f;
			float IncreaseSpeed = UnityEngine.Random.Range(0.0f, 100.0f);
			float GamesFound = 0.0f;
			var MatchesFound = 0;
			var InitialPause = UnityEngine.Random.Range(0.1f, 1.0f);
			var MatchesToFind = UnityEngine.Random.Range(2, 5);
			Menu.LoadingMatchTextSet("0/0");
			var MatchDelay = UnityEngine.Random.Range(InitialPause, 1.50f);
			var ChangeSpeedDelay = UnityEngine.Random.Range(InitialPause, 1.0f);
			WWW Call = new WWW("http://google.com");
			yield return Call;
			if (string.IsNullOrEmpty(Call.error)) {
				while (MatchesFound < MatchesToFind) {
					Counter = Counter + Time.deltaTime;
					PauseTime = PauseTime + Time.deltaTime;
					if (Counter > InitialPause) {
						if (Counter > MatchDelay) {
							MatchesFound = MatchesFound + 1;
							MatchDelay = Counter + UnityEngine.Random.Range(0f, 2.0f);
						}
						if (Counter > ChangeSpeedDelay) {
							ChangeSpeedDelay = Counter + UnityEngine.Random.Range(0.0f, 0.5f);
							IncreaseSpeed = Random.Range(0.0f, 100.0f);
						}
						GamesFound = GamesFound + IncreaseSpeed * Time.deltaTime;
					}
					Menu.LoadingMatchTextSet(MatchesFound.ToString() + "/" + Mathf.Round(GamesFound).ToString());
					// EXIT only records Bailed; the loop still runs to MatchesToFind, and Bailed
					// then stops the game from starting.
					if (Menus.SelectedButton == "EXIT") { Bailed = true; }
					yield return null;
				}
			} else {
				Menu.Popup(Loc.L("MatchmakingFailed"), Loc.L("TryLater"));
				Bailed = true;
			}
			Menu.Hid("Loading");
			// Stamina is deducted only when a simulated online game actually starts.
			if (!Bailed) {
				Menus.IsSim = true;
				Menu.RestartMenus();
				AddStamina(-OnlineStaminaCost);
				StartCoroutine(Menu.LoadGame(2));
			}
		}
	}
	public virtual void BeginGame(int Mode) {
		StartCoroutine(Menu.LoadGame(Mode));
	}

	/// <summary>
	/// Writes eight fields per monster in this order, joined by ",,," with no trailing separator,
	/// so two monsters give sixteen fields; MatchPrefixOpponent reads them by the same offsets 0 to
	/// 7.
	/// </summary>
	public virtual void MatchPrefixGenerate() {
		Menus.MatchPrefix = "";
		for (var i = 0; i < NumberInTeam(); i++) {
			var MonsterNumber = TeamIDToSlot(i);
			Menus.MatchPrefix += Saver.Get("SlotName" + MonsterNumber) + ",,,";
			Menus.MatchPrefix += MonsterLevel(MonsterNumber) + ",,,";
			Menus.MatchPrefix += Saver.GetInt("SlotSet" + MonsterNumber) + ",,,";
			Menus.MatchPrefix += GetHealth(MonsterNumber) + ",,,";
			Menus.MatchPrefix += Saver.Get("SlotData" + MonsterNumber) + ",,,";
			Menus.MatchPrefix += GetAttack(MonsterNumber) + ",,,";
			Menus.MatchPrefix += GetDefense(MonsterNumber) + ",,,";
			Menus.MatchPrefix += GetSpeed(MonsterNumber);
			if (i != NumberInTeam() - 1) {
				Menus.MatchPrefix += ",,,";
			}
		}
	}
	public virtual void MatchPrefixOpponent(UnityScript.Lang.Array OpponentPrefix) {
		int Pieces = 8;
		// Integer division drops any partial trailing group; fewer than eight fields gives an
		// empty roster.
		this.MonstersOpp = new BattleMonster[OpponentPrefix.length / Pieces];
		AddStamina(-OnlineStaminaCost);
		for (int i = 0; i < MonstersOpp.Length; i++) {
			this.MonstersOpp[i] = new BattleMonster();
			// int.Parse throws a FormatException on any non-numeric numeric field, leaving the
			// array part filled.
			this.MonstersOpp[i].Name = (string)OpponentPrefix[i * Pieces];
			this.MonstersOpp[i].Level = int.Parse((string)OpponentPrefix[i * Pieces + 1]);
			this.MonstersOpp[i].Set = int.Parse((string)OpponentPrefix[i * Pieces + 2]);
			this.MonstersOpp[i].MaxHealth = int.Parse((string)OpponentPrefix[i * Pieces + 3]);
			this.MonstersOpp[i].Data = OpponentPrefix[i * Pieces + 4].ToString();
			this.MonstersOpp[i].Attack = int.Parse((string)OpponentPrefix[i * Pieces + 5]);
			this.MonstersOpp[i].Defense = int.Parse((string)OpponentPrefix[i * Pieces + 6]);
			this.MonstersOpp[i].Speed = int.Parse((string)OpponentPrefix[i * Pieces + 7]);
			// Every monster starts at full health.
			this.MonstersOpp[i].Health = this.MonstersOpp[i].MaxHealth;
		}
	}
	/// <summary>
	/// Also sizes each post-game XP bar: width is progress * 237 * Settings.Scale, and the
	/// collected bar starts at its right edge. Example: progress 0.5, Scale 1 and inset x 10 give
	/// width 118.5 and start 128.5.
	/// </summary>
	public virtual void GenerateMonstersYou() {
		this.MonstersYou = new BattleMonster[this.NumberInTeam()];
		this.ResetMonsterXPCredit(); //reset experience generate
		for (var i = 0; i < this.MonstersYou.Length; i++) {
			var MonsterNumber = TeamIDToSlot(i);
			this.MonstersYou[i] = new BattleMonster();
			this.MonstersYou[i].Name = Saver.Get("SlotName" + MonsterNumber);
			this.MonstersYou[i].Level = MonsterLevel(MonsterNumber);
			this.MonstersYou[i].Set = Saver.GetInt("SlotSet" + MonsterNumber);
			this.MonstersYou[i].MaxHealth = GetHealth(MonsterNumber);
			this.MonstersYou[i].Data = Saver.Get("SlotData" + MonsterNumber);
			this.MonstersYou[i].Attack = GetAttack(MonsterNumber);
			this.MonstersYou[i].Defense = GetDefense(MonsterNumber);
			this.MonstersYou[i].Speed = GetSpeed(MonsterNumber);
			this.MonstersYou[i].Health = MonstersYou[i].MaxHealth;
			float XPLength = MonsterExperienceProgress(TeamIDToSlot(i)) * 237 * Settings.Scale;
			// Rect is a struct, so the inset is copied, changed and assigned back; editing
			// pixelInset.width directly would not compile.
			Rect XPView = this.PostGameXPFills[i].pixelInset;
			XPView.width = XPLength;
			PostGameXPFills[i].pixelInset = XPView;
			float XPStart = this.PostGameXPFills[i].pixelInset.x + this.PostGameXPFills[i].pixelInset.width;
			Rect XPInsetAt = PostGameXPFillsCollected[i].pixelInset;
			XPInsetAt.x = XPStart;
			PostGameXPFillsCollected[i].pixelInset = XPInsetAt;
			this.PostGameNames[i].text = this.MonstersYou[i].Name;
			this.PostGameLevels[i].text = this.MonstersYou[i].Level.ToString();
		}
	}
	public virtual void GenerateMonstersOpp() {
		this.OppAggressiveness = UnityEngine.Random.Range(0f, 0.6f);
		// Data is cached per chapter, dungeon and enemy, so the same foe keeps its data across
		// attempts; only a missing save picks a new string and stores its second ",,," field or
		// the default.
		var SavedMonster = Saver.Get("CampaignMonsterData," + CurrentChapter + "," + CurrentDungeon + "," + CurrentEnemy);
		string MadeMonster;
		string E;
		if (SavedMonster == string.Empty) {
			MadeMonster = ChooseString(Initial.MonsterData, "MonsterData", "~", this.MonsterDataNumberToAttemptReplace, true);
			UnityScript.Lang.Array g = new UnityScript.Lang.Array(Regex.Split(MadeMonster, ",,,"));
			if (g.length > 1) { E = g[1].ToString(); } else { E = "0,1,0,0,0,0,0,0"; }
			Saver.Set("CampaignMonsterData," + CurrentChapter + "," + CurrentDungeon + "," + CurrentEnemy, E);
			Saver.Save();
		} else {
			E = SavedMonster;
		}
		StopCoroutine("DebuffOpp");
		this.MonstersOpp = new BattleMonster[1];
		this.ResetMonsterXPCredit();
		bool BigBad = false;
		// The last enemy of a campaign dungeon is the boss; the achievement value (n + 1) * 1 /
		// 100 * 100 equals the new boss count, e.g. 5 after four earlier fights.
		if (CurrentEnemy == MonstersInDungeon(CurrentChapter, CurrentDungeon) - 1 && Menus.GameMode == -1) { // it's the last foe and it's campaign mode
			BigBad = true;
			var OrigValue = Saver.GetInt("BossesFought");
			Saver.Set("BossesFought", OrigValue + 1);
			this.Menu.Achievement("bosses", (OrigValue + 1) * 1f / 100 * 100); //this is a mainline stat so raise it percentage-wise
		}
		MonstersOpp[0] = new BattleMonster();
		this.MonstersOpp[0].Set = this.MonstersOppChooseSet(this.CurrentChapter, this.CurrentDungeon, this.CurrentEnemy);
		this.MonstersOpp[0].Level = this.MonstersOppAdjustLevel(MonstersOpp[0].Set, this.MonstersOppChooseLevel());
		// The boss takes the dungeon's name and one level above the adjusted level.
		if (BigBad) {
			this.MonstersOpp[0].Name = DungeonNames[CurrentDungeon].text; //boss name matches dungeon name
			this.MonstersOpp[0].Level = this.MonstersOpp[0].Level + 1;
		} else {
			this.MonstersOpp[0].Name = this.GetBuiltInName(MinionNameSet, this.TotalPreviousMonstersOfType(this.CurrentChapter, this.CurrentDungeon, this.CurrentEnemy, MonstersOpp[0].Set, false), MonstersOpp[0].Set);
		}
		this.MonstersOpp[0].MaxHealth = this.CalculateOriginalHealth(this.MonstersOpp[0].Set, this.MonstersOpp[0].Level);
		this.MonstersOpp[0].Data = E;
		this.MonstersOpp[0].Attack = this.CalculateOriginalAttack(this.MonstersOpp[0].Set, this.MonstersOpp[0].Level);
		this.MonstersOpp[0].Defense = this.CalculateOriginalDefense(this.MonstersOpp[0].Set, this.MonstersOpp[0].Level);
		this.MonstersOpp[0].Speed = 0;
		this.MonstersOpp[0].Health = this.MonstersOpp[0].MaxHealth;
	}

	#endregion
}
