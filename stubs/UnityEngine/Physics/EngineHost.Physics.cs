// The engine stand-in's host side for character controllers: says when a moving controller touched a collider.
namespace UnityEngine
{
    public static partial class EngineHost
    {
        // The controller touched the collider at the point, with the surface normal there: OnControllerColliderHit on the controller's object.
        public static void ControllerHit(CharacterController controller, Collider other, Vector3 point, Vector3 normal)
        {
            if (!controller.enabled || !other.enabled || !controller.gameObject.activeInHierarchy || !other.gameObject.activeInHierarchy)
            {
                return;
            }
            EngineLoop.SendToObject(controller.gameObject, "OnControllerColliderHit", new ControllerColliderHit(other, point, normal));
        }
    }
}
