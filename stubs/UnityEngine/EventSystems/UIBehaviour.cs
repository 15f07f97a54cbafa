// Stand-in for the engine UI package's UIBehaviour, the base of its components.
namespace UnityEngine.EventSystems
{
    public abstract partial class UIBehaviour : MonoBehaviour
    {
    }
}
