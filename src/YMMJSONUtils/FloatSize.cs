/*
 * Chooses double or single precision for floating-point numbers.
 */
namespace YMMJSONUtils
{
    public enum FloatSize
    {
        Double,
        Single
    };
}
