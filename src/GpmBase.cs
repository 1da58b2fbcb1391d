/*
 * Declares an empty class with no members.
 */
namespace VelveVio
{
    class GpmBase
    {
    }
}
