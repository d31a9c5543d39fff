/*
 * Kinds of JSON value: object, array, string, number, boolean and null.
 */
namespace YMMJSONUtils
{
    public enum JObjectKind
    {
        Object,
        Array,
        String,
        Number,
        Boolean,
        Null
    };
}
