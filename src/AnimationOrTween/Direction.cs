/*
 * Play direction as a sign: Reverse is -1, Toggle 0 and Forward 1.
 */
namespace AnimationOrTween {
    public enum Direction : int {
        Reverse = -1,
        Toggle = 0,
        Forward = 1,
    }
}
