/*
 * Turns stick, button and key input into named messages sent to every behaviour listed in
 * ComponentScript, for menu-style navigation. Each frame Update reads the axis, button and key
 * names held by a Key_Manager found by object name when the component is enabled. For each
 * direction, Enter or Back it calls SendMessage with that name on each listed component. Stick
 * axes are edge-triggered: a flag per direction latches once the axis passes ArrowSens and clears
 * only when the axis falls back, so holding a stick sends one message. Keyboard keys use
 * GetKeyDown, which already fires once per press.
 */
using UnityEngine;
using UnityEngine.UI;

public class Action_Script : MonoBehaviour
{
    /// <summary>
    /// Threshold an axis must reach in either direction to count as a press; with 0.5, an UpDown
    /// reading of 0.6 sends Up and 0.4 sends nothing.
    /// </summary>
    public float ArrowSens = 0.5f;
    public float UpFloat;

    /// <summary>
    /// Latch flags: each stays set while its axis stays past the threshold, so a held stick sends
    /// its message only on the first frame.
    /// </summary>
    public bool Left;
    public bool Right;

    public bool Up;
    public bool Down;

    public bool A;
    public bool B;

    /// <summary>
    /// Receivers of every message; SendMessage is called with default options, so Unity logs an
    /// error for a component with no method of that name.
    /// </summary>
    public MonoBehaviour[] ComponentScript;

    public Key_Manager KeyManager;

    void OnEnable()
    {
        // The lookup repeats on every enable; if no object has that name, KeyManager keeps the
        // value assigned in the Inspector.
        if (GameObject.Find("1_Key_Manager_0"))
        {
            KeyManager = GameObject.Find("1_Key_Manager_0").GetComponent<Key_Manager>();
        }
    }

    void Update()
    {
        // The first frame the axis reaches ArrowSens sends Up and latches; any frame below the
        // threshold clears the latch so the next push fires again.
        if (Input.GetAxis(KeyManager.UpDown) >= ArrowSens)
        {
            if (!Up)
            {
                foreach (MonoBehaviour component in ComponentScript)
                {
                    component.SendMessage("Up");
                }
                Up = true;
            }
        }
        else
        {
            Up = false;
        }

        // Down uses the negative threshold, so a reading of -0.7 with sensitivity 0.5 sends Down.
        if (Input.GetAxis(KeyManager.UpDown) <= -ArrowSens)
        {
            if (!Down)
            {
                foreach (MonoBehaviour component in ComponentScript)
                {
                    component.SendMessage("Down");
                }
                Down = true;
            }
        }
        else
        {
            Down = false;
        }



        if (Input.GetAxis(KeyManager.LeftRight) >= ArrowSens)
        {
            if (!Right)
            {
                foreach (MonoBehaviour component in ComponentScript)
                {
                    component.SendMessage("Right");
                }
                Right = true;
            }
        }
        else
        {
            Right = false;
        }

        if (Input.GetAxis(KeyManager.LeftRight) <= -ArrowSens)
        {
            if (!Left)
            {
                foreach (MonoBehaviour component in ComponentScript)
                {
                    component.SendMessage("Left");
                }
                Left = true;
            }
        }
        else
        {
            Left = false;
        }


        // Enter and Back _________________________________________________________________


        if (Input.GetKeyDown(KeyManager.EnterKey) || Input.GetButtonDown(KeyManager.Enter) || Input.GetButtonDown("MenuEnter"))
        {
            // Enter fires once per press of the mapped key, the mapped button or the fixed
            // MenuEnter button.
            foreach (MonoBehaviour component in ComponentScript)
            {
                component.SendMessage("Enter");
            }
        }

        if (Input.GetKeyDown(KeyManager.BackKey) || Input.GetButtonDown(KeyManager.Back))
        {
            foreach (MonoBehaviour component in ComponentScript)
            {
                component.SendMessage("Back");
            }
        }



        // Keyboard  _________________________________________________________________


        if (Input.GetKeyDown(KeyManager.UpKey))
        {
            // Keyboard arrows bypass the latches, so a key press and a stick push in the same
            // frame each send the message.
            foreach (MonoBehaviour component in ComponentScript)
            {
                component.SendMessage("Up");
            }
        }


        if (Input.GetKeyDown(KeyManager.DownKey))
        {
            foreach (MonoBehaviour component in ComponentScript)
            {
                component.SendMessage("Down");
            }
        }


        if (Input.GetKeyDown(KeyManager.LeftKey))
        {
            foreach (MonoBehaviour component in ComponentScript)
            {
                component.SendMessage("Left");
            }
        }


        if (Input.GetKeyDown(KeyManager.RightKey))
        {
            foreach (MonoBehaviour component in ComponentScript)
            {
                component.SendMessage("Right");
            }
        }
    }

    private void FixedUpdate()
    {

    }
}
