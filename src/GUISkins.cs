using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Named GUI skins loaded from Resources once, switched by name, with a stack to restore the previous skin.
/// </summary>
public static class GUISkins {
	static Dictionary<string, GUISkin> skins = new Dictionary<string, GUISkin>();
	static Stack<GUISkin> saved = new Stack<GUISkin>();

	public static GUISkin blank { get { return Get("blank"); } }

	public static GUISkin Get(string name) {
		GUISkin skin;
		if(!skins.TryGetValue(name, out skin)) {
			skin = Resources.Load<GUISkin>(name);
			skins[name] = skin;
		}
		return skin;
	}

	public static void Switch(string name) {
		GUI.skin = Get(name);
	}

	public static void Push() {
		saved.Push(GUI.skin);
	}

	public static void Push(string name) {
		Push();
		Switch(name);
	}

	public static void Pop() {
		GUI.skin = saved.Pop();
	}
}
