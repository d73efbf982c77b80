namespace Agilent.TMFramework
{
	/// <summary>
	/// A record of Y values sampled at equal time steps from a start time.
	/// </summary>
	public class Waveform
	{
		private double[] yData;
		private double startTime;
		private double timeBetweenPoints;

		/// <summary>
		/// Creates a waveform.
		/// </summary>
		/// <param name="yData">The Y values.</param>
		/// <param name="startTime">The time of the first value.</param>
		/// <param name="timeBetweenPoints">The time between two values.</param>
		public Waveform(double[] yData, double startTime, double timeBetweenPoints)
		{
			this.yData = yData;
			this.startTime = startTime;
			this.timeBetweenPoints = timeBetweenPoints;
		}

		/// <summary>
		/// The number of values.
		/// </summary>
		public int Length
		{
			get { return yData.Length; }
		}

		/// <summary>
		/// The time of the first value.
		/// </summary>
		public double StartTime
		{
			get { return startTime; }
		}

		/// <summary>
		/// The time between two values.
		/// </summary>
		public double TimeBetweenPoints
		{
			get { return timeBetweenPoints; }
		}

		/// <summary>
		/// Returns the Y values.
		/// </summary>
		/// <returns>The waveform's own array of Y values.</returns>
		public double[] GetYData()
		{
			return yData;
		}
	}
}
