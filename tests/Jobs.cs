/*
 * Plays the game through Player.Execute as typed commands and checks what the last frame's GUI
 * recorded and where live objects stand. Each test gets its own empty prefs file, made in the
 * constructor and deleted in Dispose. Helpers find a drawn item by its text or image name and tap
 * its centre. play starts the main menu and presses "Play Game" twice: first in the menu, then on
 * the instructions that hold the play scene.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job, played by typed commands through the scenes as the player builds them, each
/// from empty prefs.
/// </summary>
public class Jobs : IDisposable {
	static readonly string[] rightAnswers = { "C) FKM (blue)", "A) < 0.008\"", "E) 3 & 4", "B) 1987 pennies", "C) Neither" };

	public Jobs(){
		// A new path differs from the one PlayerPrefs last loaded, so its next call rereads the
		// file; the fresh temp file has no lines, so every key reads as 0.
		PlayerPrefs.path = Path.GetTempFileName();
	}

	public void Dispose(){
		File.Delete(PlayerPrefs.path);
	}

	static void run(string command){
		// Execute returns null on success, so an unknown command or a missing object name for hit
		// fails the test here.
		Assert.Null(Player.Execute(command));
	}

	/// <summary>
	/// What the last frame drew with this text or image.
	/// </summary>
	static GUI.Drawn drawn(string shown){
		// Only the first match counts; with no match the result is null, and press then throws on
		// .rect.
		return GUI.drawn.FirstOrDefault(d => d.text == shown || (d.image != null && d.image.name == shown));
	}

	static bool shows(string text){
		// A prefix match, so a label with more text after the given start still counts.
		return GUI.drawn.Any(d => d.text != null && d.text.StartsWith(text));
	}

	static void press(string shown){
		Rect r = drawn(shown).rect;
		// Rects and the tap command both put the origin top-left, so no flip is needed here; a
		// rect (300,200,200,100) gives "tap 400 250".
		run("tap " + (int)(r.x + r.width / 2) + " " + (int)(r.y + r.height / 2));
	}

	static Vector3 at(string name){
		return GameObject.live.First(o => o.name == name).transform.position;
	}

	static float[] pairs(){
		// Sorted by x, so index 0 is the front pair, the one furthest left.
		return GameObject.live.Where(o => o.name == "barrierPair(Clone)").Select(o => o.transform.position.x).OrderBy(x => x).ToArray();
	}

	static distance flight(){
		// Only the play scene's camera has a Camera component, so this is meant for the play
		// scene.
		return Camera.main.GetComponent<distance>();
	}

	static void play(bool debug){
		Player.Start(debug);
		press("Play Game");
		press("Play Game");
	}

	[Fact]
	public void mainMenuShowsTheHighScoreAndOpensThePlaySceneOrQuits(){
		PlayerPrefs.SetFloat("highScore", 42);
		Player.Start(false);
		Assert.True(shows("Fabrikam-FGW: Helicopter Game"));
		Assert.True(shows("Welcome to Fabrikam Gasketworks App."));
		Assert.NotNull(drawn("High Score: 42"));
		press("Exit");
		Assert.True(Application.quitCalled);

		Player.Start(false);
		press("Play Game");
		Assert.Equal("playScene", Application.loadedLevelName);
		Assert.True(shows("Instructions:"));
	}

	[Fact]
	public void instructionsHoldThePlaySceneUntilPlayGame(){
		Player.Start(false);
		GameObject kept = GameObject.FindGameObjectWithTag("dontDestroy");
		press("Play Game");
		run("wait 1");
		Assert.Same(kept, GameObject.FindGameObjectWithTag("dontDestroy"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, at("barrierParent").x);

		press("Play Game");
		run("wait 1");
		Assert.False(shows("Instructions:"));
		Assert.True(at("barrierParent").x < 0);
		Assert.NotNull(drawn("pauseButton"));
	}

	[Fact]
	public void tapsLiftTheHelicopterExceptInTheTopCorners(){
		play(false);
		run("wait 0.5");
		Assert.True(at("Character").y < 0);
		float before = at("Character").y;
		run("tap 400 300");
		Assert.True(at("Character").y > before);

		before = at("Character").y;
		run("tap 10 10");
		Assert.True(at("Character").y <= before);
		run("tap 10 10");
		before = at("Character").y;
		run("tap 790 10");
		Assert.True(at("Character").y <= before);
	}

	[Fact]
	public void barriersScrollSpeedUpAndRecycleTheFrontPair(){
		play(false);
		float[] spawned = pairs();
		for(int i = 0; i < 5; i++){
			// The five pairs are expected 5 apart from the spawn point at 10: 10, 15, 20, 25, 30.
			Assert.Equal(10 + 5 * i, spawned[i], 0.1f);
		}
		run("wait 3");
		float speed = GameObject.FindGameObjectWithTag("lowerDestroyer").GetComponent<randomBarriors>().barrierSpeed;
		Assert.True(speed > 0.25f);
		Assert.Equal(speed + 3, flight().disInc);
		Assert.True(at("startBarriers(Clone)").x < 5);
		float[] moved = pairs();
		Assert.True(moved[0] < 10);

		run("hit keyHole barrierPair(Clone)");
		float[] recycled = pairs();
		// The front pair is expected to leave the front and reappear 5 beyond the last one.
		Assert.Equal(moved[1], recycled[0], 0.1f);
		Assert.Equal(moved[4] + 5, recycled[4], 0.1f);

		run("hit keyHole startBarriers(Clone)");
		Assert.DoesNotContain(GameObject.live, o => o.name == "startBarriers(Clone)");
		Assert.Equal(recycled[0], pairs()[0], 0.1f);

		run("wait 60");
		Assert.NotEqual(0, at("spawnPoint").y);
	}

	[Fact]
	public void distanceSavesTheHighScoreAndOpensTheQuizAtTheFinish(){
		play(true);
		run("wait 3");
		Assert.True(flight().flightDistance > 0);
		Assert.Equal(flight().flightDistance, PlayerPrefs.GetFloat("highScore"));
		run("wait 80");
		Assert.True(flight().flightDistance >= 250);
		Assert.True(shows("Congratulations!"));
		press("Continue");
		Assert.Equal("questions", Application.loadedLevelName);

		Player.Start(true);
		press("Play Game");
		Assert.Equal(250, flight().flightDistance);
	}

	[Fact]
	public void crashesCostLivesUntilGameOverRestoresThem(){
		play(true);
		run("wait 2");
		Renderer heli = GameObject.FindGameObjectWithTag("Character").GetComponent<Renderer>();
		// Three passes, one per life lost; lives is the number of life icons expected after that
		// loss, so 2, 1, then 0.
		for(int lives = 2; lives >= 0; lives--){
			run("hit Character barrierPair(Clone)");
			Assert.Equal("crashTex", heli.material.mainTexture.name);
			run("hit Character barrierPair(Clone)");
			run("wait 1");
			run("hit Character barrierPair(Clone)");
			Assert.False(heli.enabled);
			Assert.True(shows("Life Lost!"));
			Assert.Equal(lives, GUI.drawn.Count(d => d.image != null && d.image.name == "lifeTex"));
			run("tap 400 300");
			Assert.True(heli.enabled);
			Assert.Equal("origTex", heli.material.mainTexture.name);
			Assert.Equal(0, at("Character").y, 0.1f);
			// Five pairs again, the front one back near the spawn point at 10.
			Assert.True(pairs().Length == 5 && pairs()[0] > 9);
			Assert.Equal(1, Time.timeScale);
		}
		Assert.True(flight().flightDistance > 0);
		run("hit Character barrierPair(Clone)");
		run("wait 1");
		Assert.True(shows("Game Over!"));
		run("tap 400 300");
		Assert.Equal(3, GUI.drawn.Count(d => d.image != null && d.image.name == "lifeTex"));
		Assert.Equal(0, flight().flightDistance);
	}

	[Fact]
	public void pauseFreezesAndExitAsksBeforeTheMainMenu(){
		play(false);
		press("pauseButton");
		Assert.Equal(0, Time.timeScale);
		float parked = at("barrierParent").x;
		run("wait 1");
		Assert.Equal(parked, at("barrierParent").x);
		press("playButton");
		Assert.Equal(1, Time.timeScale);

		press("exitButton");
		Assert.True(shows("Do you want to return to the main menu?"));
		press("No");
		Assert.False(shows("Do you want to return to the main menu?"));
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(drawn("playButton"));
		press("exitButton");
		press("Yes");
		Assert.Equal("mainMenu", Application.loadedLevelName);
	}

	static void openQuiz(){
		Player.Start(true);
		// LoadLevel only sets the pending scene; "wait 0.04" runs round(0.04 / 0.02) = 2 frames,
		// the first loading the quiz at its end and the second drawing it.
		Application.LoadLevel("questions");
		run("wait 0.04");
	}

	/// <summary>
	/// Answers each set right; after the third the quiz is complete.
	/// </summary>
	static void answerAll(){
		for(int set = 1; set <= 3; set++){
			Assert.True(shows("Question " + set));
			// Presses whichever right answer the current set put on screen.
			press(rightAnswers.First(a => drawn(a) != null));
			if(set < 3){
				Assert.True(shows("Correct answer"));
				press("Next Question");
			}
		}
		Assert.True(shows("Congratulations!"));
	}

	[Fact]
	public void quizKeepsAWrongAnswersQuestionAndEndsAfterThreeSets(){
		openQuiz();
		string question = GUI.drawn.First(d => d.style == "question").text;
		press("A) EPDM (black)");
		Assert.True(shows("Incorrect answer"));
		// A wrong answer is expected to bring back the same question, checked by its text below.
		press("Try again");
		Assert.True(shows("Question 1"));
		Assert.True(shows(question));
		answerAll();
		press("Continue Playing");
		Assert.Equal(1, PlayerPrefs.GetInt("qsAnswered"));
		Assert.True(shows("Instructions:"));
		Assert.Equal(250, flight().flightDistance);

		openQuiz();
		answerAll();
		press("Exit to main menu");
		Assert.Equal("mainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void debugOpensTheQuizAndOtherwisePlayStartsAtTheFinish(){
		Player.Start(true);
		press("Play Game");
		Assert.Equal(0, flight().flightDistance);

		Player.Start(false);
		press("Play Game");
		Assert.Equal(250, flight().flightDistance);
	}
}
