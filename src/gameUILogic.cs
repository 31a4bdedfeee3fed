/*
 * Drives the NGUI screens of a Unity view hosted by an Android activity. It switches between
 * productPanel, playerPanel and saomiaoPanel, loads a model, a texture and an audio clip through
 * loadResourceMgr, and calls back into the activity through UnityPlayer.currentActivity. Every
 * load works the same way: a play method points the progress label shared by loadResourceMgr,
 * netInfo and this class at a loading overlay, then a coroutine requests an object and polls
 * curObject until it appears. Update keeps the buttons and sliders in step with gameStartCommon
 * and chains the texture and audio loads. clearThisDialog resets the panels, flags and coroutines
 * before a new screen or a return to the activity.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Vuforia;

public class gameUILogic : MonoBehaviour {
	public GameObject ArCameraObj;
	public GameObject uiCameraObj;
	public GameObject playerPanel;
	public GameObject saomiaoPanel;
	public GameObject productPanel;
	public GameObject btnZanTing;
	public GameObject btnBoFang;
	public GameObject btnDaobo;
	public GameObject btnZhenbo;
	public GameObject btnZhengmian;
	public GameObject btnCemian;
	public GameObject btnZhenren;
	public GameObject btnFanhui;
	public GameObject speedBtn;
	public GameObject speedUpBtn;
	public UISlider uiPlayProcc;
	public UITexture uiTexZhaoshiMing;
	public UITexture bgg;
	public GameObject bggBk;
	public UISlider uiSaomiaoxianProcc;
	public GameObject btnFanhui2;
	public GameObject btnFanhui3;
	public GameObject downLoading1;
	public GameObject downLoading2;
	public UILabel downLoading1_txt;
	public UILabel downLoading2_txt;
	public GameObject wangDialog;
	public GameObject wangBk;
	public UILabel wangLable;
	public GameObject lightM;

	private AudioSource uiAudioSys;

	private UILabel downPressTxt;
	public string handleToken = string.Empty;
	/// <summary>
	/// Static handle set in Awake and nulled in OnDestroy, so it is only valid while this component
	/// exists.
	/// </summary>
	public static gameUILogic inst {
		get;
		set;
	}

	/// <summary>
	/// Set only by play3DMovement and cleared by clearThisDialog; while it is false getreturnIds
	/// returns an empty string.
	/// </summary>
	private bool needReturnIDs;

	/// <summary>
	/// Wires the buttons and drag handlers and hides the panels before Start runs; btnFanhui,
	/// btnFanhui2 and btnFanhui3 all share onFanhui.
	/// </summary>
	private void Awake(){
		inst = this;
		UIEventListener.Get(btnDaobo).onClick += onDaobo;
		UIEventListener.Get(btnZhenbo).onClick += onZhenbo;
		UIEventListener.Get(btnZanTing).onClick += onZanTing;
		UIEventListener.Get(btnBoFang).onClick += onBoFang;
		UIEventListener.Get(btnZhengmian).onClick += onZhengmian;
		UIEventListener.Get(btnCemian).onClick += onCemian;
		UIEventListener.Get(btnZhenren).onClick += onZhenren;
		UIEventListener.Get(btnFanhui).onClick += onFanhui;
		UIEventListener.Get(btnFanhui3).onClick += onFanhui;
		UIEventListener.Get(btnFanhui2).onClick += onFanhui;
		UIEventListener.Get(speedBtn).onClick += onSpeed;
		UIEventListener.Get(speedUpBtn).onClick += onSpeedUp;

		UIEventListener.Get(wangBk).onClick += onCloseWangDialog;


		// Drag start and end only toggle openRot on manRootQiu, so rotation follows the pointer
		// just while a drag on the panel is in progress.
		UIEventListener.Get(productPanel).onDrag += onProductPanelDrag;
		UIEventListener.Get(productPanel).onDragStart += onProductPanelDragStart;
		UIEventListener.Get(productPanel).onDragEnd += onProductPanelDragEnd;

		UIEventListener.Get(playerPanel).onDragStart += onPlayerPanelDragStart;
		UIEventListener.Get(playerPanel).onDragEnd += onPlayerPanelDragEnd;

		productPanel.SetActive(false);
		bgg.gameObject.SetActive(false);
		bggBk.SetActive(false);
		playerPanel.SetActive(false);
		wangDialog.SetActive(false);
		saomiaoPanel.SetActive(false);
		btnZhenren.SetActive(false);
		// The AudioSource on the UI camera; all clip playback below goes through it.
		uiAudioSys = uiCameraObj.GetComponent<AudioSource>();
		Application.targetFrameRate = 60;

	}

	private void OnDestroy(){
		inst = null;
	}
	//-----------------------------
	// Use this for initialization
	void Start () {

		downLoading2.SetActive(false);
		downLoading1.SetActive(false);
		btnZanTing.SetActive(false);
		btnBoFang.SetActive(true);
		speedBtn.SetActive(true);
		speedBtn.SetActive(false);
		uiTexZhaoshiMing.gameObject.SetActive (false);
		lightM.SetActive (false);
		uiPlayProcc.value = 0F;
		uiSaomiaoxianProcc.value = 0F;
		// Tells the Android activity that Unity is ready, after the UI has been reset.
		onUnityDidLoad ();
		Debug.LogError ("gameUILogic +Start:::---------------------------------");
	}

	//产品介绍界面
	public void play3DProduct(string url){
		// Clears the previous screen, shows the product panels and lightM and disables the Vuforia
		// camera. It then loads the model named by the last URL segment, cut at its first dot: a
		// url ending in /abc.bundle gives modelName abc.
		clearThisDialog ();
		productPanel.SetActive (true);
		bgg.gameObject.SetActive(true);
		bggBk.SetActive(true);
		lightM.SetActive (true);
		playerPanel.SetActive (false);
		wangDialog.SetActive (false);
		saomiaoPanel.SetActive(false);
		VuforiaBehaviour vuforiaCamera = ArCameraObj.GetComponent<VuforiaBehaviour> ();  
		if (vuforiaCamera != null) {
			vuforiaCamera.enabled = false;  
		} 
		// activeInHierarchy also depends on the panel's parents, so the load is skipped if a
		// parent is inactive.
		if (productPanel.activeInHierarchy) {
			loadResourceMgr.inst.readyUrl = url;
			string[] segments = url.Split ('/');
			string modelName = segments [segments.Length - 1].Substring (0, segments [segments.Length - 1].IndexOf ("."));
			playQiu (modelName);
		}
	}
	//演示动作界面扫描版
	public void play3DMovement() {
		// Enables the Vuforia camera and sets needReturnIDs so the return buttons report ids, then
		// shows only saomiaoPanel. saomiaoComplete is the next step, which switches to
		// playerPanel.
		btnZhenren.SetActive (false);
		needReturnIDs = true;
		VuforiaBehaviour vuforiaCamera = ArCameraObj.GetComponent<VuforiaBehaviour> ();
		if (vuforiaCamera != null) {
			vuforiaCamera.enabled = true;  
		} 
		productPanel.SetActive (false);
		bgg.gameObject.SetActive(false);
		bggBk.SetActive(false);
		playerPanel.SetActive (false);
		wangDialog.SetActive (false);
		saomiaoPanel.SetActive(true);
	}
	//演示动作界面不扫描版
	public void play3DMovementNoSaomiao(string objstr) {
		// Parses objstr as a VideoClass. If the result is null it falls back to play3DMovement;
		// otherwise it shows playerPanel with the loading overlay and hands the data to
		// netInfo.handlerActionData. btnZhenren is shown only on this path.
		Debug.LogError ("play3DMovementNoSaomiao:::"+objstr);
		btnZhenren.SetActive (true);
		VideoClass result = JsonUtility.FromJson<VideoClass>(objstr);
		productPanel.SetActive (false);
		bgg.gameObject.SetActive(false);
		bggBk.SetActive(false);
		playerPanel.SetActive (false);
		wangDialog.SetActive (false);
		saomiaoPanel.SetActive(false);
		if (result == null) {
			Debug.LogError ("play3DMovementNoSaomiao_saomiaoComplete:::error");
			play3DMovement ();
		} else {
			saomiaoPanel.SetActive(false);
			playerPanel.SetActive (true);
			downLoading1.SetActive (true);
			netInfo.inst.handlerActionData (result);
		}

	}

	void onCloseWangDialog(GameObject obj){
		// Closing the dialog carries on as if a network reply had arrived, by calling
		// netInfoComplete with an empty string.
		wangDialog.SetActive (false);
		downLoading1.SetActive (true);
		inst.netInfoComplete (string.Empty);
	}

	void onProductPanelDrag(GameObject go, Vector2 delta){
	}
	void onProductPanelDragStart(GameObject go){
		gameStartCommon.inst.manRootQiu.openRot = true;
	}
	void onProductPanelDragEnd(GameObject go){
		gameStartCommon.inst.manRootQiu.openRot = false;
	}

	void onPlayerPanelDragStart(GameObject go){
		gameStartCommon.inst.manRoot.openRot = true;
	}
	void onPlayerPanelDragEnd(GameObject go){
		gameStartCommon.inst.manRoot.openRot = false;
	}




	public void playQiu(string name){
		// Points all three progress-label holders at downLoading2_txt. The coroutine is started by
		// its string name so that clearThisDialog can stop it by the same name.
		downLoading2.SetActive (true);
		loadResourceMgr.inst.downPressTxt = downLoading2_txt;
		netInfo.inst.downPressTxt = downLoading2_txt;
		downPressTxt = downLoading2_txt;
		StartCoroutine ("loadQiu", name);
	}

	IEnumerator loadQiu(string name) {
		// Polls curObject each frame until the requested object appears; if it never does, the
		// loop waits until clearThisDialog stops it.
		loadResourceMgr.inst.goGetRoleGameObject(name, true);
		while (loadResourceMgr.inst.curObject == null) {
			yield return 1;
		}
		Object obj = loadResourceMgr.inst.curObject;
		// Nulling the shared field makes the next load wait for its own object instead of reusing
		// this one.
		loadResourceMgr.inst.curObject = null;
		GameObject qiu = Instantiate (obj) as GameObject;
		if (qiu != null) {
			qiu.name = "ball1";
			// Parented under manRootQiu with a zeroed local transform, so the model sits exactly
			// at that root.
			qiu.transform.parent = gameStartCommon.inst.manRootQiu.transform;
			qiu.transform.localPosition = Vector3.zero;
			qiu.transform.localRotation = Quaternion.identity;
			qiu.transform.localScale = Vector3.one;
			qiu.layer = LayerMask.NameToLayer("laotou");
			// NGUITools.SetLayer also moves the children, while the line above sets only the root.
			NGUITools.SetLayer(qiu, LayerMask.NameToLayer("laotou"));
			gameStartCommon.inst.ball1 = qiu;
		}
		// The overlay is hidden even when the object was not a GameObject.
		downLoading2.SetActive (false);
	}


	public void playZhaoshiMing(string name){
		downLoading1.SetActive (true);
		loadResourceMgr.inst.downPressTxt = downLoading1_txt;
		netInfo.inst.downPressTxt = downLoading1_txt;
		downPressTxt = downLoading1_txt;
		StartCoroutine ("loadZhaoshiMing", name);
	}
	IEnumerator loadZhaoshiMing(string name) {
		// The URL is built as resDownloadUrl + mFinalModuleName + "_pic" + fileExName; with R/, M
		// and .b this gives R/M_pic.b.
		loadResourceMgr.inst.readyUrl = netInfo.inst.resDownloadUrl + netInfo.inst.mFinalModuleName + "_pic" + loadResourceMgr.inst.fileExName;
		loadResourceMgr.inst.goGetRoleGameObject (name+"_pic",true);
		while (loadResourceMgr.inst.curObject == null) {
			downPressTxt.text = "加载招式名字..";
			yield return 1;
		}
		Object obj = loadResourceMgr.inst.curObject;
		loadResourceMgr.inst.curObject = null;

		// Recording picObj is what lets Update start the audio load only after this texture has
		// arrived.
		picObj = obj;
		Texture tex = obj as Texture;
		// The texture is shown only if the object is a Texture; the overlay is hidden either way.
		if (tex != null) {
			uiTexZhaoshiMing.mainTexture = tex;
			uiTexZhaoshiMing.gameObject.SetActive (true);
		}	
		downLoading1.SetActive (false);
	}

	public void playAnimAudio(string name){
		downLoading1.SetActive (true);
		loadResourceMgr.inst.downPressTxt = downLoading1_txt;
		netInfo.inst.downPressTxt = downLoading1_txt;
		downPressTxt = downLoading1_txt;
		StartCoroutine ("loadAudioFile", name);
	}
	IEnumerator loadAudioFile(string name) {
		// Built the same way as the texture URL, with the suffix "_mp3".
		loadResourceMgr.inst.readyUrl = netInfo.inst.resDownloadUrl + netInfo.inst.mFinalModuleName + "_mp3" + loadResourceMgr.inst.fileExName;
		loadResourceMgr.inst.goGetRoleGameObject (name+"_mp3",true);
		while (loadResourceMgr.inst.curObject == null) {
			downPressTxt.text = "加载声音名字..";
			yield return 1;
		}
		Object obj = loadResourceMgr.inst.curObject;
		loadResourceMgr.inst.curObject = null;

		AudioClip ac = obj as AudioClip;
		mp3Obj = obj;
		if (ac != null) {
			uiAudioSys.clip = ac;

			// Rewinds without playing; playback starts from onSpeedUp, onBoFang or
			// onPlayOnceOverEvent.
			uiAudioSys.timeSamples = 0;
		}	
		downLoading1.SetActive (false);
	}

	public void getLukeyFramentComplete(){
		// Requests animation info for the m_category_id that saomiaoComplete stored.
		netInfo.inst.netReadAnimInfoReq (netInfo.inst.m_category_id);
	}


	public void netInfoComplete(string netReturnBuff){
		// Points progress at downLoading1_txt and resets to the 0.95 speed through onSpeed. It
		// then asks gameStartCommon to play the animation of mFinalModuleName.
		downLoading1.SetActive (true);
		loadResourceMgr.inst.downPressTxt = downLoading1_txt;
		netInfo.inst.downPressTxt = downLoading1_txt;
		downPressTxt = downLoading1_txt;
			 
		onSpeed (speedBtn);
		gameStartCommon.inst.doPlayManAnim (netInfo.inst.mFinalModuleName);
	}
	public void saomiaoComplete(string saomiaoName){
		// Stores saomiaoName as the category id and starts getLuckyFragment;
		// getLukeyFramentComplete continues that chain.
		saomiaoPanel.SetActive(false);
		playerPanel.SetActive (true);
		downLoading1.SetActive (true);
		netInfo.inst.m_category_id = saomiaoName;
		netInfo.inst.getLuckyFragment ();
	}



	void onUnityDidLoad () {
		// Calls unityDidLoad on the current Android activity; both JNI handles are disposed
		// afterwards.
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

		if (null==jo) {
			Debug.LogError ("javaO null");
		}
		jo.Call("unityDidLoad");
		jo.Dispose ();
		jc.Dispose ();
	}

	void onZhenren(GameObject obj){
		// Ids are read before clearThisDialog, because clearing empties mId and sId and resets
		// needReturnIDs.
		string returnIds = getreturnIds ();
		clearThisDialog ();
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		if (null==jo) {
			Debug.LogError ("javaO null");
		}
		jo.Call("returnZhenren", returnIds);
		jo.Dispose ();
		jc.Dispose ();
	}

	void onFanhui(GameObject obj){
		// Same order as onZhenren, but it calls returnMainProgram on the activity.
		string returnIds = getreturnIds ();
		clearThisDialog ();
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		if (null==jo) {
			Debug.LogError ("javaO null");
		}
		jo.Call("returnMainProgram", returnIds);
		jo.Dispose ();
		jc.Dispose ();
	}
	void onFanhuiParam(){
		// Same as onFanhui without the clicked object, with logging around the clear.
		string returnIds = getreturnIds ();
		Debug.LogError ("onFanhuiParam +clearThisDialog 1:::---------------------------------" );
		clearThisDialog ();
		Debug.LogError ("onFanhuiParam +clearThisDialog 2:::---------------------------------" );
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		if (null==jo) {
			Debug.LogError ("javaO null");
		}
		jo.Call("returnMainProgram", returnIds);
		jo.Dispose ();
		jc.Dispose ();
	}


	/// <summary>
	/// Joins the ids as mId|sId and keeps the bar when one side is empty: A and B give A|B, only A
	/// gives A|, only B gives |B, and neither gives an empty string.
	/// </summary>
	string getreturnIds(){
		if (!needReturnIDs) {
			return string.Empty;
		}
		string buff = string.Empty;
		if (netInfo.inst.mId != null && netInfo.inst.mId.Length>0) { 
			buff = netInfo.inst.mId + "|";
		}
		if (netInfo.inst.sId != null && netInfo.inst.sId.Length > 0) {
			if (buff.Length <= 0) {
				buff = "|" + netInfo.inst.sId;
			} else {
				buff += netInfo.inst.sId;
			}
		}
		return buff;
	}

	void clearThisDialog(){
		netInfo.inst.mId = string.Empty;
		netInfo.inst.sId = string.Empty;
		needReturnIDs = false;
		productPanel.SetActive (false);
		bgg.gameObject.SetActive(false);
		bggBk.SetActive(false);
		playerPanel.SetActive (false);
		wangDialog.SetActive (false);
		saomiaoPanel.SetActive(false);

		downLoading2.SetActive (false);
		downLoading1.SetActive (false);
		btnZanTing.SetActive(false);
		btnBoFang.SetActive(true);
		speedBtn.SetActive(false);
		uiTexZhaoshiMing.gameObject.SetActive(false);
		lightM.SetActive (false);
		uiPlayProcc.value = 0F;
		uiSaomiaoxianProcc.value = 0F;
		uiAudioSys.Stop ();
		picObj = null;
		mp3Obj = null;
		// Resetting these flags makes Update load the texture and audio again for the next
		// animation.
		picObjLoad = false;
		mp3ObjLoad = false;
		gameStartCommon.inst.clearThisDialog ();
		netInfo.inst.clearThisDialog ();

		// Stopping by string name only works because the coroutines were started with
		// StartCoroutine(string).
		StopCoroutine ("loadQiu");
		StopCoroutine ("loadZhaoshiMing");
		StopCoroutine ("loadAudioFile");
	}

	/// <summary>
	/// Sets the 0.95 speed, hides speedBtn and stops audio. The other handlers treat a visible
	/// speedBtn as the signal to drive audio, and only onSpeedUp shows it, so the clip plays only
	/// in the 0.36 mode.
	/// </summary>
	void onSpeed(GameObject obj){
		gameStartCommon.inst.setPlaySpeed (0.95f);
		speedBtn.SetActive (false);
		speedUpBtn.SetActive (true);
		uiAudioSys.Stop ();
		gameStartCommon.inst.frameRestart ();
		gameStartCommon.inst.pausePlay (false);
	}

	/// <summary>
	/// Registered by Update as gameStartCommon.callbackFunc. At the end of each pass it restarts
	/// the clip from zero in the 0.36 mode and stops it otherwise.
	/// </summary>
	void onPlayOnceOverEvent(float time){
		if (speedBtn.activeInHierarchy) {
			uiAudioSys.timeSamples = 0;
			uiAudioSys.Play ();
		}
		else {
			uiAudioSys.Stop ();
		}
	}

	void onSpeedUp(GameObject obj){
		gameStartCommon.inst.setPlaySpeed (0.36f);
		speedBtn.SetActive (true);
		speedUpBtn.SetActive (false);
		uiAudioSys.timeSamples = 0;
		uiAudioSys.Play ();
		gameStartCommon.inst.frameRestart ();
		gameStartCommon.inst.pausePlay (false);
	}
	void onCemian(GameObject obj){
		gameStartCommon.inst.setManRootRotate (1);
	}
	void onZhengmian(GameObject obj){
		gameStartCommon.inst.setManRootRotate (0);
	}

	void onDaobo(GameObject obj){
		gameStartCommon.inst.framePlay (false);
		// Audio is only touched in the speedBtn-visible mode with a clip loaded; it is paused and
		// moved to the animation's position so a later Play resumes in step.
		if(speedBtn.activeInHierarchy && uiAudioSys.clip != null){
			uiAudioSys.Pause ();
			// Maps animation progress (0..1) to a sample offset, e.g. 0.5 of a 88200-sample clip
			// gives 44100.
			uiAudioSys.timeSamples = (int)(gameStartCommon.inst.getPlayProc () * uiAudioSys.clip.samples);
		}
	}
	void onZhenbo(GameObject obj){
		gameStartCommon.inst.framePlay (true);
		if(speedBtn.activeInHierarchy && uiAudioSys.clip != null){
			uiAudioSys.Pause ();
			// Same sync as onDaobo after stepping the other way.
			uiAudioSys.timeSamples = (int)(gameStartCommon.inst.getPlayProc () * uiAudioSys.clip.samples);
		}
	}
	void onZanTing(GameObject obj){
		gameStartCommon.inst.pausePlay (true);
		if(speedBtn.activeInHierarchy && uiAudioSys.clip != null){
			uiAudioSys.Pause ();
			// Pausing also records the position, so onBoFang resumes the clip in step with the
			// animation.
			uiAudioSys.timeSamples = (int)(gameStartCommon.inst.getPlayProc () * uiAudioSys.clip.samples);
		}
	}
	void onBoFang(GameObject obj){
		gameStartCommon.inst.pausePlay (false);
		// Plays from the timeSamples left by the pause and step handlers.
		if(speedBtn.activeInHierarchy){
			uiAudioSys.Play ();
		}
	}

	Object picObj;
	Object mp3Obj;
	bool picObjLoad;
	bool mp3ObjLoad;
	/// <summary>
	/// Each frame mirrors animPause onto the pause and play buttons and copies the animation
	/// progress into uiPlayProcc.
	/// </summary>
	void Update(){

		if (gameStartCommon.inst.animPause) {
			btnZanTing.SetActive(false);
			btnBoFang.SetActive(true);
		} else {
			btnZanTing.SetActive(true);
			btnBoFang.SetActive(false);
		}
		uiPlayProcc.value = gameStartCommon.inst.getPlayProc ();
		// Advances 0.5 per second, so the slider wraps to 0 about every two seconds.
		uiSaomiaoxianProcc.value += Time.deltaTime*0.5f;
		if (uiSaomiaoxianProcc.value >= 1) {
			uiSaomiaoxianProcc.value = 0;
		}
		if (playerPanel.activeInHierarchy) {
			// Once an animation exists, one frame starts the texture load and registers the
			// callback, and a later frame starts the audio load only after picObj is set. Both
			// loads read the shared curObject, so they never run at once.
			if (gameStartCommon.inst.curAnimState != null || gameStartCommon.inst.chsManAnim_or) {
				if (!picObjLoad) {
					picObjLoad = true;
					playZhaoshiMing (netInfo.inst.mFinalModuleName);
					gameStartCommon.inst.callbackFunc = onPlayOnceOverEvent;
				}else if (picObj != null && !mp3ObjLoad) {
					mp3ObjLoad = true;
					playAnimAudio (netInfo.inst.mFinalModuleName);
				}
			}
			// While playerPanel is shown the ball is cleared; otherwise the man is cleared.
			gameStartCommon.inst.clearBall ();
		}else{
			gameStartCommon.inst.clearMan ();
		}

		//打开界面
		if (Input.GetKeyUp (KeyCode.E)) {
			// Keys E, R, T, J and K open the screens directly with fixed sample input.
			play3DMovement();
		}
		//产品1
		if (Input.GetKeyUp (KeyCode.R)) {
			play3DProduct ("http://assets.example/qiu_7.iosbundle");
		}
		//产品2
		if (Input.GetKeyUp (KeyCode.T)) {
			play3DProduct ("http://assets.example/677113_BYL_CP_NEW.iosbundle");
		}
		if (Input.GetKeyUp (KeyCode.J)) {
			// The J and K samples differ only in act_name and model_lr.
			play3DMovementNoSaomiao("{\"redeemId\": 0,\"id\": 21,\"skill_category_id\": \"1\",\"name\": \"招式1\",\"thumbnail_url\": \"\",\"model_name\": \"man2\",\"act_name\": \"dilongjuanfeng\",\"model_finger\": \"huixuan_zhitao\",\"model_string\": \"huixuan_shengzi\",\"model_ball\": \"huixuan_tianjizhanhu\",\"model_lr\": \"r\",\"video_url\": \"\",\"video_3d_url\": \"http://cdn.example/skills/\",\"needs\": \"\",\"created_at\": \"2017-06-12 19:29:40\",\"updated_at\": \"2017-06-23 15:05:50\",\"hex_needs\": \"\"}");
		}
		if (Input.GetKeyUp (KeyCode.K)) {
			play3DMovementNoSaomiao("{\"redeemId\": 0,\"id\": 21,\"skill_category_id\": \"1\",\"name\": \"招式1\",\"thumbnail_url\": \"\",\"model_name\": \"man2\",\"act_name\": \"xinyue\",\"model_finger\": \"huixuan_zhitao\",\"model_string\": \"huixuan_shengzi\",\"model_ball\": \"huixuan_tianjizhanhu\",\"model_lr\": \"l_r\",\"video_url\": \"\",\"video_3d_url\": \"http://cdn.example/skills/\",\"needs\": \"\",\"created_at\": \"2017-06-12 19:29:40\",\"updated_at\": \"2017-06-23 15:05:50\",\"hex_needs\": \"\"}");
		}


	}
}
