/*
 * Reacts to Timeline signals in edit and play mode by matching the signal asset's name and
 * switching the assigned light's shadow resolution between the quality-settings value and low.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Playables;
using UnityEngine.Timeline;

[ExecuteAlways]
public class Event_Editor : MonoBehaviour,INotificationReceiver
{
	public Light _Light_GO;



	public void OnNotify(Playable origin, INotification notification, object context)
	{
		if (notification is SignalEmitter signalEmitter && signalEmitter.asset != null)
{
    Debug.Log($"Сигнал получен: {signalEmitter.asset.name} (В редакторе: {!Application.isPlaying})");
    // Matching is by exact asset name, so renaming a signal asset stops its case from running.
    switch (signalEmitter.asset.name)
    {
        case "_Light_GO_Shadow_Norm":
            _Light_GO_Shadow_Norm();
            break;
        case "LightShadow_Low":
            _Light_GO_Shadow_Low();
            break;
        case "OpenDoor":
            break;
    }
}



		void _Light_GO_Shadow_Norm()
		{
			_Light_GO.shadowResolution = UnityEngine.Rendering.LightShadowResolution.FromQualitySettings;
		}
		void _Light_GO_Shadow_Low()
		{
			_Light_GO.shadowResolution = UnityEngine.Rendering.LightShadowResolution.Low;
		}
	}

}
