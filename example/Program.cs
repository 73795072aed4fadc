// The start: does Unity's part. Builds each scene's objects in code, as its scene file would, loads scene 0,
// then sends typed lines to the scripts as button clicks and animation events.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Program {
	// Hidden when their scene opens; the rest show.
	static readonly string[] hidden = { "SoundObj", "Loading", "LSPanel", "Rewarded", "BikeStuff", "CompletePanel", "FailPanel", "PausePanel", "BikeComplete" };

	public static void Main() {
		Start();
		Print();
		for (string line; (line = Console.ReadLine()) != null;)
			Run(line);
	}

	public static void Start() {
		Application.buildScene = Build;
		Application.LoadLevel(0);
	}

	// `Name` or `Name N` calls that method on the scene's script that has it; `wait S` lets S seconds pass.
	public static void Run(string line) {
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		if (words[0] == "wait")
			Time.Pass(float.Parse(words[1]));
		else if (!GameObject.FindObjectsOfType<MonoBehaviour>().Any(script => script.Call(words[0], words.Skip(1).Select(word => (object)int.Parse(word)).ToArray())))
			Console.WriteLine($"{words[0]}: no script in this scene has it");
		Print();
	}

	static void Print() => Console.WriteLine($"scene {Application.loadedLevel}, time {Time.timeScale}: {string.Join(" ", Shown())}");

	public static IEnumerable<string> Shown() => GameObject.all.Where(g => g.activeInHierarchy && g.GetComponent<Canvas>()?.enabled != false).Select(g => g.name);

	static void Build(int index) {
		var ui = new GameObject("UI");
		if (index == 0) {
			var logo = new GameObject("Logo");
			logo.transform.parent = new GameObject("LogoPanel").transform;
			Wire(logo.AddComponent<LogoAnim>());
			Wire(ui.AddComponent<UIControllerMenu>());
			Wire(ui.AddComponent<UIControllerLevelSelect>());
		} else {
			Wire(ui.AddComponent<UIController>());
			Find("Maps").AddComponent<Canvas>();
		}
		foreach (var g in GameObject.all)
			g.SetActive(!hidden.Contains(g.name));
	}

	// Links each GameObject field to the object named after it; allLevels to Lock1 to Lock8.
	static void Wire(MonoBehaviour script) {
		foreach (var field in script.GetType().GetFields())
			if (field.FieldType == typeof(GameObject))
				field.SetValue(script, Find(field.Name));
			else if (field.FieldType == typeof(GameObject[]))
				field.SetValue(script, Enumerable.Range(1, 8).Select(i => Find("Lock" + i)).ToArray());
	}

	// The level select's MMP and LSP are the menu's MMPanel and LSPanel.
	static GameObject Find(string name) {
		name = name == "MMP" ? "MMPanel" : name == "LSP" ? "LSPanel" : name;
		return GameObject.all.Find(g => g.name == name) ?? new GameObject(name);
	}
}
