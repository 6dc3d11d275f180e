/*
 * Value type implementing IDisposable whose Dispose call has no effect.
 */
using System;

namespace LORVITRA
{
    public struct EmptyDisposable : IDisposable
    {
        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion
    }
}
