// The engine stand-in's host side for physics and the mouse: says when a moving controller touched a collider, which
// colliders rays can meet, and when the mouse button went down over one.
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

        // Puts the colliders in the way of rays: from now on a ray or sphere cast that crosses one's box meets it (see Physics).
        public static void RaysMeet(params Collider[] colliders)
        {
            Physics.solids.AddRange(colliders);
        }

        // The mouse button went down with the pointer over the collider: OnMouseDown on its object, as the engine
        // sends it to an enabled collider of an active object (to nothing otherwise).
        public static void Click(Collider collider)
        {
            if (collider.enabled && collider.gameObject.activeInHierarchy)
            {
                EngineLoop.SendToObject(collider.gameObject, "OnMouseDown", null);
            }
        }
    }
}
