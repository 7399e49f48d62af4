/*
 * Formats an array entry by taking one item as an object and returning an object.
 */
namespace ZENTANIX
{
    public delegate object ArrayEntryFormatter( object item );
}
