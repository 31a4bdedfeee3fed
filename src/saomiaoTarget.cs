using UnityEngine;
using Vuforia;

/// <summary>
/// On each image target: when the camera finds the marker, gameUILogic hears its name.
/// </summary>
public class saomiaoTarget : MonoBehaviour, ITrackableEventHandler {
	private TrackableBehaviour mTrackableBehaviour;

	void Start () {
		mTrackableBehaviour = GetComponent<TrackableBehaviour> ();
		mTrackableBehaviour.RegisterTrackableEventHandler (this);
	}

	public void OnTrackableStateChanged (TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus) {
		if (newStatus == TrackableBehaviour.Status.DETECTED || newStatus == TrackableBehaviour.Status.TRACKED) {
			gameUILogic.inst.saomiaoComplete (mTrackableBehaviour.TrackableName);
		}
	}
}
