using UnityEngine;
using System.Collections;

public partial class Game : MonoBehaviour
{
	public int SeenAppsVersion = 1;
	public GUITexture MainMoreBadge;

	// The friend code is made once, on the first start, and kept.
	public virtual void Awake()
	{
		if (Saver.Get("code") != string.Empty) return;
		Saver.Set("code", Random.Range(0x100000, 0x1000000).ToString("X"));
		Saver.Save();
	}

	// Blinks until MainMore stops it.
	public virtual IEnumerator FlashMoreAppsBadge()
	{
		MainMoreBadge.enabled = true;
		for (var a = 1f; ; a = 1.2f - a)
		{
			var c = MainMoreBadge.color;
			c.a = a;
			MainMoreBadge.color = c;
			yield return new WaitForSeconds(0.5f);
		}
	}

	public virtual IEnumerator MoveToFeature()
	{
		IsMainMenu = false;
		Menu.RestartMenus();
		CameraTargetDestination = new Vector3(6f, 3.5f, 0f);
		CameraLookAngle(new Vector3(10, 90, 0));
		while (Vector3.Distance(transform.position, CameraTargetDestination) > 1) yield return null;
		Menu.Sho("Feature");
	}

	public virtual void ShowSettings()
	{
		Menu.Sho("Settings");
		Menu.Get("SettingsName").guiText.text = Saver.Get("PlayerName");
	}

	// Menus.Login's keyboard writes SettingsName; the name is saved once it closes.
	public virtual IEnumerator SaveName()
	{
		while (TouchScreenKeyboard.visible) yield return null;
		Saver.Set("PlayerName", Menu.Get("SettingsName").guiText.text);
		Saver.Save();
	}

	// No ads in the pro edition's setting or once anything was bought.
	public virtual bool AdsAllowed()
	{
		if (Saver.Get("AdsEnabled") == "False" || Menus.MadePurchase) return false;
		foreach (var K in new[] { "Doubler", "KingPack", "HatPack", "TattooPack" }) if (Saver.Get(K) != string.Empty) return false;
		return true;
	}

	// Item 0 is the seed, 1 the gun. No screen of this version leads to the farm.
	public virtual IEnumerator FarmEquip(int Item)
	{
		Saver.Set("FarmEquipped", Item);
		Saver.Save();
		yield break;
	}
}
