/*
 * Prints the product version, then parses the command-line arguments as invariant-culture doubles,
 * sends them to native memory and back, and prints them space-separated.
 */
#:project ../src/SolriNix.csproj
#:property AllowUnsafeBlocks=true
#nullable enable
using System;
using System.Globalization;
using System.Linq;
using SolriNix;

using (ProductInfo info = new ProductInfo())
{
    string version = "";
    info._GetProductVersion(ref version);
    Console.WriteLine("SolriNix " + version);
}

// Any argument that isn't a number makes double.Parse throw FormatException.
double[] numbers = args.Select(a => double.Parse(a, CultureInfo.InvariantCulture)).ToArray();
using (ConvertArrays convert = new ConvertArrays())
{
    unsafe
    {
        double[] back = convert.CopyToManaged(convert.fromCLI(numbers), numbers.Length);
        Console.WriteLine(string.Join(" ", back.Select(n => n.ToString(CultureInfo.InvariantCulture))));
    }
}
