using System;

using Agilent.TMFramework;

namespace Agilent.TMFramework.DataAnalysis
{
	/// <summary>
	/// Performs fast signal processing math.
	/// </summary>
	public sealed class Dsp
	{
		
		#region Constructor
		/// <summary>
		/// The constructor is private because all members are static and the class is never
		/// instantiated.
		/// </summary>
		private Dsp()
		{}
		#endregion

		#region WindowType
		/// <summary>
		/// Each value is cast to int and passed to dspi_window2 as the window code, so the numbers
		/// must match what the native side expects. Uniform shares the value 0 with Rectangular, so
		/// the two names select the same window.
		/// </summary>
		internal enum WindowType
		{
			Rectangular = 0,
			Uniform = 0,
			Bartlett = 1,
			Hanning = 2,
			Hamming = 3,
			Blackman = 4,
			FlatTop = 9
		};
		#endregion

		#region Bartlett
		/// <summary>
		/// Multiplies an array of data by a Bartlett window.
		/// </summary>
		/// <param name="array">The data to be windowed.</param>
		/// <returns>An array of windowed data.</returns>
		public static double[] Bartlett(double[] array)
		{
			if(array == null)
			{
				throw new ArgumentNullException("array");
			}
			
			// With no window length given, the window spans the whole array and uses fixed
			// scaling.
			return Bartlett(array, ScaleTypes.Fixed, array.Length);
		}

		/// <summary>
		/// Multiplies an array of data by a Bartlett window.
		/// </summary>
		/// <param name="array">The data to be windowed.</param>
		/// <param name="scaleType">The type of scaling to be used.</param>
		/// <returns>An array of windowed data.</returns>
		public static double[] Bartlett(double[] array, ScaleTypes scaleType)
		{
			if(array == null)
			{
				throw new ArgumentNullException("array");
			}
			
			return Bartlett(array, scaleType, array.Length);
		}

		/// <summary>
		/// Multiplies an array of data by a Bartlett window.
		/// </summary>
		/// <param name="array">The data to be windowed.</param>
		/// <param name="scaleType">The type of scaling to be used.</param>
		/// <param name="windowLength">The length of the window.</param>
		/// <returns>An array of windowed data.</returns>
		public static double[] Bartlett(double[] array, ScaleTypes scaleType, double windowLength)
		{
			if(array == null)
			{
				throw new ArgumentNullException("array");
			}

			// An empty array is rejected before any native call, so the native code never sees
			// zero points.
			if(array.Length == 0)
			{
				string message = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "array");
				throw new ArgumentException(message);
			}

			// Only negative lengths are rejected. Zero passes through to the native routine.
			if(windowLength < 0.0)
			{
				string message = String.Format(ResMgr.GetString("ArgEx_NegWindowLength"), "windowLength");
				throw new ArgumentOutOfRangeException(message);
			}
			// Create objects & variables
			DspInput input = new DspInput();
			
			// Create a new array from given array
			double[] copyArray = new double[array.Length];
			// Native code writes into this buffer, so the caller's array is left unchanged.
			array.CopyTo(copyArray, 0);

			// Define input object
			input.Alloc = array.Length;
			input.Points = array.Length;
			unsafe
			{
				// copyArray is pinned so the pointer handed to native code stays valid during both
				// calls.
				fixed(double *ptr = copyArray)
				{
					input.Data = ptr;
					// The window is applied to the copy in place. dspi_swap_halves then runs on
					// the windowed data before the copy is returned.
					int success = DspApi.dspi_window2(input, (int) WindowType.Bartlett, (int) scaleType, windowLength);
					// Both native results are checked together, so a failed swap still throws even
					// when windowing succeeded.
					int success2 = DspApi.dspi_swap_halves(input);
					if(success < 0 || success2 < 0)
					{
						throw new DspException(ResMgr.GetString("DspEX_InvalidArgument"));
					}
				}
			}

			return copyArray;
		}

		/// <summary>
		/// Multiplies an array of data by a Bartlett window.
		/// </summary>
		/// <param name="array">The data to be windowed.</param>
		/// <returns>An array of windowed data.</returns>
		public static Complex[] Bartlett(Complex[] array)
		{
			if(array == null)
			{
				throw new ArgumentNullException("array");
			}
			
			return Bartlett(array, ScaleTypes.Fixed, array.Length);
		}

		/// <summary>
		/// Multiplies an array of data by a Bartlett window.
		/// </summary>
		/// <param name="array">The data to be windowed.</param>
		/// <param name="scaleType">The type of scaling to be used.</param>
		/// <returns>An array of windowed data.</returns>
		public static Complex[] Bartlett(Complex[] array, ScaleTypes scaleType)
		{
			if(array == null)
			{
				throw new ArgumentNullException("array");
			}
			
			return Bartlett(array, scaleType, array.Length);
		}

		/// <summary>
		/// Multiplies an array of data by a Bartlett window.
		/// </summary>
		/// <param name="array">The data to be windowed.</param>
		/// <param name="scaleType">The type of scaling to be used.</param>
		/// <param name="windowLength">The length of the window.</param>
		/// <returns>An array of windowed data.</returns>
		public static Complex[] Bartlett(Complex[] array, ScaleTypes scaleType, double windowLength)
		{
			if(array == null)
			{
				throw new ArgumentNullException("array");
			}

			if(array.Length == 0)
			{
				string message = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "array");
				throw new ArgumentException(message);
			}

			if(windowLength < 0.0)
			{
				string message = String.Format(ResMgr.GetString("ArgEx_NegWindowLength"), "windowLength");
				throw new ArgumentOutOfRangeException(message);
			}
			// Create objects & variables
			DspInput input = new DspInput();
			
			// Create a new array from given array
			Complex[] copyArray = new Complex[array.Length];
			array.CopyTo(copyArray, 0);

			// Define input object
			input.Alloc = array.Length * 2;
			input.Points = array.Length;
			// This flag tells the native code to read Data as interleaved pairs. Without it, only
			// half the buffer would be treated as real samples.
			input.Complex = 1;
			unsafe
			{
				fixed(Complex *ptr = copyArray)
				{
					// The cast treats the Complex buffer as interleaved real and imaginary
					// doubles, matching Complex = 1.
					input.Data = (double *) ptr;
					int success = DspApi.dspi_window2(input, (int) WindowType.Bartlett, (int) scaleType, windowLength);
					int success2 = DspApi.dspi_swap_halves(input);
					if(success < 0 || success2 < 0)
					{
						throw new DspException(ResMgr.GetString("DspEX_InvalidArgument"));
					}
				}
			}

			return copyArray;
		}

		/// <summary>
		/// Multiplies a waveform by a Bartlett window.
		/// </summary>
		/// <param name="waveform">The waveform to be windowed.</param>
		/// <returns>A Waveform object containing the windowed data.</returns>
		public static Waveform Bartlett(Waveform waveform)
		{
			if(waveform == null)
			{
				throw new ArgumentNullException("waveform");
			}
			
			return Bartlett(waveform, ScaleTypes.Fixed, waveform.Length);
		}

		/// <summary>
		/// Multiplies a Waveform by a Bartlett window.
		/// </summary>
		/// <param name="waveform">The waveform to be windowed.</param>
		/// <param name="scaleType">The type of scaling to be used.</param>
		/// <returns>A Waveform object containing the windowed data.</returns>
		public static Waveform Bartlett(Waveform waveform, ScaleTypes scaleType)
		{
			if(waveform == null)
			{
				throw new ArgumentNullException("waveform");
			}
			
			return Bartlett(waveform, scaleType, waveform.Length);
		}

		/// <summary>
		/// Multiplies a waveform by a Bartlett window.
		/// </summary>
		/// <param name="waveform">The waveform to be windowed.</param>
		/// <param name="scaleType">The type of scaling to be used.</param>
		/// <param name="windowLength">The length of the window.</param>
		public static Waveform Bartlett(Waveform waveform, ScaleTypes scaleType, double windowLength)
		{
			if(waveform == null)
			{
				throw new ArgumentNullException("waveform");
			}

			if(waveform.Length == 0)
			{
				string message = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "waveform");
				throw new ArgumentException(message);
			}

			if(windowLength < 0.0)
			{
				string message = String.Format(ResMgr.GetString("ArgEx_NegWindowLength"), "windowLength");
				throw new ArgumentOutOfRangeException(message);
			}
			
			// Create a new array from given array
			double[] copyArray = new double[waveform.Length];
			// The Y data is copied before windowing, so the source waveform is not altered.
			double[] data = waveform.GetYData();
			data.CopyTo(copyArray, 0);
			// The result keeps the input's start time and sample spacing, because windowing does
			// not change the time axis.
			double[] output = Dsp.Bartlett(copyArray, scaleType, windowLength);

			// Create an output Waveform from result
			Waveform outputWaveform = new Waveform(output, waveform.StartTime, waveform.TimeBetweenPoints);

			return outputWaveform;
		}
		#endregion

		#region Blackman
		/// <summary>
		/// Multiplies an array of data by a Blackman window.
		/// </summary>
		/// <param name="array">The data to be windowed.</param>
		/// <returns>An array of windowed data.</returns>
		public static double[] Blackman(double[] array)
		{
			if(array == null)
			{
				throw new ArgumentNullException("array");
			}
			
			return Blackman(array, ScaleTypes.Fixed, array.Length);
		}

		/// <summary>
		/// Multiplies an array of data by a Blackman window.
		/// </summary>
		/// <param name="array">The data to be windowed.</param>
		/// <param name="scaleType">The type of scaling to be used.</param>
		/// <returns>An array of windowed data.</returns>
		public static double[] Blackman(double[] array, ScaleTypes scaleType)
		{
			if(array == null)
			{
				throw new ArgumentNullException("array");
			}
			
			return Blackman(array, scaleType, array.Length);
		}

		/// <summary>
		/// Multiplies an array of data by a Blackman window.
		/// </summary>
		/// <param name="array">The data to be windowed.</param>
		/// <param name="scaleType">The type of scaling to be used.</param>
		/// <param name="windowLength">The length of the window.</param>
		/// <returns>An array of windowed data.</returns>
		public static double[] Blackman(double[] array, ScaleTypes scaleType, double windowLength)
		{
			if(array == null)
			{
				throw new ArgumentNullException("array");
			}

			if(array.Length == 0)
			{
				string message = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "array");
				throw new ArgumentException(message);
			}

			if(windowLength < 0.0)
			{
				string message = String.Format(ResMgr.GetString("ArgEx_NegWindowLength"), "windowLength");
				throw new ArgumentOutOfRangeException(message);
			}
			// Create objects & variables
			DspInput input = new DspInput();
			
			// Create a new array from given array
			double[] copyArray = new double[array.Length];
			array.CopyTo(copyArray, 0);

			// Define input object
			input.Alloc = array.Length;
			input.Points = array.Length;
			unsafe
			{
				fixed(double *ptr = copyArray)
				{
					input.Data = ptr;
					int success = DspApi.dspi_window2(input, (int) WindowType.Blackman, (int) scaleType, windowLength);
					int success2 = DspApi.dspi_swap_halves(input);
					if(success < 0 || success2 < 0)
					{
						throw new DspException(ResMgr.GetString("DspEX_InvalidArgument"));
					}
				}
			}

			return copyArray;
		}

		/// <summary>
		/// Multiplies an array of data by a Blackman window.
		/// </summary>
		/// <param name="array">The data to be windowed.</param>
		/// <returns>An array of windowed data.</returns>
		public static Complex[] Blackman(Complex[] array)
		{
			if(array == null)
			{
				throw new ArgumentNullException("array");
			}
			
			return Blackman(array, ScaleTypes.Fixed, array.Length);
		}

		/// <summary>
		/// Multiplies an array of data by a Blackman window.
		/// </summary>
		/// <param name="array">The data to be windowed.</param>
		/// <param name="scaleType">The type of scaling to be used.</param>
		/// <returns>An array of windowed data.</returns>
		public static Complex[] Blackman(Complex[] array, ScaleTypes scaleType)
		{
			if(array == null)
			{
				throw new ArgumentNullException("array");
			}
			
			return Blackman(array, scaleType, array.Length);
		}

		/// <summary>
		/// Multiplies an array of data by a Blackman window.
		/// </summary>
		/// <param name="array">The data to be windowed.</param>
		/// <param name="scaleType">The type of scaling to be used.</param>
		/// <param name="windowLength">The length of the window.</param>
		/// <returns>An array of windowed data.</returns>
		public static Complex[] Blackman(Complex[] array, ScaleTypes scaleType, double windowLength)
		{
			if(array == null)
			{
				throw new ArgumentNullException("array");
			}

			if(array.Length == 0)
			{
				string message = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "array");
				throw new ArgumentException(message);
			}

			if(windowLength < 0.0)
			{
				string message = String.Format(ResMgr.GetString("ArgEx_NegWindowLength"), "windowLength");
				throw new ArgumentOutOfRangeException(message);
			}
			// Create objects & variables
			DspInput input = new DspInput();
			
			// Create a new array from given array
			Complex[] copyArray = new Complex[array.Length];
			array.CopyTo(copyArray, 0);

			// Define input object
			input.Alloc = array.Length * 2;
			input.Points = array.Length;
			input.Complex = 1;
			unsafe
			{
				fixed(Complex *ptr = copyArray)
				{
					input.Data = (double *) ptr;
					int success = DspApi.dspi_window2(input, (int) WindowType.Blackman, (int) scaleType, windowLength);
					int success2 = DspApi.dspi_swap_halves(input);
					if(success < 0 || success2 < 0)
					{
						throw new DspException(ResMgr.GetString("DspEX_InvalidArgument"));
					}
				}
			}

			return copyArray;
		}

		/// <summary>
		/// Multiplies a waveform by a Blackman window.
		/// </summary>
		/// <param name="waveform">The waveform to be windowed.</param>
		/// <returns>A Waveform object containing the windowed data.</returns>
		public static Waveform Blackman(Waveform waveform)
		{
			if(waveform == null)
			{
				throw new ArgumentNullException("waveform");
			}
			
			return Blackman(waveform, ScaleTypes.Fixed, waveform.Length);
		}

		/// <summary>
		/// Multiplies a Waveform by a Blackman window.
		/// </summary>
		/// <param name="waveform">The waveform to be windowed.</param>
		/// <param name="scaleType">The type of scaling to be used.</param>
		/// <returns>A Waveform object containing the windowed data.</returns>
		public static Waveform Blackman(Waveform waveform, ScaleTypes scaleType)
		{
			if(waveform == null)
			{
				throw new ArgumentNullException("waveform");
			}
			
			return Blackman(waveform, scaleType, waveform.Length);
		}

		/// <summary>
		/// Multiplies a waveform by a Blackman window.
		/// </summary>
		/// <param name="waveform">The waveform to be windowed.</param>
		/// <param name="scaleType">The type of scaling to be used.</param>
		/// <param name="windowLength">The length of the window.</param>
		public static Waveform Blackman(Waveform waveform, ScaleTypes scaleType, double windowLength)
		{
			if(waveform == null)
			{
				throw new ArgumentNullException("waveform");
			}

			if(waveform.Length == 0)
			{
				string message = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "waveform");
				throw new ArgumentException(message);
			}

			if(windowLength < 0.0)
			{
				string message = String.Format(ResMgr.GetString("ArgEx_NegWindowLength"), "windowLength");
				throw new ArgumentOutOfRangeException(message);
			}
			
			// Create a new array from given array
			double[] copyArray = new double[waveform.Length];
			double[] data = waveform.GetYData();
			data.CopyTo(copyArray, 0);
			double[] output = Dsp.Blackman(copyArray, scaleType, windowLength);

			// Create an output Waveform from result
			Waveform outputWaveform = new Waveform(output, waveform.StartTime, waveform.TimeBetweenPoints);

			return outputWaveform;
		}
		#endregion

		#region Hamming
		/// <summary>
		/// Multiplies an array of data by a Hamming window.
		/// </summary>
		/// <param name="array">The data to be windowed.</param>
		/// <returns>An array of windowed data.</returns>
		public static double[] Hamming(double[] array)
		{
			if(array == null)
			{
				throw new ArgumentNullException("array");
			}
			
			return Hamming(array, ScaleTypes.Fixed, array.Length);
		}

		/// <summary>
		/// Multiplies an array of data by a Hamming window.
		/// </summary>
		/// <param name="array">The data to be windowed.</param>
		/// <param name="scaleType">The type of scaling to be used.</param>
		/// <returns>An array of windowed data.</returns>
		public static double[] Hamming(double[] array, ScaleTypes scaleType)
		{
			if(array == null)
			{
				throw new ArgumentNullException("array");
			}
			
			return Hamming(array, scaleType, array.Length);
		}

		/// <summary>
		/// Multiplies an array of data by a Hamming window.
		/// </summary>
		/// <param name="array">The data to be windowed.</param>
		/// <param name="scaleType">The type of scaling to be used.</param>
		/// <param name="windowLength">The length of the window.</param>
		/// <returns>An array of windowed data.</returns>
		public static double[] Hamming(double[] array, ScaleTypes scaleType, double windowLength)
		{
			if(array == null)
			{
				throw new ArgumentNullException("array");
			}

			if(array.Length == 0)
			{
				string message = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "array");
				throw new ArgumentException(message);
			}

			if(windowLength < 0.0)
			{
				string message = String.Format(ResMgr.GetString("ArgEx_NegWindowLength"), "windowLength");
				throw new ArgumentOutOfRangeException(message);
			}
			// Create objects & variables
			DspInput input = new DspInput();
			
			// Create a new array from given array
			double[] copyArray = new double[array.Length];
			array.CopyTo(copyArray, 0);

			// Define input object
			input.Alloc = array.Length;
			input.Points = array.Length;
			unsafe
			{
				fixed(double *ptr = copyArray)
				{
					input.Data = ptr;
					int success = DspApi.dspi_window2(input, (int) WindowType.Hamming, (int) scaleType, windowLength);
					int success2 = DspApi.dspi_swap_halves(input);
					if(success < 0 || success2 < 0)
					{
						throw new DspException(ResMgr.GetString("DspEX_InvalidArgument"));
					}
				}
			}

			return copyArray;
		}

		/// <summary>
		/// Multiplies an array of data by a Hamming window.
		/// </summary>
		/// <param name="array">The data to be windowed.</param>
		/// <returns>An array of windowed data.</returns>
		public static Complex[] Hamming(Complex[] array)
		{
			if(array == null)
			{
				throw new ArgumentNullException("array");
			}
			
			return Hamming(array, ScaleTypes.Fixed, array.Length);
		}

		/// <summary>
		/// Multiplies an array of data by a Hamming window.
		/// </summary>
		/// <param name="array">The data to be windowed.</param>
		/// <param name="scaleType">The type of scaling to be used.</param>
		/// <returns>An array of windowed data.</returns>
		public static Complex[] Hamming(Complex[] array, ScaleTypes scaleType)
		{
			if(array == null)
			{
				throw new ArgumentNullException("array");
			}
			
			return Hamming(array, scaleType, array.Length);
		}

		/// <summary>
		/// Multiplies an array of data by a Hamming window.
		/// </summary>
		/// <param name="array">The data to be windowed.</param>
		/// <param name="scaleType">The type of scaling to be used.</param>
		/// <param name="windowLength">The length of the window.</param>
		/// <returns>An array of windowed data.</returns>
		public static Complex[] Hamming(Complex[] array, ScaleTypes scaleType, double windowLength)
		{
			if(array == null)
			{
				throw new ArgumentNullException("array");
			}

			if(array.Length == 0)
			{
				string message = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "array");
				throw new ArgumentException(message);
			}

			if(windowLength < 0.0)
			{
				string message = String.Format(ResMgr.GetString("ArgEx_NegWindowLength"), "windowLength");
				throw new ArgumentOutOfRangeException(message);
			}
			// Create objects & variables
			DspInput input = new DspInput();
			
			// Create a new array from given array
			Complex[] copyArray = new Complex[array.Length];
			array.CopyTo(copyArray, 0);

			// Define input object
			input.Alloc = array.Length * 2;
			input.Points = array.Length;
			input.Complex = 1;
			unsafe
			{
				fixed(Complex *ptr = copyArray)
				{
					input.Data = (double *) ptr;
					int success = DspApi.dspi_window2(input, (int) WindowType.Hamming, (int) scaleType, windowLength);
					int success2 = DspApi.dspi_swap_halves(input);
					if(success < 0 || success2 < 0)
					{
						throw new DspException(ResMgr.GetString("DspEX_InvalidArgument"));
					}
				}
			}

			return copyArray;
		}

		/// <summary>
		/// Multiplies a waveform by a Hamming window.
		/// </summary>
		/// <param name="waveform">The waveform to be windowed.</param>
		/// <returns>A Waveform object containing the windowed data.</returns>
		public static Waveform Hamming(Waveform waveform)
		{
			if(waveform == null)
			{
				throw new ArgumentNullException("waveform");
			}
			
			return Hamming(waveform, ScaleTypes.Fixed, waveform.Length);
		}

		/// <summary>
		/// Multiplies a Waveform by a Hamming window.
		/// </summary>
		/// <param name="waveform">The waveform to be windowed.</param>
		/// <param name="scaleType">The type of scaling to be used.</param>
		/// <returns>A Waveform object containing the windowed data.</returns>
		public static Waveform Hamming(Waveform waveform, ScaleTypes scaleType)
		{
			if(waveform == null)
			{
				throw new ArgumentNullException("waveform");
			}
			
			return Hamming(waveform, scaleType, waveform.Length);
		}

		/// <summary>
		/// Multiplies a waveform by a Hamming window.
		/// </summary>
		/// <param name="waveform">The waveform to be windowed.</param>
		/// <param name="scaleType">The type of scaling to be used.</param>
		/// <param name="windowLength">The length of the window.</param>
		public static Waveform Hamming(Waveform waveform, ScaleTypes scaleType, double windowLength)
		{
			if(waveform == null)
			{
				throw new ArgumentNullException("waveform");
			}

			if(waveform.Length == 0)
			{
				string message = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "waveform");
				throw new ArgumentException(message);
			}

			if(windowLength < 0.0)
			{
				string message = String.Format(ResMgr.GetString("ArgEx_NegWindowLength"), "windowLength");
				throw new ArgumentOutOfRangeException(message);
			}
			
			// Create a new array from given array
			double[] copyArray = new double[waveform.Length];
			double[] data = waveform.GetYData();
			data.CopyTo(copyArray, 0);
			double[] output = Dsp.Hamming(copyArray, scaleType, windowLength);

			// Create an output Waveform from result
			Waveform outputWaveform = new Waveform(output, waveform.StartTime, waveform.TimeBetweenPoints);

			return outputWaveform;
		}
		#endregion

		#region Hanning
		/// <summary>
		/// Multiplies an array of data by a Hanning window.
		/// </summary>
		/// <param name="array">The data to be windowed.</param>
		/// <returns>An array of windowed data.</returns>
		public static double[] Hanning(double[] array)
		{
			if(array == null)
			{
				throw new ArgumentNullException("array");
			}
			
			return Hanning(array, ScaleTypes.Fixed, array.Length);
		}

		/// <summary>
		/// Multiplies an array of data by a Hanning window.
		/// </summary>
		/// <param name="array">The data to be windowed.</param>
		/// <param name="scaleType">The type of scaling to be used.</param>
		/// <returns>An array of windowed data.</returns>
		public static double[] Hanning(double[] array, ScaleTypes scaleType)
		{
			if(array == null)
			{
				throw new ArgumentNullException("array");
			}
			
			return Hanning(array, scaleType, array.Length);
		}

		/// <summary>
		/// Multiplies an array of data by a Hanning window.
		/// </summary>
		/// <param name="array">The data to be windowed.</param>
		/// <param name="scaleType">The type of scaling to be used.</param>
		/// <param name="windowLength">The length of the window.</param>
		/// <returns>An array of windowed data.</returns>
		public static double[] Hanning(double[] array, ScaleTypes scaleType, double windowLength)
		{
			if(array == null)
			{
				throw new ArgumentNullException("array");
			}

			if(array.Length == 0)
			{
				string message = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "array");
				throw new ArgumentException(message);
			}

			if(windowLength < 0.0)
			{
				string message = String.Format(ResMgr.GetString("ArgEx_NegWindowLength"), "windowLength");
				throw new ArgumentOutOfRangeException(message);
			}
			// Create objects & variables
			DspInput input = new DspInput();
			
			// Create a new array from given array
			double[] copyArray = new double[array.Length];
			array.CopyTo(copyArray, 0);

			// Define input object
			input.Alloc = array.Length;
			input.Points = array.Length;
			unsafe
			{
				fixed(double *ptr = copyArray)
				{
					input.Data = ptr;
					int success = DspApi.dspi_window2(input, (int) WindowType.Hanning, (int) scaleType, windowLength);
					int success2 = DspApi.dspi_swap_halves(input);
					if(success < 0 || success2 < 0)
					{
						throw new DspException(ResMgr.GetString("DspEX_InvalidArgument"));
					}
				}
			}

			return copyArray;
		}

		/// <summary>
		/// Multiplies an array of data by a Hanning window.
		/// </summary>
		/// <param name="array">The data to be windowed.</param>
		/// <returns>An array of windowed data.</returns>
		public static Complex[] Hanning(Complex[] array)
		{
			if(array == null)
			{
				throw new ArgumentNullException("array");
			}
			
			return Hanning(array, ScaleTypes.Fixed, array.Length);
		}

		/// <summary>
		/// Multiplies an array of data by a Hanning window.
		/// </summary>
		/// <param name="array">The data to be windowed.</param>
		/// <param name="scaleType">The type of scaling to be used.</param>
		/// <returns>An array of windowed data.</returns>
		public static Complex[] Hanning(Complex[] array, ScaleTypes scaleType)
		{
			if(array == null)
			{
				throw new ArgumentNullException("array");
			}
			
			return Hanning(array, scaleType, array.Length);
		}

		/// <summary>
		/// Multiplies an array of data by a Hanning window.
		/// </summary>
		/// <param name="array">The data to be windowed.</param>
		/// <param name="scaleType">The type of scaling to be used.</param>
		/// <param name="windowLength">The length of the window.</param>
		/// <returns>An array of windowed data.</returns>
		public static Complex[] Hanning(Complex[] array, ScaleTypes scaleType, double windowLength)
		{
			if(array == null)
			{
				throw new ArgumentNullException("array");
			}

			if(array.Length == 0)
			{
				string message = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "array");
				throw new ArgumentException(message);
			}

			if(windowLength < 0.0)
			{
				string message = String.Format(ResMgr.GetString("ArgEx_NegWindowLength"), "windowLength");
				throw new ArgumentOutOfRangeException(message);
			}
			// Create objects & variables
			DspInput input = new DspInput();
			
			// Create a new array from given array
			Complex[] copyArray = new Complex[array.Length];
			array.CopyTo(copyArray, 0);

			// Define input object
			input.Alloc = array.Length * 2;
			input.Points = array.Length;
			input.Complex = 1;
			unsafe
			{
				fixed(Complex *ptr = copyArray)
				{
					input.Data = (double *) ptr;
					int success = DspApi.dspi_window2(input, (int) WindowType.Hanning, (int) scaleType, windowLength);
					int success2 = DspApi.dspi_swap_halves(input);
					if(success < 0 || success2 < 0)
					{
						throw new DspException(ResMgr.GetString("DspEX_InvalidArgument"));
					}
				}
			}

			return copyArray;
		}

		/// <summary>
		/// Multiplies a waveform by a Hanning window.
		/// </summary>
		/// <param name="waveform">The waveform to be windowed.</param>
		/// <returns>A Waveform object containing the windowed data.</returns>
		public static Waveform Hanning(Waveform waveform)
		{
			if(waveform == null)
			{
				throw new ArgumentNullException("waveform");
			}
			
			return Hanning(waveform, ScaleTypes.Fixed, waveform.Length);
		}

		/// <summary>
		/// Multiplies a Waveform by a Hanning window.
		/// </summary>
		/// <param name="waveform">The waveform to be windowed.</param>
		/// <param name="scaleType">The type of scaling to be used.</param>
		/// <returns>A Waveform object containing the windowed data.</returns>
		public static Waveform Hanning(Waveform waveform, ScaleTypes scaleType)
		{
			if(waveform == null)
			{
				throw new ArgumentNullException("waveform");
			}
			
			return Hanning(waveform, scaleType, waveform.Length);
		}

		/// <summary>
		/// Multiplies a waveform by a Hanning window.
		/// </summary>
		/// <param name="waveform">The waveform to be windowed.</param>
		/// <param name="scaleType">The type of scaling to be used.</param>
		/// <param name="windowLength">The length of the window.</param>
		public static Waveform Hanning(Waveform waveform, ScaleTypes scaleType, double windowLength)
		{
			if(waveform == null)
			{
				throw new ArgumentNullException("waveform");
			}

			if(waveform.Length == 0)
			{
				string message = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "waveform");
				throw new ArgumentException(message);
			}

			if(windowLength < 0.0)
			{
				string message = String.Format(ResMgr.GetString("ArgEx_NegWindowLength"), "windowLength");
				throw new ArgumentOutOfRangeException(message);
			}
			
			// Create a new array from given array
			double[] copyArray = new double[waveform.Length];
			double[] data = waveform.GetYData();
			data.CopyTo(copyArray, 0);
			double[] output = Dsp.Hanning(copyArray, scaleType, windowLength);

			// Create an output Waveform from result
			Waveform outputWaveform = new Waveform(output, waveform.StartTime, waveform.TimeBetweenPoints);

			return outputWaveform;
		}
		#endregion

		#region Rectangular
		/// <summary>
		/// Multiplies an array of data by a Rectangular window.
		/// </summary>
		/// <param name="array">The data to be windowed.</param>
		/// <returns>An array of windowed data.</returns>
		public static double[] Rectangular(double[] array)
		{
			if(array == null)
			{
				throw new ArgumentNullException("array");
			}
			
			return Rectangular(array, ScaleTypes.Fixed, array.Length);
		}

		/// <summary>
		/// Multiplies an array of data by a Rectangular window.
		/// </summary>
		/// <param name="array">The data to be windowed.</param>
		/// <param name="scaleType">The type of scaling to be used.</param>
		/// <returns>An array of windowed data.</returns>
		public static double[] Rectangular(double[] array, ScaleTypes scaleType)
		{
			if(array == null)
			{
				throw new ArgumentNullException("array");
			}
			
			return Rectangular(array, scaleType, array.Length);
		}

		/// <summary>
		/// Multiplies an array of data by a Rectangular window.
		/// </summary>
		/// <param name="array">The data to be windowed.</param>
		/// <param name="scaleType">The type of scaling to be used.</param>
		/// <param name="windowLength">The length of the window.</param>
		/// <returns>An array of windowed data.</returns>
		public static double[] Rectangular(double[] array, ScaleTypes scaleType, double windowLength)
		{
			if(array == null)
			{
				throw new ArgumentNullException("array");
			}

			if(array.Length == 0)
			{
				string message = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "array");
				throw new ArgumentException(message);
			}

			if(windowLength < 0.0)
			{
				string message = String.Format(ResMgr.GetString("ArgEx_NegWindowLength"), "windowLength");
				throw new ArgumentOutOfRangeException(message);
			}
			// Create objects & variables
			DspInput input = new DspInput();
			
			// Create a new array from given array
			double[] copyArray = new double[array.Length];
			array.CopyTo(copyArray, 0);

			// Define input object
			input.Alloc = array.Length;
			input.Points = array.Length;
			unsafe
			{
				fixed(double *ptr = copyArray)
				{
					input.Data = ptr;
					// The rectangular variants call only dspi_window2. Unlike the other windows,
					// they skip dspi_swap_halves.
					int success = DspApi.dspi_window2(input, (int) WindowType.Rectangular, (int) scaleType, windowLength);
					if(success < 0)
					{
						throw new DspException(ResMgr.GetString("DspEX_InvalidArgument"));
					}
				}
			}

			return copyArray;
		}

		/// <summary>
		/// Multiplies an array of data by a Rectangular window.
		/// </summary>
		/// <param name="array">The data to be windowed.</param>
		/// <returns>An array of windowed data.</returns>
		public static Complex[] Rectangular(Complex[] array)
		{
			if(array == null)
			{
				throw new ArgumentNullException("array");
			}
			
			return Rectangular(array, ScaleTypes.Fixed, array.Length);
		}

		/// <summary>
		/// Multiplies an array of data by a Rectangular window.
		/// </summary>
		/// <param name="array">The data to be windowed.</param>
		/// <param name="scaleType">The type of scaling to be used.</param>
		/// <returns>An array of windowed data.</returns>
		public static Complex[] Rectangular(Complex[] array, ScaleTypes scaleType)
		{
			if(array == null)
			{
				throw new ArgumentNullException("array");
			}
			
			return Rectangular(array, scaleType, array.Length);
		}

		/// <summary>
		/// Multiplies an array of data by a Rectangular window.
		/// </summary>
		/// <param name="array">The data to be windowed.</param>
		/// <param name="scaleType">The type of scaling to be used.</param>
		/// <param name="windowLength">The length of the window.</param>
		/// <returns>An array of windowed data.</returns>
		public static Complex[] Rectangular(Complex[] array, ScaleTypes scaleType, double windowLength)
		{
			if(array == null)
			{
				throw new ArgumentNullException("array");
			}

			if(array.Length == 0)
			{
				string message = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "array");
				throw new ArgumentException(message);
			}

			if(windowLength < 0.0)
			{
				string message = String.Format(ResMgr.GetString("ArgEx_NegWindowLength"), "windowLength");
				throw new ArgumentOutOfRangeException(message);
			}
			// Create objects & variables
			DspInput input = new DspInput();
			
			// Create a new array from given array
			Complex[] copyArray = new Complex[array.Length];
			array.CopyTo(copyArray, 0);

			// Define input object
			input.Alloc = array.Length * 2;
			input.Points = array.Length;
			input.Complex = 1;
			unsafe
			{
				fixed(Complex *ptr = copyArray)
				{
					input.Data = (double *) ptr;
					int success = DspApi.dspi_window2(input, (int) WindowType.Rectangular, (int) scaleType, windowLength);
					if(success < 0)
					{
						throw new DspException(ResMgr.GetString("DspEX_InvalidArgument"));
					}
				}
			}

			return copyArray;
		}

		/// <summary>
		/// Multiplies a waveform by a Rectangular window.
		/// </summary>
		/// <param name="waveform">The waveform to be windowed.</param>
		/// <returns>A Waveform object containing the windowed data.</returns>
		public static Waveform Rectangular(Waveform waveform)
		{
			if(waveform == null)
			{
				throw new ArgumentNullException("waveform");
			}
			
			return Rectangular(waveform, ScaleTypes.Fixed, waveform.Length);
		}

		/// <summary>
		/// Multiplies a Waveform by a Rectangular window.
		/// </summary>
		/// <param name="waveform">The waveform to be windowed.</param>
		/// <param name="scaleType">The type of scaling to be used.</param>
		/// <returns>A Waveform object containing the windowed data.</returns>
		public static Waveform Rectangular(Waveform waveform, ScaleTypes scaleType)
		{
			if(waveform == null)
			{
				throw new ArgumentNullException("waveform");
			}
			
			return Rectangular(waveform, scaleType, waveform.Length);
		}

		/// <summary>
		/// Multiplies a waveform by a Rectangular window.
		/// </summary>
		/// <param name="waveform">The waveform to be windowed.</param>
		/// <param name="scaleType">The type of scaling to be used.</param>
		/// <param name="windowLength">The length of the window.</param>
		public static Waveform Rectangular(Waveform waveform, ScaleTypes scaleType, double windowLength)
		{
			if(waveform == null)
			{
				throw new ArgumentNullException("waveform");
			}

			if(waveform.Length == 0)
			{
				string message = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "waveform");
				throw new ArgumentException(message);
			}

			if(windowLength < 0.0)
			{
				string message = String.Format(ResMgr.GetString("ArgEx_NegWindowLength"), "windowLength");
				throw new ArgumentOutOfRangeException(message);
			}
			
			// Create a new array from given array
			double[] copyArray = new double[waveform.Length];
			double[] data = waveform.GetYData();
			data.CopyTo(copyArray, 0);
			double[] output = Dsp.Rectangular(copyArray, scaleType, windowLength);

			// Create an output Waveform from result
			Waveform outputWaveform = new Waveform(output, waveform.StartTime, waveform.TimeBetweenPoints);

			return outputWaveform;
		}
		#endregion

		#region Convolve
		/// <summary>
		/// Performs fast convolution of two arrays of data.
		/// </summary>
		/// <param name="array1">First set of data.</param>
		/// <param name="array2">Second set of data.</param>
		/// <returns>Array containing convolved data.</returns>
		public static double[] Convolve(double[] array1, double[] array2)
		{
			if(array1 == null)
			{
				throw new ArgumentNullException("array1");
			}
			if(array1.Length == 0)
			{
				string message = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "array1");
				throw new ArgumentException(message);
			}
			if(array2 == null)
			{
				throw new ArgumentNullException("array2");
			}
			if(array2.Length == 0)
			{
				string message = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "array2");
				throw new ArgumentException(message);
			}
	
			// Get length of output
			int nPoints = array1.Length + array2.Length - 1;

			// Copy data arrays into a temp array and zero pad
			double[] data1Copy = new double[nPoints];
			double[] data2Copy = new double[nPoints];

			array1.CopyTo(data1Copy, 0);
			array2.CopyTo(data2Copy, 0);
			
			// The tail past the input data is zero, so the transforms compute linear rather than
			// circular convolution.
			System.Array.Clear(data1Copy, array1.Length, nPoints - array1.Length);
			System.Array.Clear(data2Copy, array2.Length, nPoints - array2.Length);

			// Create some local variables
			Complex[] fftArray1 = Dsp.FFT(data1Copy);
			Complex[] fftArray2 = Dsp.FFT(data2Copy);

			// Get the larger length of the two arrays
			int length = System.Math.Max(fftArray1.Length, fftArray2.Length);
			
			// Create output array
			Complex[] output = new Complex[length];

			// Calculate the convolution by multiplying the spectrum and performing one IFFT
			for(int i = 0; i < length; i++)
			{
				// Multiplying the two spectra point by point and inverting the result gives the
				// convolution.
				output[i] = Complex.Multiply(fftArray1[i], fftArray2[i]);
			}

			// Create a temp array for result
			Complex[] result = Dsp.IFFT(output);

			// Create an array and put in result
			double[] finalResult = new double[result.Length];
			for(int i = 0; i < result.Length; i++)
			{
				// Only the real part of the inverse is returned for real inputs.
				finalResult[i] = result[i].Real;
			}
			// Return the result
			return finalResult;
		}

		/// <summary>
		/// Performs fast convolution of two arrays of data.
		/// </summary>
		/// <param name="array1">First set of data.</param>
		/// <param name="array2">Second set of data.</param>
		/// <returns>Array containing convolved data.</returns>
		public static Complex[] Convolve(Complex[] array1, Complex[] array2)
		{
			if(array1 == null)
			{
				throw new ArgumentNullException("array1");
			}
			if(array1.Length == 0)
			{
				string message = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "array1");
				throw new ArgumentException(message);
			}
			if(array2 == null)
			{
				throw new ArgumentNullException("array2");
			}
			if(array2.Length == 0)
			{
				string message = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "array2");
				throw new ArgumentException(message);
			}
	
			// Get length of output
			int nPoints = array1.Length + array2.Length - 1;
			int length;

			// Copy data arrays into a temp array and zero pad
			Complex[] data1Copy = new Complex[nPoints];
			Complex[] data2Copy = new Complex[nPoints];

			array1.CopyTo(data1Copy, 0);
			array2.CopyTo(data2Copy, 0);
			
			System.Array.Clear(data1Copy, array1.Length, nPoints - array1.Length);
			System.Array.Clear(data2Copy, array2.Length, nPoints - array2.Length);

			// Create some local variables
			// data1Copy is already padded to nPoints, so the transform returns nPoints values.
			Complex[] fftArray1 = Dsp.FFT(data1Copy);
			Complex[] fftArray2 = Dsp.FFT(data2Copy);

			// Get the larger length of the two arrays
			length = System.Math.Max(fftArray1.Length, fftArray2.Length);
			
			// Create output array
			Complex[] output = new Complex[length];

			// Calculate the convolution by multiplying the spectrum and performing one IFFT
			for(int i = 0; i < output.Length; i++)
			{
				// Each output point is the product of the matching points of the two padded
				// spectra.
				output[i] = Complex.Multiply(fftArray1[i], fftArray2[i]);
			}

			// Create a temp array for result
			Complex[] result = Dsp.IFFT(output);

			// Return the result
			return result;
		}

		/// <summary>
		/// Performs fast convolution of two arrays of data.
		/// </summary>
		/// <param name="waveform1">First set of data.</param>
		/// <param name="waveform2">Second set of data.</param>
		/// <returns>Array containing convolved data.</returns>
		public static Waveform Convolve(Waveform waveform1, Waveform waveform2)
		{
			if(waveform1 == null)
			{
				throw new ArgumentNullException("waveform1");
			}
			if(waveform1.Length == 0)
			{
				string message = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "waveform1");
				throw new ArgumentException(message);
			}
			if(waveform2 == null)
			{
				throw new ArgumentNullException("waveform2");
			}
			if(waveform2.Length == 0)
			{
				string message = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "waveform2");
				throw new ArgumentException(message);
			}

			double[] data1Copy = new double[waveform1.Length];
			double[] data2Copy = new double[waveform2.Length];
			double[] data1 = waveform1.GetYData();
			double[] data2 = waveform2.GetYData();
			data1.CopyTo(data1Copy, 0);
			data2.CopyTo(data2Copy, 0);
			// The copies keep the waveforms' own Y data out of the computation.
			double[] result = Dsp.Convolve(data1Copy, data2Copy);

			// Get the xunits and calculate the time between points to make a
			// new output waveform
			double startTime = System.Math.Min(waveform1.StartTime, waveform2.StartTime);
			double timeBetweenPoints = System.Math.Min(waveform1.TimeBetweenPoints, waveform2.TimeBetweenPoints);

			// The result has n1+n2-1 points on the time axis chosen above.
			Waveform outputWaveform = new Waveform(result, startTime, timeBetweenPoints);

			return outputWaveform;
		}
		#endregion
		
		#region CrossCorrelate
		/// <summary>
		/// Performs fast cross-correlation of two arrays of data.
		/// </summary>
		/// <param name="array1">First set of data.</param>
		/// <param name="array2">Second set of data.</param>
		/// <returns>Array containing cross-correlated data.</returns>
		public static unsafe double[] CrossCorrelate(double[] array1, double[] array2)
		{
			if(array1 == null)
			{
				throw new ArgumentNullException("array1");
			}
			if(array1.Length == 0)
			{
				string message = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "array1");
				throw new ArgumentException(message);
			}
			if(array2 == null)
			{
				throw new ArgumentNullException("array2");
			}
			if(array2.Length == 0)
			{
				string message = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "array2");
				throw new ArgumentException(message);
			}
			
			// Create a copy of the array1 & array2
			double[] data1Copy = new double[array1.Length];
			double[] data2Copy = new double[array2.Length];

			// Copy the array1 & array2 into a the copy array
			// so that they are not altered
			array1.CopyTo(data1Copy, 0);
			array2.CopyTo(data2Copy, 0);

			// Create objects & variables
			DspInput inputObj1 = new DspInput();
			DspInput inputObj2 = new DspInput();
			DspInput outputObject = new DspInput();

			// Define input object 1
			inputObj1.Points = data1Copy.Length;

			// Define input object 2
			inputObj2.Points = data2Copy.Length;

			int success, success2, success3;
			// The full cross-correlation length is n1+n2-1. Inputs of 5 and 3 points give 7.
			int N = inputObj1.Points + inputObj2.Points - 1;
			unsafe
			{
				fixed(double *dataPtr1 = data1Copy)
				{
					fixed(double *dataPtr2 = data2Copy)
					{
						inputObj1.Data = dataPtr1;
						inputObj2.Data = dataPtr2;

						// Zero pad to the size of the output
						success = DspApi.dspi_zpad(inputObj1, N);
						// Correlating equals convolving with the time-reversed second sequence.
						// The FIR filter performs that convolution with inputObj2 as the
						// coefficients.
						success2 = DspApi.dspi_rev(inputObj2);
						success3 = DspApi.dspd_fir(inputObj1, outputObject, inputObj2, null);
					}
				}
			}
			// The input objects are released before the results are checked, so they are freed on
			// failure too.
			DspApi.dsp_destroy(inputObj1);
			DspApi.dsp_destroy(inputObj2);
			if(success < 0 || success2 < 0 || success3 < 0)
			{
				DspApi.dsp_destroy(outputObject);
				throw new DspException(ResMgr.GetString("DspEX_InvalidArgument"));
			}
			// Create an array for the output
			double[] output = new double[N];
			for(int i = 0; i < N; i++)
			{
				// outputObject.Data is filled by the native FIR and is read before outputObject is
				// destroyed below.
				output[i] = outputObject.Data[i];
			}
			// The output object is released only after all N values have been copied out.
			DspApi.dsp_destroy(outputObject);
			return output;
		}

		/// <summary>
		/// Performs fast cross-correlation of two arrays of data.
		/// </summary>
		/// <param name="array1">First set of data.</param>
		/// <param name="array2">Second set of data.</param>
		/// <returns>Array containing cross-correlated data.</returns>
		public static unsafe Complex[] CrossCorrelate(Complex[] array1, Complex[] array2)
		{
			if(array1 == null)
			{
				throw new ArgumentNullException("array1");
			}
			if(array1.Length == 0)
			{
				string message = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "array1");
				throw new ArgumentException(message);
			}
			if(array2 == null)
			{
				throw new ArgumentNullException("array2");
			}
			if(array2.Length == 0)
			{
				string message = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "array2");
				throw new ArgumentException(message);
			}
			
			// Create objects & variables
			DspInput inputObj1 = new DspInput();
			DspInput inputObj2 = new DspInput();

			// Create a copy of the array1 & array2
			Complex[] data1Copy = new Complex[array1.Length];
			Complex[] data2Copy = new Complex[array2.Length];

			// Copy the array1 & array2 into a the copy array
			// so that they are not altered
			array1.CopyTo(data1Copy, 0);
			array2.CopyTo(data2Copy, 0);

			DspInput outputObject = new DspInput();

			// Define input object 1
			inputObj1.Points = data1Copy.Length;
			inputObj1.Complex = 1;

			// Define input object 2
			inputObj2.Points = data2Copy.Length;
			inputObj2.Complex = 1;

			int success, success2, success3, success4;
			
			int N = inputObj1.Points + inputObj2.Points - 1;
			
			unsafe
			{
				fixed(Complex *dataPtr1 = data1Copy)
				{
					fixed(Complex *dataPtr2 = data2Copy)
					{
						inputObj1.Data = (double *) dataPtr1;
						inputObj2.Data = (double *) dataPtr2;

						// Zero pad to the size of the output
						success = DspApi.dspi_zpad (inputObj1, N);
						success2 = DspApi.dspi_rev(inputObj2);
						// For complex data the reversed sequence is also conjugated, which makes
						// the FIR result a complex cross-correlation.
						success3 = DspApi.dspi_conj(inputObj2);
						success4 = DspApi.dspd_fir(inputObj1, outputObject, inputObj2, null);
					}
				}
			}
			DspApi.dsp_destroy(inputObj1);
			DspApi.dsp_destroy(inputObj2);
			if(success < 0 || success2 < 0 || success3 < 0 || success4 < 0)
			{
				DspApi.dsp_destroy(outputObject);
				throw new DspException(ResMgr.GetString("DspEX_InvalidArgument"));
			}
			Complex[] output = new Complex[N];
			for(int i = 0; i < N; i++)
			{
				// The complex output is interleaved: real at 2*i, imaginary at 2*i+1.
				output[i].Real = outputObject.Data[2 * i];
				output[i].Imaginary = outputObject.Data[2 * i + 1];
			}
			DspApi.dsp_destroy(outputObject);
			return output;
		}

		/// <summary>
		/// Performs fast cross-correlation of two waveforms.
		/// </summary>
		/// <param name="waveform1">First Waveform object.</param>
		/// <param name="waveform2">Second Waveform object.</param>
		/// <returns>A Waveform object containing cross-correlated data.</returns>
		public static Waveform CrossCorrelate(Waveform waveform1, Waveform waveform2)
		{
			if(waveform1 == null)
			{
				throw new ArgumentNullException("waveform1");
			}
			if(waveform1.Length == 0)
			{
				string message = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "waveform1");
				throw new ArgumentException(message);
			}
			if(waveform2 == null)
			{
				throw new ArgumentNullException("waveform2");
			}
			if(waveform2.Length == 0)
			{
				string message = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "waveform2");
				throw new ArgumentException(message);
			}

			double[] data1Copy = new double[waveform1.Length];
			double[] data2Copy = new double[waveform2.Length];
			double[] data1 = waveform1.GetYData();
			double[] data2 = waveform2.GetYData();
			data1.CopyTo(data1Copy, 0);
			data2.CopyTo(data2Copy, 0);
			// The result keeps N = n1+n2-1 points, with the earlier start time and finer spacing
			// of the two inputs.
			double[] result = Dsp.CrossCorrelate(data1Copy, data2Copy);

			// Get the xunits and calculate the time between points to make a
			// new output waveform
			double startTime = System.Math.Min(waveform1.StartTime, waveform2.StartTime);
			double timeBetweenPoints = System.Math.Min(waveform1.TimeBetweenPoints, waveform2.TimeBetweenPoints);

			// Create an output waveform
			Waveform outputWaveform = new Waveform(result, startTime, timeBetweenPoints);			
			return outputWaveform;
		}
		#endregion

		#region FFT
		/// <summary>
		/// These values are passed to the native transform as ints, so they must match the
		/// direction codes it expects.
		/// </summary>
		internal enum FFTDirection
		{
			Forward = 0,
			Inverse = 1
		};

		/// <summary>
		/// Performs the Fast Fourier Transform of an array of data.
		/// </summary>
		/// <param name="array">The data to be transformed.</param>
		/// <returns>An array of complex data representing the transformed input.</returns>
		public static Complex[] FFT(double[] array)
		{
			double startFrequency, stopFrequency;
			// The unit interval is 1, so the output range runs from 0 to 1.
			return Dsp.FFT(array, FFTDirection.Forward,
				1, out startFrequency, out stopFrequency);
		}

		/// <summary>
		/// Performs the Fast Fourier Transform of an array of data.
		/// </summary>
		/// <param name="array">The data to be transformed.</param>
		/// <param name="timeBetweenPoints">Sample interval between points.</param>
		/// <param name="startFrequency">The start frequency of the output frequency range.</param>
		/// <param name="stopFrequency">The stop frequency of the output frequency range.</param>
		/// <returns>An array of complex data representing the transformed input.</returns>
		public static Complex[] FFT(double[] array, double timeBetweenPoints, out double startFrequency, out double stopFrequency)
		{
			return Dsp.FFT(array, FFTDirection.Forward, timeBetweenPoints,
			out startFrequency, out stopFrequency);
		}

		/// <summary>
		/// Performs the Fast Fourier Transform of an array of data.
		/// </summary>
		/// <param name="array">The data to be transformed.</param>
		/// <returns>An array of complex data representing the transformed input.</returns>
		public static Complex[] FFT(Complex[] array)
		{
			double startFrequency, stopFrequency;
			// true makes the transform run on a copy, leaving the caller's array unchanged.
			return Dsp.FFT(array, FFTDirection.Forward,
				1, true, out startFrequency, out stopFrequency);
		}

		/// <summary>
		/// Performs the Fast Fourier Transform of an array of data.
		/// </summary>
		/// <param name="array">The data to be transformed.</param>
		/// <param name="timeBetweenPoints">Sample interval between points.</param>
		/// <param name="startFrequency">The start frequency of the output frequency range.</param>
		/// <param name="stopFrequency">The stop frequency of the output frequency range.</param>
		/// <returns>An array of complex data representing the transformed input.</returns>
		public static Complex[] FFT(Complex[] array, double timeBetweenPoints, out double startFrequency, out double stopFrequency)
		{
			return Dsp.FFT(array, FFTDirection.Forward, timeBetweenPoints,
				true, out startFrequency, out stopFrequency);
		}

		private static Complex[] FFT(double[] array, Dsp.FFTDirection direction, double unitInterval, out double startPoint, out double stopPoint)
		{
			if(array == null)
			{
				throw new ArgumentNullException("array");
			}

			if(array.Length == 0)
			{
				string message = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "array");
				throw new ArgumentException(message);
			}
			int points;
			Complex[] newArray;

			// Get length of the data arrays.
			points = array.Length;
			newArray = new Complex[points];
			for(int i = 0; i < points; i++)
			{
				// Real input becomes complex input with a zero imaginary part, so both overloads
				// share one transform path.
				newArray[i].Real = array[i];
				newArray[i].Imaginary = 0;
			}
			// The array was built locally above, so it can be transformed in place without a
			// second copy.
			return Dsp.FFT(newArray, direction, unitInterval, false,
					out startPoint, out stopPoint);
		}

		private static unsafe Complex[] FFT(Complex[] array, Dsp.FFTDirection direction, double unitInterval, bool copyArray, out double startPoint, out double stopPoint)
		{
			if(array == null)
			{
				throw new ArgumentNullException("array");
			}

			if(array.Length == 0)
			{
				string message = String.Format(ResMgr.GetString("ArgEx_EmptyArray"), "array");
				throw new ArgumentException(message);
			}
			int points;
			Complex[] arrayCopy;
			// Create objects & variables
			DspInput input = new DspInput();
			int success = 0;
			int powerOf2;
			int powerOf2Size;
			int i;

			// Create a copy of the data array, so the original not changed
			points = array.Length;
			// Public overloads pass true so the caller's data is never overwritten by the in-place
			// transform.
			if(copyArray)
			{
				arrayCopy = new Complex[points];
				array.CopyTo(arrayCopy, 0);
			}
			else
			{
				// With copyArray false, the native transform overwrites the caller's array in
				// place. Only the double[] overload passes false, and it owns the array it builds.
				arrayCopy = array;
			}
			
			// Define input object
			input.Delta = unitInterval;
			// Points counts complex values, not doubles, because Complex is set to 1.
			input.Points = points;
			input.Complex = 1;
			
			// Use the FFT for power-of-2 lengths, otherwise the DFT
			powerOf2 = (int) System.Math.Ceiling(System.Math.Log(points, 2));
			powerOf2Size = (int) System.Math.Pow(2, powerOf2);
			unsafe
			{
				// Pinning keeps the managed array from moving while native code holds input.Data.
				// The pointer must not be used once this block ends.
				fixed(Complex *ptr = arrayCopy)
				{
					input.Data = (double *) ptr;
					// Only exact power-of-two lengths reach dspi_fft. Every other length goes to
					// dspi_dft, so no padding is applied and the output always has the same number
					// of points as the input.
					if(points == powerOf2Size)
					{
						success = DspApi.dspi_fft(input, (int) direction);
					}
					else
					{
						success = DspApi.dspi_dft(input, (int) direction);
					}
					// Any negative native return value is treated as failure and reported as an invalid
					// argument.
					if(success < 0)
					{
						throw new DspException(ResMgr.GetString("DspEX_InvalidArgument"));
					}
			
					// Scale the result by N for the forward transform and 1/N for the inverse
					if(direction == FFTDirection.Inverse)
					{
						// The inverse is multiplied by 1/N and the forward transform by N, so the two
						// factors cancel over a forward-then-inverse pass. With 8 points the inverse
						// factor is 0.125 and the forward factor is 8.
						success = DspApi.dspi_scale(input, 1.0 / input.Points);
					}
					else
					{
						// The forward result is multiplied by the point count. A spectrum from this method
						// is therefore N times larger than one from the native transform alone.
						success = DspApi.dspi_scale(input, input.Points);
					}
					if(success < 0)
					{
						throw new DspException(ResMgr.GetString("DspEX_InvalidArgument"));
					}
					startPoint = 0;
					// The output range runs from 0 to 1/unitInterval. A sample interval of 0.001 s gives a
					// stop point of 1000 Hz. Because this is double division, a zero interval gives
					// infinity instead of an exception.
					stopPoint = 1 / unitInterval;
			
					// Create an array for the output
					Complex[] output = new Complex[input.Points];
					for (i = 0; i < input.Points; i ++)
					{
						// The native buffer holds complex values as interleaved doubles: the real part at
						// 2*i and the imaginary part at 2*i+1. This relies on Complex being laid out as
						// two doubles, real first.
						output[i].Real = input.Data[2 * i];
						output[i].Imaginary = input.Data[2 * i + 1];
					}
					// The native object is destroyed only after input.Data has been copied into output.
					// Reading Data after this call would use released memory.
					DspApi.dsp_destroy(input);
			
					// Return the result
					return output;
				}
			}
		}

		/// <summary>
		/// Performs the Fast Fourier Transform of a Waveform object.
		/// </summary>
		/// <param name="waveform">The Waveform to be transformed.</param>
		/// <returns>A Spectrum object representing the transformed input.</returns>
		public static Spectrum FFT(Waveform waveform)
		{
			// Perform FFT
			double startFrequency, stopFrequency;
			// The sample interval becomes the unit interval, so the spectrum spans 0 to
			// 1/TimeBetweenPoints.
			Complex[] result = Dsp.FFT(waveform.GetYData(),
				Dsp.FFTDirection.Forward, waveform.TimeBetweenPoints,
				out startFrequency, out stopFrequency);

			// Create an output spectrum
			Spectrum outputSpectrum = new Spectrum(result, startFrequency, stopFrequency);

			return outputSpectrum;
		}
		#endregion

		#region IFFT

		/// <summary>
		/// Performs the Inverse Fast Fourier Transform of an array of data.
		/// </summary>
		/// <param name="array">The data to be transformed.</param>
		/// <returns>An array of complex data representing the transformed input.</returns>
		public static Complex[] IFFT(double[] array)
		{
			double startTime, stopTime;
			// Running the inverse through the shared path applies the 1/N scaling.
			return Dsp.FFT(array, Dsp.FFTDirection.Inverse,
				1, out startTime, out stopTime);
		}

		/// <summary>
		/// Performs the Inverse Fast Fourier Transform of an array of data.
		/// </summary>
		/// <param name="array">The data to be transformed.</param>
		/// <param name="bandwidthBetweenPoints">The interval between input points.</param>
		/// <param name="startTime">The start time of the output time range.</param>
		/// <param name="stopTime">The stop time of the output time range.</param>
		/// <returns>An array of complex data representing the transformed input.</returns>
		public static Complex[] IFFT(double[] array, double bandwidthBetweenPoints, out double startTime, out double stopTime)
		{
			return Dsp.FFT(array, Dsp.FFTDirection.Inverse,
				bandwidthBetweenPoints, out startTime, out stopTime);
		}

		/// <summary>
		/// Performs the Inverse Fast Fourier Transform of an array of data.
		/// </summary>
		/// <param name="array">The data to be transformed.</param>
		/// <returns>An array of complex data representing the transformed input.</returns>
		public static Complex[] IFFT(Complex[] array)
		{
			double startTime, stopTime;
			return Dsp.FFT(array, Dsp.FFTDirection.Inverse,
				1, true, out startTime, out stopTime);
		}

		/// <summary>
		/// Performs the Inverse Fast Fourier Transform of an array of data.
		/// </summary>
		/// <param name="array">The data to be transformed.</param>
		/// <param name="bandwidthBetweenPoints">The interval between input points.</param>
		/// <param name="startTime">The start time of the output time range.</param>
		/// <param name="stopTime">The stop time of the output time range.</param>
		/// <returns>An array of complex data representing the transformed input.</returns>
		public static Complex[] IFFT(Complex[] array, double bandwidthBetweenPoints, out double startTime, out double stopTime)
		{
			return Dsp.FFT(array, Dsp.FFTDirection.Inverse,
				bandwidthBetweenPoints, true, out startTime, out stopTime);
		}

		/// <summary>
		/// Performs the Inverse Fast Fourier Transform of a Spectrum.
		/// </summary>
		/// <param name="spectrum">The Spectrum object to be transformed.</param>
		/// <returns>A Waveform object representing the transformed input.</returns>
		public static Waveform IFFT(Spectrum spectrum)
		{
			// Perform IFFT
			double startTime, stopTime;
			// The output length equals the spectrum length, because the transform never pads.
			double[] output = new double[spectrum.GetYData().Length];
			// FrequencyBetweenPoints is used as the unit interval, so stopTime is 1/df. A spacing
			// of 10 Hz gives 0.1 s.
			Complex[] result = Dsp.IFFT(spectrum.GetYData(),
				spectrum.FrequencyBetweenPoints, out startTime, out stopTime);

			// Get the real portion of the result
			for(int i = 0; i < result.Length; i++)
			{
				// Only the real part of the inverse result is kept. Any imaginary part is dropped.
				output[i] = result[i].Real;
			}

			// Create an output waveform; stopTime spans the whole record, so the time between
			// points is stopTime divided by the number of points
			Waveform outputWaveform = new Waveform(output, startTime, stopTime / output.Length);

			return outputWaveform;
		}
		#endregion
	}
}
