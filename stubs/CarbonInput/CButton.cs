// Stand-in for Carbon Input's CButton, in the global namespace where the game's files find it: the gamepad's
// buttons, and the right trigger read as a button.
public enum CButton
{
    A,
    B,
    X,
    Y,
    LB,
    RB,
    RT,
    Back,
    Start,
    LS
}
