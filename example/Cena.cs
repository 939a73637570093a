/*
 * Builds a scene that runs with no engine and is driven by text commands. It creates the game
 * manager, six cameras, a player carrying attributes, inventory and power components, and an NPCs
 * object with three camera components. It wires the item and skill components to the same five
 * cameras, then calls Awake and Start by reflection. After that, Comando switches which camera is
 * enabled, sets the level, simulates a click or runs a frame of Update and OnGUI. The results can
 * only be seen in what is printed to Console.
 */
using System;
using System.Reflection;
using UnityEngine;

public class Cena {
	public TGameManager gameManager;
	public Camera cam1, cam2, cam3, cam4, cam5, camGate;
	public TAtributos atributos;
	public TInventario inventario;
	public NPC_Cam_Gate gate;
	public NPC_Cam_Itens itens;
	public NPC_Cam_Skills skills;
	public PlayerPoder poder;
	/// <summary>
	/// Awake, Start, Update and OnGUI run in this array's order, so TGameManager.instance is set
	/// before the other four run their Awake; atributos and inventario are never called.
	/// </summary>
	MonoBehaviour[] behaviours;

	public Cena(){
		gameManager = new GameObject("GameManager").AddComponent<TGameManager>();
		cam1 = NovaCamera("Main Camera");
		cam2 = NovaCamera("Camera2");
		cam3 = NovaCamera("Camera3");
		cam4 = NovaCamera("CameraItens");
		cam5 = NovaCamera("CameraSkills");
		camGate = NovaCamera("CameraGate");
		GameObject player = new GameObject("Player");
		player.transform.parent = new GameObject("CameraRelative").transform;
		atributos = player.AddComponent<TAtributos>();
		inventario = player.AddComponent<TInventario>();
		GameObject npcs = new GameObject("NPCs");
		gate = npcs.AddComponent<NPC_Cam_Gate>();
		itens = npcs.AddComponent<NPC_Cam_Itens>();
		skills = npcs.AddComponent<NPC_Cam_Skills>();
		poder = player.AddComponent<PlayerPoder>();
		itens.cam1 = skills.cam1 = cam1;
		itens.cam2 = skills.cam2 = cam2;
		itens.cam3 = skills.cam3 = cam3;
		itens.cam4 = skills.cam4 = cam4;
		itens.cam5 = skills.cam5 = cam5;
		// With the Resources.Load used here, slotEmpty is null when Resources/Textures/pw00.png is
		// absent beside the program.
		poder.slotEmpty = Resources.Load("Textures/pw00", typeof(Texture2D)) as Texture2D;
		behaviours = new MonoBehaviour[] { gameManager, gate, itens, skills, poder };
		// AddComponent calls no lifecycle method here, so every Awake runs before any Start, as in
		// Unity.
		Chama("Awake");
		Chama("Start");
	}

	Camera NovaCamera(string nome){
		Camera cam = new GameObject(nome).AddComponent<Camera>();
		// Only "Main Camera" starts enabled; the shop and gate cameras wait for an "open" command.
		cam.enabled = nome == "Main Camera";
		return cam;
	}

	void Chama(string metodo){
		foreach (MonoBehaviour b in behaviours) {
			// GetMethod(string) sees only public methods, so a private Update or OnGUI is silently
			// skipped; overloads of the name make it throw AmbiguousMatchException.
			MethodInfo m = b.GetType().GetMethod(metodo);
			if (m != null) m.Invoke(b, null);
		}
	}

	public void Frame(){
		Console.WriteLine("-- frame");
		Chama("Update");
		Chama("OnGUI");
	}

	public void Comando(string linha){
		// RemoveEmptyEntries collapses repeated spaces, so "click  5 6" still splits into three
		// parts; a missing argument later throws IndexOutOfRangeException.
		string[] p = linha.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (p.Length == 0) return;
		// An unknown target such as "open shop" leaves every camera disabled.
		if (p[0] == "open") {
			cam1.enabled = p[1] == "game";
			cam2.enabled = cam3.enabled = false;
			cam4.enabled = p[1] == "itens";
			cam5.enabled = p[1] == "skills";
			camGate.enabled = p[1] == "gate";
		}
		else if (p[0] == "level") atributos.nivel = int.Parse(p[1]);
		else if (p[0] == "click") {
			// Commands give y from the top; Unity's mousePosition counts from the bottom, so
			// "click 550 440" stores y = 768 - 440 = 328 and GUI.Button flips it back.
			Input.mousePosition = new Vector3(float.Parse(p[1]), Screen.height - float.Parse(p[2]), 0);
			// The button is down for this one frame only, so a later "frame" sees no click.
			Input.mouseButtonDown = true;
			Frame();
			Input.mouseButtonDown = false;
		}
		else if (p[0] == "frame") Frame();
		else Console.WriteLine("unknown command: " + linha);
	}
}
