/*
 * Copies managed double and int arrays into native buffers from Module1.@new, and copies native
 * data back into new managed arrays. The class keeps one buffer per element type. Calling fromCLI
 * again frees that type's earlier buffer, and Dispose frees both.
 */
#nullable enable
using System;
using System.Runtime.InteropServices;

namespace SolriNix
{
    public unsafe class ConvertArrays : IDisposable

    {
        /// <summary>
        /// Owned by this instance. A pointer returned by fromCLI(double[]) stays valid only until
        /// the next such call or Dispose.
        /// </summary>
        private unsafe double* ptrDbl;

        private unsafe int* ptrInt;

        public ConvertArrays()
            : base()
        {
            ptrDbl = null;
            ptrInt = null;
        }



        private void ReleaseBuffers()
        {
            // Each field is set to null after delete, so a second Dispose does not free the same
            // buffer twice.
            if (ptrDbl != null)
            {
                Module1.@delete(ptrDbl);
                ptrDbl = null;
            }
            if (ptrInt != null)
            {
                Module1.@delete(ptrInt);
                ptrInt = null;
            }
        }

        public unsafe double* fromCLI(double[] arrDbl)
        {
            // The earlier double buffer is freed here, so any pointer previously returned for
            // doubles must no longer be used.
            if (ptrDbl != null)
            {
                Module1.@delete(ptrDbl);
            }

            uint _sp = (uint)arrDbl.Length;

            // If the byte count would overflow uint it is capped at uint.MaxValue instead of
            // wrapping. For example, 3 elements need 3 * 8 = 24 bytes.
            uint byteSize = _sp <= uint.MaxValue / sizeof(double) ? _sp * sizeof(double) : uint.MaxValue;

            ptrDbl = (double*)Module1.@new(byteSize);

            for (int _p = 0; _p < arrDbl.Length; _p++)
            {
                ptrDbl[_p] = arrDbl[_p];
            }

            return ptrDbl;
        }



        public unsafe int* fromCLI(int[] arrInt)
        {
            if (ptrInt != null)
            {
                Module1.@delete(ptrInt);
            }

            uint _sp = (uint)arrInt.Length;

            uint byteSize = _sp <= uint.MaxValue / sizeof(int) ? _sp * sizeof(int) : uint.MaxValue;

            ptrInt = (int*)Module1.@new(byteSize);

            for (int _p = 0; _p < arrInt.Length; _p++)
            {
                ptrInt[_p] = arrInt[_p];
            }

            return ptrInt;
        }



        /// <summary>
        /// The caller must make sure arrInt holds at least length elements. A length of 0 gives an
        /// empty array, and a negative length makes the array allocation throw.
        /// </summary>
        public unsafe int[] CopyToManaged(int* arrInt, int length)
        {
            int[] _s = new int[length];

            for (int _p = 0; _p < length; _p++)
            {
                _s[_p] = arrInt[_p];
            }

            return _s;
        }



        public unsafe double[] CopyToManaged(double* arrDbl, int length)
        {
            double[] _s = new double[length];

            for (int _p = 0; _p < length; _p++)
            {
                _s[_p] = arrDbl[_p];
            }

            return _s;
        }



        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The buffers are freed only when disposing is true, which is how Dispose() calls it.
            if (disposing)
            {
                ReleaseBuffers();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
