using System;

namespace Agilent.TMFramework
{
	/// <summary>
	/// A complex number held as two doubles, the real part first, so that an array of them can be
	/// read as interleaved real and imaginary values.
	/// </summary>
	public struct Complex : IComparable<Complex>
	{
		private double real;
		private double imaginary;

		/// <summary>
		/// The real part.
		/// </summary>
		public double Real
		{
			get { return real; }
			set { real = value; }
		}

		/// <summary>
		/// The imaginary part.
		/// </summary>
		public double Imaginary
		{
			get { return imaginary; }
			set { imaginary = value; }
		}

		/// <summary>
		/// Multiplies two complex numbers.
		/// </summary>
		/// <param name="a">The first factor.</param>
		/// <param name="b">The second factor.</param>
		/// <returns>The product a * b.</returns>
		public static Complex Multiply(Complex a, Complex b)
		{
			Complex product = new Complex();
			product.real = a.real * b.real - a.imaginary * b.imaginary;
			product.imaginary = a.real * b.imaginary + a.imaginary * b.real;
			return product;
		}

		/// <summary>
		/// Orders complex numbers by magnitude, then by phase angle, so that equal values sort
		/// together.
		/// </summary>
		/// <param name="other">The value to compare with.</param>
		/// <returns>Less than zero, zero or greater than zero as this value sorts before, with or
		/// after the other.</returns>
		public int CompareTo(Complex other)
		{
			int order = (real * real + imaginary * imaginary).CompareTo(other.real * other.real + other.imaginary * other.imaginary);
			if(order != 0)
			{
				return order;
			}
			return Math.Atan2(imaginary, real).CompareTo(Math.Atan2(other.imaginary, other.real));
		}

		/// <summary>
		/// Tells whether two complex numbers have equal real and imaginary parts.
		/// </summary>
		public static bool operator ==(Complex a, Complex b)
		{
			return a.real == b.real && a.imaginary == b.imaginary;
		}

		/// <summary>
		/// Tells whether two complex numbers differ in either part.
		/// </summary>
		public static bool operator !=(Complex a, Complex b)
		{
			return !(a == b);
		}

		/// <summary>
		/// Tells whether an object is a complex number equal to this one.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj is Complex && this == (Complex) obj;
		}

		/// <summary>
		/// Returns a hash code from both parts.
		/// </summary>
		public override int GetHashCode()
		{
			return real.GetHashCode() ^ imaginary.GetHashCode();
		}
	}
}
