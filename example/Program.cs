// The example: a fresh install, played from the stage picker through a clear of BhLevel1 and a loss
// of BhLevel2, printing after each step what is on screen, UnlockedLevels and the ads asked for.
using System;
using UnityEngine;

public static class Program {

	private static Scene scene;

	public static void Main()
	{
		PlayerPrefs.DeleteAll();
		scene = Scene.Load(1);
		step("the picker opens", () => {});
		step("right: page 2", () => Scene.click(scene.selection.rightbtn));
		step("select: stage 2 is locked", () => Scene.click(scene.selection.selectbtn));
		step("right, while the dialog is up", () => Scene.click(scene.selection.rightbtn));
		step("OK on the lock dialog", () => scene.selection.lockOkBtn());
		step("left: page 1", () => Scene.click(scene.selection.leftbtn));
		step("select: stage 1", () => Scene.click(scene.selection.selectbtn));
		play(5, 4);
		step("OK: on to the next stage", () => scene.menu.ok());
		play(3, 2);
		step("home", () => scene.menu.onCompletionhome());
	}

	// The gun's part: loads the stage's bullets before the first frame, then fires them all, the
	// first ones on target.
	private static void play(int bullets, int hits)
	{
		step("the gun takes " + bullets + " bullets", () => GameVariables.bullets = bullets);
		step("next: the objectives close", () => scene.menu.next());
		for(int shot = 1; shot <= bullets && scene.manager.fire.enabled; shot++)
		{
			bool hit = shot <= hits;
			step(hit ? "a shot on target" : "a shot that misses", () => {
				GameVariables.bullets--;
				GameVariables.points += hit ? 1 : 0;
			});
		}
	}

	private static void step(string what, Action act)
	{
		act();
		scene.frame();
		scene = scene.next();
		Console.WriteLine("{0,-32} {1,-14} bullets {2}, points {3}, UnlockedLevels {4}, banner {5}, ads {6}, shown: {7}",
			what, Application.loadedLevelName, GameVariables.bullets, GameVariables.points, PlayerPrefs.GetInt("UnlockedLevels"),
			MoPubAds.bannerHidden ? "hidden" : "shown", MoPubAds.interstitials.Count, scene.shown());
	}
}
