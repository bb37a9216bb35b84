/*
 * Drives whole scenes through Game.Line with button names as typed input, then reads the result
 * back from objects found by label, such as "P1 speech" or "P2 player". Act is the basic move:
 * walk to an item's x, press Action and read the speech; Duel builds on Act to reach the second
 * level with known lives. A button for player 2 is the player 1 name with "P2" appended, so
 * "RightP2" or "ActionP2". Each test starts from Start, because MiniGame keeps a static that a new
 * Game does not clear.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's statics are shared, so every test stays in this one class and runs alone.
public class GameTests {
	// A new start, which resets the duel's end as a new run of the engine would.
	static Game Start () {
		// Reflection is needed because the field is private and static; without this reset a duel
		// that ended in an earlier test would stay ended.
		typeof(MiniGame).GetField("end", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		return new Game();
	}

	static string Text (Game g, string label) {
		// A label no object has makes Find give null, so this throws rather than returning an
		// empty text.
		return g.Find(label).GetComponent<TextMesh>().text;
	}

	static string Sprite (Game g, string label) {
		Sprite sprite = g.Find(label).GetComponent<SpriteRenderer>().sprite;
		// Null stands for an object whose renderer shows nothing, such as a picked-up item.
		return sprite == null ? null : sprite.name;
	}

	static float X (Game g, string label) {
		return g.Find(label).transform.position.x;
	}

	static Item Slot (Game g, int i, string who = "P1 ") {
		// A null slot is an empty one; the array has the four places Game gives the inventory.
		return g.Find(who + "player").GetComponent<Inventory>().items[i];
	}

	// Walks the player whose buttons end in p to x, presses Action there and returns his speech.
	static string Act (Game g, float x, string p = "") {
		// Any non-empty p counts as player 2.
		string who = p == "" ? "P1 " : "P2 ";
		float dx = x - X(g, who + "player");
		// Walking covers 0.12 per frame, as WalkMoves asserts (25 frames give 3), so from 0 to -3
		// this sends "25 Left". Rounding leaves the player within 0.06 of x, well inside the
		// 1-unit touch range.
		g.Line(Mathf.RoundToInt(Mathf.Abs(dx) / 0.12f) + (dx > 0 ? " Right" : " Left") + p);
		g.Line("Action" + p);
		return Text(g, who + "speech");
	}

	// Each player scores a point, then the timer is over: the duel starts at 2 lives each.
	static Game Duel () {
		// Each player takes the thong at -3 for one point, which gives 2 lives each in the duel.
		Game g = Start();
		Act(g, -3);
		Act(g, -3, "P2");
		g.Find("timer").GetComponent<Timer>().gameTime = 0;
		// The first frame with gameTime at 0 asks for level 1, and Game loads it at the end of
		// that frame.
		g.Line("");
		return g;
	}

	[Fact]
	public void WalkMovesAtSpeedWithTheRunAnimationAndTheFacing () {
		Game g = Start();
		// 25 frames at 0.12 give x 3, and a scale x of -0.5 marks facing right.
		g.Line("25 Right");
		Animator anim = g.Find("P1 player").GetComponent<Animator>();
		Assert.Equal(3, X(g, "P1 player"), 2);
		Assert.True(anim.GetBool("StaCorrendo"));
		Assert.Equal(-0.5f, anim.transform.localScale.x);
		// Only P2 walks here, so P1's run flag drops, and 10 frames left put P2 at -1.2.
		g.Line("10 LeftP2");
		Assert.False(anim.GetBool("StaCorrendo"));
		Assert.Equal(-1.2f, X(g, "P2 player"), 2);
		Assert.Equal(0.5f, g.Find("P2 player").transform.localScale.x);
	}

	[Fact]
	public void WallsStandAtMinus8And36And48OnceTheTigerSleeps () {
		Game g = Start();
		// 100 frames would reach -12, but the wall holds the player near -8; 400 frames right
		// would pass 36 the same way.
		g.Line("100 Left");
		Assert.InRange(X(g, "P1 player"), -8.2f, -8f);
		g.Line("400 Right");
		Assert.InRange(X(g, "P1 player"), 36f, 36.2f);
		// The meat taken at 30 and given to the tiger at 35 puts it to sleep, which moves the wall
		// out to 48 and lets the camera reach 40.2.
		Act(g, 30);
		Assert.Equal("Now it's sleeping", Act(g, 35));
		g.Line("200 Right");
		Assert.InRange(X(g, "P1 player"), 48f, 48.2f);
		Assert.Equal(40.2f, X(g, "P1 camera"), 3);
	}

	[Fact]
	public void CameraFollowsItsOwnPlayerNotBelow0 () {
		Game g = Start();
		g.Line("50 Left");
		// The player is near -6 here, yet the camera stays at 0.
		Assert.Equal(0, X(g, "P1 camera"));
		g.Line("100 RightP2");
		Assert.Equal(X(g, "P2 player"), X(g, "P2 camera"));
		Assert.Equal(0, X(g, "P1 camera"));
	}

	[Fact]
	public void SpeechClearsAfterTwoSecondsAndANullAnswerLeavesIt () {
		Game g = Start();
		Assert.Equal("Gotcha", Act(g, -3));
		// Fifty frames are 1 s, and Action on the thong already taken gives no answer, so "Gotcha"
		// stays.
		g.Line("50");
		g.Line("Action");
		Assert.Equal("Gotcha", Text(g, "P1 speech"));
		// The 111 frames since "Gotcha" are 2.22 s, past the 2 s the speech lasts.
		g.Line("60");
		Assert.Equal("", Text(g, "P1 speech"));
	}

	[Fact]
	public void MenuOpensClosesAndStepsTheSelectionOnceIn02sWrapping () {
		Game g = Start();
		g.Line("25 Right");
		g.Line("Menu");
		Assert.True(g.Find("P1 menu").activeSelf);
		Assert.False(g.Find("P1 info").activeSelf);
		// These 12 frames, 0.24 s, let the next press step the selection.
		g.Line("12");
		// From slot 0, Left wraps round to slot 3 of 4.
		g.Line("Left");
		Assert.Equal(3, g.Find("P1 player").GetComponent<Inventory>().selected);
		// Holding Right through all 12 frames moves the selection a single place, from 3 round to
		// 0.
		g.Line("12 Right");
		Assert.Equal(0, g.Find("P1 player").GetComponent<Inventory>().selected);
		g.Line("Menu");
		Assert.False(g.Find("P1 menu").activeSelf);
		Assert.True(g.Find("P1 info").activeSelf);
	}

	[Fact]
	public void HudShowsTheScoreTheSelectedItemAndEachSlot () {
		Game g = Start();
		// The shelf gives the pills into slot 0 on the first Action and the tape into slot 1 on
		// the second.
		Act(g, 3);
		Act(g, 3);
		Assert.Equal("Score: 2", Text(g, "P1 score"));
		Assert.Equal("Sonnifero icon", Sprite(g, "P1 selected"));
		Assert.Equal("Sleeping pills", Text(g, "P1 caption"));
		Assert.Equal("Nastro icon", Sprite(g, "P1 slot1"));
		Assert.Null(Sprite(g, "P1 slot2"));
		g.Line("Menu");
		g.Line("12");
		g.Line("Right");
		Assert.Equal("Nastro icon", Sprite(g, "P1 selected"));
		Assert.Equal("Duct tape", Text(g, "P1 caption"));
	}

	[Fact]
	public void PickupGoesIntoTheFirstFreeSlotOnlyOnce () {
		Game g = Start();
		Assert.Equal("Gotcha", Act(g, -3));
		Assert.Null(Sprite(g, "P1 Perizoma"));
		// The drunk goes into slot 1 because the thong holds slot 0.
		Assert.Equal("This could be useful", Act(g, -6));
		// A second Action at -3 still speaks, but the taken thong is not added again and the score
		// stays at 2.
		Assert.Equal("This could be useful", Act(g, -3));
		Assert.Equal("Perizoma", Slot(g, 0).name);
		Assert.Equal("Letto-Ubriaco", Slot(g, 1).name);
		Assert.Null(Slot(g, 2));
		Assert.Equal("Score: 2", Text(g, "P1 score"));
	}

	[Fact]
	public void FullInventoryRefusesAPickupTheShelfAndTheSleepingRam () {
		Game g = Start();
		// Pills, then the ram put to sleep (which uses up the pills), then drunk, thong, bottles
		// and cockroach, so all four slots are full before the meat.
		Act(g, 3);
		Act(g, 6);
		Act(g, -6);
		Act(g, -3);
		Act(g, 9);
		Act(g, 27);
		Assert.Equal("Can't carry this now", Act(g, 30));
		Assert.Equal("Carne", Sprite(g, "P1 Carne"));
		Assert.Equal("Maybe there's something inside", Act(g, 3));
		Assert.Equal("There's no place for sleeping ones", Act(g, 6));
		Assert.Equal("Score: 6", Text(g, "P1 score"));
		// Giving the drunk to the lamp frees a slot, so the shelf can hand over the tape at last.
		Act(g, 15);
		Assert.Equal("Uh, duct tape, it's sticky", Act(g, 3));
	}

	[Fact]
	public void RamBitesUntilThePillsThenSleepsAndIsCarried () {
		Game g = Start();
		// With no pills the ram bites; the shelf's pills then put it to sleep and are used up.
		Assert.Equal("Ouch! It bit me", Act(g, 6));
		Act(g, 3);
		Assert.Equal("Now it's sleeping", Act(g, 6));
		Assert.Equal("Letto-Ariete icon", Sprite(g, "P1 Letto-Ariete"));
		Assert.Null(Slot(g, 0));
		Assert.Equal("Come with me", Act(g, 6));
		Assert.Equal("Letto-Ariete", Slot(g, 0).name);
		Assert.Null(Sprite(g, "P1 Letto-Ariete"));
		Assert.Equal("Score: 3", Text(g, "P1 score"));
	}

	[Fact]
	public void TigerSleepsOnTheRamAndRefusesAnythingElse () {
		Game g = Start();
		Act(g, 3);
		Assert.Equal("No, she will eat me.", Act(g, 35));
		// The first Action puts the ram to sleep with the pills and the second carries it; the
		// tiger then eats it.
		Act(g, 6);
		Act(g, 6);
		Assert.Equal("Gnammy", Act(g, 35));
		Assert.Equal("sleepingTiger", Sprite(g, "P1 tiger"));
		Assert.Null(Slot(g, 0));
		g.Line("50 Right");
		// Once the tiger sleeps the wall is no longer at 36.
		Assert.True(X(g, "P1 player") > 37);
	}

	[Fact]
	public void MendingTakesTheDrunkTheRamAndTheTapeEachWithItsOwnSprite () {
		Game g = Start();
		Act(g, 3);
		Act(g, 6);
		Act(g, 6);
		Assert.Equal("Nice.", Act(g, 21));
		Assert.Equal("trofeoSpriteCapra", Sprite(g, "P1 trophy"));
		Act(g, 3);
		Assert.Equal("Brand new.", Act(g, 24));
		Assert.Null(Sprite(g, "P1 cocci"));
		Assert.Equal("vasoSprite", Sprite(g, "P1 restauro"));
		Act(g, -6);
		Assert.Equal("MUCH BETTER now.", Act(g, 15));
		Assert.Equal("drunkLamp", Sprite(g, "P1 lamp"));
		Assert.Equal("Score: 8", Text(g, "P1 score"));
		Act(g, -6, "P2");
		Assert.Equal("MUCH BETTER now.", Act(g, 18, "P2"));
		Assert.Equal("tappetoSpritePieno", Sprite(g, "P2 carpet"));
		// A new game shows that the drunk gives the trophy a different line and sprite than the
		// ram.
		g = Start();
		Act(g, -6);
		Assert.Equal("Wonderful.", Act(g, 21));
		Assert.Equal("trofeoSpriteUomo", Sprite(g, "P1 trophy"));
	}

	[Fact]
	public void BinAndWCTakeTheRubbishAndTwoSpecialsOpenTheWormhole () {
		Game g = Start();
		// The thong goes in the bin; meat to the tiger frees the way to the cockroach and the WC
		// at 45.
		Act(g, -3);
		Assert.Equal("One gone.", Act(g, 12));
		Assert.Null(Slot(g, 0));
		Act(g, 30);
		Act(g, 35);
		Act(g, 27);
		Assert.Equal("What?", Act(g, 45));
		Act(g, 40);
		// The condom is the second special in the WC, and the wormhole sprite appears.
		Assert.Equal("WTF?!", Act(g, 45));
		Assert.Equal("wormhole", Sprite(g, "P1 wormholeObj"));
		Assert.Equal("Score: 9", Text(g, "P1 score"));
	}

	[Fact]
	public void BinAndWCAreFullAfterTwoAndABottleFirstKeepsTheWormholeShut () {
		Game g = Start();
		// Thong and bottles fill the bin, so the cockroach stays in slot 0.
		Act(g, -3);
		Act(g, 12);
		Act(g, 9);
		Act(g, 12);
		Act(g, 27);
		Assert.Equal("It's full.", Act(g, 12));
		Assert.Equal("Scarafaggio", Slot(g, 0).name);
		Act(g, 30, "P2");
		Act(g, 35, "P2");
		// A thong first in P2's WC leaves room for one special only, so the wormhole never opens.
		Act(g, -3, "P2");
		Assert.Equal("One gone.", Act(g, 45, "P2"));
		Act(g, 27, "P2");
		Act(g, 45, "P2");
		Act(g, 40, "P2");
		Assert.Equal("It's full.", Act(g, 45, "P2"));
		Assert.Null(Sprite(g, "P2 wormholeObj"));
	}

	[Fact]
	public void EachClipPlaysOnItsOwnSourceAndIsNotRestartedWhilePlaying () {
		Game g = Start();
		AudioController audio = g.Find("audio").GetComponent<AudioController>();
		// Console output is redirected to count the sound lines, and always restored, even if the
		// test fails.
		TextWriter screen = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try {
			Act(g, -3);
			audio.PlayPick();
			audio.PlayGasp();
			// Sixty frames are 1.2 s, past the 1 s length Game gives every clip, so pick can sound
			// again.
			g.Line("60");
			audio.PlayPick();
		}
		finally {
			Console.SetOut(screen);
		}
		string[] sounds = output.ToString().Split('\n').Where(l => l.StartsWith("sound: ")).ToArray();
		// Only three lines appear: the PlayPick made while a pick is still playing adds none, and
		// gasp plays on a source of its own.
		Assert.Equal(new[] { "sound: pick", "sound: gasp", "sound: pick" }, sounds);
	}

	[Fact]
	public void FontzGivesEveryTextOneFontAndColour () {
		Game g = Start();
		Fontz fontz = g.Find("fontz").GetComponent<Fontz>();
		// Info, speech, score and caption for each of the two houses make 8.
		Assert.Equal(8, fontz.texts.Length);
		Assert.All(fontz.texts, t => Assert.Same(fontz.font, t.font));
		Assert.All(fontz.texts, t => Assert.Equal(fontz.color, t.color));
	}

	[Fact]
	public void TimerShrinksTheRedBarThenTakesBothScoresToTheDuel () {
		Game g = Start();
		Act(g, -3);
		// With the 26 frames of Act, 1500 frames have run: 30 s of the 60, so the bar is at half.
		g.Line("1474");
		Assert.Equal(0.5f, g.Find("red bar").transform.localScale.x, 2);
		g.Line("1600");
		// Lives are score plus one: P1 scored once and has 2, P2 never scored and has 1.
		Assert.Equal("P1 2", Text(g, "p1text"));
		Assert.Equal("P2 1", Text(g, "p2text"));
	}

	[Fact]
	public void TimerAtZeroGoesStraightToTheDuel () {
		Game g = Start();
		g.Find("timer").GetComponent<Timer>().gameTime = 0;
		// The first frame asks for the duel and the second runs in it.
		g.Line("2");
		Assert.Equal("P1 1", Text(g, "p1text"));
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
		// Thirteen more frames move the player 1.56 to about 4.56, beyond the 1-unit range, so the
		// caption clears and Action touches nothing.
		g.Line("13 Right");
		Assert.Equal("", Text(g, "P1 info"));
		g.Line("Action");
		Assert.Equal("", Text(g, "P1 info"));
		Assert.Null(Slot(g, 1));
	}

	[Fact]
	public void DuelFirstPressCostsTheOtherALifeAndTheEndStopsIt () {
		Game g = Duel();
		// In 0.9 s no prompt has appeared yet.
		g.Line("45");
		Assert.Equal("", Text(g, "action"));
		g.Line("10");
		// The prompt is itself a button name, so sending it presses that button for P1.
		g.Line(Text(g, "action"));
		Assert.Equal("P1 2", Text(g, "p1text"));
		Assert.Equal("P2 1", Text(g, "p2text"));
		// The loser's name appears once his lives drop to 1.
		Assert.Equal("P2", Text(g, "text1"));
		Assert.True(g.Find("text2").GetComponent<Animator>().GetBool("fine"));
		g.Line("100");
		Assert.Equal("", Text(g, "action"));
		// After the end no button changes the lives.
		g.Line("Action Right Left Up Down Menu");
		Assert.Equal("P2 1", Text(g, "p2text"));
	}

	[Fact]
	public void DuelPressByBothOnlyClearsAndPlayer1At1IsNamed () {
		Game g = Duel();
		g.Line("55");
		string button = Text(g, "action");
		// Both players press the prompt in the same frame, so neither loses a life and the prompt
		// just clears.
		g.Line(button + " " + button + "P2");
		Assert.Equal("", Text(g, "action"));
		Assert.Equal("P1 2", Text(g, "p1text"));
		Assert.Equal("P2 2", Text(g, "p2text"));
		Assert.Equal("", Text(g, "text1"));
		g.Line("55");
		g.Line(Text(g, "action") + "P2");
		Assert.Equal("P1 1", Text(g, "p1text"));
		Assert.Equal("P1", Text(g, "text1"));
	}
}
