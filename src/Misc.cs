/*
 * Small Unity components that either copy another object's pose or react to the shared Game.state.
 * The state watchers detect entry into a chosen state by comparing against a lastState seeded in
 * Awake and refreshed after each check, then play a sound or send a message to a target transform.
 * SendMessageOnStateStay skips that comparison and fires every frame while the state matches.
 * BurstIntoFlames sets this object's Combustable on fire once at start, in one of two ways chosen
 * by its parent's name.
 */
using UnityEngine;

public class FakeParentFind : MonoBehaviour
{
	public Transform obj;
	public string target = string.Empty;

	public void Start()
	{
		GameObject found = GameObject.Find(target);
		if (found != null)
		{
			obj = found.transform;
		}else{
			// If no object named target exists, only this component is removed; the GameObject
			// stays and follows nothing.
			Destroy(this);
		}
	}
	public void Update()
	{
		if (obj != null)
		{
			transform.position = obj.position;
			transform.rotation = obj.rotation;
		}
	}
}

public class PlaySoundOnStateChange : MonoBehaviour
{
	public string sound;
	public GameState targetState;
	GameState lastState;

	public void Awake()
	{
		// Seeding from the current state means a state already active at Awake never counts as an
		// entry.
		lastState = Game.state;
	}
	public void Update()
	{
		if (EnteredState())
		{
			SoundMaster.Play(sound);
		}
		// Updated after the check so the next frame compares against this frame's state.
		lastState = Game.state;
	}
	public bool EnteredState()
	{
		// Example: target Playing, lastState Menu, state Playing gives true; next frame lastState
		// is Playing, so false until the state leaves and returns.
		return (lastState!=Game.state && Game.state==targetState);
	}
}


public class SendMessageOnStateChangLate : MonoBehaviour
{
	public Transform target;
	public GameState targetState;
	public string message;
	GameState lastState;

	public void Awake()
	{
		lastState = Game.state;
		// Without an assigned target, messages go to this object's own transform.
		if (!target) target = transform;
	}
	public void LateUpdate()
	{
		if (EnteredState())
		{
			Debug.Log(name + "Sent message "+message);
			target.SendMessage(message, SendMessageOptions.DontRequireReceiver);
		}
		lastState = Game.state;
	}
	public bool EnteredState()
	{
		return (lastState!=Game.state && Game.state==targetState);
	}
}


public class SendMessageOnStateChange : MonoBehaviour
{
	public Transform target;
	public GameState targetState;
	public string message;
	GameState lastState;

	public void Awake()
	{
		lastState = Game.state;
		if (!target) target = transform;
	}
	public void Update()
	{
		if (EnteredState())
		{
			target.SendMessage(message, SendMessageOptions.DontRequireReceiver);
		}
		lastState = Game.state;
	}
	public bool EnteredState()
	{
		return (lastState!=Game.state && Game.state==targetState);
	}
}


public class SendMessageOnStateChangeLate : MonoBehaviour
{
	public Transform target;
	public GameState targetState;
	public string message;
	GameState lastState;

	public void Awake()
	{
		lastState = Game.state;
		if (!target) target = transform;
	}
	/// <summary>
	/// LateUpdate runs after all Update calls, so a state set during Update is caught in the same
	/// frame.
	/// </summary>
	public void LateUpdate()
	{
		if (EnteredState())
		{
			target.SendMessage(message, SendMessageOptions.DontRequireReceiver);
		}
		lastState = Game.state;
	}
	public bool EnteredState()
	{
		return (lastState!=Game.state && Game.state==targetState);
	}
}


public class SendMessageOnStateStay : MonoBehaviour
{
	public Transform target;
	public GameState targetState;
	public string message;

	public void Awake()
	{
		if (!target) target = transform;
	}
	public void LateUpdate()
	{
		// With no lastState, the message repeats every frame while the state matches.
		if (Game.state==targetState)
		{
			target.SendMessage(message, SendMessageOptions.DontRequireReceiver);
		}
	}
}


public class BurstIntoFlames : MonoBehaviour
{
	public Transform effect;

	public void Start()
	{
		// Assumes a parent exists; otherwise this line throws.
		if (this.transform.parent.gameObject.name.Contains("LevelNode"))
		{
			MenuStart();
		}else{
			Combustable c = GetComponent<Combustable>();
			c.BurstIntoFlames();
			Destroy(this);
		}
	}
	public void Update()
	{

	}

	public void MenuStart()
	{
		Transform t = GameObject.Instantiate(effect, transform.position, Quaternion.identity);
		// Parenting the effect makes the flames follow this object.
		t.parent = transform;
		Combustable c = GetComponent<Combustable>();

		// Sets the fire state directly instead of calling BurstIntoFlames.
		c.onFire = true;
		c.flames = t;
		Destroy(this);
	}
}
