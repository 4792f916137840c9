using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

//starts one of the example's scenes on the given stored progress, and catches what the game prints
public class Game {
	protected StringWriter output = new StringWriter();
	
	protected void Launch (string scene, params (string key, int value)[] prefs) {
		PlayerPrefs.DeleteAll();
		foreach (var p in prefs) PlayerPrefs.SetInt(p.key, p.value);
		Console.SetOut(output);
		Input.Finger(false, Vector3.zero);
		Scenes.Register();
		Engine.Load(scene);
		Engine.Step();
	}
	
	protected static void Tap (string obj, string method) {
		GameObject.Find(obj).SendMessage(method);
		Engine.Step();
	}
	
	//runs frames until done, for at most that long
	protected static void Until (Func<bool> done, float seconds) {
		for (int i = 0; i < seconds / Time.deltaTime && !done(); i++) Engine.Step();
		Assert.True(done());
	}
	
	protected static string Text (string obj) { return GameObject.Find(obj).GetComponent<Text>().text; }
	protected static float Fill () { return GameObject.Find("Progress_fill").GetComponent<Image>().fillAmount; }
	protected string[] Lines () { return output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries); }
}
