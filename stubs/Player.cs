// Stand-in for the Unity player and the Android host app, and the program's start: builds the scene
// (the engine's scene file is not written), then reads the host's lines from standard input, each
// followed by one frame, until the input ends.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Reflection;
using UnityEngine;
using Vuforia;

public static class Player {
	static Dictionary<string, string> panels = new Dictionary<string, string> {
		{ "playerPanel", "btnZanTing btnBoFang btnDaobo btnZhenbo btnZhengmian btnCemian btnZhenren btnFanhui speedBtn speedUpBtn uiPlayProcc uiTexZhaoshiMing" },
		{ "saomiaoPanel", "uiSaomiaoxianProcc btnFanhui2" },
		{ "productPanel", "btnFanhui3" },
		{ "wangDialog", "wangBk wangLable" },
		{ "downLoading1", "downLoading1_txt" },
		{ "downLoading2", "downLoading2_txt" },
	};

	public static void Main(string[] args) {
		int port = args.Length > 0 ? int.Parse(args[0]) : 8085;
		GameServer.Start(port);
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port);
		GameObject ui = BuildScene(port);
		Engine.Frame();
		for (string line; (line = Console.ReadLine()) != null; ) {
			Engine.Run(() => Read(ui, line.Trim()));
			Engine.Frame();
		}
	}

	static GameObject BuildScene(int port) {
		Engine.scene.Clear();
		GameObject ui = new GameObject("gameUILogic");
		gameUILogic logic = ui.AddComponent<gameUILogic>();
		Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();
		foreach (FieldInfo field in typeof(gameUILogic).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
			if (!field.FieldType.IsSubclassOf(typeof(UnityEngine.Object))) {
				continue;
			}
			GameObject go = made[field.Name] = new GameObject(field.Name);
			Type part = field.Name == "uiCameraObj" ? typeof(AudioSource) : field.Name == "ArCameraObj" ? typeof(VuforiaBehaviour) : field.FieldType;
			Component c = part == typeof(GameObject) ? null : (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(part).Invoke(go, null);
			field.SetValue(logic, field.FieldType == typeof(GameObject) ? go : c);
		}
		made["ArCameraObj"].GetComponent<VuforiaBehaviour>().enabled = false;
		foreach (KeyValuePair<string, string> panel in panels) {
			foreach (string child in panel.Value.Split(' ')) {
				made[child].transform.parent = made[panel.Key].transform;
			}
		}
		gameStartCommon common = new GameObject("gameStartCommon").AddComponent<gameStartCommon>();
		common.manRoot = new GameObject("manRoot").AddComponent<mouseLook>();
		common.manRootQiu = new GameObject("manRootQiu").AddComponent<mouseLook>();
		common.manRoot.transform.parent = common.manRootQiu.transform.parent = common.transform;
		new GameObject("netInfo").AddComponent<netInfo>().serverUrl = "http://127.0.0.1:" + port + "/";
		new GameObject("loadResourceMgr").AddComponent<loadResourceMgr>();
		foreach (string marker in new[] { "1", "2" }) {
			GameObject target = new GameObject("ImageTarget" + marker);
			target.AddComponent<TrackableBehaviour>().TrackableName = marker;
			target.AddComponent<saomiaoTarget>();
		}
		return ui;
	}

	static void Read(GameObject ui, string line) {
		string[] word = line.Split(' ');
		switch (word[0]) {
		case "":
			break;
		case "click":
			GameObject tapped = Shown(word[1]);
			// Only the onClick delegate runs here, while NGUI also sends OnClick to the object's
			// other scripts.
			UIEventListener.Get(tapped).onClick?.Invoke(tapped);
			break;
		case "drag":
			GameObject go = Shown(word[1]);
			UIEventListener listener = UIEventListener.Get(go);
			listener.onDragStart?.Invoke(go);
			Input.mouseX = float.Parse(word[2]);
			Input.mouseY = float.Parse(word[3]);
			Input.rightButton = word.Length > 4 && word[4] == "right";
			// One onDrag carries the whole move within a single frame, where NGUI sends one per
			// frame with that frame's delta.
			listener.onDrag?.Invoke(go, new Vector2(Input.mouseX, Input.mouseY));
			Engine.Frame();
			listener.onDragEnd?.Invoke(go);
			break;
		case "key":
			Input.keyUp = Enum.Parse<KeyCode>(word[1]);
			break;
		case "scan":
			TrackableBehaviour.See(word[1]);
			break;
		case "frames":
			for (int i = int.Parse(word[1]); i > 0; i--) {
				Engine.Frame();
			}
			break;
		case "show":
			Engine.scene.FindAll(g => g.transform.parent == null).ForEach(g => Show(g.transform, ""));
			break;
		default:
			int space = line.IndexOf(' ');
			// As with the host's UnitySendMessage, the rest of the line after the first space
			// arrives as one string, or an empty one when there is none.
			ui.SendMessage(space < 0 ? line : line.Substring(0, space), space < 0 ? "" : line.Substring(space + 1));
			break;
		}
	}

	static GameObject Shown(string name) {
		return Engine.scene.Find(g => g.name == name && g.activeInHierarchy) ?? throw new ArgumentException("no " + name + " is shown");
	}

	static void Show(Transform t, string indent) {
		if (!t.gameObject.activeSelf) {
			return;
		}
		string line = indent + t.gameObject.name + (t.gameObject.layer != 0 ? " layer " + t.gameObject.layer : "");
		if (!t.localEulerAngles.Equals(Vector3.zero)) {
			line += " rotation " + t.localEulerAngles;
		}
		foreach (Component c in t.gameObject.components) {
			string value = c.Show();
			line += value == null ? "" : " " + value;
		}
		Console.WriteLine(line);
		t.children.ForEach(child => Show(child, indent + "  "));
	}
}
