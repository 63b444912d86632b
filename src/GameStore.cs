/*
 * Holds the store screen's textures and the unlock dialog. ShowUnlock records which saved flag to
 * set and which currency to charge, prices the entry from App.Unlocks and opens the dialog with
 * the ticker shown. CompleteUnlock later writes that flag and redraws the home screen if it is
 * open. FlashStaminaStore blinks the stamina tile until it is stopped.
 */
using UnityEngine;
using System;
using System.Collections;

public partial class Game : MonoBehaviour
{
	public static class PLAY
	{
		public const int ARCADE = 0;
	}

	public GUITexture StoreRemoveAds;
	public GUITexture StoreRemoveAdsS;
	public GUITexture StoreBonusesStamina;
	public GUIText StoreBonusesStaminaText;
	public GUITexture StoreBonusesDoubler;
	public GUIText StoreBonusesPrice1;
	public GUIText StoreBonusesPrice2;
	public GUIText StoreBonusesPrice3;
	public GUIText StoreBonusesPrizeText;
	public GUITexture StoreItemsHats;
	public GUITexture StoreItemsTattoos;
	public GUITexture StoreItemsCrown;
	public GUIText StoreItemsPrice1;
	public GUIText StoreItemsPrice2;
	public GUIText StoreItemsPrice3;
	public GUIText StoreDiamondsPrice1;
	public GUIText StoreDiamondsPrice2;
	public GUIText StoreDiamondsPrice3;
	public GUIText StoreDiamondsPrice4;
	public GUIText StoreDiamondsPrice5;
	public GUITexture StorePrize;

	public GameObject Unlock;
	public GUIText UnlockCost;
	/// <summary>
	/// 1 if the currency ticker was already showing before the dialog opened, otherwise 0.
	/// </summary>
	public int UnlockTickerPreviousState;
	public int CurrentUnlockableCurrency;
	// The saved flag that CompleteUnlock sets.
	public string UnlockKey = string.Empty;

	public virtual IEnumerator FlashStaminaStore()
	{
		// Each cycle lasts half a second, switching between full alpha and 0.2.
		while (true)
		{
			StaminaTileAlpha(1);
			yield return new WaitForSeconds(0.25f);
			StaminaTileAlpha(0.2f);
			yield return new WaitForSeconds(0.25f);
		}
	}
	void StaminaTileAlpha(float Alpha)
	{
		var c = StoreBonusesStamina.color;
		c.a = Alpha;
		StoreBonusesStamina.color = c;
	}

	public virtual void CompleteUnlock()
	{
		// Uses the key left by the most recent ShowUnlock.
		Saver.Set(UnlockKey, true);
		Saver.Save();
		if (HomeMenu.activeSelf) ShowHome();
	}

	// Opens the unlock dialog for the App.Unlocks entry Name, in gold (Currency 0) or gems.
	public virtual void ShowUnlock(string Key, string Name, int Currency)
	{
		UnlockKey = Key;
		CurrentUnlockableCurrency = Currency;
		// With gems, 1000 gold becomes 20 gems. A price under 50, such as 30, divides to 0 and is
		// raised to 1.
		var Price = Array.Find(App.Unlocks, U => U.Name == Name).Value;
		// A gem is worth 50 gold.
		if (Currency != 0) Price = Mathf.Max(1, Price / 50);
		// UnlockYes negates the label back into the price.
		UnlockCost.text = (-Price).ToString();
		// Recorded before ShowTicker turns the ticker on.
		UnlockTickerPreviousState = TickerCurrency.activeSelf ? 1 : 0;
		ShowTicker(0);
		Unlock.SetActive(true);
		Menu.Sho("Unlock");
	}
}
