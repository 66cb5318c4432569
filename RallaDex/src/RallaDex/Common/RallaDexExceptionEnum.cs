/*
 * Serializable pair of exception categories valued 1 and 2, so zero matches neither.
 */
using System;

namespace RallaDex.Common
{
    [Serializable]
    public enum RallaDexExceptionEnum
    {
        CustomException = 1,
        CatchException = 2
    }
}
