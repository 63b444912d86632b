/*
 * Tests online play: a quick match and its rematch, giving up and failing to connect, teams
 * rebuilt from a match prefix, invites, and the rematch states after a game. Open writes a save
 * with the given rank and a team of two monsters carrying the given attack upgrade, restarts,
 * seeds UnityEngine.Random with 1 and goes to the play menu. The connection check goes through the
 * proxy on Play.CheckPort.
 */
using System.Linq;
using Xunit;

// Online matches; the connection check goes to the proxy that Play starts.
public class OnlineTests
{
	// That rank, stamina 10, a team of two, on the play menu.
	static Game Open(int Level, int Upgrade = 0)
	{
		Play.Start();
		Saver.Set("LaunchedBefore", true); Saver.Set("level", Level); Saver.Set("Stamina", 10); Saver.Set("TeamMembers", "0,1");
		for (int i = 0; i < 2; i++) { Saver.Set("SlotName" + i, "Mon" + i); Saver.Set("SlotSet" + i, 3 * i); Saver.Set("SlotXP" + i, 300 * i); Saver.Set("SlotAttackUpgrade" + i, Upgrade); }
		Saver.Save();
		var G = Play.Start(false);
		// Seeded after the start, so the matchmaking that follows makes the same choices on each
		// run.
		UnityEngine.Random.InitState(1);
		Play.Run("tap LogoImage", "tap MainBattle");
		return G;
	}

	[Fact]
	public void QuickMatchAndRematch()
	{
		// An upgrade of 5000 lets two elemental attacks end the match.
		var G = Open(4, 5000);
		Assert.Contains("LoadingMatchText active=true text=\"0/", Play.Run("tap PlayOnline", "show LoadingMatchText"));
		var Name = Play.Run("wait 12", "show VersusName");
		Assert.Matches("active=true text=\"\\w+\"", Name);
		// An online match costs 2 stamina: 10 becomes 8.
		Assert.Equal("Stamina=8\n", Play.Run("saved Stamina"));
		Assert.Equal(2, G.MonstersOpp.Length);
		Play.Run("tap BattleElementalAttack0", "tap BattleElementalAttack0", "tap PostGameExit");
		Assert.Equal("totalOnlineWins=1\n", Play.Run("saved totalOnlineWins"));
		Play.Run("tap GameOverContinue", "wait 4");
		Assert.True(G.IsRematch && G.AllowAttack);
		// The rematch meets the same opponent and takes no more stamina.
		Assert.Equal(Name + "Stamina=8\n", Play.Run("show VersusName", "saved Stamina"));
	}

	[Fact]
	public void NoAnswerOrLowRank()
	{
		Open(4);
		Play.Run("tap PlayOnline", "tap EXIT", "wait 12");
		// Leaving the search returns to game mode 0.
		Assert.Equal(0, Menus.GameMode);
		// With the checker stopped, the connection check fails; finally restarts it on CheckPort
		// so later tests can connect.
		Host.Checker.Stop();
		try { Assert.Contains("POPUP Matchmaking Failed", Play.Run("tap PlayOnline", "wait 6")); }
		finally { Host.Check(Play.CheckPort); }
		// A failed search takes no stamina.
		Assert.Equal("Stamina=10\n", Play.Run("saved Stamina"));
		Open(3);
		// Rank 3 is too low for online play.
		Assert.Contains("POPUP Insufficient Rank", Play.Run("tap PlayOnline"));
	}

	/// <summary>
	/// Joins each monster's fields into one string, so two teams compare field by field.
	/// </summary>
	static string T(BattleMonster M) => string.Join("|", M.Name, M.Level, M.Set, M.MaxHealth, M.Data, M.Attack, M.Defense, M.Speed);

	[Fact]
	public void PrefixGivesTheSameTeam()
	{
		var G = Open(4, 7);
		G.MatchPrefixGenerate();
		G.StartCoroutine(G.Menu.GameCenterMatchmakerFoundMatch(Menus.MatchPrefix));
		Play.Run("wait 1");
		Assert.False(Menus.IsSim);
		// The prefix made from your team rebuilds the same team for the opponent, in a match that
		// is not simulated.
		Assert.Equal(G.MonstersYou.Select(T), G.MonstersOpp.Select(T));
		Assert.Equal("Stamina=8\n", Play.Run("saved Stamina"));
	}

	[Fact]
	public void SignedInInvitesWithTheTeam()
	{
		var G = Open(4);
		GameServices.SignedIn = true;
		var Shown = Play.Run("tap PlayOnline", "show MatchInvite", "tap MatchInvite");
		G.MatchPrefixGenerate();
		Assert.Contains("MatchInvite active=true", Shown);
		// The invite carries the team size 2 and the match prefix, which MatchPrefixGenerate makes
		// the same again.
		Assert.Contains("INVITE 2 " + Menus.MatchPrefix + "\n", Shown);
	}

	[Fact]
	public void RematchStates()
	{
		var G = Open(4);
		Play.Run("tap PlayOnline", "wait 12");
		G.StartCoroutine(G.GameOver());
		// It asked first: continuing starts at once.
		G.OpponentRematchRequested("true");
		Assert.Equal(1, G.GameOverRematchState);
		Play.Run("tap GameOverContinue");
		// The opponent asked first, so continuing starts the rematch at once and resets the
		// rematch state.
		Assert.True(G.IsRematch && G.GameOverRematchState == 0 && !G.YouRequestedRematch);
		// Lost, asking first: the rematch costs the one gem, then there is none.
		Saver.Set("Gems", 1);
		var Shown = string.Empty;
		for (int i = 0; i < 2; i++)
		{
			foreach (var M in G.MonstersYou) M.Health = 0;
			G.StartCoroutine(G.GameOver());
			Shown += Play.Run("tap GameOverContinue", "wait 4", "saved Gems");
		}
		// The first lost rematch spends the one gem; the second finds none and shows the popup.
		Assert.Contains("Gems=0\nPOPUP Not Enough Diamonds", Shown);
		// Lost and it left: giving up asks nothing.
		foreach (var M in G.MonstersYou) M.Health = 0;
		G.StartCoroutine(G.GameOver());
		G.OpponentRematchRequested("false");
		Play.Run("tap GameOverContinue");
		Assert.False(G.YouRequestedRematch);
		// The opponent left, so giving up asks nothing and returns to game mode 0.
		Assert.DoesNotContain("POPUP", Play.Run("tap GameOverGiveUp"));
		Assert.Equal(0, Menus.GameMode);
		// A real opponent is asked.
		Menus.IsSim = false;
		G.StartCoroutine(G.RematchRequested());
		// A real opponent, unlike a simulated one, is sent the rematch request.
		Assert.Equal("Camera OpponentRematchRequested true", GameServices.Sent.Last());
	}
}
