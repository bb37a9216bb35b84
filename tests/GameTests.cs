using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's statics are shared, so every test stays in this one class and runs alone.
public class GameTests {
	// A new start, which resets the duel's end as a new run of the engine would.
	static Game Start () {
		typeof(MiniGame).GetField("end", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		return new Game();
	}

	static string Text (Game g, string label) {
		return g.Find(label).GetComponent<TextMesh>().text;
	}

	static float X (Game g, string label) {
		return g.Find(label).transform.position.x;
	}

	static Item Slot (Game g, int i, string who = "P1 ") {
		return g.Find(who + "player").GetComponent<Inventory>().items[i];
	}

	// Walks the player whose buttons end in p to x, presses Action there and returns his speech.
	static string Act (Game g, float x, string p = "") {
		string who = p == "" ? "P1 " : "P2 ";
		float dx = x - X(g, who + "player");
		g.Line(Mathf.RoundToInt(Mathf.Abs(dx) / 0.12f) + (dx > 0 ? " Right" : " Left") + p);
		g.Line("Action" + p);
		return Text(g, who + "speech");
	}

	// Each player scores a point, then the timer is over: the duel starts at 2 lives each.
	static Game Duel () {
		Game g = Start();
		Act(g, -3);
		Act(g, -3, "P2");
		g.Find("timer").GetComponent<Timer>().gameTime = 0;
		g.Line("");
		return g;
	}

	[Fact]
	public void ShelfGivesThePillsThenTheTapeThenNothing () {
		Game g = Start();
		Assert.Equal("Hmmm... Pills", Act(g, 3));
		Assert.Equal("Score: 1", Text(g, "P1 score"));
		Assert.Equal("Uh, duct tape, it's sticky", Act(g, 3));
		Assert.Equal("Now it's empty", Act(g, 3));
		Assert.Equal("Sonnifero", Slot(g, 0).name);
		Assert.Equal("Nastro", Slot(g, 1).name);
		Assert.Null(Slot(g, 2));
		Assert.Equal("Score: 2", Text(g, "P1 score"));
	}

	[Fact]
	public void TouchShowsTheCaptionAndActionActsOnlyOnTheItemTouched () {
		Game g = Start();
		g.Line("25 Right");
		Assert.Equal("A shelf", Text(g, "P1 info"));
		g.Line("Action");
		Assert.Equal("Hmmm... Pills", Text(g, "P1 speech"));
		g.Line("13 Right");
		Assert.Equal("", Text(g, "P1 info"));
		g.Line("Action");
		Assert.Equal("", Text(g, "P1 info"));
		Assert.Null(Slot(g, 1));
	}

	[Fact]
	public void DuelFirstPressCostsTheOtherALifeAndTheEndStopsIt () {
		Game g = Duel();
		g.Line("45");
		Assert.Equal("", Text(g, "action"));
		g.Line("10");
		g.Line(Text(g, "action"));
		Assert.Equal("P1 2", Text(g, "p1text"));
		Assert.Equal("P2 1", Text(g, "p2text"));
		Assert.Equal("P2", Text(g, "text1"));
		Assert.True(g.Find("text2").GetComponent<Animator>().GetBool("fine"));
		g.Line("100");
		Assert.Equal("", Text(g, "action"));
		g.Line("Action Right Left Up Down Menu");
		Assert.Equal("P2 1", Text(g, "p2text"));
	}
}
