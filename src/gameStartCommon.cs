using System.Collections;
using UnityEngine;

/// <summary>
/// Holds the product model and the animated figure, and is the figure's clock: play speed, pause,
/// frame steps and the callback at the end of each loop.
/// </summary>
public class gameStartCommon : MonoBehaviour {
	public mouseLook manRoot;
	public mouseLook manRootQiu;
	public GameObject ball1;
	GameObject man;
	public AnimationState curAnimState;
	public bool animPause;
	public bool chsManAnim_or;
	public System.Action<float> callbackFunc;
	float playSpeed = 1f;

	public static gameStartCommon inst {
		get;
		set;
	}

	private void Awake(){
		inst = this;
	}

	public void doPlayManAnim(string name){
		StopCoroutine ("loadMan");
		StartCoroutine ("loadMan", name);
	}
	IEnumerator loadMan(string name){
		loadResourceMgr.inst.readyUrl = netInfo.inst.resDownloadUrl + name + loadResourceMgr.inst.fileExName;
		loadResourceMgr.inst.goGetRoleGameObject (name, true);
		while (loadResourceMgr.inst.curObject == null) {
			yield return 1;
		}
		Object obj = loadResourceMgr.inst.curObject;
		loadResourceMgr.inst.curObject = null;
		clearMan ();
		man = Instantiate (obj) as GameObject;
		man.transform.parent = manRoot.transform;
		NGUITools.SetLayer (man, LayerMask.NameToLayer ("laotou"));
		Animation anim = man.GetComponent<Animation> ();
		curAnimState = anim [anim.clip.name];
		curAnimState.time = 0;
	}

	// Advances the clip by the play speed; past its length it wraps to the start and calls back.
	void Update(){
		if (curAnimState == null || animPause) {
			return;
		}
		curAnimState.time += Time.deltaTime * playSpeed;
		if (curAnimState.time > curAnimState.length) {
			curAnimState.time = 0;
			if (callbackFunc != null) {
				callbackFunc (curAnimState.time);
			}
		}
	}

	public void setPlaySpeed(float speed){
		playSpeed = speed;
	}
	public void pausePlay(bool pause){
		animPause = pause;
	}
	public void frameRestart(){
		if (curAnimState != null) {
			curAnimState.time = 0;
		}
	}
	// Pauses and moves one frame (1/30 s) back or forward, within the clip.
	public void framePlay(bool forward){
		pausePlay (true);
		if (curAnimState != null) {
			curAnimState.time = Mathf.Clamp (curAnimState.time + (forward ? 1f : -1f) / 30f, 0, curAnimState.length);
		}
	}
	public float getPlayProc(){
		return curAnimState == null ? 0 : curAnimState.time / curAnimState.length;
	}
	// 0 shows the figure from the front, 1 from the side.
	public void setManRootRotate(int n){
		manRoot.clear ();
		manRoot.transform.localEulerAngles = new Vector3 (0, n * 90, 0);
	}

	public void clearBall(){
		if (ball1 != null) {
			Destroy (ball1);
			ball1 = null;
		}
	}
	public void clearMan(){
		if (man != null) {
			Destroy (man);
			man = null;
		}
		curAnimState = null;
	}
	public void clearThisDialog(){
		clearBall ();
		clearMan ();
		StopAllCoroutines ();
		animPause = false;
		playSpeed = 1f;
		callbackFunc = null;
		manRoot.clear ();
		manRootQiu.clear ();
	}
}
