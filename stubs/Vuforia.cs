// Stand-in for Vuforia and the device camera: the camera sees a marker only while an enabled
// VuforiaBehaviour is shown in the scene.
using System.Collections.Generic;
using UnityEngine;

namespace Vuforia {
	public class VuforiaBehaviour : MonoBehaviour {
		internal override string Show() {
			return enabled ? "camera on" : "camera off";
		}
	}

	public interface ITrackableEventHandler {
		void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
	}

	public class TrackableBehaviour : MonoBehaviour {
		public enum Status { NOT_FOUND, DETECTED, TRACKED }
		public string TrackableName;
		List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler>();

		public void RegisterTrackableEventHandler(ITrackableEventHandler handler) {
			handlers.Add(handler);
		}
		// The camera sees the marker of that name.
		internal static void See(string trackableName) {
			if (!Engine.Shown<VuforiaBehaviour>().Exists(camera => camera.enabled)) {
				return;
			}
			foreach (TrackableBehaviour target in Engine.Shown<TrackableBehaviour>().FindAll(t => t.TrackableName == trackableName)) {
				target.handlers.ForEach(h => h.OnTrackableStateChanged(Status.NOT_FOUND, Status.TRACKED));
			}
		}
	}
}
