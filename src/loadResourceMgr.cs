using System.Collections;
using UnityEngine;

/// <summary>
/// Downloads the asset bundle at readyUrl and leaves the asset asked for in curObject, the one
/// shared slot that its callers poll.
/// </summary>
public class loadResourceMgr : MonoBehaviour {
	public string readyUrl = string.Empty;
	public string fileExName = ".iosbundle";
	public UILabel downPressTxt;
	public Object curObject;

	public static loadResourceMgr inst {
		get;
		set;
	}

	private void Awake(){
		inst = this;
	}

	/// <summary>
	/// With dropLast an earlier load still running is stopped and the slot emptied, so the slot
	/// gets this load's asset.
	/// </summary>
	public void goGetRoleGameObject(string name, bool dropLast){
		if (dropLast) {
			StopAllCoroutines ();
			curObject = null;
		}
		StartCoroutine (loadBundle (readyUrl, name));
	}

	IEnumerator loadBundle(string url, string name){
		WWW www = new WWW (url);
		while (!www.isDone) {
			downPressTxt.text = "下载中.." + (int)(www.progress * 100) + "%";
			yield return 1;
		}
		if (!netInfo.inst.showNetError (www)) {
			curObject = www.assetBundle.LoadAsset (name);
		}
	}
}
