/*
 * Declares an empty public class with no members.
 */
namespace VelveVio
{
    public class cCommon
    {
    }
}
