/*
 * Checks the Statistics routines on double arrays, on waveforms and on complex arrays, then on
 * gamma, beta and the counting functions. W wraps values in a waveform that starts at 0 with unit
 * spacing. Complex results are ranked by magnitude and then by phase, and they are compared
 * exactly through Complex equality.
 */
using System;
using Agilent.TMFramework;
using Agilent.TMFramework.DataAnalysis;
using Xunit;

namespace DataAnalysis.Tests
{
	public class StatisticsTests
	{
		private static Complex C(double real, double imaginary)
		{
			return DspTests.C(real, imaginary);
		}

		private static Waveform W(params double[] data)
		{
			return new Waveform(data, 0, 1);
		}

		[Fact]
		public void Mean()
		{
			Assert.Equal(2.5, Statistics.Mean(new double[] { 1, 2, 3, 4 }), 12);
			Assert.Equal(2, Statistics.Mean(W(1, 3)), 12);
			// ((1+3)/2, (0-2)/2) = (2, -1), which is exact in binary, so plain equality holds.
			Assert.Equal(C(2, -1), Statistics.Mean(new[] { C(1, 0), C(3, -2) }));
		}

		[Fact]
		public void Median()
		{
			// With an even count the median averages the middle two values: sorted 1, 2, 3, 10
			// gives (2+3)/2.
			Assert.Equal(2.5, Statistics.Median(new double[] { 3, 1, 2, 10 }), 12);
			Assert.Equal(2, Statistics.Median(W(3, 1, 2)), 12);
			// Complex values rank by magnitude: 1, |2i| = 2, |-3| = 3.
			Assert.Equal(C(0, 2), Statistics.Median(new[] { C(-3, 0), C(0, 2), C(1, 0) }));
			// The magnitudes are 1, 2, 3 and 5, so the middle pair 2i and -3 averages to -1.5+i.
			Assert.Equal(C(-1.5, 1), Statistics.Median(new[] { C(-3, 0), C(0, 2), C(1, 0), C(5, 0) }));
		}

		[Fact]
		public void RMS()
		{
			// (9+16)/2 = 12.5.
			Assert.Equal(Math.Sqrt(12.5), Statistics.RMS(new double[] { 3, -4 }), 12);
			Assert.Equal(Math.Sqrt(12.5), Statistics.RMS(W(3, 4)), 12);
			// Each squared magnitude is 25, so the RMS is the square root of 50/2, which is 5.
			Assert.Equal(5, Statistics.RMS(new[] { C(3, 4), C(0, 5) }), 12);
		}

		[Fact]
		public void Mode()
		{
			// Among equally frequent values the smallest wins; with none repeated, the first value.
			Assert.Equal(2, Statistics.Mode(new double[] { 3, 3, 2, 2, 1 }));
			Assert.Equal(3, Statistics.Mode(W(3, 1, 2)));
			// (0,1) occurs three times and (1,0) twice.
			Assert.Equal(C(0, 1), Statistics.Mode(new[] { C(1, 0), C(0, 1), C(2, 2), C(0, 1), C(1, 0), C(0, 1) }));
		}

		[Fact]
		public void MinAndMax()
		{
			double[] data = { 4, -7, 2 };
			Assert.Equal(-7, Statistics.Min(data));
			Assert.Equal(4, Statistics.Max(data));
			Assert.Equal(-7, Statistics.Min(W(data)));
			Assert.Equal(4, Statistics.Max(W(data)));
			Complex[] complex = { C(-5, 0), C(1, 1), C(2, 0) };
			Assert.Equal(C(1, 1), Statistics.Min(complex));
			// The magnitudes are 5, √2 and 2, so -5 ranks highest although it is the smallest real
			// part.
			Assert.Equal(C(-5, 0), Statistics.Max(complex));
		}

		[Fact]
		public void StandardDeviationAndVarianceOfASample()
		{
			double[] data = { 2, 4, 4, 4, 5, 5, 7, 9 };
			// The mean is 5 and the squared deviations sum to 32, which is divided by n - 1 = 7.
			Assert.Equal(32.0 / 7, Statistics.Variance(data), 12);
			Assert.Equal(Math.Sqrt(32.0 / 7), Statistics.StandardDeviation(data), 12);
			Assert.Equal(32.0 / 7, Statistics.Variance(W(data)), 12);
			Assert.Equal(Math.Sqrt(32.0 / 7), Statistics.StandardDeviation(W(data)), 12);
			Complex[] complex = { C(1, 1), C(-1, -1) };
			// The mean is 0 and each |z|² is 2; the sum of 4 is divided by n - 1 = 1.
			Assert.Equal(4, Statistics.Variance(complex), 12);
			Assert.Equal(2, Statistics.StandardDeviation(complex), 12);

			// A single value has no sample variance, so both routines throw StatisticsException.
			Assert.Throws<StatisticsException>(() => Statistics.StandardDeviation(new double[] { 1 }));
			Assert.Throws<StatisticsException>(() => Statistics.Variance(new[] { C(1, 1) }));
		}

		[Fact]
		public void DataRoutinesRejectNullAndEmptyInput()
		{
			Assert.Throws<ArgumentNullException>(() => Statistics.Mean((double[]) null));
			Assert.Throws<ArgumentNullException>(() => Statistics.Mode((Complex[]) null));
			ArgumentException empty = Assert.Throws<ArgumentException>(() => Statistics.Median(new double[0]));
			Assert.Contains("'array'", empty.Message);
			Assert.Throws<ArgumentException>(() => Statistics.Max(new Complex[0]));
			Assert.Throws<ArgumentException>(() => Statistics.Mode(new double[0]));
		}

		[Fact]
		public void GammaAndBeta()
		{
			// Γ(5) = 4! = 24 and Γ(0.5) = √π. The pole at 0 gives negative infinity, and Γ(172) =
			// 171! overflows a double.
			Assert.Equal(24, Statistics.Gamma(5), 9);
			Assert.Equal(Math.Sqrt(Math.PI), Statistics.Gamma(0.5), 9);
			Assert.Equal(2.5 * 1.5 * Math.Sqrt(Math.PI) / 2, Statistics.Gamma(3.5), 9);
			Assert.Equal(double.NegativeInfinity, Statistics.Gamma(0));
			Assert.Equal(double.PositiveInfinity, Statistics.Gamma(172));

			// B(2,3) = Γ(2)Γ(3)/Γ(5) = 2/24.
			Assert.Equal(1.0 / 12, Statistics.Beta(2, 3), 12);
			Assert.Equal(double.NaN, Statistics.Beta(0, 0));
			Assert.Equal(double.PositiveInfinity, Statistics.Beta(0, 2));
			Assert.Throws<ArgumentException>(() => Statistics.Beta(-1, 2));
		}

		[Fact]
		public void FactorialBinomialCombinationAndPermutation()
		{
			Assert.Equal(120, Statistics.Factorial(5));
			Assert.Equal(1, Statistics.Factorial(0));
			// 2.6 gives 6, the same as 3!.
			Assert.Equal(6, Statistics.Factorial(2.6));
			Assert.Equal(10, Statistics.Binomial(5, 2));
			Assert.Equal(1, Statistics.Binomial(0, 0));
			Assert.Equal(20, Statistics.Combination(6, 3));
			// 5 · 4 ordered picks of two.
			Assert.Equal(20, Statistics.Permutation(5, 2));
			Assert.Equal(1, Statistics.Permutation(4, 0));

			Assert.Throws<ArgumentException>(() => Statistics.Factorial(-1));
			Assert.Throws<ArgumentException>(() => Statistics.Binomial(5, -1));
			Assert.Throws<ArgumentException>(() => Statistics.Binomial(2, 3));
			Assert.Throws<ArgumentException>(() => Statistics.Combination(2, 3));
			Assert.Throws<ArgumentException>(() => Statistics.Permutation(2, 3));
		}
	}
}
