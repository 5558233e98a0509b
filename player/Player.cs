// The start: plays the Unity player's part for the scripts in src/ and no more. Scene files are
// not written, so it builds the scenes in code; it runs the frames in Unity's order and reads a
// person's commands, one a line, from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public class Player
{
	public List<GameObject> objects = new List<GameObject>();
	private List<Touch> fingers = new List<Touch>();
	private Vector2? click;

	public static void Main()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Player player = new Player();
		string line;
		while((line = Console.ReadLine()) != null)
			player.Command(line);
	}

	// A fresh run: no saved progress, the phone's default quality, no input, and the menu.
	public Player()
	{
		Application.isPlaying = true;
		PlayerPrefs.DeleteAll();
		QualitySettings.SetQualityLevel(2);
		Input.axes.Clear();
		Load(0);
	}

	public GameObject Find(string name)
	{
		return objects.Find(o => o.name == name && !o.destroyed);
	}

	public void Command(string line)
	{
		string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if(words.Length == 0)
			return;
		string command = words[0] + " " + (words.Length - 1);
		try
		{
			if(command == "frames 1")
			{
				for(int n = int.Parse(words[1]); n > 0; n--)
					Frame();
			}
			else if(command == "click 2")
				click = new Vector2(Number(words[1]), Number(words[2]));
			else if(command == "touch 2")
				fingers.Add(new Touch { position = new Vector2(Number(words[1]), Number(words[2])), phase = TouchPhase.Began });
			else if(command == "lift 0" || command == "cancel 0")
			{
				for(int i = 0; i < fingers.Count; i++)
					fingers[i] = new Touch { position = fingers[i].position, phase = words[0] == "lift" ? TouchPhase.Ended : TouchPhase.Canceled };
			}
			else if(command == "axis 2")
				Input.axes[words[1]] = Number(words[2]);
			else if(command == "ground 1" && (words[1] == "on" || words[1] == "off"))
				Ground(words[1] == "on");
			else if(command == "speed 1")
				Speed(Number(words[1]));
			else if(command == "collide 2")
				Send(words[1], "OnCollisionEnter", new Collision { gameObject = new GameObject(words[2]) { tag = words[2] } });
			else if(command == "trigger 1")
				Send(words[1], "OnTriggerEnter", Find("WheelF") == null ? null : Find("WheelF").GetComponent<WheelCollider>());
			else if(command == "show 0")
				Show();
			else
				throw new FormatException();
		}
		catch(FormatException)
		{
			Console.WriteLine("unknown command: " + line);
		}
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	void Send(string name, string message, object value)
	{
		GameObject target = Find(name);
		if(target == null)
			Console.WriteLine("no object " + name);
		else
			target.SendMessage(message, value);
	}

	// One frame in Unity's order; destroyed objects and a LoadLevel take effect at its end.
	void Frame()
	{
		Input.touches = fingers.ToArray();
		Call("FixedUpdate", objects);
		Call("Update", objects);
		GUI.drawn.Clear();
		GUI.tap = click;
		click = null;
		Call("OnGUI", objects);
		GUI.tap = null;

		fingers.RemoveAll(f => f.phase == TouchPhase.Ended || f.phase == TouchPhase.Canceled);
		for(int i = 0; i < fingers.Count; i++)
			fingers[i] = new Touch { position = fingers[i].position, phase = TouchPhase.Stationary };

		foreach(GameObject gone in objects.FindAll(o => o.destroyed))
		{
			gone.SendMessage("OnDestroy");
			objects.Remove(gone);
		}
		if(Application.levelToLoad >= 0)
			Load(Application.levelToLoad);
	}

	static void Call(string message, List<GameObject> receivers)
	{
		foreach(GameObject o in receivers.ToArray())
		{
			if(!o.destroyed)
				o.SendMessage(message);
		}
	}

	void Load(int level)
	{
		Application.levelToLoad = -1;
		foreach(GameObject old in objects.FindAll(o => !o.keptOnLoad))
		{
			old.SendMessage("OnDestroy");
			objects.Remove(old);
		}
		Application.loadedLevel = level;
		Console.WriteLine("scene " + level + " loaded");

		int kept = objects.Count;
		if(level == 0)
			BuildMenu();
		else
			BuildLevel();
		Call("Start", objects.GetRange(kept, objects.Count - kept));
		if(level > 0)
			Ground(true);
	}

	GameObject Add(string name, GameObject parent)
	{
		GameObject o = new GameObject(name);
		if(parent != null)
			o.transform.parent = parent.transform;
		objects.Add(o);
		return o;
	}

	// Every Texture and GUIStyle field gets one, as the scene's saved references would give; each
	// texture is named after its field.
	static void FillArt(Component script)
	{
		foreach(FieldInfo field in script.GetType().GetFields())
		{
			if(field.FieldType == typeof(Texture))
				field.SetValue(script, new Texture { name = field.Name });
			if(field.FieldType == typeof(GUIStyle))
				field.SetValue(script, new GUIStyle());
		}
	}

	void BuildMenu()
	{
		Add("AdMob", null).AddComponent<AdMob>();
		MenuGUI menu = Add("Menu", null).AddComponent<MenuGUI>();
		FillArt(menu);
		// The level grid (levels 120 px, 170 px apart, from (320, 180)) sits under the quality
		// picker (a 320 x 60 label at (640, 80)).
		menu.posX = 4;
		menu.posY = 4;
		menu.width = 8;
		menu.height = 6;
		menu.posXQuality = 2;
		menu.posYQuality = 9;
		menu.widthQuality = 4;
		menu.heightQuality = 12;
	}

	static readonly string[] bones = { "Pelvis", "LThigh", "LCalf", "LFoot", "RThigh", "RCalf", "RFoot", "Spine", "LArm", "LForearm", "RArm", "RForearm", "Head" };

	// One layout for every level.
	void BuildLevel()
	{
		GameObject moto = Add("Moto", null);
		moto.tag = "Moto";
		moto.transform.position = new Vector3(0, 0.6f, 0);
		moto.AddComponent<Rigidbody>().mass = 150;
		moto.AddComponent<AudioSource>();
		MotoBikeController bike = moto.AddComponent<MotoBikeController>();
		FillArt(bike);

		Animation driver = Add("Driver", moto).AddComponent<Animation>();
		foreach(string clip in new[] { "backAnimationNew", "frontAnimationNew", "upAnimation" })
			driver.states[clip] = new AnimationState { length = 1 };
		bike.CoM = Add("CoM", moto).transform;
		bike.CoM.localPosition = new Vector3(0, 0.4f, 0.24f);
		bike.WheelF = Wheel("WheelF", moto, 0.7f);
		bike.WheelR = Wheel("WheelR", moto, -0.7f);
		for(int i = 2; i <= 32; i++)
			typeof(MotoBikeController).GetField("WheelR" + i).SetValue(bike, Wheel("WheelR" + i, moto, -0.7f));
		bike.WFmesh = Add("WFmesh", moto).transform;
		bike.WRmesh = Add("WRmesh", moto).transform;
		bike.Rsusp = Add("Rsusp", moto).transform;

		// Reload and Menu sit top left, Up over Left and Right at the bottom left, Stop and Start
		// at the bottom right; Next Level and Menu show at the centre after the finish.
		bike.width = 10;
		bike.height = 10;
		bike.posXUp = 16;
		bike.posYUp = 2.5f;
		bike.posXLeft = 32;
		bike.posYLeft = 1.5f;
		bike.posXRight = 8;
		bike.posYRight = 1.5f;
		bike.widthStop = 8;
		bike.posXStop = 1.6f;
		bike.posYStop = 1.5f;
		bike.posXStart = 1.2f;
		bike.posYStart = 1.5f;
		bike.buttonWidth = 200;
		bike.buttonHeight = 50;
		bike.rotationTorque = 10;
		bike.smeshNazad = -0.2f;
		bike.smeshVverh = 0.3f;
		bike.isMobileController = true;

		GameObject racer = Add("Racer", moto);
		racer.AddComponent<Rigidbody>();
		OnCollisionRacer rider = racer.AddComponent<OnCollisionRacer>();
		bike.targetRacer = racer;
		rider.Moto = moto;
		rider.RacerDead = Add("RacerDead", null);
		rider.targetCam = Add("Camera", moto);
		foreach(string bone in bones)
		{
			GameObject ragdollBone = Add(bone, rider.RacerDead);
			ragdollBone.AddComponent<Rigidbody>().isKinematic = true;
			typeof(OnCollisionRacer).GetField(bone).SetValue(rider, ragdollBone);
		}
		foreach(string bone in bones)
			typeof(OnCollisionRacer).GetField("T" + bone).SetValue(rider, Add("T" + bone, racer));
		rider.Pelvis.AddComponent<AudioSource>();
		rider.Pelvis.AddComponent<Padenie>();

		GameObject rear = Add("RearCollider", moto);
		rear.AddComponent<Rigidbody>();
		rear.AddComponent<RearColliderControll>().moto = moto;
		Add("Finish", null).AddComponent<OnFinish>();
		Add("Smoke", moto).AddComponent<SmokeController>();
	}

	WheelCollider Wheel(string name, GameObject moto, float z)
	{
		GameObject wheel = Add(name, moto);
		wheel.transform.position = new Vector3(0, 0.45f, z);
		WheelCollider collider = wheel.AddComponent<WheelCollider>();
		collider.radius = 0.35f;
		collider.suspensionDistance = 0.2f;
		return collider;
	}

	// The wheels touch the ground or not, the ground lies under the bike or not, and the rear
	// collider starts or stops touching it.
	void Ground(bool on)
	{
		Physics.groundUnderBike = on;
		foreach(GameObject o in objects)
		{
			WheelCollider wheel = o.GetComponent<WheelCollider>();
			if(wheel != null)
				wheel.isGrounded = on;
		}
		Send("RearCollider", on ? "OnCollisionEnter" : "OnCollisionExit", new Collision { gameObject = new GameObject("Ground") { tag = "Ground" } });
	}

	// The bike and every body riding on it move forward at that speed, as the physics would give it.
	void Speed(float speed)
	{
		GameObject moto = Find("Moto");
		if(moto == null)
		{
			Console.WriteLine("no object Moto");
			return;
		}
		foreach(GameObject o in objects)
		{
			if(!o.destroyed && o.rigidbody != null && (o == moto || o.transform.parent == moto.transform))
				o.rigidbody.velocity = moto.transform.rotation * Vector3.forward * speed;
		}
	}

	void Show()
	{
		int quality = QualitySettings.GetQualityLevel();
		Console.WriteLine("scene " + Application.loadedLevel + ", quality " + quality + " (" + QualitySettings.names[quality] + ")");
		foreach(string control in GUI.drawn)
			Console.WriteLine("  " + control);

		// Objects in a row that agree share one line.
		string first = null, last = null, state = null;
		foreach(GameObject o in objects.FindAll(o => !o.destroyed))
		{
			string next = StateOf(o);
			if(next != state)
			{
				Print(first, last, state);
				first = o.name;
				state = next;
			}
			last = o.name;
		}
		Print(first, last, state);
	}

	static void Print(string first, string last, string state)
	{
		if(first != null)
			Console.WriteLine("  " + (first == last ? first : first + " to " + last) + state);
	}

	static string StateOf(GameObject o)
	{
		Transform parent = o.transform.parent;
		string state = (parent == null ? "" : " in " + parent.gameObject.name) + " at " + o.transform.position;
		Rigidbody body = o.rigidbody;
		if(body != null)
			state += "; rigidbody velocity " + body.velocity + " angular " + body.angularVelocity + " centre of mass " + body.centerOfMass + (body.isKinematic ? " kinematic" : "");
		WheelCollider wheel = o.GetComponent<WheelCollider>();
		if(wheel != null)
			state += "; wheel " + (wheel.isGrounded ? "grounded" : "in the air") + " motor " + wheel.motorTorque + " brake " + wheel.brakeTorque;
		AudioSource audio = o.GetComponent<AudioSource>();
		if(audio != null)
			state += "; audio pitch " + audio.pitch + (audio.isPlaying ? " playing" : "");
		Animation animation = o.animation;
		if(animation != null)
		{
			foreach(KeyValuePair<string, AnimationState> clip in animation.states)
				state += "; " + clip.Key + (clip.Value.enabled ? " on" : " off") + " speed " + clip.Value.speed + " time " + clip.Value.time;
		}
		return state;
	}
}
