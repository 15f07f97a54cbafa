// Stand-in for Carbon Input's PlayerIndex, in the global namespace where the game's files find it; the one
// PlayerIndex of the build, taken by GamePad_Manager and by XInputDotNetPure's GamePad.SetVibration alike.
public enum PlayerIndex
{
    One = 0,
    Any = 4
}
