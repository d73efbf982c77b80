namespace Agilent.TMFramework
{
	/// <summary>
	/// A record of complex values at equal frequency steps over a frequency range.
	/// </summary>
	public class Spectrum
	{
		private Complex[] yData;
		private double startFrequency;
		private double stopFrequency;

		/// <summary>
		/// Creates a spectrum.
		/// </summary>
		/// <param name="yData">The complex values.</param>
		/// <param name="startFrequency">The start of the frequency range.</param>
		/// <param name="stopFrequency">The stop of the frequency range.</param>
		public Spectrum(Complex[] yData, double startFrequency, double stopFrequency)
		{
			this.yData = yData;
			this.startFrequency = startFrequency;
			this.stopFrequency = stopFrequency;
		}

		/// <summary>
		/// The frequency between two values: the range divided by the number of values. A
		/// transform of N points taken dt apart spans 0 to 1/dt, so this is 1/(N*dt).
		/// </summary>
		public double FrequencyBetweenPoints
		{
			get { return (stopFrequency - startFrequency) / yData.Length; }
		}

		/// <summary>
		/// Returns the complex values.
		/// </summary>
		/// <returns>The spectrum's own array of values.</returns>
		public Complex[] GetYData()
		{
			return yData;
		}
	}
}
