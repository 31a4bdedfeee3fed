using System.Collections;
using UnityEngine;

/// <summary>
/// Asks the game server for the lucky fragment and the skill of a category, and keeps the ids and
/// the download address of the skill being played.
/// </summary>
public class netInfo : MonoBehaviour {
	public string serverUrl = string.Empty;
	public UILabel downPressTxt;
	public string resDownloadUrl = string.Empty;
	public string mFinalModuleName = string.Empty;
	public string m_category_id = string.Empty;
	public string mId = string.Empty;
	public string sId = string.Empty;

	public static netInfo inst {
		get;
		set;
	}

	private void Awake(){
		inst = this;
	}

	public void getLuckyFragment(){
		StartCoroutine (netGet (serverUrl + "luckyFragment/" + m_category_id, getLuckyFragmentBack));
	}
	void getLuckyFragmentBack(string text){
		sId = text;
		gameUILogic.inst.getLukeyFramentComplete ();
	}

	public void netReadAnimInfoReq(string categoryId){
		StartCoroutine (netGet (serverUrl + "skill/" + categoryId, netReadAnimInfoBack));
	}
	void netReadAnimInfoBack(string text){
		handlerActionData (JsonUtility.FromJson<VideoClass> (text));
	}

	public void handlerActionData(VideoClass data){
		mId = data.id.ToString ();
		resDownloadUrl = data.video_3d_url;
		mFinalModuleName = data.act_name;
		gameUILogic.inst.netInfoComplete (string.Empty);
	}

	IEnumerator netGet(string url, System.Action<string> back){
		WWW www = new WWW (url);
		while (!www.isDone) {
			yield return 1;
		}
		if (!showNetError (www)) {
			back (www.text);
		}
	}

	/// <summary>
	/// A request or download that failed shows the error dialog and hides the loading labels;
	/// returns whether it failed.
	/// </summary>
	public bool showNetError(WWW www){
		if (string.IsNullOrEmpty (www.error)) {
			return false;
		}
		gameUILogic.inst.wangLable.text = www.error;
		gameUILogic.inst.wangDialog.SetActive (true);
		gameUILogic.inst.downLoading1.SetActive (false);
		gameUILogic.inst.downLoading2.SetActive (false);
		return true;
	}

	public void clearThisDialog(){
		StopAllCoroutines ();
		mFinalModuleName = string.Empty;
		m_category_id = string.Empty;
		resDownloadUrl = string.Empty;
	}
}
