// Stand-in for Carbon Input's CAxis, in the global namespace where the game's files find it: the gamepad's axes.
public enum CAxis
{
    LX,
    LY,
    RX,
    RY,
    LT,
    RT,
    DX,
    DY
}
