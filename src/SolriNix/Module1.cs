#nullable enable
// Module-level functions of SolriNix. bdl is a stand-in for the module's hidden string table:
// it decodes nothing and gives an empty string for every id.
using System;
using System.Runtime.InteropServices;

namespace SolriNix
{
    internal static unsafe class Module1
    {
        // The id of the hidden string that holds the product's class.
        public static int mb;

        public static char[] bdl(int id)
        {
            return Array.Empty<char>();
        }

        // The native operator new: size bytes of native memory.
        public static void* @new(uint size)
        {
            return NativeMemory.Alloc(size);
        }

        // The native operator delete: frees what @new gave.
        public static void @delete(void* p)
        {
            NativeMemory.Free(p);
        }
    }
}
