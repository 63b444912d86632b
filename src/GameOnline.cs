using UnityEngine;
using System.Collections;
using System.Text.RegularExpressions;

public partial class Game : MonoBehaviour
{
	public int OnlineStaminaCost = 2;
	public GUIText VersusName;
	public GameObject Stadium;
	public bool IsRematch;
	public bool YouRequestedRematch;
	public int GameOverRematchState;

	// A simulated opponent gets a team as large as yours, each near your monster's level; a real one's came with its MatchPrefix.
	public virtual IEnumerator MoveToOnline()
	{
		transform.position = CameraTargetDestination = new Vector3(0, 2, -4);
		GameOverRematchState = 0;
		VersusName.text = Menus.OpponentName;
		VersusName.gameObject.SetActive(true);
		GenerateMonstersYou();
		if (Menus.IsSim && !IsRematch)
		{
			MonstersOpp = new BattleMonster[MonstersYou.Length];
			for (int i = 0; i < MonstersOpp.Length; i++)
			{
				var M = MonstersOpp[i] = new BattleMonster();
				var D = Regex.Split(ChooseString(Initial.MonsterData, "MonsterData", "~", MonsterDataNumberToAttemptReplace, true), ",,,");
				M.Name = D[0];
				M.Data = D[1];
				M.Set = Random.Range(0, 6);
				M.Level = Mathf.Max(1, MonstersYou[i].Level + Random.Range(-1, 2));
				M.MaxHealth = CalculateOriginalHealth(M.Set, M.Level);
				M.Attack = CalculateOriginalAttack(M.Set, M.Level);
				M.Defense = CalculateOriginalDefense(M.Set, M.Level);
			}
		}
		foreach (var M in MonstersOpp) M.Health = M.MaxHealth;
		yield return StartCoroutine(DeployMonster(true, 0));
		yield return StartCoroutine(DeployMonster(false, 0));
	}

	// Asks the opponent; a simulated one says yes after a moment.
	public virtual IEnumerator RematchRequested()
	{
		YouRequestedRematch = true;
		if (!Menus.IsSim) Menus.GameCenterSend("Camera", "OpponentRematchRequested", "true", true);
		else
		{
			yield return new WaitForSeconds(Random.Range(1f, 3f));
			OpponentRematchRequested("true");
		}
	}

	// The opponent's answer (a real one's arrives through the game services); with no monster left the rematch costs a gem.
	public virtual void OpponentRematchRequested(string Answer)
	{
		if (Answer != "true") GameOverRematchState = -1;
		else if (!YouRequestedRematch) GameOverRematchState = 1;
		else
		{
			if (!MoreMonstersAvailable(MonstersYou)) AddGems(-1);
			StartCoroutine(Menus.IsSim ? Menu.LoadGame(2) : Menu.GameCenterMatchmakerFoundMatch(string.Empty));
		}
	}
}
