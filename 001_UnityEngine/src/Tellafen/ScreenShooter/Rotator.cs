/*
 * Rotates this object by Angles degrees per second each frame. With MenuMode set it uses unscaled
 * time, so it keeps turning while timeScale is 0.
 */
using UnityEngine;

namespace Tellafen.ScreenShooter
{
    public class Rotator : MonoBehaviour
    {
        public Vector3 Angles;

        public bool MenuMode;

        protected void Update()
        {
            if (MenuMode == false)
            {
                transform.Rotate(Angles * Time.deltaTime);
            }

            if (MenuMode == true)
            {
                transform.Rotate(Angles * Time.unscaledDeltaTime);
            }


        }
    }
}
