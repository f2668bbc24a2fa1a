/*
 * Names PIN pad keys in declaration order, so Zero comes after Nine with value 9, followed by
 * Delete and Left.
 */
namespace SkorXam.Pin
{
    public enum PinButtonChar
    {
        One,
        Two,
        Three,
        Four,
        Five,
        Six,
        Seven,
        Eight,
        Nine,
        Zero,
        Delete,
        Left
    }
}
