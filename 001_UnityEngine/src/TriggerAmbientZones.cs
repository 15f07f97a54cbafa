/*
 * Raises or lowers the ambient volume through Scene_Loaded.Menu_Script when the named collider
 * enters or leaves this trigger, counting overlaps in triggerCount. On an entry while the count is
 * zero or below, it calls the in-room, low in-room or null volume method, chosen by RoomLow and
 * AmbientNull. On the exit that brings the count back to zero or below, it calls the matching
 * restore method. AmbientNull takes precedence over RoomLow in both directions.
 */
using UnityEngine;

public class TriggerAmbientZones : MonoBehaviour
{
    public string TargetName = "PlayerPrefab";
    public PlayerController Player_Controller;
    public SceneLoaded Scene_Loaded;
    /// <summary>
    /// Number of matching overlaps currently inside; a volume change happens only on the transition
    /// from zero and back to it.
    /// </summary>
    public int triggerCount = 0;
    public bool AmbientNull, RoomLow;

    private void OnTriggerEnter(Collider other)
    {
        // Both name checks must pass, so the handler acts only when TargetName holds
        // "PlayerCamera".
        if (other.gameObject.name == TargetName)
        {
            if (other.gameObject.name == "PlayerCamera")
            {
                if (triggerCount <= 0)
                {
                    if (!AmbientNull)
                    {
                        if (RoomLow)
                        {
                            Scene_Loaded.Menu_Script.Ambient_Volume_InRoom_Low();
                        }
                        else
                        {
                            Scene_Loaded.Menu_Script.Ambient_Volume_InRoom();
                        }
                    }
                    if (AmbientNull)
                    {
                        Scene_Loaded.Menu_Script.Ambient_Volume_Null();
                    }
                }

                // Counted on every matching entry, including those that changed no volume, so each
                // exit pairs with an entry.
                triggerCount++;
            }
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == TargetName)
        {
            if (other.gameObject.name == "PlayerCamera")
            {
                triggerCount--;

                if (triggerCount <= 0)
                {
                    if (!AmbientNull)
                    {
                        if (RoomLow)
                        {
                            Scene_Loaded.Menu_Script.Ambient_Volume_FromLow();
                        }
                        else
                        {
                            Scene_Loaded.Menu_Script.Ambient_Volume_Def();
                        }
                    }
                    if (AmbientNull)
                    {
                        Scene_Loaded.Menu_Script.Ambient_Volume_FromNull();
                    }
                }
            }
        }
    }
}
