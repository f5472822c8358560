using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// A speaking character: its current pose and one portrait per pose, loaded as imagePrefix + pose.
/// </summary>
[Serializable]
public class Character {
	public string imagePrefix = string.Empty;
	public string[] poses = new string[0];
	public string pose = string.Empty;
	[NonSerialized]
	public Dictionary<string, Texture2D> images = new Dictionary<string, Texture2D>();

	public void LoadImages() {
		images = new Dictionary<string, Texture2D>();
		foreach (string p in poses) {
			images[p] = Resources.Load<Texture2D>(imagePrefix + p);
		}
	}

	/// <summary>
	/// Null when the current pose has no image.
	/// </summary>
	public Texture2D GetImage() {
		Texture2D image;
		images.TryGetValue(pose, out image);
		return image;
	}
}
