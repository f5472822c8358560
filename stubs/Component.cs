// Stand-in for Unity's Component, Behaviour and MonoBehaviour.
using System;
using System.Linq;

namespace UnityEngine {
	public class Component : Object {
		internal GameObject go;
		internal bool awoken, started;
		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public override string name { get => go.name; set => go.name = value; }
		public string tag { get => go.tag; set => go.tag = value; }
		public Component GetComponent(string type) => go.GetComponent(type);
		public T GetComponent<T>() => go.GetComponent<T>();
		public T GetComponentInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
		public void SendMessage(string method, SendMessageOptions options) => go.SendMessage(method, options);
	}

	public class Behaviour : Component {
		/// <summary>
		/// Setting this sends no OnEnable or OnDisable here, as Unity does when the value changes.
		/// </summary>
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour {
		internal int guiDepth;
	}
}
