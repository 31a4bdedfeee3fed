/// <summary>
/// A skill as the game server and the host app describe it; only the keys that netInfo reads.
/// </summary>
[System.Serializable]
public class VideoClass {
	public int id;
	public string act_name;
	public string video_3d_url;
}
