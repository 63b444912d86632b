using UnityEngine;
using System;
using System.Collections;

public partial class Game : MonoBehaviour
{
	public bool IsCrew;
	public int CurrentStage = 1;
	public int MonstersInCrewDungeon = 5;
	public bool AllowServerContact;
	public bool AllowCrewCheck;
	public bool CurrentlyContactingServer;
	public GameObject CrewMenu;
	public GUITexture CrewArrowLeft;
	public GUITexture CrewArrowRight;
	public GameObject CreateCrewMenu;
	public GUIText CreateCrewName;
	public GUIText CreateCrewError;
	public GameObject JoinCrewMenu;
	public GUIText JoinCrewName;
	public GUIText JoinCrewError;
	public GameObject KickCrewMenu;
	public GUIText[] KickCrewButtonTexts = new GUIText[5];

	public virtual IEnumerator ShowCrew(int Stage) { yield break; }
	public virtual IEnumerator CreateCrew() { yield break; }
	public virtual IEnumerator JoinCrew() { yield break; }
	public virtual IEnumerator KickCrew(string Member) { yield break; }
	public virtual void ShowKickCrew() { }
	public virtual void LeaveCrew() { }
	public virtual int OtherCrewMembers() { return 0; }
	public virtual int LowestCrewProgress() { return 0; }
	public virtual int MembersRequiredForStage(int Stage) { return 1; }
	// Records a won clan stage on the server.
	public virtual IEnumerator RecordCrewProgress() { yield break; }
}
