/*
 * Reports product details: the executing assembly's version through a ref parameter, and a class
 * string built from what Module1.bdl returns for the shared Module1.mb value, which the
 * constructor resets to zero.
 */
#nullable enable
using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace
	SolriNix
{
    public unsafe partial class
		ProductInfo: IDisposable
    {
        public bool IsSimulated;

        public ProductInfo()
            : base()
        {
            IsSimulated = false;

            // Module1.mb is reached through Module1 rather than this instance, so creating a
            // ProductInfo resets it for all code that reads it.
            Module1.mb = 0;
        }



        public string _GetClass()
        {
            return new string(Module1.bdl(Module1.mb));
        }



        public string _GetProductVersion(ref string sProductVersion)
        {
            // The version goes out only through the ref parameter, and the return value is always
            // an empty string.
            sProductVersion = Assembly.GetExecutingAssembly().GetName().Version!.ToString();

            return "";
        }



        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseResources();
            }
        }

        // ProductInfo owns no native memory, so there is nothing to release.
        private void ReleaseResources()
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

    }
}
