namespace Agilent.TMFramework.DataAnalysis
{
/// <summary>
/// A series of high-level routines for Statistics, such as binomials, Beta, Gamma, mean, median, combination
/// and permutation etc.
/// </summary>
public sealed class Statistics
{
/// <summary>
/// Since we only have static methods, there is no need for instances of this class.
/// </summary>
private Statistics()
	{}
#region Statistics Class

/////////////////////////////////////////////////////////////////////////////

#region --- Private methods ---

private static double GammaCalculation(double x)
{
	double[] p = {
					 -42353.68950974409,
					 -20886.861789269886,
					 -8762.710297852149,
					 -2008.5274013072792,
					 -439.3304440600257,
					 -50.10869375297095,
					 -6.744950724592529,
					 0
				 };
	double[] q = {
					 -42353.68950974409,
					 -2980.385330925665,
					 9940.30741508277,
					 -1528.607273779522,
					 -499.028526621439,
					 +189.498234157028,
					 -23.081551524580124,
					 +1
				 };

	// GammaCalculation evaluates a rational approximation only on [2, 3] and uses Gamma(x) =
	// Gamma(x+1)/x to move inputs below 2 up into that range. Example: Gamma(0.5) = Gamma(2.5) /
	// (1.5 * 0.5). Callers must keep x above 0, or this recursion has no finite stop.
	if (x < 2)
	{
		return GammaCalculation(x + 1) / x;
	}
	else if (x > 3)
	{
		// Gamma(x) = (x-1) * Gamma(x-1) steps inputs above 3 down one unit at a time, so recursion
		// depth grows with x. Gamma caps x at 171, which keeps the depth at about 170 and the
		// result within double range.
		return (x - 1) * GammaCalculation(x - 1);
	}
	else
	{
		double up, down, y;
		// Both polynomials are in y = x - 2, so y lies in [0, 1].
		y = x - 2;
		up = 0;
		down = 0;
		// Horner evaluation from the highest coefficient down. The p array ends in 0, so the
		// numerator is one degree lower than the denominator.
		for (int i = 7; i >= 0; i--)
		{
		up = up * y + p[i];
		down = down * y + q[i];
		}
		return up / down;
	}
}

/// <summary>
/// Returns the product start * (start+1) * ... * n, where n is input rounded to the nearest
/// integer. With start = 1 this is n!. With start = n - k + 1 it is n!/(n-k)!, which avoids forming
/// the large full factorial. Example: input 5, start 4 gives 4 * 5 = 20.
/// </summary>
private static double Factorial(double input, int start)
{
	// Adding 0.5 and rounding down gives the nearest integer: 2.4 becomes 2, 2.5 becomes 3 and -1
	// stays -1. Input in [-0.5, 0) becomes 0 and returns 1.
	int n = (int) System.Math.Floor (input + 0.5);
	double result = 1.0;
	if (n == 0)
	{
	return 1;
	}
	else if (n < 0)
	{
	// This check runs only after rounding, so only inputs that round below zero are rejected.
	throw new System.ArgumentException ( ResMgr.GetString ("ArgEx_Negative") );
	}
	else
	{
	// If start exceeds n the loop does not run and the result is 1. The Permutation path with r
	// rounding to 0 reaches this case.
	for (int i = start; i <= n; i++)
		{
		result *= i;
		}
		return result;
	}
}

#endregion

/////////////////////////////////////////////////////////////////////////////

#region --- Public Statistics methods ---

/// <summary>
/// Calculates the Beta value that is dependent on two variables <i>x</i> and <i>y</i>, varying from 0 to 1.
/// </summary>
/// <param name="x">The first variable.</param>
/// <param name="y">The second variable.</param>
/// <returns>The Beta value <i>B(x,y)</i> defined as:<br/>
/// <i>B(x,y)</i> = Gamma(x) * Gamma(y) / Gamma(x + y).<br/>
/// Returns <see cref="System.Double.NaN"/> if both x and y equal zero.<br/>
/// Returns positive infinity if either x or y equals zero but not both.
/// </returns>
public static double Beta (double x, double y)
{
	#region Exceptions

	// Negative arguments are rejected before the zero cases, because Gamma returns negative
	// infinity for any value <= 0.
	if ( x < 0 || y < 0 )
	{
	throw new System.ArgumentException ( ResMgr.GetString ("ArgEx_Negative") );
	}

	#endregion
	// The zero cases are handled here instead of through Gamma, because Gamma(0) gives negative
	// infinity. With both arguments zero that would form infinity / infinity.
	if ((x == 0) && (y == 0))
		{
		return double.NaN;
		}
	else if ((x == 0) || (y == 0))
		{
		return double.PositiveInfinity;
		}
	else
		{
		return Statistics.Gamma (x) * Statistics.Gamma (y) / Statistics.Gamma (x + y);
		}
}


/// <summary>
/// Calculates the Binomial coefficient where 0 &lt;= <i>r</i> &lt;= <i>n</i> (and <i>n</i>,
/// <i>r</i> are integers).
/// </summary>
/// <param name="a">The input value <i>a</i> as the total amount.</param>
/// <param name="b">The input value <i>b</i> as the subsampling number of <i>a</i>.
/// It is not allowed to be <i>a</i> &lt; <i>b</i>.</param>
/// <returns>The Binomial Coefficient <i>C</i>(<i>a</i>,<i>b</i>) defined as:<br/>
/// <i>C</i>(<i>a</i>,<i>b</i>) = <i>a</i> ! / (<i>b</i> ! &times; (<i>a</i> - <i>b</i>) !).<br/>
/// Returns 1 if both <i>a</i> = 0 and <i>b</i> = 0.<br/>
/// Throws an exception if <i>a</i> &lt; <i>b</i> or <i>b</i> &lt; 0.
/// </returns>
public static double Binomial (double a, double b)
{
	double result;
	if (a >= b)
		{
		// n - r + 1 is the first factor of n!/(n-r)!, with both arguments rounded as Factorial
		// rounds them. Example: a = 5, b = 2 gives add = 4, then 4 * 5 / 2! = 10.
		int add = (int) (a + 0.5) - (int) (b + 0.5) + 1;
		double factn = Statistics.Factorial (a, add);
		// A negative b that rounds below zero makes Factorial throw here, after the a >= b check
		// has passed.
		double factr = Statistics.Factorial (b);
		result = factn / factr;
		}
	else
		{
		throw new System.ArgumentException ( ResMgr.GetString ("ArgEx_InvalidArgument"));
		}
	return result;
}


///<summary>
/// Calculates the number of unordered subsets with a fixed number of elements chosen from a set.<br/>
/// It is essentially a synonym to the <see cref="Binomial"/> function.
/// </summary>
/// <param name="n">The input value <i>n</i> as the total number of elements in a set.</param>
/// <param name="r">The input value <i>r</i> as the total number of elements to choose in the set.
/// It is not allowed to be <i>n</i> &lt; <i>r</i>.</param>
/// <returns>The Combination value <i>C</i>(<i>n</i>, <i>r</i>) defined as:<br/>
/// <i>C</i>(<i>n</i>,<i>r</i>) = <i>n</i> ! / (<i>r</i> ! &times; (<i>n</i> - <i>r</i>) !).<br/>
/// Returns 1 if both <i>n</i> = 0 and <i>r</i> = 0.<br/>
/// Throws an exception if <i>n</i> &lt; <i>r</i> or <i>r</i> &lt; 0.
/// </returns>
public static double Combination (double n, double r)
{
	double result;

	if (n >= r)
		{
		// Same computation as Binomial. Example: n = 6, r = 3 gives add = 4, then 4 * 5 * 6 / 3! =
		// 20.
		int add = (int) (n + 0.5) - (int) (r + 0.5) + 1;
		double factn = Statistics.Factorial (n, add);
		double factr = Statistics.Factorial (r);
		result = factn / factr;
		}
	else
		{
		throw new System.ArgumentException (ResMgr.GetString ("ArgEx_InvalidArgument"));
		}

	return result;
}


/// <summary>
/// Calculates the Gamma value.
/// </summary>
/// <param name="x">The input variable.</param>
/// <returns>The Gamma value corresponding to the specified input <i>x</i>.<br/>
/// If <i>x</i> &lt;= 0, Gamma(<i>x</i>) = <see cref="double.NegativeInfinity"/>.<br/>
/// If <i>x</i> &gt; 171, Gamma(<i>x</i>) = <see cref="double.PositiveInfinity"/>.
/// </returns>
public static double Gamma (double x)
{
	// Non-positive x is reported as negative infinity instead of throwing. Beta relies on this
	// behavior for its zero handling.
	if (x <= 0)
	{
	return double.NegativeInfinity;
	}
	else if (x > 171)
	{
	return double.PositiveInfinity;
	}
	return GammaCalculation (x);
}

/// <summary>
/// Calculates the Factorial of the specified input variable as the value
/// <i>n</i> &times; (<i>n</i> - 1) &times; ... &times; 2 &times; 1.
/// </summary>
/// <param name="n">The input variable <i>n</i>.</param>
/// <returns>The Factorial <i>n</i> !.<br/>
/// If <i>n</i> = 0, <i>n</i> ! = 1.<br/>
/// Throws an exception if <i>n</i> &lt; 0.
/// </returns>
public static double Factorial (double n)
{
	return Factorial (n, 1);
}

/// <summary>
/// Calculates the sum average of the argument <see cref="System.Double"/> array.
/// </summary>
/// <param name="array"><see cref="System.Double"/> array.</param>
/// <returns>The average of the sum of values from the specified array.</returns>
public static unsafe double Mean(double[] array)
	{
	if (array == null)
		{
		throw new System.ArgumentNullException ("array");
		}
	if (array.Length == 0)
		{
		string szError = string.Format (ResMgr.GetString ("ArgEx_EmptyArray"), "array");
		throw new System.ArgumentException (szError);
		}

	// The DSP routines take the input and output as DspInput records. Points counts elements, and
	// Data points at their first value.
	DspInput pInput = new DspInput ();
	DspInput pOutput = new DspInput ();
	pInput.Points = array.Length;
	int status;
	// The array stays pinned only for the duration of the native call. pInput.Data must not be
	// used after this block.
	fixed ( double* ptr = array )
		{
		pInput.Data = ptr;
		status = DspApi.dsps_mean(pInput, pOutput);
		}
	// A negative status means the native routine failed. In that case pOutput is not read.
	if ( status < 0 )
		{
		throw new StatisticsException ( ResMgr.GetString ("StatisticsEX_Error") );
		}

	// The result lives in memory owned by pOutput. It must be copied out before dsp_destroy
	// releases that memory.
	double result = *(pOutput.Data);
	// always destroy every output variable you create
	DspApi.dsp_destroy (pOutput);
	return result;
	}

/// <summary>
/// Calculates the sum average of the argument <see cref="System.Double"/> <see cref="Waveform"/>.
/// </summary>
/// <param name="waveform">Waveform.</param>
/// <returns>The average of the sum of values from the specified waveform.</returns>
public static double Mean(Waveform waveform)
{
	// The waveform overloads pass the waveform's Y values to the array overload, which applies the
	// null and empty checks. A null waveform fails before those checks are reached.
	double[] dArray = waveform.GetYData();
	return Statistics.Mean(dArray);
}

/// <summary>
/// Calculates the sum average of the argument <see cref="Complex"/> array.
/// </summary>
/// <param name="array"><see cref="Complex"/> array.</param>
/// <returns>The average of the sum of values from the specified array.</returns>
public static unsafe Complex Mean(Complex[] array)
	{
	if (array == null)
		{
		throw new System.ArgumentNullException ("array");
		}
	if (array.Length == 0)
		{
		string szError = string.Format (ResMgr.GetString ("ArgEx_EmptyArray"), "array");
		throw new System.ArgumentException (szError);
		}

	DspInput pInput = new DspInput ();
	DspInput pOutput = new DspInput ();
	pInput.Points = array.Length;
	// Complex = 1 makes the native routine treat Data as interleaved real and imaginary doubles.
	// Points still counts Complex elements, not doubles.
	pInput.Complex = 1;
	int status;
	fixed ( Complex* ptr = array )
		{
		pInput.Data = (double*) ptr;
		status = DspApi.dsps_mean (pInput, pOutput);
		}
	if ( status < 0 )
		{
		throw new StatisticsException ( ResMgr.GetString ("StatisticsEX_Error") );
		}
	// For complex input the output holds a full Complex value, so it is read back through a
	// Complex pointer.
	Complex complex = *((Complex*) (pOutput.Data));
	// always destroy every output variable you create
	DspApi.dsp_destroy (pOutput);
	return complex;
	}

/// <summary>
/// Calculates the middle value separating the greater and lesser halves of the argument array.
/// </summary>
/// <param name="array"><see cref="System.Double"/> array.</param>
/// <returns>The median of the values from the specified array.</returns>
public static unsafe double Median(double[] array)
	{
	if (array == null)
		{
		throw new System.ArgumentNullException ("array");
		}
	if (array.Length == 0)
		{
		string szError = string.Format (ResMgr.GetString ("ArgEx_EmptyArray"), "array");
		throw new System.ArgumentException (szError);
		}

	DspInput pInput = new DspInput ();
	DspInput pOutput = new DspInput ();

	pInput.Points = array.Length;
	int status;
	fixed ( double* ptr = array )
		{
		pInput.Data = ptr;
		status = DspApi.dsps_median(pInput, pOutput);
		}
	if ( status < 0 )
		{
		throw new StatisticsException ( ResMgr.GetString ("StatisticsEX_Error") );
		}

	double result = *(pOutput.Data);
	// always destroy every output variable you create
	DspApi.dsp_destroy (pOutput);
	return result;
	}

/// <summary>
/// Calculates the middle value separating the greater and lesser halves of the argument <see cref="Waveform"/>.
/// </summary>
/// <param name="waveform">Waveform.</param>
/// <returns>The median of the values from the specified waveform.</returns>
public static double Median(Waveform waveform)
{
	double[] dArray = waveform.GetYData();
	return Statistics.Median(dArray);
}

/// <summary>
/// Calculates the middle value separating the greater and lesser halves of the argument <see cref="Complex"/> array.
/// </summary>
/// <param name="array"><see cref="Complex"/> array.</param>
/// <returns>The median of the values from the specified array.</returns>
public static unsafe Complex Median(Complex[] array)
	{
	if (array == null)
		{
		throw new System.ArgumentNullException ("array");
		}
	if (array.Length == 0)
		{
		string szError = string.Format (ResMgr.GetString ("ArgEx_EmptyArray"), "array");
		throw new System.ArgumentException (szError);
		}

	DspInput pInput = new DspInput ();
	DspInput pOutput = new DspInput ();

	pInput.Points = array.Length;
	pInput.Complex = 1;
	int status;
	fixed ( Complex* ptr = array )
		{
		pInput.Data = (double*) ptr;
		status = DspApi.dsps_median (pInput, pOutput);
		}
	if ( status < 0 )
		{
		throw new StatisticsException ( ResMgr.GetString ("StatisticsEX_Error") );
		}
	Complex complex = *((Complex*) (pOutput.Data));
	// always destroy every output variable you create
	DspApi.dsp_destroy (pOutput);
	return complex;
	}

/// <summary>
/// Calculates the RMS value of the argument <see cref="System.Double"/> array.
/// </summary>
/// <param name="array"><see cref="System.Double"/> array.</param>
/// <returns>The RMS value from the specified array.</returns>
public static unsafe double RMS(double[] array)
	{
	if (array == null)
		{
		throw new System.ArgumentNullException ("array");
		}
	if (array.Length == 0)
		{
		string szError = string.Format (ResMgr.GetString ("ArgEx_EmptyArray"), "array");
		throw new System.ArgumentException (szError);
		}

	DspInput pInput = new DspInput ();
	DspInput pOutput = new DspInput ();

	pInput.Points = array.Length;
	int status;
	fixed ( double* ptr = array )
		{
		pInput.Data = ptr;
		status = DspApi.dsps_rms (pInput, pOutput);
		}
	if ( status < 0 )
		{
		throw new StatisticsException ( ResMgr.GetString ("StatisticsEX_Error") );
		}

	double result = *(pOutput.Data);
	// always destroy every output variable you create
	DspApi.dsp_destroy (pOutput);
	return result;
	}

/// <summary>
/// Calculates the RMS value of the argument <see cref="System.Double"/> <see cref="Waveform"/>.
/// </summary>
/// <param name="waveform">Waveform.</param>
/// <returns>The RMS value from the specified waveform.</returns>
public static double RMS(Waveform waveform)
{
	double[] dArray = waveform.GetYData();
	return Statistics.RMS(dArray);
}

/// <summary>
/// Calculates the RMS value of the argument <see cref="Complex"/> array.
/// </summary>
/// <param name="array"><see cref="Complex"/> array.</param>
/// <returns>The RMS value from the specified array.</returns>
public static unsafe double RMS(Complex[] array)
	{
	if (array == null)
		{
		throw new System.ArgumentNullException ("array");
		}
	if (array.Length == 0)
		{
		string szError = string.Format (ResMgr.GetString ("ArgEx_EmptyArray"), "array");
		throw new System.ArgumentException (szError);
		}

	DspInput pInput = new DspInput ();
	DspInput pOutput = new DspInput ();

	pInput.Points = array.Length;
	pInput.Complex = 1;
	int status;
	fixed ( Complex* ptr = array )
		{
		pInput.Data = (double*) ptr;
		status = DspApi.dsps_rms (pInput, pOutput);
		}
	if ( status < 0 )
		{
		throw new StatisticsException ( ResMgr.GetString ("StatisticsEX_Error") );
		}
	// RMS of complex input returns a single real value, read as one double.
	double result = *(pOutput.Data);
	// always destroy every output variable you create
	DspApi.dsp_destroy (pOutput);
	return result;
	}

/// <summary>
/// Calculates the number of ways to select a collection of objects from a pool 
/// of objects so that the order the objects are selected in is important.
/// </summary>
/// <param name="n">The input value <i>n</i> as the total number of elements in a set.</param>
/// <param name="r">The input value <i>r</i> as the total number of elements to choose in the set.
/// It is not allowed to be <i>n</i> &lt; <i>r</i>.</param>
/// <returns>The Permutation value <i>P</i>(<i>n</i>,<i>r</i>) defined as:<br/>
/// <i>P</i>(<i>n</i>,<i>r</i>) = <i>n</i> ! / (<i>n</i> - <i>r</i>) !.<br/>
/// Returns 1 if both <i>n</i> = 0 and <i>r</i> = 0.<br/>
/// Throws an exception if <i>n</i> &lt; <i>r</i> or <i>n</i> &lt; 0.
/// </returns>
public static double Permutation (double n, double r)
	{
	double result;
	if (n >= r)
		{
		// P(n, r) = n!/(n-r)!, computed as the product from n-r+1 up to n. Example: n = 5, r = 2
		// gives add = 4, then 4 * 5 = 20.
		int add = (int) (n + 0.5) - (int) (r + 0.5) + 1;
		result = Statistics.Factorial(n, add);
		}
	else
		{
		throw new System.ArgumentException ( ResMgr.GetString ( "ArgEx_InvalidArgument"));
		}
	return result;
	}

/// <summary>
/// Calculates the most frequently occurring value within an argument <see cref="System.Double"/> array.<br/>
/// If several values occur equally often, the smallest of them is returned.
/// </summary>
/// <param name="array"><see cref="System.Double"/> array.</param>
/// <returns>The most frequently occurring value within the specified array.</returns>
public static double Mode(double[] array)
	{
	if (array == null)
		{
		throw new System.ArgumentNullException ("array");
		}
	if (array.Length == 0)
		{
		string szError = string.Format (ResMgr.GetString ("ArgEx_EmptyArray"), "array");
		throw new System.ArgumentException (szError);
		}

	// Make a copy of sample so to not sort the original array.
	double[] copyarray = new double [array.Length];
	array.CopyTo (copyarray, 0);

	// Initialization; if no value repeats, the first element is returned.
	double currmode = copyarray[0];
	// The original first element is captured before sorting. If no value repeats, the mode stays
	// that element rather than the smallest value.
	System.Array.Sort (copyarray);
	int length = copyarray.Length;
	int idx = 0;
	int maxfreq = 1;

	// Count the runs of equal values in the sorted copy; only a strictly
	// longer run replaces the current mode.
	while (idx < length)
		{
		int count = 1;
		double currnum = copyarray[idx++];
		// Equal values are adjacent after sorting, so each run is counted in one pass. NaN never
		// compares equal, so NaN values never form a run.
		while ((idx < length) && (copyarray[idx] == currnum))
			{
			idx++;
			count++;
			}
		// The test is strictly greater, so among equally long runs the first one wins. After
		// sorting, that is the smallest value.
		if (count > maxfreq)
			{
			maxfreq = count;
			currmode = currnum;
			}
		}
	return currmode;
	}

/// <summary>
/// Calculates the most frequently occurring value within an argument <see cref="Waveform"/>.<br/>
/// If several values occur equally often, the smallest of them is returned.
/// </summary>
/// <param name="waveform">Waveform.</param>
/// <returns>The most frequently occurring value within the specified waveform.</returns>
public static double Mode(Waveform waveform)
	{
	double[] dArray = waveform.GetYData();
	return Statistics.Mode(dArray);
	}

/// <summary>
/// Calculates the most frequently occurring value within an argument <see cref="Complex"/> array.
/// </summary>
/// <param name="array"><see cref="Complex"/> array.</param>
/// <returns>The most frequently occurring value within the specified array.</returns>
public static Complex Mode(Complex[] array)
{
	if (array == null)
		{
		throw new System.ArgumentNullException ("array");
		}
	if (array.Length == 0)
		{
		string szError = string.Format (ResMgr.GetString ("ArgEx_EmptyArray"), "array");
		throw new System.ArgumentException (szError);
		}

	Complex[] copyarray = new Complex[array.Length];
	array.CopyTo(copyarray, 0);//make copy of sample so 
	//not sorting original array.


	Complex currmode = copyarray[0]; //initialize current mode;
	// Sorting is done in place on the copy, so the caller's array keeps its order.
	System.Array.Sort(copyarray);
	int length = copyarray.Length;
	int idx = 0;
	int maxfreq = 1;

	while(idx < length)
		{
		int count = 1;
		Complex currnum = copyarray[idx++];
		while(idx < length && copyarray[idx] == currnum)
			{
			idx++;
			count++;
			}
		// As in the real overload, ties keep the first run in sorted order. If no value repeats,
		// the original first element is returned.
		if(count > maxfreq)
			{
			maxfreq = count;
			currmode = currnum;
			}
		}

	return currmode;
}

/// <summary>
/// Calculates the smallest value within the argument <see cref="System.Double"/> array.
/// </summary>
/// <param name="array"><see cref="System.Double"/> array.</param>
/// <returns>The smallest value among all values in the specified array.</returns>
public static unsafe double Min(double[] array)
	{
	if (array == null)
		{
		throw new System.ArgumentNullException ("array");
		}
	if (array.Length == 0)
		{
		string szError = string.Format (ResMgr.GetString ("ArgEx_EmptyArray"), "array");
		throw new System.ArgumentException (szError);
		}

	DspInput pInput = new DspInput ();
	DspInput pOutput = new DspInput ();

	pInput.Points = array.Length;
	int status;
	fixed ( double* ptr = array )
		{
		pInput.Data = ptr;
		status = DspApi.dsps_min (pInput, pOutput);
		}
	if ( status < 0 )
		{
		throw new StatisticsException ( ResMgr.GetString ("StatisticsEX_Error") );
		}

	double result = *(pOutput.Data);
	// always destroy every output variable you create
	DspApi.dsp_destroy (pOutput);
	return result;
	}

/// <summary>
/// Calculates the smallest value within the argument <see cref="Waveform"/>.
/// </summary>
/// <param name="waveform">Waveform.</param>
/// <returns>The smallest value among all values in the specified waveform.</returns>
public static double Min(Waveform waveform)
	{
	double[] dArray = waveform.GetYData();
	return Statistics.Min(dArray);
	}

/// <summary>
/// Calculates the smallest value within the argument <see cref="Complex"/> array.
/// </summary>
/// <param name="array"><see cref="Complex"/> array.</param>
/// <returns>The smallest value among all values in the specified array.</returns>
public static unsafe Complex Min(Complex[] array)
	{
	if (array == null)
		{
		throw new System.ArgumentNullException ("array");
		}
	if (array.Length == 0)
		{
		string szError = string.Format (ResMgr.GetString ("ArgEx_EmptyArray"), "array");
		throw new System.ArgumentException (szError);
		}

	DspInput pInput = new DspInput ();
	DspInput pOutput = new DspInput ();

	pInput.Points = array.Length;
	pInput.Complex = 1;
	int status;
	fixed ( Complex* ptr = array )
		{
		pInput.Data = (double*) ptr;
		status = DspApi.dsps_min (pInput, pOutput);
		}
	if ( status < 0 )
		{
		throw new StatisticsException ( ResMgr.GetString ("StatisticsEX_Error") );
		}
	Complex complex = *((Complex*) (pOutput.Data));
	// always destroy every output variable you create
	DspApi.dsp_destroy (pOutput);
	return complex;
	}

/// <summary>
/// Calculates the largest value within the argument <see cref="System.Double"/> array.
/// </summary>
/// <param name="array"><see cref="System.Double"/> array.</param>
/// <returns>The largest value among all values in the specified array.</returns>
public static unsafe double Max(double[] array)
	{
	if (array == null)
		{
		throw new System.ArgumentNullException ("array");
		}
	if (array.Length == 0)
		{
		string szError = string.Format (ResMgr.GetString ("ArgEx_EmptyArray"), "array");
		throw new System.ArgumentException (szError);
		}

	DspInput pInput = new DspInput ();
	DspInput pOutput = new DspInput ();

	pInput.Points = array.Length;
	int status;
	fixed ( double* ptr = array )
		{
		pInput.Data = ptr;
		status = DspApi.dsps_max (pInput, pOutput);
		}
	if ( status < 0 )
		{
		throw new StatisticsException ( ResMgr.GetString ("StatisticsEX_Error") );
		}

	double result = *(pOutput.Data);
	// always destroy every output variable you create
	DspApi.dsp_destroy (pOutput);
	return result;
	}

/// <summary>
/// Calculates the largest value within the argument <see cref="Waveform"/>.
/// </summary>
/// <param name="waveform">Waveform.</param>
/// <returns>The largest value among all values in the specified waveform.</returns>
public static double Max(Waveform waveform)
	{
	double[] dArray = waveform.GetYData();
	return Statistics.Max(dArray);
	}

/// <summary>
/// Calculates the largest value within the argument <see cref="Complex"/> array.
/// </summary>
/// <param name="array"><see cref="Complex"/> array.</param>
/// <returns>The largest value among all values in the specified array.</returns>
public static unsafe Complex Max(Complex[] array)
	{
	if (array == null)
		{
		throw new System.ArgumentNullException ("array");
		}
	if (array.Length == 0)
		{
		string szError = string.Format (ResMgr.GetString ("ArgEx_EmptyArray"), "array");
		throw new System.ArgumentException (szError);
		}

	DspInput pInput = new DspInput ();
	DspInput pOutput = new DspInput ();

	pInput.Points = array.Length;
	pInput.Complex = 1;
	int status;
	fixed( Complex* ptr = array)
		{
		pInput.Data = (double*) ptr;
		status = DspApi.dsps_max (pInput, pOutput);
		}
	if ( status < 0 )
		{
		throw new StatisticsException ( ResMgr.GetString ("StatisticsEX_Error") );
		}
	Complex complex = *((Complex *)(pOutput.Data));
	// always destroy every output variable you create
	DspApi.dsp_destroy (pOutput);
	return complex;
	}

/// <summary>
/// Calculates the standard deviation, a measure of how widely values are dispersed 
/// from the average value, within the argument <see cref="System.Double"/> array.
/// </summary>
/// <param name="array"><see cref="System.Double"/> array.</param>
/// <returns>The standard deviation, a measure of how widely values are dispersed
/// from the average value, within the specified array.</returns>
public static unsafe double StandardDeviation(double[] array)
	{
	if (array == null)
		{
		throw new System.ArgumentNullException ("array");
		}
	if (array.Length == 0)
		{
		string szError = string.Format (ResMgr.GetString ("ArgEx_EmptyArray"), "array");
		throw new System.ArgumentException (szError);
		}

	DspInput pInput = new DspInput ();
	DspInput pOutput = new DspInput ();

	pInput.Points = array.Length;
	int status;
	fixed ( double* ptr = array )
		{
		pInput.Data = ptr;
		// The routine called is the sample form of the standard deviation, as its name shows.
		status = DspApi.dsps_samp_stddev (pInput, pOutput);
		}
	if ( status < 0 )
		{
		throw new StatisticsException ( ResMgr.GetString ("StatisticsEX_Error") );
		}

	double result = *(pOutput.Data);
	// always destroy every output variable you create
	DspApi.dsp_destroy (pOutput);
	return result;
	}

/// <summary>
/// Calculates the standard deviation, a measure of how widely values are dispersed 
/// from the average value, within the argument <see cref="Waveform"/>.
/// </summary>
/// <param name="waveform">Waveform.</param>
/// <returns>The standard deviation, a measure of how widely values are dispersed
/// from the average value, within the specified waveform.</returns>
public static double StandardDeviation(Waveform waveform)
	{
	double[] dArray = waveform.GetYData();
	return Statistics.StandardDeviation (dArray);
	}

/// <summary>
/// Calculates the standard deviation, a measure of how widely values are dispersed 
/// from the average value, within the argument <see cref="Complex"/> array.
/// </summary>
/// <param name="array"><see cref="Complex"/> array.</param>
/// <returns>The standard deviation, a measure of how widely values are dispersed
/// from the average value, within the specified array.</returns>
public static unsafe double StandardDeviation(Complex[] array)
	{
	if (array == null)
		{
		throw new System.ArgumentNullException ("array");
		}
	if (array.Length == 0)
		{
		string szError = string.Format (ResMgr.GetString ("ArgEx_EmptyArray"), "array");
		throw new System.ArgumentException (szError);
		}

	DspInput pInput = new DspInput ();
	DspInput pOutput = new DspInput ();

	pInput.Points = array.Length;
	pInput.Complex = 1;
	int status;
	fixed ( Complex* ptr = array )
		{
		pInput.Data = (double*) ptr;
		status = DspApi.dsps_samp_stddev (pInput, pOutput);
		}
	if ( status < 0 )
		{
		throw new StatisticsException ( ResMgr.GetString ("StatisticsEX_Error") );
		}
	double result = *(pOutput.Data);
	// always destroy every output variable you create
	DspApi.dsp_destroy (pOutput);
	return result;
	}

/// <summary>
/// Calculates the measure of how widely values are dispersed from the 
/// average value (the mean) within the argument <see cref="System.Double"/> array.
/// Both the standard deviation and variance are used to determine the spread of the data
/// from the average.
/// </summary>
/// <param name="array"><see cref="System.Double"/> array.</param>
/// <returns>The measure of how widely values are dispersed from the
/// average value (the mean) within the specified array.</returns>
public static unsafe double Variance(double[] array)
	{
	if (array == null)
		{
		throw new System.ArgumentNullException ("array");
		}
	if (array.Length == 0)
		{
		string szError = string.Format (ResMgr.GetString ("ArgEx_EmptyArray"), "array");
		throw new System.ArgumentException (szError);
		}

	DspInput pInput = new DspInput ();
	DspInput pOutput = new DspInput ();

	pInput.Points = array.Length;
	int status;
	fixed ( double* ptr = array )
		{
		pInput.Data = ptr;
		// The routine called is the sample form of the variance, matching StandardDeviation.
		status = DspApi.dsps_samp_var (pInput, pOutput);
		}
	if ( status < 0 )
		{
		throw new StatisticsException ( ResMgr.GetString ("StatisticsEX_Error") );
		}

	double result = *(pOutput.Data);
	// always destroy every output variable you create
	DspApi.dsp_destroy (pOutput);
	return result;
	}

/// <summary>
/// Calculates the measure of how widely values are dispersed from the 
/// average value (the mean) within the argument <see cref="Waveform"/>.
/// Both the standard deviation and variance are used to determine the spread of the data
/// from the average.
/// </summary>
/// <param name="waveform">Waveform.</param>
/// <returns>The measure of how widely values are dispersed from the
/// average value (the mean) within the specified waveform.</returns>
public static double Variance(Waveform waveform)
	{
	double[] dArray = waveform.GetYData();
	return Statistics.Variance(dArray);
	}

/// <summary>
/// Calculates the measure of how widely values are dispersed from the 
/// average value (the mean) within the argument <see cref="Complex"/> array.
/// Both the standard deviation and variance are used to determine the spread of the data
/// from the average.
/// </summary>
/// <param name="array"><see cref="Complex"/> array.</param>
/// <returns>The measure of how widely values are dispersed from the
/// average value (the mean) within the specified array.</returns>
public static unsafe double Variance(Complex[] array)
	{
	if (array == null)
		{
		throw new System.ArgumentNullException ("array");
		}
	if (array.Length == 0)
		{
		string szError = string.Format (ResMgr.GetString ("ArgEx_EmptyArray"), "array");
		throw new System.ArgumentException (szError);
		}

	DspInput pInput = new DspInput ();
	DspInput pOutput = new DspInput ();

	pInput.Points = array.Length;
	pInput.Complex = 1;
	int status;
	fixed ( Complex* ptr = array )
		{
		pInput.Data = (double*) ptr;
		status = DspApi.dsps_samp_var (pInput, pOutput);
		}
	if ( status < 0 )
		{
		throw new StatisticsException ( ResMgr.GetString ("StatisticsEX_Error") );
		}
	double result = *(pOutput.Data);
	// always destroy every output variable you create
	DspApi.dsp_destroy (pOutput);
	return result;
	}

#endregion
#endregion
}
}
