// Stand-in for the engine UI package's EventSystem and BaseInputModule: components that a scene holds; no pointer or navigation events are sent.
namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
    }

    public abstract class BaseInputModule : UIBehaviour
    {
    }
}
