// The example host: does Unity's part for the game's scripts on the engine stand-in. It loads the "menu"
// scene, runs the frame loop, prints what the GUI drew and takes commands from standard input.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		Host.LoadScene("menu");
		Host.Frame();
		Print();
		string line;
		while(!Application.quitCalled && (line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			string[] w = line.Trim().Split(' ', 2);
			string rest = w.Length > 1 ? w[1] : string.Empty;
			string[] p = rest.Split(' ');
			switch(w[0])
			{
				case "click":
					if(!Host.ClickControl(rest)) Console.WriteLine("no control starts with \"" + rest + "\"");
					break;
				case "tap": Host.Click(Num(p[0]), Num(p[1])); Host.Frame(); break;
				case "press": Host.Press(rest); Host.Frame(); break;
				case "hold": Host.Hold(p[0], true); Host.Wait(Num(p[1])); Host.Hold(p[0], false); break;
				case "axis": Host.SetAxis(p[0], Num(p[1])); Host.Frame(); break;
				case "drag": Host.Drag(Num(p[0]), Num(p[1]), Num(p[2]), Num(p[3]), Num(p[4])); break;
				case "wait": Host.Wait(Num(rest)); break;
				case "": continue;
				default: Console.WriteLine("commands: click TEXT, tap X Y, press BUTTON, hold BUTTON SECONDS, axis NAME VALUE, drag X1 Y1 X2 Y2 SECONDS, wait SECONDS, quit"); continue;
			}
			Host.Frame();
			Print();
		}
		Host.Quit();
	}

	static float Num(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	static void Print()
	{
		Console.WriteLine("--- " + Game.state + " ---");
		foreach(GUIRecord c in Host.Controls)
		{
			Console.WriteLine(c.kind + " \"" + (c.text ?? string.Empty).Replace("\n", " / ") + "\" " + c.rect);
		}
	}
}
