/*
 * Enumerates member serialization modes, opt in, opt out or default, numbered from zero.
 */
namespace FullSerializer
{
    public enum fsMemberSerialization
    {
        OptIn,

        OptOut,

        Default
    }
}
