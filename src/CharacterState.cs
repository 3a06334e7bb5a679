// Summary:
//     Each character has a state that is used to determine which animation is played.
public enum CharacterState
{
    Idle = 0,
    Walking = 1,
    Trotting = 2,
    Running = 3,
    Jumping = 4,
}
