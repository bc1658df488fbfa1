/*
 * Tests sending a score: a ManagerButtons object with a Text for the ranking and a ConnectionScore
 * whose OnSucces counts calls and whose OnFail keeps the last error, with WWW_SERVER pointing at a
 * local server. Each Send writes a name and score into the shared DataManager.savedGames, calls
 * SendData and advances the engine one step; the tests then check the token, position, ranking
 * text and callbacks.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScoreTests : IDisposable
{
	private readonly StandInServer server = new StandInServer();
	private readonly ConnectionScore connection;
	private readonly Text bestScores;
	private int successes;
	private string failure;

	public ScoreTests()
	{
		Engine.Reset();
		Environment.SetEnvironmentVariable("WWW_SERVER", server.url);
		GameObject buttons = new GameObject("ManagerButtons");
		bestScores = buttons.AddComponent<Text>();
		buttons.AddComponent<ManagerButtons>().bestScores = bestScores;
		connection = new GameObject("ConnectionScore").AddComponent<ConnectionScore>();
		connection.OnSucces = () => successes++;
		connection.OnFail = error => failure = error;
		DataManager.savedGames = new SavedGame();
	}

	public void Dispose()
	{
		server.Dispose();
	}

	private void Send(string name, int score)
	{
		DataManager.savedGames.NAME = name;
		DataManager.savedGames.score = score;
		connection.SendData();
		// The assertions right after each Send expect the reply to be handled within this single
		// step.
		Engine.Step();
	}

	[Fact]
	public void ASentScoreGetsATokenKeptAfterwardsAPositionAndTheRankingShown()
	{
		Send("Rival", 500);
		// A fresh saved game makes Ana a new player with her own token instead of reusing Rival's.
		DataManager.savedGames = new SavedGame();
		Send("Ana", 120);
		string token = DataManager.savedGames.TOKEN;
		Assert.NotEqual(string.Empty, token);
		// Ana's 120 is below Rival's 500, so she ranks second.
		Assert.Equal(2, DataManager.savedGames.position);
		Send("Ana", 900);
		// Sending again with the kept token updates the same entry: 900 now ranks first.
		Assert.Equal(token, DataManager.savedGames.TOKEN);
		Assert.Equal(1, DataManager.savedGames.position);
		Assert.Equal(new[] { "Ana@900", "Rival@500" }, ConnectionScore.scores);
		Assert.Equal("Ana 900\nRival 500\n", bestScores.text);
		Assert.Equal(3, successes);
	}

	[Theory]
	[InlineData("", 120)]
	[InlineData("Ana", 0)]
	public void NothingIsSentWithoutANameOrAScore(string name, int score)
	{
		Send(name, score);
		Assert.Equal(0, successes);
		Assert.Null(failure);
		Assert.Equal(string.Empty, DataManager.savedGames.TOKEN);
	}

	[Fact]
	public void ANetworkErrorCallsOnFailWithAnEmptyMessage()
	{
		// With the server gone the request fails, and OnFail receives an empty string rather than
		// the null left when nothing is sent.
		server.Dispose();
		Send("Ana", 120);
		Assert.Equal(string.Empty, failure);
		Assert.Equal(0, successes);
	}
}
