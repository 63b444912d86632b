/*
 * Runs the store screen, the daily prize timer, the camera moves to the range and to monster
 * homes, the home stats panel, the team roster and the training menu. ShowStore reads purchase
 * flags and stamina from Saver. It sets each widget's alpha to 0.2 when it is unavailable or owned
 * and to 0.5 when it is available. The team is saved under "TeamMembers" as a comma-separated list
 * of slot numbers: InTeam, NumberInTeam, SlotToTeamID and TeamIDToSlot parse it, while AddToTeam
 * and RemoveFromTeam rebuild it and pass it to ModifiedTeam, which writes and saves it. MoveToHome
 * sets HomePosition before anything else because HomeLocation, ShowHome and the chamber and train
 * code all read it. The looping coroutines run until stopped, and those started by name are
 * stopped by name before each restart so only one copy runs.
 */
using UnityEngine;
using System;
using System.Collections;

[System.Serializable]
public partial class Game:MonoBehaviour {
// Store:
public virtual void ShowStore() {
    Menu.Sho("Store");
    // The remove-ads button and its shadow stay hidden after any purchase and throughout the
    // tutorial.
    if(Menus.MadePurchase||Menus.IsTutorial) {
        StoreRemoveAds.enabled=false;
        StoreRemoveAdsS.enabled=false;
    } else {
        StoreRemoveAds.enabled=true;
        StoreRemoveAdsS.enabled=true;
    }
    // Shows the missing stamina, StaminaMax minus the saved "Stamina"; for example a max of 5 with
    // 3 saved shows "2".
    StoreBonusesStaminaText.text=(StaminaMax()-Saver.GetInt("Stamina")).ToString();
    // A non-empty saved value marks the pack as held, so its icon drops to alpha 0.2 and its price
    // label is hidden. The hat, tattoo and king packs below repeat this pattern.
    if(!string.IsNullOrEmpty(Saver.Get("Doubler"))) {
        var c=StoreBonusesDoubler.color;
        c.a=0.2f;
        StoreBonusesDoubler.color=c;
        StoreBonusesPrice3.enabled=false;
    } else {
        var c=StoreBonusesDoubler.color;
        c.a=0.5f;
        StoreBonusesDoubler.color=c;
        StoreBonusesPrice3.enabled=true;
    }
    if(!string.IsNullOrEmpty(Saver.Get("HatPack"))) {
        var c=StoreItemsHats.color;
        c.a=0.2f;
        StoreItemsHats.color=c;
        StoreItemsPrice2.enabled=false;
    } else {
        var c=StoreItemsHats.color;
        c.a=0.5f;
        StoreItemsHats.color=c;
        StoreItemsPrice2.enabled=true;
    }
    if(!string.IsNullOrEmpty(Saver.Get("TattooPack"))) {
        var c=StoreItemsTattoos.color;
        c.a=0.2f;
        StoreItemsTattoos.color=c;
        StoreItemsPrice1.enabled=false;
    } else {
        var c=StoreItemsTattoos.color;
        c.a=0.5f;
        StoreItemsTattoos.color=c;
        StoreItemsPrice1.enabled=true;
    }
    if(!string.IsNullOrEmpty(Saver.Get("KingPack"))) {
        var c=StoreItemsCrown.color;
        c.a=0.2f;
        StoreItemsCrown.color=c;
        StoreItemsPrice3.enabled=false;
    } else {
        var c=StoreItemsCrown.color;
        c.a=0.5f;
        StoreItemsCrown.color=c;
        StoreItemsPrice3.enabled=true;
    }
    // PrizeCounter rewrites this icon's alpha every second from prize readiness, so this
    // mode-based dimming only lasts until its next tick.
    if(Menus.GameMode!=Game.PLAY.ARCADE) {
        var c=StorePrize.color;
        c.a=0.2f;
        StorePrize.color=c;
    } else {
        var c=StorePrize.color;
        c.a=0.5f;
        StorePrize.color=c;
    }
    // When stamina is full, both the icon and the number's material fade to 0.2; otherwise the
    // number returns to full opacity.
    if(FullStamina()) {
        var c=StoreBonusesStamina.color;
        c.a=0.2f;
        StoreBonusesStamina.color=c;
        var d=StoreBonusesStaminaText.material.color;
        d.a=0.2f;
        StoreBonusesStaminaText.material.color=d;
    } else {
        var c=StoreBonusesStamina.color;
        c.a=0.5f;
        StoreBonusesStamina.color=c;
        var d=StoreBonusesStaminaText.material.color;
        d.a=1f;
        StoreBonusesStaminaText.material.color=d;
    }
    // On the Google storefront, gold and diamond products use ids ending in "managed"; other
    // storefronts use the bare ids. Items and the doubler use the same id everywhere.
    if(Menus.AndroidStorefront()==AndroidStorefronts.Google) {
        StoreBonusesPrice1.text=Menu.PurchasableItemCost("goldboxmanaged");
        StoreBonusesPrice2.text=Menu.PurchasableItemCost("gold0managed");
        StoreDiamondsPrice1.text=Menu.PurchasableItemCost("diamonds1managed");
        StoreDiamondsPrice2.text=Menu.PurchasableItemCost("diamonds2managed");
        StoreDiamondsPrice3.text=Menu.PurchasableItemCost("diamonds3managed");
        StoreDiamondsPrice4.text=Menu.PurchasableItemCost("diamonds4managed");
        StoreDiamondsPrice5.text=Menu.PurchasableItemCost("diamonds5managed");
    } else {
        StoreBonusesPrice1.text=Menu.PurchasableItemCost("goldbox");
        StoreBonusesPrice2.text=Menu.PurchasableItemCost("gold0");
        StoreDiamondsPrice1.text=Menu.PurchasableItemCost("diamonds1");
        StoreDiamondsPrice2.text=Menu.PurchasableItemCost("diamonds2");
        StoreDiamondsPrice3.text=Menu.PurchasableItemCost("diamonds3");
        StoreDiamondsPrice4.text=Menu.PurchasableItemCost("diamonds4");
        StoreDiamondsPrice5.text=Menu.PurchasableItemCost("diamonds5");
    }
    StoreItemsPrice1.text=Menu.PurchasableItemCost("tattoos");
    StoreItemsPrice2.text=Menu.PurchasableItemCost("hats");
    StoreItemsPrice3.text=Menu.PurchasableItemCost("crown");
    StoreBonusesPrice3.text=Menu.PurchasableItemCost("doubler");
}

public virtual IEnumerator PrizeCounter() {
    while(true) {
        yield return new WaitForSeconds(1);
        // Seconds elapsed since the saved "LastPrize" date, stored in Menus.TimeSinceLastPrize for
        // PrizeReady to compare.
        Menus.TimeSinceLastPrize=(float)DateTime.Now.Subtract(Saver.GetDate("LastPrize")).TotalSeconds;
        if(PrizeReady()) {
            var c=StorePrize.color;
            c.a=0.5f;
            StorePrize.color=c;
            var d=StoreBonusesPrizeText.material.color;
            d.a=1f;
            StoreBonusesPrizeText.material.color=d;
            StoreBonusesPrizeText.text=Loc.L("CLAIM");
        } else {
            // The remaining time is truncated to whole seconds and integer division does the
            // flooring; for example 3725 gives Hours 1, Minutes 2, Seconds 5, shown as "1:02:05".
            // Hours are never zero-padded.
            var TimeUntilNextPrize=(int)(Menu.TimeBetweenPrizes-Menus.TimeSinceLastPrize);
            var Hours=(int)Mathf.Floor(TimeUntilNextPrize/60/60);
            var Minutes=(int)Mathf.Floor((TimeUntilNextPrize/60)%60);
            var Seconds=TimeUntilNextPrize%60;
            var c=StorePrize.color;
            c.a=0.2f;
            StorePrize.color=c;
            var d=StoreBonusesPrizeText.material.color;
            d.a=0.5f;
            StoreBonusesPrizeText.material.color=d;
            var ExtraZeroSec=string.Empty;
            var ExtraZeroMin=string.Empty;
            if(Seconds<10) ExtraZeroSec="0";
            if(Minutes<10) ExtraZeroMin="0";
            StoreBonusesPrizeText.text=Hours+":"+ExtraZeroMin+Minutes+":"+ExtraZeroSec+Seconds;
        }
    }
}

public virtual bool PrizeReady() {
    // The comparison is strict, so at exactly TimeBetweenPrizes the prize is not yet ready.
    return Menus.TimeSinceLastPrize>Menu.TimeBetweenPrizes;
}

public virtual void UnlockCompleted(string Instance) {}

// VIEW TO RANGE
public virtual IEnumerator MoveToRange() {
    Menu.RestartMenus();
    CameraTargetDestination=new Vector3(-1f,3.5f,0f);
    CameraLookAngle(new Vector3(10,-90,0));
    while(Vector3.Distance(transform.position,CameraTargetDestination)>1) yield return null;
    CameraLookAngle(new Vector3(50,-90,0));
    // The door gun swings at 30 degrees per second until the camera is within 0.7 units.
    Audio.PlayOneShot(Door);
    var Counter=0f;
    while(Vector3.Distance(transform.position,CameraTargetDestination)>0.7f) {
        DoorGun.transform.eulerAngles=new Vector3(0,Counter,0);
        Counter+=Time.deltaTime*30;
        yield return null;
    }
    // Loading starts once the camera is close, and the door keeps turning forever afterwards until
    // the coroutine is stopped or its object is destroyed.
    StartCoroutine(Menu.LoadGame(Menus.NextMode));
    while(true) {
        DoorGun.transform.eulerAngles=new Vector3(0,Counter,0);
        Counter+=Time.deltaTime*30;
        yield return null;
    }
}

/// <summary>
///  View monster in its own home
/// </summary>
/// <param name="Slot">Home to show</param>
public virtual IEnumerator MoveToHome(int Slot) {
    Menu.RestartMenus();
    // Waits for the fade to reach 0.5, then starts fading back to 0 without waiting, so the jump
    // below happens while the screen is dimmed.
    yield return Menu.StartCoroutine("Fade", 0.5f);
    Menu.StartCoroutine("Fade", 0);
    // HomePosition has to be set first because HomeLocation, ShowHome and ShowTicker's callers
    // depend on it.
    HomePosition=Slot;
    HomeAllowDoorOpen=true;
    // The camera jumps to the home's x and y at z -3.8, then eases toward the home at z 1.4 using
    // CameraMoveFactor 2.5.
    transform.position=new Vector3(HomeLocation().x,HomeLocation().y,-3.8f);
    CameraLookAngle(new Vector3(1.5f,0,0));
    CameraTargetDestination=HomeLocation();
    ShowHome();
    ShowTicker(0);
    CameraTargetDestination=HomeLocation();
    CameraMoveFactor=2.5f;
    // Restarting by name guarantees a single running HomeCounter for the new slot.
    StopCoroutine("HomeCounter");
    StartCoroutine("HomeCounter");
}

public virtual Vector3 HomeLocation() {
    // Homes are spaced 5 units apart along x, starting at 20.5; slot 2 is at x 30.5.
    return new Vector3(20.5f+5*HomePosition,3.2f,1.4f);
}

public virtual Vector3 ChamberLocation() {
    // The chamber shares its home's x and y but sits deeper, at z 12.
    return new Vector3(HomeLocation().x,HomeLocation().y,12);
}

public virtual void ShowHome() {
    CameraSwayFactor=0.2f;
    HomeMenu.SetActive(true);
    // Doors at or above NumberOfFreeDoors stay locked until "UnlockDoor"+slot is saved as true.
    // Free slot 3 unlocks at player level 8, and the other free doors are left unchanged.
    if(HomePosition>NumberOfFreeDoors-1) {
        if(Saver.GetBoolean("UnlockDoor"+HomePosition)) {
            DoorLocks[HomePosition].SetActive(false);
            DoorNumbers[HomePosition].SetActive(true);
        } else {
            DoorLocks[HomePosition].SetActive(true);
            DoorNumbers[HomePosition].SetActive(false);
        }
    } else if(HomePosition==3) {
        if(Menu.Level()>=8) {
            DoorLocks[HomePosition].SetActive(false);
            DoorNumbers[HomePosition].SetActive(true);
        } else {
            DoorLocks[HomePosition].SetActive(true);
            DoorNumbers[HomePosition].SetActive(false);
        }
    }
    if(UsingSaveSlot(HomePosition)) {
        // With fewer than two slots in use the team toggle is hidden, since a team choice only
        // matters when there are alternatives.
        if(SaveSlotsBeingUsed()<2) {
            Team.SetActive(false);
        } else {
            if(Saver.GetBoolean("EggHatched"+HomePosition)) {
                Team.SetActive(true);
                // The toggle is dimmed when this monster is in a team of fewer than two, that is,
                // when it is the last member.
                if(NumberInTeam()<2&&InTeam(HomePosition)) {
                    var c=TeamBox.color;
                    c.a=0.25f;
                    TeamBox.color=c;
                    var d=TeamText.material.color;
                    d.a=0.25f;
                    TeamText.material.color=d;
                    var f=TeamCheck.color;
                    f.a=0.08f;
                    TeamCheck.color=f;
                } else {
                    var c=TeamBox.color;
                    c.a=0.5f;
                    TeamBox.color=c;
                    var d=TeamText.material.color;
                    d.a=1f;
                    TeamText.material.color=d;
                    var f=TeamCheck.color;
                    f.a=0.5f;
                    TeamCheck.color=f;
                }
                if(InTeam(HomePosition)) {
                    TeamCheck.gameObject.SetActive(true);
                } else {
                    TeamCheck.gameObject.SetActive(false);
                }
            }
        }
        StatsMenu.SetActive(true);
        StatsName.text=Saver.Get("SlotName"+HomePosition);
        StatsLevel.text=MonsterLevel(HomePosition).ToString();
        if(MonsterReadyToLevel(HomePosition)) {
            StatsLevelUpCost.text="0";
            {var b=StatsLevelFill.pixelInset;b.width=343*Settings.Scale;StatsLevelFill.pixelInset=b;}
            StatsLevelUpCost.fontSize=(int)(11*Settings.Scale);
        } else {
            {var b=StatsLevelFill.pixelInset;b.width=MonsterExperienceProgress(HomePosition)*343*Settings.Scale;StatsLevelFill.pixelInset=b;}
            // The cost is the XP still needed times 1.8, rounded; for example 60 XP costs 108.
            // Costs of 100–199 drop to font size 10, and costs above 199 drop to size 9, so that
            // three digits fit.
            var UpgradeCost=(int)Mathf.Round(MonsterExperienceToNextLevelFromWhereYouAre(HomePosition)*1.8f);
            StatsLevelUpCost.text=UpgradeCost.ToString();
            if(UpgradeCost>199) {
                StatsLevelUpCost.fontSize=(int)(9*Settings.Scale);
            } else if(UpgradeCost>99) {
                StatsLevelUpCost.fontSize=(int)(10*Settings.Scale);
            } else {
                StatsLevelUpCost.fontSize=(int)(11*Settings.Scale);
            }
        }
        StatsHealth.text=GetHealth(HomePosition).ToString();
        StatsAttack.text=GetAttack(HomePosition).ToString();
        StatsDefense.text=GetDefense(HomePosition).ToString();
        StatsIcon.texture=SetsIcons[GetSet(HomePosition)]; 
        StatsBox.color=SetToGUITextureColor(GetSet(HomePosition));
        StatsHappinessIcon.texture=HappinessIcons[GetHappinessIndex(HomePosition)];
        {var b=StatsHappinessFill.pixelInset;b.width=GetHappiness(HomePosition)*203*Settings.Scale;StatsHappinessFill.pixelInset=b;}
        StatsHappinessFill.color=HappinessColors[GetHappinessIndex(HomePosition)];    
    } else {
        Team.SetActive(false);
        StatsMenu.SetActive(false);        
    }
    // Any running flash is stopped and the button reset before choosing again: it flashes when
    // ready, otherwise it is reset again one frame later.
    StopCoroutine("FlashLevelUp");
    StatsLevelUp.color=new Color(0.5f,0.5f,0.5f,0.5f);
    {var c=StatsLevelUpCost.color;c.a=1f;StatsLevelUpCost.color=c;}
    if(MonsterReadyToLevel(HomePosition)) StartCoroutine("FlashLevelUp"); else StartCoroutine(MakeSureLevelUpButtonNotDarkAfterPress());
}

public virtual bool MonsterReadyToLevel(int Slot) {
    // Ready only when the XP is exactly one below the next level's threshold; any other value,
    // including higher ones, reads as not ready.
    return GetMonsterXP(Slot)==(MonsterExperienceAtLevel(MonsterLevel(Slot)+1)-1);
}

public virtual IEnumerator MakeSureLevelUpButtonNotDarkAfterPress() {
    // Waits one frame so this reset lands after the rest of the current frame's updates.
    yield return null;
    StatsLevelUp.color=new Color(0.5f,0.5f,0.5f,0.5f);
    {var c=StatsLevelUpCost.color;c.a=1f;StatsLevelUpCost.color=c;}
}

public virtual IEnumerator FlashLevelUp() {
    while(true) {
        // Alternates between full and 0.2 brightness every 0.3 seconds, a 0.6 second cycle, until
        // stopped by name.
        var Alpha=1.0f;
        StatsLevelUp.color=new Color(Alpha*0.5f,Alpha*0.5f,Alpha*0.5f,0.5f);
        {var c=StatsLevelUpCost.color;c.a=Alpha;StatsLevelUpCost.color=c;}
        yield return new WaitForSeconds(0.3f);
        Alpha=0.2f;
        StatsLevelUp.color=new Color(Alpha*0.5f,Alpha*0.5f,Alpha*0.5f,0.5f);
        {var c=StatsLevelUpCost.color;c.a=Alpha;StatsLevelUpCost.color=c;}
        yield return new WaitForSeconds(0.3f);
    }
}

public virtual bool InTeam(int Slot) {
    // An empty string means no team. Otherwise the value is something like "2,0,4", and int.Parse
    // throws on any non-numeric entry.
    if(Saver.Get("TeamMembers")==string.Empty) {
        return false;
    } else {
        foreach(var i in Saver.Get("TeamMembers").Split(',')) {
            if(int.Parse(i)==Slot) {
                return true;
            }
        }
        return false;
    }
}

public virtual int NumberInTeam() {
    var TeamMembers=Saver.Get("TeamMembers");
    if(TeamMembers==string.Empty) {
        return 0;
    } else {
        // The count is the number of comma-separated fields, duplicates included.
        var Members=Saver.Get("TeamMembers").Split(',');
        return Members.Length;
    }
}

public virtual int SlotToTeamID(int Slot) {
    var Members=Saver.Get("TeamMembers").Split(',');
    // Splitting an empty string yields one empty entry, so it is swapped for an empty array to
    // avoid int.Parse("").
    if(Saver.Get("TeamMembers")==string.Empty) Members=new string[0];
    for(var i=0;i<Members.Length;i++) {
        if(int.Parse(Members[i])==Slot) {
            return i;
        }
    }
    return -1;
}

public virtual int TeamIDToSlot(int ID) {
    var Members=Saver.Get("TeamMembers").Split(',');
    // ID is a position in the list; an ID past the end throws IndexOutOfRangeException.
    return int.Parse(Members[ID]);
}

public virtual void RemoveFromTeam(int Slot) {
    var Members=Saver.Get("TeamMembers").Split(',');
    var NewList=string.Empty;
    // Keeps every entry not equal to Slot, in order; for example removing 0 from "2,0,4" gives
    // "2,4".
    for(var i=0;i<Members.Length;i++) {
        if(int.Parse(Members[i])!=Slot) {
            if(NewList!=string.Empty) NewList+=",";
            NewList+=Members[i];
        }
    }
    ModifiedTeam(NewList);
}

public virtual void AddToTeam(int Slot) {
    var Members=Saver.Get("TeamMembers").Split(',');
    var NewList=string.Empty;
    if(Saver.Get("TeamMembers")==string.Empty) Members=new string[0];
    // The new slot goes first, followed by at most TeamSize-1 existing members, so the tail is
    // dropped; with TeamSize 3, adding 5 to "2,0,4" gives "5,2,0".
    NewList+=Slot;
    for(var i=0;i<TeamSize-1&&i<Members.Length;i++) NewList+=","+Members[i];
    ModifiedTeam(NewList);
}

public virtual void ModifiedTeam(string NewList) {
    // The new list is written first, then read back through Saver for the loop below.
    Saver.Set("TeamMembers",NewList);
    var Members=Saver.Get("TeamMembers").Split(',');
    if(Saver.Get("TeamMembers")==string.Empty) Members=new string[0];
    var High=0;
    var HighTeamID=0;
    for(var i=0;i<Members.Length;i++) {
        if(GetAttack(TeamIDToSlot(i))>High) {
            High=GetAttack(TeamIDToSlot(i));
            HighTeamID=i;
        }
    }
    // Persists the new team immediately.
    Saver.Save();
}

public virtual float LevelToScale(int Level) {
    // Scale grows by 1.2 per level from 6.4 and is capped at 19.5; level 5 gives 12.4, and level
    // 11 would give 19.6 but is clamped.
    return Mathf.Clamp(Level*1.2f+6.4f,0,19.5f);
}

/// <summary>
///  Chamber: entering
/// </summary>
public virtual IEnumerator ChamberEnter() {
    // Poop creation stays off and EnteringChamber stays true for the whole animation; ChamberExit
    // is stopped so the two animations cannot both move the door.
    AllowPoopCreation=false;
    EnteringChamber=true;
    StopCoroutine("ChamberExit");
    var Turn=DoorHandleShadows[HomePosition].transform.localEulerAngles.x;
    DoorSource.PlayOneShot(DoorOpen,0.9f);
    // The handle turns at 400 degrees per second from its shadow's current angle. The clamp lands
    // exactly on 270, and the 269.9 test then ends the loop.
    while(Turn<269.9f) {
        Turn=Mathf.Clamp(Turn+Time.deltaTime*400,0,270);
        DoorHandles[HomePosition].transform.localEulerAngles=new Vector3(-Turn,0,0);
        DoorHandleShadows[HomePosition].transform.localEulerAngles=new Vector3(Turn,180,90);
        yield return null;
    }
    // The chamber is moved to this home's x before it is shown.
    Chamber.transform.position=new Vector3(HomeLocation().x,Chamber.transform.position.y,Chamber.transform.position.z);
    ShowChamber();
    // The camera moves slowly while the door swings and returns to its normal 2.5 factor
    // afterwards.
    CameraMoveFactor=0.1f;
    var Rot=Doors[HomePosition].transform.eulerAngles.y;
    while(Rot<160) {
        // Lerp only approaches 180, so the loop stops once the door passes 160.
        Rot=Mathf.Lerp(Rot,180,Time.deltaTime*2.5f);
        Doors[HomePosition].transform.eulerAngles=new Vector3(0,Rot,0);
        yield return null;
    }
    CameraMoveFactor=2.5f;
    EnteringChamber=false;
}

public virtual void ShowChamber() {
    StopCoroutine("ShowChamberExecute");
    StartCoroutine("ShowChamberExecute");
}

public virtual void UpdateEggHatchTime() {
    // Time left is EggHatchTime minus the seconds since the saved "SlotDate"+slot, minus
    // ChamberEggAdvance, clamped at 0; for example 125 shows as "2:05", and minutes are never
    // padded.
    var TimeLeft=Mathf.Clamp((int)(EggHatchTime-DateTime.Now.Subtract(Saver.GetDate("SlotDate"+HomePosition)).TotalSeconds-ChamberEggAdvance),0,999999999);
    var Min=TimeLeft/60;
    var Sec=TimeLeft%60;
    var ExtraZero=Sec.ToString();
    if(Sec<10) ExtraZero="0"+Sec.ToString();
    EggText.text=Min+":"+ExtraZero;
}

public virtual void ActivateEgg() {
    // The egg texture is chosen by the monster's set index, the same index used for the stats
    // icon.
    Egg.gameObject.renderer.sharedMaterial.mainTexture=EggTextures[GetSet(HomePosition)];
    Egg.gameObject.SetActive(true);
    StopCoroutine("MoveEgg");
    StartCoroutine("MoveEgg");
}

public virtual IEnumerator TutorialFlashEgg() {
    yield break;
}

public virtual void ShowTrain() {
    ShowTicker(1);
    // TrainLastPieces is reset to one zeroed entry per train type each time the menu opens.
    TrainLastPieces=new int[TrainTypes.Length];
    TrainMenu.SetActive(true);
    for(var i=0;i<TrainTypes.Length;i++) if(TrainItems[i]!=null) {
        TrainItems[i].gameObject.SetActive(true);
        // Each present slot shows the inventory icon of its type's first piece.
        TrainItems[i].texture=TrainTypes[i].Pieces[0].InventoryGUI;
    } else TrainItems[i]?.gameObject.SetActive(false);
    // A sick monster makes item 7 flash, the entry whose tooltip is about medicine.
    if(GetSickness(HomePosition)) {
        StopCoroutine("FlashSyringe");
        StartCoroutine("FlashSyringe");
    }
    StartCoroutine(SwitchTrain(-1,0));
    TrainExtensions.SetActive(false);
    TrainCoin.enabled=false;
    TrainCost.enabled=false;
    TrainCostS.enabled=false;
    TrainExtensionReveal.enabled=false;
    HappinessMenu.SetActive(true);
    HappinessMiniMenu.SetActive(false);
    StartCoroutine(UpdateHappiness(true));
}

public virtual IEnumerator FlashSyringe() {
    while(true) {
        {
            // Blinks between alpha 0.1 and 0.5 every 0.15 seconds until stopped by name.
            var c=TrainItems[7].color;
            c.a=0.1f;
            TrainItems[7].color=c;
        }
        yield return new WaitForSeconds(0.15f);
        {
            var c=TrainItems[7].color;
            c.a=0.5f;
            TrainItems[7].color=c;
        }
        yield return new WaitForSeconds(0.15f);
    }
}

public virtual void TrainingTooltip() {
    // The popup is chosen by LastTrainingItem from 0 to 8; any other value shows nothing but is
    // still recorded below.
    if(LastTrainingItem==0) Menu.Popup("Meal time!","Tap anywhere to toss a tasty treat for your monster!");
    else if(LastTrainingItem==1) Menu.Popup("Someone's thirsty!","Tap anywhere to toss a refreshing beverage for your monster!");
    else if(LastTrainingItem==2) Menu.Popup("Play Fetch!","Toss the ball, then play fetch by tapping or swiping at it. Keep the ball airborne for a special surprise!");
    else if(LastTrainingItem==3) Menu.Popup("Pet your monster!","Pat, rub, and caress your monster to let it know you care!");
    else if(LastTrainingItem==4) Menu.Popup("Rock, Paper, Scissors!","Challenge your monster to an RPS duel. It likes when you win!");
    else if(LastTrainingItem==5) Menu.Popup("Slots!","Try your luck on the slot machine. Prizes include gold and happiness!");
    else if(LastTrainingItem==6) Menu.Popup("ZZZZZZZZ!","Your monster is exhausted. Give it some rest!");
    else if(LastTrainingItem==7) Menu.Popup("Oh no!","If you neglect your monster it can become sick. Give it some medicine...for its health!");
    else if(LastTrainingItem==8) Menu.Popup("Uh oh...","Pinch with two fingers to pick up poop!");
    // Marks this item's tooltip as seen under "TrainingTooltip"+index and saves at once.
    Saver.Set("TrainingTooltip"+LastTrainingItem,true);
    Saver.Save();
}
}
