/*
 * Declares an empty class cTEST with no members or behavior.
 */
using HMS.MW4.COMMON;
using VelveVio;

namespace VelveVio
{
    class cTEST
    {
    }
}
