/*
 * Parses every command-line argument as a double using the invariant culture, then prints the
 * mean, median, sample standard deviation, the Hanning-windowed values and the magnitude of each
 * FFT bin.
 */
using System;
using System.Globalization;
using System.Linq;
using Agilent.TMFramework;
using Agilent.TMFramework.DataAnalysis;

namespace Example
{
	/// <summary>
	/// Prints statistics, a Hanning window and the spectrum of the numbers given on the command line.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			// Standard deviation needs at least two values, so shorter input prints usage and
			// exits with status 1.
			if(args.Length < 2)
			{
				Console.Error.WriteLine("usage: dotnet run --project example -- NUMBER NUMBER [NUMBER ...]");
				return 1;
			}
			// With the invariant culture, "1.5" parses the same in every locale; text that isn't a
			// number throws FormatException.
			double[] data = args.Select(a => double.Parse(a, CultureInfo.InvariantCulture)).ToArray();
			Console.WriteLine("mean:      {0}", Statistics.Mean(data));
			Console.WriteLine("median:    {0}", Statistics.Median(data));
			Console.WriteLine("std. dev.: {0}", Statistics.StandardDeviation(data));
			Console.WriteLine("Hanning:   {0}", string.Join(" ", Dsp.Hanning(data).Select(v => v.ToString("G6"))));
			Complex[] spectrum = Dsp.FFT(data);
			Console.WriteLine("|FFT|:     {0}", string.Join(" ", spectrum.Select(z => Math.Sqrt(z.Real * z.Real + z.Imaginary * z.Imaginary).ToString("G6"))));
			return 0;
		}
	}
}
