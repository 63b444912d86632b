using UnityEngine;
using System;
using System.Collections;

public partial class Game : MonoBehaviour
{
	public int OnlineStaminaCost = 2;
	public GUIText VersusName;
	public GameObject Stadium;
	public bool IsRematch;
	public bool YouRequestedRematch;
	public int GameOverRematchState;

	public virtual IEnumerator MoveToOnline() { yield break; }
	public virtual IEnumerator RematchRequested() { yield break; }
}
