// Stand-in for the native DSP library that Dsp and Statistics call through DspApi, which can't be
// had here. It does the same work in managed code: MathNet.Numerics gives the window shapes, the
// Fourier transforms and the statistics of real data; the rest is short loops.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Agilent.TMFramework;
using MathNet.Numerics.IntegralTransforms;
using MathStatistics = MathNet.Numerics.Statistics.Statistics;

namespace Agilent.TMFramework.DataAnalysis
{
	/// <summary>
	/// A record handed to the DSP routines: Points values at Data, read as interleaved real and
	/// imaginary doubles when Complex is 1. Alloc is the number of doubles that Data has room for.
	/// </summary>
	internal unsafe class DspInput
	{
		public double* Data;
		public int Points;
		public int Complex;
		public int Alloc;
		public double Delta;
	}

	/// <summary>
	/// The DSP routines. Each returns 0, or a negative status on failure. A routine writes in place
	/// where Alloc covers its result; otherwise it first copies the record into a buffer of its own,
	/// which dsp_destroy frees.
	/// </summary>
	internal static unsafe class DspApi
	{
		private static readonly HashSet<IntPtr> buffers = new HashSet<IntPtr>();

		/// <summary>
		/// Makes room for points values, keeping the ones there and zero past them.
		/// </summary>
		private static void Fit(DspInput rec, int points)
		{
			int width = Width(rec);
			if(rec.Alloc < points * width)
			{
				double* data = (double*) NativeMemory.AllocZeroed((nuint) (points * width), sizeof(double));
				long bytes = (long) Math.Min(rec.Points, points) * width * sizeof(double);
				Buffer.MemoryCopy(rec.Data, data, bytes, bytes);
				Free(rec);
				lock(buffers)
				{
					buffers.Add((IntPtr) data);
				}
				rec.Data = data;
				rec.Alloc = points * width;
			}
			else
			{
				new Span<double>(rec.Data + rec.Points * width, Math.Max(points - rec.Points, 0) * width).Clear();
			}
			rec.Points = points;
		}

		private static void Free(DspInput rec)
		{
			lock(buffers)
			{
				if(!buffers.Remove((IntPtr) rec.Data))
				{
					return;
				}
			}
			NativeMemory.Free(rec.Data);
		}

		/// <summary>
		/// Reorders the values so that value j takes the one at source(j).
		/// </summary>
		private static void Reorder(DspInput rec, Func<int, int> source)
		{
			int width = Width(rec);
			Span<double> data = new Span<double>(rec.Data, rec.Points * width);
			double[] copy = data.ToArray();
			for(int j = 0; j < rec.Points; j++)
			{
				copy.AsSpan(source(j) * width, width).CopyTo(data.Slice(j * width));
			}
		}

		/// <summary>
		/// Fills the output with one value, complex when complex is 1.
		/// </summary>
		private static int Result(DspInput output, int complex, double real, double imaginary)
		{
			output.Complex = complex;
			Fit(output, 1);
			output.Data[0] = real;
			if(complex == 1)
			{
				output.Data[1] = imaginary;
			}
			return 0;
		}

		/// <summary>
		/// The number of doubles that one value takes.
		/// </summary>
		private static int Width(DspInput rec)
		{
			return rec.Complex == 1 ? 2 : 1;
		}

		private static double[] Values(DspInput rec)
		{
			return new Span<double>(rec.Data, rec.Points).ToArray();
		}

		private static Complex[] ComplexValues(DspInput rec)
		{
			return new Span<Complex>(rec.Data, rec.Points).ToArray();
		}

		/// <summary>
		/// The complex values in the order of Complex: by magnitude, then phase.
		/// </summary>
		private static Complex[] Sorted(DspInput rec)
		{
			Complex[] sorted = ComplexValues(rec);
			Array.Sort(sorted);
			return sorted;
		}

		public static void dsp_destroy(DspInput rec)
		{
			Free(rec);
			rec.Data = null;
			rec.Alloc = 0;
			rec.Points = 0;
		}

		/// <summary>
		/// Multiplies the record by a window of windowLength points centred on it, zero outside.
		/// The tapered windows leave the product with the centre point (index Points/2) first.
		/// </summary>
		public static int dspi_window2(DspInput rec, int windowCode, int scaleCode, double windowLength)
		{
			int n = rec.Points;
			int m = (int) Math.Round(windowLength);
			double[] window;
			if(m < 1 || scaleCode < (int) ScaleTypes.Narrow || scaleCode > (int) ScaleTypes.Fixed)
			{
				return -1;
			}
			switch((Dsp.WindowType) windowCode)
			{
				case Dsp.WindowType.Rectangular: window = MathNet.Numerics.Window.Dirichlet(m); break;
				case Dsp.WindowType.Bartlett: window = MathNet.Numerics.Window.Bartlett(m); break;
				case Dsp.WindowType.Hanning: window = MathNet.Numerics.Window.Hann(m); break;
				case Dsp.WindowType.Hamming: window = MathNet.Numerics.Window.Hamming(m); break;
				case Dsp.WindowType.Blackman: window = MathNet.Numerics.Window.Blackman(m); break;
				default: return -1;
			}
			if(m == 1)
			{
				// A window of one point is that point, where the shapes' formulas divide by zero.
				window = new double[] { 1.0 };
			}
			double scale = 1.0;
			if(scaleCode == (int) ScaleTypes.Wide)
			{
				scale = 1.0 / MathStatistics.Mean(window);
			}
			else if(scaleCode == (int) ScaleTypes.Narrow)
			{
				scale = 1.0 / MathStatistics.RootMeanSquare(window);
			}
			Fit(rec, n);
			int width = Width(rec);
			int offset = n / 2 - m / 2;
			for(int i = 0; i < n * width; i++)
			{
				int k = i / width - offset;
				rec.Data[i] *= (k >= 0 && k < m) ? window[k] * scale : 0.0;
			}
			if(windowCode != (int) Dsp.WindowType.Rectangular)
			{
				Reorder(rec, j => (j + n / 2) % n);
			}
			return 0;
		}

		/// <summary>
		/// Moves the last Points/2 values to the front.
		/// </summary>
		public static int dspi_swap_halves(DspInput rec)
		{
			int n = rec.Points;
			Fit(rec, n);
			Reorder(rec, j => (j + n - n / 2) % n);
			return 0;
		}

		/// <summary>
		/// The transform of a power-of-two number of complex values.
		/// </summary>
		public static int dspi_fft(DspInput rec, int direction)
		{
			if((rec.Points & (rec.Points - 1)) != 0)
			{
				return -1;
			}
			return dspi_dft(rec, direction);
		}

		/// <summary>
		/// The transform of any number of complex values: forward (0) the sum divided by Points,
		/// inverse (1) the plain sum.
		/// </summary>
		public static int dspi_dft(DspInput rec, int direction)
		{
			int n = rec.Points;
			double[] real = new double[n];
			double[] imaginary = new double[n];
			Fit(rec, n);
			for(int i = 0; i < n; i++)
			{
				real[i] = rec.Data[2 * i];
				imaginary[i] = rec.Data[2 * i + 1];
			}
			if(direction == (int) Dsp.FFTDirection.Forward)
			{
				Fourier.Forward(real, imaginary, FourierOptions.NoScaling);
			}
			else if(direction == (int) Dsp.FFTDirection.Inverse)
			{
				Fourier.Inverse(real, imaginary, FourierOptions.NoScaling);
			}
			else
			{
				return -1;
			}
			double scale = direction == (int) Dsp.FFTDirection.Forward ? 1.0 / n : 1.0;
			for(int i = 0; i < n; i++)
			{
				rec.Data[2 * i] = real[i] * scale;
				rec.Data[2 * i + 1] = imaginary[i] * scale;
			}
			return 0;
		}

		public static int dspi_scale(DspInput rec, double factor)
		{
			Fit(rec, rec.Points);
			for(int i = 0; i < rec.Points * Width(rec); i++)
			{
				rec.Data[i] *= factor;
			}
			return 0;
		}

		public static int dspi_zpad(DspInput rec, int points)
		{
			Fit(rec, points);
			return 0;
		}

		public static int dspi_rev(DspInput rec)
		{
			int n = rec.Points;
			Fit(rec, n);
			Reorder(rec, j => n - 1 - j);
			return 0;
		}

		public static int dspi_conj(DspInput rec)
		{
			Fit(rec, rec.Points);
			for(int i = 1; rec.Complex == 1 && i < 2 * rec.Points; i += 2)
			{
				rec.Data[i] = -rec.Data[i];
			}
			return 0;
		}

		/// <summary>
		/// FIR filter: output[n] = sum over k of coefficients[k] * input[n - k], from a zero state.
		/// </summary>
		public static int dspd_fir(DspInput input, DspInput output, DspInput coefficients, DspInput state)
		{
			output.Complex = input.Complex;
			Fit(output, input.Points);
			for(int n = 0; n < input.Points; n++)
			{
				for(int k = 0; k < coefficients.Points && k <= n; k++)
				{
					if(input.Complex == 1)
					{
						Complex product = Complex.Multiply(((Complex*) coefficients.Data)[k], ((Complex*) input.Data)[n - k]);
						output.Data[2 * n] += product.Real;
						output.Data[2 * n + 1] += product.Imaginary;
					}
					else
					{
						output.Data[n] += coefficients.Data[k] * input.Data[n - k];
					}
				}
			}
			return 0;
		}

		public static int dsps_mean(DspInput input, DspInput output)
		{
			if(input.Complex != 1)
			{
				return Result(output, 0, MathStatistics.Mean(Values(input)), 0);
			}
			Complex mean = ComplexMean(ComplexValues(input));
			return Result(output, 1, mean.Real, mean.Imaginary);
		}

		/// <summary>
		/// The median; of complex values, the middle of their order by magnitude, then phase.
		/// </summary>
		public static int dsps_median(DspInput input, DspInput output)
		{
			if(input.Complex != 1)
			{
				return Result(output, 0, MathStatistics.Median(Values(input)), 0);
			}
			Complex[] sorted = Sorted(input);
			int n = sorted.Length;
			Complex median = ComplexMean(n % 2 == 1 ? new Complex[] { sorted[n / 2] } : new Complex[] { sorted[n / 2 - 1], sorted[n / 2] });
			return Result(output, 1, median.Real, median.Imaginary);
		}

		public static int dsps_rms(DspInput input, DspInput output)
		{
			if(input.Complex != 1)
			{
				return Result(output, 0, MathStatistics.RootMeanSquare(Values(input)), 0);
			}
			double sum = 0;
			foreach(Complex z in ComplexValues(input))
			{
				sum += z.Real * z.Real + z.Imaginary * z.Imaginary;
			}
			return Result(output, 0, Math.Sqrt(sum / input.Points), 0);
		}

		public static int dsps_min(DspInput input, DspInput output)
		{
			if(input.Complex != 1)
			{
				return Result(output, 0, MathStatistics.Minimum(Values(input)), 0);
			}
			Complex[] sorted = Sorted(input);
			return Result(output, 1, sorted[0].Real, sorted[0].Imaginary);
		}

		public static int dsps_max(DspInput input, DspInput output)
		{
			if(input.Complex != 1)
			{
				return Result(output, 0, MathStatistics.Maximum(Values(input)), 0);
			}
			Complex[] sorted = Sorted(input);
			return Result(output, 1, sorted[sorted.Length - 1].Real, sorted[sorted.Length - 1].Imaginary);
		}

		public static int dsps_samp_stddev(DspInput input, DspInput output)
		{
			int status = dsps_samp_var(input, output);
			if(status == 0)
			{
				output.Data[0] = Math.Sqrt(output.Data[0]);
			}
			return status;
		}

		/// <summary>
		/// The sample variance, dividing by Points - 1; of complex values, of |z - mean|^2.
		/// </summary>
		public static int dsps_samp_var(DspInput input, DspInput output)
		{
			if(input.Points < 2)
			{
				return -1;
			}
			if(input.Complex != 1)
			{
				return Result(output, 0, MathStatistics.Variance(Values(input)), 0);
			}
			Complex[] values = ComplexValues(input);
			Complex mean = ComplexMean(values);
			double sum = 0;
			foreach(Complex z in values)
			{
				sum += (z.Real - mean.Real) * (z.Real - mean.Real) + (z.Imaginary - mean.Imaginary) * (z.Imaginary - mean.Imaginary);
			}
			return Result(output, 0, sum / (input.Points - 1), 0);
		}

		private static Complex ComplexMean(Complex[] values)
		{
			Complex mean = new Complex();
			foreach(Complex z in values)
			{
				mean.Real += z.Real / values.Length;
				mean.Imaginary += z.Imaginary / values.Length;
			}
			return mean;
		}
	}
}
