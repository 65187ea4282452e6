/*
 * xUnit facts check that ConvertArrays round-trips double and int arrays through native memory,
 * empty ones included, and that ProductInfo returns an empty string while handing the assembly
 * version back through its ref argument.
 */
#nullable enable
using Xunit;

namespace SolriNix.Tests
{
    public unsafe class SolriNixTests
    {
        [Fact]
        public void ArraysGoToNativeMemoryAndBack()
        {
            using (ConvertArrays c = new ConvertArrays())
            {
                double[] d = { 1.5, -2, 3.25 };
                int[] i = { 7, -8, 9, 10 };
                Assert.Equal(d, c.CopyToManaged(c.fromCLI(d), d.Length));
                Assert.Equal(i, c.CopyToManaged(c.fromCLI(i), i.Length));

                // A second, shorter pair on the same converter checks that reuse after earlier
                // conversions still round-trips.
                double[] d2 = { 4, 5 };
                int[] i2 = { 6 };
                Assert.Equal(d2, c.CopyToManaged(c.fromCLI(d2), d2.Length));
                Assert.Equal(i2, c.CopyToManaged(c.fromCLI(i2), i2.Length));

                // With a length of 0, the copy back is expected to be an empty array.
                Assert.Empty(c.CopyToManaged(c.fromCLI(new double[0]), 0));
                Assert.Empty(c.CopyToManaged(c.fromCLI(new int[0]), 0));
            }
        }

        [Fact]
        public void ProductVersionComesBackThroughTheRefArgument()
        {
            using (ProductInfo p = new ProductInfo())
            {
                string v = "";
                Assert.Equal("", p._GetProductVersion(ref v));
                Assert.Equal(typeof(ProductInfo).Assembly.GetName().Version!.ToString(), v);
            }
        }
    }
}
