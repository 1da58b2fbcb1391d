using HMS.MW4.COMMON;

namespace VelveVio
{
}
