/*
 * Classifies an HRESULT-style int code: zero or positive succeeds, negative fails.
 */
using System.Timers;

using PP_Accessor;

namespace PP_PC_Wrapper
{
    class COM
    {
        public static bool SUCCEEDED(int hr)
        {
            return (hr >= 0);
        }

        public static bool FAILED(int hr)
        {
            return (hr < 0);
        }
    }
}
