using UnityEngine;
using Xunit;

// The engine's statics are shared, so every test stays in this one class and runs alone.
public class GameTests {
	static string Text (Game g, string label) {
		return g.Find(label).GetComponent<TextMesh>().text;
	}

	[Fact]
	public void ShelfGivesPillsAndAPoint () {
		Game g = new Game();
		g.Line("25 Right");
		g.Line("Action");
		Assert.Equal("Sonnifero", g.Find("P1 player").GetComponent<Inventory>().items[0].name);
		Assert.Equal("Score: 1", Text(g, "P1 score"));
	}
}
