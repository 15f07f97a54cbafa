// Stand-in for the Unity engine's timeline notifications: the interfaces a marker and its receiver implement.
namespace UnityEngine.Playables
{
    public interface INotification
    {
    }

    public interface INotificationReceiver
    {
        void OnNotify(Playable origin, INotification notification, object context);
    }
}
