using UnityEngine;
using System;
using System.Collections;

public partial class Game : MonoBehaviour
{
	public int SeenAppsVersion = 1;
	public GUITexture MainMoreBadge;

	public virtual IEnumerator FlashMoreAppsBadge() { yield break; }
	public virtual IEnumerator MoveToFeature() { yield break; }
	public virtual void ShowSettings() { }
	public virtual IEnumerator FarmEquip(int Item) { yield break; }
}
