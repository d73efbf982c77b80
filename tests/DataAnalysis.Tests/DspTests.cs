/*
 * Checks the Dsp windows, convolution, cross-correlation, FFT and IFFT against values worked out
 * by hand or from the window formulas. C builds complex values, and StatisticsTests reuses it. The
 * Near overloads compare arrays element by element to nine decimal places. Shape builds reference
 * windows, and Window picks a routine by name, so one theory covers all five shapes.
 */
using System;
using Agilent.TMFramework;
using Agilent.TMFramework.DataAnalysis;
using Xunit;

namespace DataAnalysis.Tests
{
	public class DspTests
	{
		internal static Complex C(double real, double imaginary)
		{
			return new Complex { Real = real, Imaginary = imaginary };
		}

		internal static void Near(double[] expected, double[] actual)
		{
			Assert.Equal(expected.Length, actual.Length);
			for(int i = 0; i < expected.Length; i++)
			{
				// This overload rounds both values to nine decimal places before comparing them.
				Assert.Equal(expected[i], actual[i], 9);
			}
		}

		internal static void Near(Complex[] expected, Complex[] actual)
		{
			Assert.Equal(expected.Length, actual.Length);
			for(int i = 0; i < expected.Length; i++)
			{
				Assert.Equal(expected[i].Real, actual[i].Real, 9);
				Assert.Equal(expected[i].Imaginary, actual[i].Imaginary, 9);
			}
		}

		// The symmetric window shapes of n points, written from their formulas.
		private static double[] Shape(string name, int n)
		{
			double[] w = new double[n];
			for(int k = 0; k < n; k++)
			{
				// Shape divides by n - 1, so it needs n of at least 2; the first and last points
				// come out equal.
				double c = Math.Cos(2 * Math.PI * k / (n - 1));
				// For example, Hanning with n = 4 gives c = 1, -0.5, -0.5, 1, so the window is 0,
				// 0.75, 0.75, 0.
				w[k] = name == "Hanning" ? 0.5 - 0.5 * c
					: name == "Hamming" ? 0.53836 - 0.46164 * c
					: name == "Blackman" ? 0.42 - 0.5 * c + 0.08 * Math.Cos(4 * Math.PI * k / (n - 1))
					: name == "Bartlett" ? 1 - Math.Abs(2.0 * k / (n - 1) - 1)
					: 1;
			}
			return w;
		}

		private static double[] Window(string name, double[] data, ScaleTypes scale, double length)
		{
			switch(name)
			{
				case "Bartlett": return Dsp.Bartlett(data, scale, length);
				case "Blackman": return Dsp.Blackman(data, scale, length);
				case "Hamming": return Dsp.Hamming(data, scale, length);
				case "Hanning": return Dsp.Hanning(data, scale, length);
				default: return Dsp.Rectangular(data, scale, length);
			}
		}

		[Theory]
		[InlineData("Bartlett")]
		[InlineData("Blackman")]
		[InlineData("Hamming")]
		[InlineData("Hanning")]
		[InlineData("Rectangular")]
		public void WindowMultipliesEachValueByItsOwnWindowPoint(string name)
		{
			// Both an odd and an even length are tested. The window spans the whole record, so
			// each value meets its own window point.
			foreach(int n in new[] { 7, 8 })
			{
				double[] data = new double[n];
				double[] expected = Shape(name, n);
				for(int i = 0; i < n; i++)
				{
					data[i] = i + 1;
					expected[i] *= i + 1;
				}
				Near(expected, Window(name, data, ScaleTypes.Fixed, n));
				// The input array must stay unchanged, so the result must not be written into it.
				Assert.Equal(1, data[0]);
			}
		}

		[Fact]
		public void WindowOverloadsKeepTheirDataForm()
		{
			double[] hann = Shape("Hanning", 8);
			// The overload without scale or length arguments must give exactly the formula shape.
			Near(hann, Dsp.Hanning(new double[] { 1, 1, 1, 1, 1, 1, 1, 1 }));

			Complex[] complex = new Complex[8];
			Complex[] expected = new Complex[8];
			for(int i = 0; i < 8; i++)
			{
				complex[i] = C(i, -2 * i);
				expected[i] = C(i * hann[i], -2 * i * hann[i]);
			}
			Near(expected, Dsp.Hanning(complex));

			// The Waveform overload must carry over the start time and the spacing.
			Waveform waveform = Dsp.Hanning(new Waveform(new double[] { 1, 1, 1, 1, 1, 1, 1, 1 }, 0.5, 0.25));
			Near(hann, waveform.GetYData());
			Assert.Equal(0.5, waveform.StartTime);
			Assert.Equal(0.25, waveform.TimeBetweenPoints);
		}

		[Fact]
		public void WindowLengthAndScaleShapeTheWindow()
		{
			double[] ones = { 1, 1, 1, 1, 1, 1, 1, 1 };
			double[] hann4 = Shape("Hanning", 4);
			// A 4-point window centred in 8 points starts at 8/2 - 4/2 = 2 and is zero outside.
			Near(new double[] { 0, 0, hann4[0], hann4[1], hann4[2], hann4[3], 0, 0 }, Dsp.Hanning(ones, ScaleTypes.Fixed, 4));
			Near(new double[] { 0, 0, 1, 1, 1, 1, 0, 0 }, Dsp.Rectangular(ones, ScaleTypes.Fixed, 4));
			// A 1-point window is just 1, at index 3/2 - 1/2 = 1.
			Near(new double[] { 0, 1, 0 }, Dsp.Hanning(new double[] { 0, 1, 0 }, ScaleTypes.Fixed, 1));

			double sum = 0, squares = 0;
			foreach(double w in Dsp.Hanning(ones, ScaleTypes.Wide))
			{
				sum += w;
			}
			foreach(double w in Dsp.Hanning(ones, ScaleTypes.Narrow))
			{
				squares += w * w;
			}
			// Wide scaling makes the window values sum to n, and Narrow makes their squares sum to
			// n.
			Assert.Equal(8, sum, 9);
			Assert.Equal(8, squares, 9);
		}

		[Fact]
		public void WindowRejectsBadInput()
		{
			Assert.Throws<ArgumentNullException>(() => Dsp.Bartlett((double[]) null));
			Assert.Throws<ArgumentNullException>(() => Dsp.Rectangular((Waveform) null));
			// Empty input must raise ArgumentException, and the message must name the parameter
			// 'array'.
			ArgumentException empty = Assert.Throws<ArgumentException>(() => Dsp.Hamming(new Complex[0]));
			Assert.Contains("'array'", empty.Message);
			Assert.Throws<ArgumentException>(() => Dsp.Blackman(new Waveform(new double[0], 0, 1)));
			// A negative length is rejected before the DSP call. A zero length or an unknown scale
			// code gets through and comes back as a DspException.
			Assert.Throws<ArgumentOutOfRangeException>(() => Dsp.Hanning(new double[] { 1 }, ScaleTypes.Fixed, -1));
			Assert.Throws<DspException>(() => Dsp.Hanning(new double[] { 1, 2 }, ScaleTypes.Fixed, 0));
			Assert.Throws<DspException>(() => Dsp.Rectangular(new Complex[] { C(1, 1) }, (ScaleTypes) 7, 1));
		}

		[Fact]
		public void ConvolveGivesTheLinearConvolution()
		{
			// The result has 3 + 3 - 1 = 5 points: 0, 1, 2 + 0.5, 3 + 1, 1.5.
			Near(new double[] { 0, 1, 2.5, 4, 1.5 }, Dsp.Convolve(new double[] { 1, 2, 3 }, new double[] { 0, 1, 0.5 }));
			// (1+i)·i = -1+i and 2·i = 2i.
			Near(new[] { C(-1, 1), C(0, 2) }, Dsp.Convolve(new[] { C(1, 1), C(2, 0) }, new[] { C(0, 1) }));

			// The result must start at time 0 and keep the first record's spacing of 0.1.
			Waveform result = Dsp.Convolve(new Waveform(new double[] { 1, 2 }, 1, 0.1), new Waveform(new double[] { 3 }, 0, 0.2));
			Near(new double[] { 3, 6 }, result.GetYData());
			Assert.Equal(0, result.StartTime);
			Assert.Equal(0.1, result.TimeBetweenPoints);

			Assert.Throws<ArgumentNullException>(() => Dsp.Convolve(new double[] { 1 }, null));
			Assert.Throws<ArgumentException>(() => Dsp.Convolve(new Complex[0], new[] { C(1, 0) }));
		}

		[Fact]
		public void CrossCorrelateGivesEveryLag()
		{
			// The lags run from -2 to 2. At lag 0 the sum is 1·0 + 2·1 + 3·0.5 = 3.5.
			Near(new double[] { 0.5, 2, 3.5, 3, 0 }, Dsp.CrossCorrelate(new double[] { 1, 2, 3 }, new double[] { 0, 1, 0.5 }));
			// The second record is conjugated: x[n+k] * conj(y[n]).
			Near(new[] { C(3, -2), C(2, 2), C(1, 0) }, Dsp.CrossCorrelate(new[] { C(1, 0), C(0, 1) }, new[] { C(0, 1), C(3, 2) }));

			Waveform result = Dsp.CrossCorrelate(new Waveform(new double[] { 1, 2 }, 2, 0.5), new Waveform(new double[] { 1 }, 3, 0.5));
			Near(new double[] { 1, 2 }, result.GetYData());
			Assert.Equal(2, result.StartTime);

			Assert.Throws<ArgumentNullException>(() => Dsp.CrossCorrelate((Waveform) null, new Waveform(new double[] { 1 }, 0, 1)));
			Assert.Throws<ArgumentException>(() => Dsp.CrossCorrelate(new double[] { 1 }, new double[0]));
		}

		[Fact]
		public void FFTGivesTheDiscreteFourierTransform()
		{
			// An impulse transforms to all ones, so the forward transform is not divided by the
			// length.
			Near(new[] { C(1, 0), C(1, 0), C(1, 0), C(1, 0) }, Dsp.FFT(new double[] { 1, 0, 0, 0 }));
			double h = Math.Sqrt(3) / 2;
			// Three points is not a power of two. Bin 1 is 1 + 2(-0.5 - ih) + 3(-0.5 + ih) = -1.5
			// + ih.
			Near(new[] { C(6, 0), C(-1.5, h), C(-1.5, -h) }, Dsp.FFT(new double[] { 1, 2, 3 }));

			Complex[] input = { C(0, 1), C(0, 0), C(0, 0), C(0, 0) };
			double start, stop;
			// With dt = 0.001 the range runs from 0 to 1/dt = 1000, and the input array must be
			// left untouched.
			Near(new[] { C(0, 1), C(0, 1), C(0, 1), C(0, 1) }, Dsp.FFT(input, 0.001, out start, out stop));
			Assert.Equal(C(0, 1), input[0]);
			Assert.Equal(0, start);
			Assert.Equal(1000, stop, 9);

			Spectrum spectrum = Dsp.FFT(new Waveform(new double[] { 1, 1, 1, 1 }, 0, 0.001));
			Near(new[] { C(4, 0), C(0, 0), C(0, 0), C(0, 0) }, spectrum.GetYData());
			// The bin spacing is 1/(4 · 0.001) = 250.
			Assert.Equal(250, spectrum.FrequencyBetweenPoints, 9);

			Assert.Throws<ArgumentNullException>(() => Dsp.FFT((double[]) null));
			Assert.Throws<ArgumentException>(() => Dsp.FFT(new Complex[0]));
		}

		[Fact]
		public void IFFTUndoesTheFFT()
		{
			// The inverse divides by the length: 4/4 = 1 in every point.
			Near(new[] { C(1, 0), C(1, 0), C(1, 0), C(1, 0) }, Dsp.IFFT(new double[] { 4, 0, 0, 0 }));
			Complex[] data = { C(1, 2), C(3, 0), C(-1, 0), C(0, 0.5), C(2, -1) };
			// A round trip over five points checks a length that is not a power of two.
			Near(data, Dsp.IFFT(Dsp.FFT(data)));

			Waveform waveform = new Waveform(new double[] { 1, -2, 3, 0.5, 4, 0, -1, 2 }, 0, 0.001);
			Waveform back = Dsp.IFFT(Dsp.FFT(waveform));
			Near(waveform.GetYData(), back.GetYData());
			// The spacing is rebuilt from the spectrum's frequency range, so it is compared to
			// twelve places rather than exactly.
			Assert.Equal(0.001, back.TimeBetweenPoints, 12);

			Assert.Throws<ArgumentNullException>(() => Dsp.IFFT((Complex[]) null));
		}
	}
}
